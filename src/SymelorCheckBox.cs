using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorCheckBox.
	/// </summary>
	public class SymelorCheckBox : CheckBox
	{
		/// <summary>
		/// Class Variables
		/// </summary>
		private bool	m_bReadOnly;
		/// <summary>
		/// Set on every check change, including ones made in code, so clear it after loading a
		/// value.
		/// </summary>
		private bool	m_bIsDirty;
	
		private System.ComponentModel.Container components = null;

		public SymelorCheckBox()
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
			// SymelorCheckBox
			// 
			components = new System.ComponentModel.Container();
		}
		#endregion
	
		#region Class Properties
		/// <summary>
		/// Gets or sets the dirty flag.
		/// </summary>
		[DefaultValue(false)]
		[Description("Gets or sets the dirty flag.")]
		[Browsable(true)]
		[Category("SymelorCheckBox")]
		public bool IsDirty
		{
			get {return m_bIsDirty;}
			set {m_bIsDirty = value;}
		}
		  
		[Browsable(true)]
		[Description("Read only behavior without being disabled")]
		[DefaultValue(false)]
		[Category("SymelorCheckBox")] 
		public bool ReadOnly
		{
			get	{return m_bReadOnly;}
			set	{m_bReadOnly = value;} 
		} 
		#endregion
		
		#region Class Overrides
		protected override void OnCheckedChanged(EventArgs e)
		{
			// Set before raising the event, so handlers already see the control as dirty.
			IsDirty = true;
			base.OnCheckedChanged (e);
		}
	
		/// <summary>
		/// Read only behavior without being disabled
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Blocking the left button down and double-click stops mouse toggling while keeping
			// the normal look; the space bar can still toggle the box.
			if((m.Msg == 0x0201 || m.Msg == 0x0203) && ReadOnly)	return;
			else	base.WndProc(ref m);
		}
		#endregion
	}
}
