using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorListBox.
	/// </summary>
	public class SymelorListBox : ListBox
	{
		/// <summary>
		/// Class Variables
		/// </summary>
		private int m_iSelRowIDX;

		/// <summary>
		/// Held only while GetSelectedRow runs; it is reset on every call.
		/// </summary>
		private System.Windows.Forms.ListBox.SelectedIndexCollection m_indexes = null;  
		private bool m_bReadOnly;	    
		private bool m_bIsDirty;
	
		private System.ComponentModel.Container components = null;

		public SymelorListBox()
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
			// listBox
			// 
			components = new System.ComponentModel.Container();
		}
		#endregion
		
		#region Class Properties
		/// <summary>
		/// Gets or sets the dirty flag.
		/// </summary>
		[DefaultValue(false)]
		[Browsable(true)]
		[Category("SymelorListBox")]
		[Description("Gets or sets the dirty flag.")]
		public bool IsDirty
		{
			get {return m_bIsDirty;}
			set {m_bIsDirty = value;}
		}
		
		[Category("SymelorListBox")]
		[Browsable(true)]
		[DefaultValue(false)]
		[Description("Read only behavior without being disabled")]
		public bool ReadOnly
		{
			get	{return m_bReadOnly;}
			set	{m_bReadOnly = value;} 
		} 
		#endregion
		
		#region Class Methods
		/// <summary>
		/// GetSelectedRow
		/// </summary>
		public int GetSelectedRow()
		{
			// With several rows selected, the last index enumerated is returned. With none, -1
			// is returned.
			try
			{
				m_iSelRowIDX = -1;
				m_indexes = this.SelectedIndices;
				foreach(int x in m_indexes)
					m_iSelRowIDX = x;
			}
			catch(Exception exc)
			{
				throw exc;
			}
			finally
			{
			}
			
			return  m_iSelRowIDX;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// Selection changes made in code also mark the control dirty.
			IsDirty = true;
			base.OnSelectedIndexChanged (e);
		}
	
		/// <summary>
		/// Read only behavior without being disabled
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Mouse clicks are dropped while read-only; the keyboard can still move the selection.
			if((m.Msg == 0x0201 || m.Msg == 0x0203) && m_bReadOnly)	return;
			else	base.WndProc(ref m);
		}
		#endregion
	}
}
