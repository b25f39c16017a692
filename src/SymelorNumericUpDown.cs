using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorNumericUpDown.
	/// </summary>
	public class SymelorNumericUpDown : NumericUpDown
	{		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        #region Private Vars
		/// <summary>
		/// Set by every value change, including changes made from code. Only callers reset it.
		/// </summary>
		private bool m_bIsDirty;
        #endregion
		public SymelorNumericUpDown()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			components = new System.ComponentModel.Container();
		}
		#endregion
        #region Properties
        
        [Category("SymelorNumericUpDown"),
        Browsable(true),
        DefaultValue(false),
        Description("Gets or sets the dirty flag.")]
        public bool IsDirty
        {
            get { return m_bIsDirty; }
            set { m_bIsDirty = value; }
        }
        #endregion
        #region Events
        /// <summary>
        /// Any Value change marks the control dirty, even one made from code.
        /// </summary>
        protected override void OnValueChanged(EventArgs e)
        {
            IsDirty = true;
            base.OnValueChanged (e);
        }
        /// <summary>
        /// Sets the ability to read only while still making it appear
        /// that the control  is enabled.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // ReadOnly here is the inherited NumericUpDown property. The control already blocks
            // typing itself, and this also drops left-button down and double-click messages (0x201
            // and 0x203).
            if ((m.Msg == 0x201 || m.Msg == 0x203) && this.ReadOnly)
            {
                //Ignore double or single left clicks
            }
            else
                base.WndProc (ref m);
        }

        /// <summary>
        /// The arrow buttons and the arrow keys come here; while read only they change nothing.
        /// </summary>
        public override void UpButton()
        {
            if (!this.ReadOnly)
                base.UpButton();
        }

        public override void DownButton()
        {
            if (!this.ReadOnly)
                base.DownButton();
        }
        #endregion
    }
}
