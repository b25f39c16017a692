/*
 * Provides a TreeView with ReadOnly and IsDirty flags, plus small shared types. One event-args
 * class carries a text value and an expected value. A record of description, index and data
 * returns its description from ToString. A second event-args class pairs a data object with a
 * description. ReadOnly works by dropping two listed window messages in WndProc while the flag is
 * set. IsDirty is only stored, and nothing in this file sets it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorTreeView.
	/// </summary>
	public class SymelorTreeView : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// Class Variables
		/// </summary>
		private bool m_bReadOnly;
		private bool m_bIsDirty;

		private System.ComponentModel.Container components = null;

		public SymelorTreeView()
		{
			InitializeComponent();
			
			m_bReadOnly = false;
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
			// treeView1
			// 
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Class Properties
		/// <summary>
		/// Gets or sets the dirty flag.
		/// </summary>
		[Category("SymelorTreeView")]
		[DefaultValue(false)]
		[Description("Gets or sets the dirty flag.")]
		[Browsable(true)]
		public bool IsDirty
		{
			get {return m_bIsDirty;}
			set {m_bIsDirty = value;}
		}

		[Description("Read only behavior without being disabled")]
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("SymelorTreeView")]
		public bool ReadOnly
		{
			get	{return m_bReadOnly;}
			set	{m_bReadOnly = value;} 
		} 
		#endregion
		
		#region Class Methods
		/// <summary>
		/// Read only behavior without being disabled
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// While ReadOnly is set, the two listed messages never reach the base TreeView, so the
			// control keeps its enabled look.
			if((m.Msg == 0x0201 || m.Msg == 0x0203) && m_bReadOnly)	return;
			else	base.WndProc(ref m);
		}
		
		#endregion
	}

	public delegate void IncorrectUserInputEventHandler(object source, TextInputControlEventArgs args);

	#region Class TextInputControlEventArgs declaration
	public class TextInputControlEventArgs:EventArgs
	{
		#region Class Variables
		private	string	m_sTextValue;
		private	string	m_sExpectedValue;
		#endregion

		#region Class Constructors
		/// <summary>
		/// Any value a constructor does not take stays null. This one leaves both values null, and
		/// the one-argument form leaves ExpectedValue null.
		/// </summary>
		public TextInputControlEventArgs()
		{
			intializeObject(null, null);
		}
		
		public TextInputControlEventArgs(string textValue)
		{
			intializeObject(textValue, null);
		}

		public TextInputControlEventArgs(string textValue, string expected)
		{
			intializeObject(textValue, expected);
		}
		#endregion
		
		#region Class Method
		private void intializeObject(string textValue, string expected)
		{
			m_sTextValue		= textValue;
			m_sExpectedValue	= expected;
		}
		#endregion

		#region Class Properties
		public string TextValue
		{
			set {m_sTextValue = value;}
			get {return m_sTextValue;}
		}
		
		public string ExpectedValue
		{
			set {m_sExpectedValue = value;}
			get {return m_sExpectedValue;}
		}
		#endregion
	}
	#endregion

	#region Public Utility Objects
	public class SimpleStringDbIndexObject
	{
		#region Class Variables
		private string m_sDescription;
		private int m_iIndex;
		private object m_oData;
		#endregion
		
		#region Class Properties
		public string Description
		{
			set {m_sDescription = value;}
			get {return m_sDescription;}
		}
		
		public int Index
		{
			set {m_iIndex = value;}
			get	{return m_iIndex;}
		}

		public object Data
		{
			set {m_oData = value;}
			get {return m_oData;}
		}
		#endregion
		
		#region Class Contructors
		public SimpleStringDbIndexObject()
		{
			m_sDescription	= string.Empty;
			// int.MinValue marks an index that was not supplied, as SymelorDBTreeNode does for its
			// key.
			m_iIndex		= int.MinValue;
			m_oData			= null;
		}

		public SimpleStringDbIndexObject(string description, int dbIndex)
		{
			m_sDescription	= description;
			m_iIndex		= dbIndex;
			// Data stays null when it is not supplied.
			m_oData			= null;
		}

		public SimpleStringDbIndexObject(string description, int dbIndex, object data)
		{
			m_sDescription	= description;
			m_iIndex		= dbIndex;
			m_oData			= data;
		}
		#endregion

		/// <summary>
		/// List and combo boxes call ToString on their items to render them, so this description is
		/// the text they display.
		/// </summary>
		public override string ToString()
		{
			return m_sDescription;
		}
	} //--Class

	public delegate void UserControlEventHandler(object sender, UserControlEventArgs e);

	#region UserControlEventArgs declaration
	public class UserControlEventArgs:EventArgs
	{
		/// <summary>
		/// These public fields are the same storage behind Data and Description, so writing either
		/// path changes both.
		/// </summary>
		public object	m_data;
		public string	m_sDescription;

		public UserControlEventArgs(object data, string description)
		{
			m_data			= data;
			m_sDescription	= description;
		}

		public UserControlEventArgs(object data)
		{
			m_data			= data;
			// The one-argument form stores an empty description rather than null.
			m_sDescription	= "";
		}

		public object Data
		{
			set {m_data = value;}
			get {return m_data;}
		}
		
		public string Description
		{
			set {m_sDescription = value;}
			get {return m_sDescription;}
		}
	} //--Class
	#endregion
	#endregion
}
