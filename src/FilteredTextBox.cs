/*
 * Limits what can be typed into a TextBox by checking each WM_CHAR message in PreProcessMessage
 * before the base class handles it. FilterType picks the mode. NUMBER_ONLY lets only digits and
 * backspace through. INVALID_CHARS refuses any character found in strInvalidChars. A refused key
 * beeps and is reported as handled, so it never reaches the text.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for FilteredTextBox.
	/// </summary>
	public class FilteredTextBox : TextBox
	{
		#region Private ClassVariables
		private const	int WM_CHAR			= 0x102;
	
		[DllImport("user32.dll")]
		public static extern bool MessageBeep(int nType);
	
		//--Public methods
		public void SetFilterNumberOnly()
		{
			FilterType = (int)eFilter.NUMBER_ONLY;
		}

		public void SetFilterInvalidChars()
		{
			FilterType = (int)eFilter.INVALID_CHARS;
		}
	
		
		//--Public properties
		public byte FilterType
		{
			get{return nFilterType;}
			set{nFilterType = value;}
		}

		#endregion

		#region Private definition
		private enum eFilter
		{
			NO_FILTER		= 0,
			NUMBER_ONLY		= 1,
			INVALID_CHARS	= 2 
		};
		
		/// <summary>
		/// The field starts at NO_FILTER, so a new box passes every key until one of the Set
		/// methods runs.
		/// </summary>
		private byte nFilterType = (int)eFilter.NO_FILTER;
		
		//--Invalid chars used for Filename, IDs, ...
		private const string strInvalidChars  = @"`:\/*?<>|!@$%+[]{},";  //--! Don't remove the @ symbol !--

		#endregion
		
		#region Class Constructor
		public FilteredTextBox()
		{
		}
		#endregion
		
		#region Override method
		public override bool PreProcessMessage(ref Message msg)
		{
			if	(msg.Msg == WM_CHAR)
			{
				// WParam carries the character code of the typed key.
				int nKeyChar  = (int) msg.WParam;

				if	(FilterType == (int)eFilter.NUMBER_ONLY)
				{
					// Suppress everything but digits and backspace
					if ( (nKeyChar < '0' || nKeyChar > '9') && (nKeyChar != '\b') )	
					{
						MessageBeep(-1);
						return true ;
					}
				}
				
				if	(FilterType == (int)eFilter.INVALID_CHARS)
				{
					//--Convert Keychar to Char
					char chartest = System.Convert.ToChar(nKeyChar); 
					
					// For example, '?' is found in the list and is refused, while '-' is not in
					// the list and passes through.
					if (strInvalidChars.IndexOf(chartest) >= 0)
					{
						MessageBeep(-1);
						return true ;
					}
				}
			}
			
			return base.PreProcessMessage(ref msg);
		}
		#endregion
	}
}
