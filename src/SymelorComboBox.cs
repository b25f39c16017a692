using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorComboBox.
	/// </summary>
	public class SymelorComboBox : ComboBox
	{
		/// <summary>
		/// Class Variables
		/// </summary>
		private bool	m_bReadOnly;
		private bool	m_bIsDirty;
		/// <summary>
		/// Neither loading flag is read anywhere in this class; callers must check them themselves.
		/// </summary>
		private bool	m_bLoadingControl;
		private bool	m_bRefreshingControl;

		private System.ComponentModel.Container components = null;

		public SymelorComboBox()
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
			// SymelorComboBox
			// 
			components = new System.ComponentModel.Container();
		}
		#endregion
	
		#region Class Properties
		/// <summary>
		/// Gets or sets the dirty flag.
		/// </summary>
		[Category("SymelorComboBox")]
		[Description("Gets or sets the dirty flag.")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool IsDirty
		{
			get {return m_bIsDirty;}
			set {m_bIsDirty = value;}
		}

		[Description("Read only behavior without being disabled")]
		[DefaultValue(false)]
		[Category("SymelorComboBox")]
		[Browsable(true)]
		public bool ReadOnly
		{
			get	{return m_bReadOnly;}
			set	{m_bReadOnly = value;} 
		} 
		
		[Category("SymelorComboBox")]
		[Browsable(true)]
		[DefaultValue(false)]      
		[Description("Must be set to false after loading the combo box.")]
		public bool LoadingControl
		{
			get	{return m_bLoadingControl;}
			set
			{
				m_bLoadingControl = value;
			} 
		} 
		
		[DefaultValue(false)]
		[Browsable(false)]
		public bool RefreshingControl
		{
			get	{return m_bRefreshingControl;}
			set	{m_bRefreshingControl = value;} 
		} 
		#endregion
		
		#region Class Overrides
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// Any selection change, including one made while filling the list, marks the control
			// dirty.
			IsDirty = true;
			base.OnSelectedIndexChanged (e);
		}

		protected override void OnEnter(EventArgs e)
		{
			// Selecting all the text on entry lets typing replace the current entry.
			SelectAll();
			base.OnEnter (e);
		}

		
		/// <summary>
		/// Read only behavior without being disabled
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Mouse clicks are dropped while read-only; the keyboard can still change the
			// selection.
			if((m.Msg == 0x0201 || m.Msg == 0x0203) && m_bReadOnly)	return;
			else	base.WndProc(ref m);
		}
		#endregion
	}
}
