/*
 * A radio button that ignores left clicks while ReadOnly is set but still looks enabled, and that
 * sets IsDirty on each click. IsDirty is never cleared here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorRadioButton.
	/// </summary>
	public class SymelorRadioButton : RadioButton
	{
		private bool m_bReadOnly;
		private bool m_bIsDirty;
		public SymelorRadioButton()
		{
			m_bReadOnly=false;
		}

		public SymelorRadioButton(bool readOnly)
		{
			m_bReadOnly=readOnly;
		}

		#region Properties
		[ 
		Category("SymelorRadioButton"), 
		Description("Gets or sets the dirty flag."), 
		Browsable(true), 
		DefaultValue(false) ] 
		public bool IsDirty 
		{ 
			get { return m_bIsDirty; } 
			set { m_bIsDirty = value; } 
		} 

		[Category("SymelorRadioButton"),
		Browsable(true), 
        DefaultValue(false),
        Description("Read only behavior without being disabled")]
        public bool ReadOnly
        {
            get{return m_bReadOnly;}
            set{m_bReadOnly = value;}
        }
		#endregion
        #region Overriden Events
        protected override void WndProc(ref System.Windows.Forms.Message m) 
        { 
            // 0x201 and 0x203 are the Win32 left-button-down and left-button-double-click
            // messages. Dropping them stops a mouse click from changing the check, but other
            // messages, such as keyboard input, still reach the base handler.
            if ((m.Msg == 0x201 || m.Msg == 0x203) && m_bReadOnly) 
            { 
                //Ignore double or single left clicks 
            } 
            else 
                base.WndProc (ref m); 
        } 

        protected override void OnClick(System.EventArgs e)
		{
			IsDirty = true;
			base.OnClick (e);
		}
		#endregion
	}
}
