/*
 * Extends DateTimePicker with a ReadOnly flag, a dirty flag and optional snapping of the minute
 * field. IsDirty is set on every value change. It is also set on Up/Down key releases while
 * ChangeIncrementValue is on. In that mode, OnValueChanged and OnKeyUp both call
 * SetTimeToInterval, which turns one-minute steps into jumps between the top of the hour and
 * MinuteIncrementValue. CustomPickerFormat has no effect until the caller runs InitCustomFormat.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorDateTimePicker.
	/// </summary>
	public class SymelorDateTimePicker : DateTimePicker
	{
		/// <summary>
		/// Class Variables
		/// </summary>
		private bool m_bReadOnly = false;
		private bool m_bIsDirty = false;
		private bool m_bChangeIncrementValue = false;
		private int m_iHourIncrementValue = 1;
		/// <summary>
		/// This value must stay within 0–59. SetTimeToInterval uses it as a DateTime minute, and
		/// the constructor throws for any other value.
		/// </summary>
		private int m_iMinuteIncrementValue = 1;
		private CustomPickerFormats m_CustomPickerFormat = CustomPickerFormats.None;
	
		private int WM_CHAR		= 0x102;
	
		[DllImport("user32.dll")]
		public static extern bool MessageBeep(int nType);

		private System.ComponentModel.Container components = null;

		#region Class Properties
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("SymelorDateTimePicker")]
		[Description("Read only behavior without being disabled")]
		public bool ReadOnly
		{
			get {return m_bReadOnly;}
			set {m_bReadOnly = value;}
		}

		[DefaultValue(false)]
		[Browsable(true)]
		[Category("SymelorDateTimePicker")]
		[Description("Gets or sets the dirty flag.")]
		public bool IsDirty
		{
			get {return m_bIsDirty;}
			set {m_bIsDirty = value;}
		}
		
		[Category("SymelorDateTimePicker")]
		[DefaultValue(false)]
		[Browsable(true)]
		[Description("Enables or disable the specific increment value.")]
		public bool ChangeIncrementValue
		{
			get {return m_bChangeIncrementValue;}
			set {m_bChangeIncrementValue = value;}
		}

		[Category("SymelorDateTimePicker")]
		[DefaultValue(1)]
		[Description("Set the increment value for the hours segment.")]
		[Browsable(true)]
		public int HourIncrementValue
		{
			get {return m_iHourIncrementValue;}
			set {m_iHourIncrementValue = value;}
		}
		
		[Browsable(true)]
		[DefaultValue(1)]
		[Category("SymelorDateTimePicker")]
		[Description("Set the increment value for the minutes segment.")]
		public int MinuteIncrementValue
		{
			get {return m_iMinuteIncrementValue;}
			set {m_iMinuteIncrementValue = value;}
		}
		
		[DefaultValue(0)]
		[Browsable(true)]
		[Category("SymelorDateTimePicker")]
		[Description("Set the custom format type.")]
		public CustomPickerFormats CustomPickerFormat
		{
			get {return m_CustomPickerFormat;}
			set {m_CustomPickerFormat = value;}
		}

		#endregion
		
		#region Class Constructor/Destructor
		public SymelorDateTimePicker()
		{
			InitializeComponent();

			m_bReadOnly = false;
			m_bIsDirty = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// SymelorDateTimePicker
			// 
			components = new System.ComponentModel.Container();
		}
		#endregion

		#endregion
		
		#region Class Methods
		/// <summary>
		/// Set a custom format for proper date and time handling
		/// </summary>
		public void InitCustomFormat()
		{
			// With the default of None this does nothing. Setting CustomPickerFormat alone never
			// changes the display; this method must be called afterwards.
			if (m_CustomPickerFormat != CustomPickerFormats.None)
				SetCustomFormat();
		}
		#endregion
		
		#region Class Overrides
		/// <summary>
		/// 
		/// </summary>
		/// <param name="msg">Char Message</param>
		public override bool PreProcessMessage(ref Message msg)
		{
			if(this.ChangeIncrementValue)
			{
				if	(msg.Msg == WM_CHAR)
				{
					int nKeyChar  = (int) msg.WParam;
				
					if (nKeyChar != '&' || nKeyChar != '(')	
					{
						MessageBeep(-1);
						return true ;
					}
				}
			}
			return base.PreProcessMessage (ref msg); 
		}
		

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if(this.ChangeIncrementValue)
			{
				// Every key still reaches the base handler.
				if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
				{
					this.SetTimeToInterval();
					// The control is marked dirty here even if the snap left the value unchanged.
					IsDirty = true;
				}
			}
			base.OnKeyUp (e);
		}

		protected override void OnValueChanged(System.EventArgs eventargs)
		{
			if(this.ChangeIncrementValue)
			{
				// Setting Value inside SetTimeToInterval raises ValueChanged again and re-enters
				// this method. With an increment such as 15 or 30, the snapped minute (0 or the
				// increment) matches no case, so the second pass changes nothing.
				this.SetTimeToInterval();
			}
			IsDirty = true;
			base.OnValueChanged(eventargs);
		}	

		/// <summary>
		/// Read only behavior without being disabled
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// While ReadOnly is set, the two listed messages are dropped before the base handler,
			// so the control keeps its enabled look but ignores them.
			if((m.Msg == 0x0201 || m.Msg == 0x0203) && m_bReadOnly)	return;
			else base.WndProc(ref m);
		}
		#endregion
		
    #region Utilities
		private void SetTimeToInterval()
		{
			try
			{				
				// Both candidate values keep the current hour and zero the seconds. They are built
				// before the switch, so an out-of-range MinuteIncrementValue throws even when no
				// snap is needed.
				DateTime dateTimeAddInterval = new DateTime(2000,1,1,this.Value.Hour, this.MinuteIncrementValue, 0);
				DateTime dateTimeAddHourInterval = new DateTime(2000,1,1,this.Value.Hour,0,0);

				// With MinuteIncrementValue 30, a one-minute step behaves as follows. 14:01
				// becomes 14:30. 14:31 and 14:29 both become 14:00. 14:59 becomes 14:30. Any other
				// minute is left alone.
				switch(this.Value.Minute)
				{
					case 1:
						this.Value = dateTimeAddInterval;
						break;
					case 31:
						this.Value = dateTimeAddHourInterval;
						break;
					case 29:
						this.Value = dateTimeAddHourInterval;
						break;
					case 59:
						this.Value = dateTimeAddInterval;
						break;
				}
			}
			catch(Exception exc)
			{
				throw exc;
			}
			finally
			{
			}
		}

		private void SetCustomFormat()
		{
			switch(m_CustomPickerFormat)
			{
				case CustomPickerFormats.CustomDateTimeFormat:
				{
					SetCustomDateTimeFormat();
					break;
				}
				case CustomPickerFormats.CustomDateFormat:
				{
					SetCustomDateFormat();
					break;
				}
				case CustomPickerFormats.CustomTimeFormat:
				{
					SetCustomTimeFormat();
					break;
				}
			}
		}

		private void SetCustomDateTimeFormat()
		{
		}

		private void SetCustomDateFormat()
		{
		}

		private void SetCustomTimeFormat()
		{
			string strCurrentCulture = Application.CurrentCulture.Name;
			// Only these culture names set a format; any other culture leaves CustomFormat as it
			// was. "hh tt" shows a 12-hour clock with an AM/PM marker, and "HH" shows a 24-hour
			// hour.
			switch(strCurrentCulture)
			{
				case "en":
				case "en-US":
				case "en-CA":
				{
					this.CustomFormat = "hh tt";
					break;
				}
				case "fr":
				case "fr-CA":
				{
					this.CustomFormat = "HH";
					break;
				}
			}
		}
		#endregion
		
        
	} //--Class

	public enum CustomPickerFormats
	{
		None = 0,
		CustomDateTimeFormat,
		CustomDateFormat,
		CustomTimeFormat
	}
}
