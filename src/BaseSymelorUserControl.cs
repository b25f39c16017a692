using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    public class BaseSymelorUserControl : UserControl, IBaseSymelorUserControl
    {
        #region members
        /// <summary>
        /// True until the first paint, when FirstDisplay is raised.
        /// </summary>
        private bool m_b1stLoad;

        protected int m_iHotelId;
        protected string m_sHotelName;
        protected int m_iLanguageId;
        protected bool m_bReadOnly;
        protected bool m_bProdUser;

        /// <summary>
        /// Nested screens that receive clearing, refresh, culture, binding and dirty-flag calls
        /// from this control. Every entry must implement IBaseSymelorUserControl, or the foreach
        /// loops below throw InvalidCastException.
        /// </summary>
        protected ArrayList m_oControlsToUpdate;

        /// <summary>
        /// resource manager for messages in multiple languages
        /// </summary>
        protected ResourceManager m_oResManager;

        protected CultureInfo m_cEnCulture;
        protected CultureInfo m_cFrCulture;
        protected CultureInfo m_czhCHTCulture;
        protected CultureInfo m_esCulture;
        protected CultureInfo m_deCulture;
        protected CultureInfo m_csCulture;


        /// <summary>
        /// Set by derived screens while they rebind controls, so that setDirtyFlag ignores the
        /// changes this causes.
        /// </summary>
        protected bool m_bChangingControlBindings;
        private bool m_bDirtyFlag;
        #endregion
        #region events
        public event LogTransactionEventHandler NeedLogOperation;
        public event StatusBarEventHandler NeedStatusBar;
        #endregion

        private System.ComponentModel.Container components = null;

        public BaseSymelorUserControl()
        {
            InitializeComponent();

            // these cultures will be used to display controls text in differents languages...
            m_cEnCulture = new CultureInfo("en");
            m_cFrCulture = new CultureInfo("fr");
            m_czhCHTCulture = new CultureInfo("zh-CHT");
            m_esCulture = new CultureInfo("es");
            m_deCulture = new CultureInfo("de");
            m_csCulture = new CultureInfo("cs");

            m_oControlsToUpdate = new ArrayList();
            m_b1stLoad = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseSymelorUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "BaseSymelorUserControl";
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        [Browsable(false)]
        public bool FirstLoad
        {
            get { return m_b1stLoad; }
        }
        [Browsable(true)]
        [Category("BaseSymelorUserControl")]
        [Description("Event fired the 1st time a form gets displayed")]
        public event EventHandler FirstDisplay;

        protected virtual void setDirtyFlag()
        {
            // Edits made while bindings are being rebuilt are not user changes and must not mark
            // the screen as modified.
            if (!m_bChangingControlBindings)
            {
                DirtyFlag = true;
            }
        }

        protected virtual bool ShouldUpdateControl(DataTable tableToUpdate)
        {
            bool bResult = false;
            // Nothing is updated without a table or before a hotel has been chosen. A hotel id of
            // 0 or less counts as not chosen.
            if (tableToUpdate != null)
            {
                if (this.m_iHotelId > 0)
                {
                    bResult = true;
                }
            }
            return bResult;
        }

        #endregion

        #region methods

        ///<summary>
        ///OnFirstDisplay event
        ///this event will be fired only one time during the life of the control. This event must be raised when control is first displayed( virtual void OnPaint(PaintEventArgs e)
        ///</summary>
        ///<param name="e">A System.EventArgs</param>
        protected void OnFirstDisplay(EventArgs e)
        {
            if (FirstDisplay != null)
                FirstDisplay(this, e);
        }

        protected void OnNeedLogOperation(int opId, int transStatusId, int errId, string info, bool display)
        {
            if (NeedLogOperation != null)
            {
                NeedLogOperation(this, opId, transStatusId, errId, info, display);
            }
            return;
        }

        protected void OnNeedStatusBar(string message, int statusBarId)
        {
            if (NeedStatusBar != null)
            {
                NeedStatusBar(this, message, statusBarId);
            }
            return;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The flag is cleared only after the handlers return, so if a FirstDisplay handler
            // throws, the next paint raises the event again. Handlers receive null event args.
            if (m_b1stLoad)
            {
                OnFirstDisplay(null);
                m_b1stLoad = false;
            }
            base.OnPaint(e);
        }
        #endregion
        #region properties

        [Category("BaseSymelorUserControl")]
        [Browsable(false)]
        public int HotelId
        {
            set { m_iHotelId = value; }
            get { return m_iHotelId; }
        }

        [Category("BaseSymelorUserControl")]
        [Browsable(false)]
        public string HotelName
        {
            set { m_sHotelName = value; }
            get { return m_sHotelName; }
        }

        [Browsable(false)]
        [Category("BaseSymelorUserControl")]
        public int LanguageId
        {
            set { m_iLanguageId = value; }
            get { return m_iLanguageId; }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Category("BaseSymelorUserControl")]
        [Description("Is a Produxction/engineering user")]
        public bool ProductionUser
        {
            set { m_bProdUser = value; }
            get { return m_bProdUser; }
        }
        [Category("BaseSymelorUserControl")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Is this control Read Only")]
        public bool ReadOnly
        {
            set { m_bReadOnly = value; }
            get { return m_bReadOnly; }
        }

        [Browsable(false)]
        [Category("BaseSymelorUserControl")]
        public bool DirtyFlag
        {
            set
            {
                // Setting the flag pushes the same value to every nested control, so clearing it
                // here clears the whole tree.
                m_bDirtyFlag = value;
                foreach (IBaseSymelorUserControl iControl in m_oControlsToUpdate)
                {
                    iControl.DirtyFlag = value;
                }
            }
            get
            {
                foreach (IBaseSymelorUserControl iControl in m_oControlsToUpdate)
                {
                    // The getter folds every child's flag into this control's own field, so once
                    // any child reports a change this control stays dirty until DirtyFlag is set
                    // to false, even if the child is later cleared on its own.
                    m_bDirtyFlag = m_bDirtyFlag || iControl.DirtyFlag;
                }
                return (m_bDirtyFlag);
            }
        }

        // true if this control or one of its parents is in design mode
        [Browsable(false)]
        [Category("BaseSymelorUserControl")]
        public Boolean RecursiveDesignMode
        {
            get
            {
                // DesignMode is only true for a control that the designer sites directly. Walking
                // up the parents' sites also catches this control when it sits inside a form that
                // is open in the designer.
                if ( DesignMode ) return true;
                Control c = this.Parent;
                while( c != null )
                {
                    ISite siteControl = c.Site;
                    if (siteControl != null)
                    {
                        if( siteControl.DesignMode) return true;
                    }
                    c = c.Parent;
                }
                return false;
            }
        }
        #endregion
        #region IBaseSymelorUserControl Members
        /// <summary>
        /// clear the data of the usercontrol
        /// </summary>
        public virtual void ClearUserControlData()
        {
            foreach (IBaseSymelorUserControl iControl in m_oControlsToUpdate)
            {
                iControl.ClearUserControlData();
            }
        }

        /// <summary>
        /// clears the view of the usercontrol
        /// </summary>
        public virtual void ClearUserControlView()
        {
            foreach (IBaseSymelorUserControl iControl in m_oControlsToUpdate)
            {
                iControl.ClearUserControlView();
            }
        }

        /// <summary>
        /// Updates the view of the usercontrol using the data loaded in the usercontrol
        /// </summary>
        public virtual void UpdateUserControlData()
        {
            foreach (IBaseSymelorUserControl iControl in m_oControlsToUpdate)
            {
                iControl.UpdateUserControlData();
            }
        }

        /// <summary>
        /// Updates the control using the data loaded in the usercontrol
        /// </summary>
        public virtual void UpdateUserControlView()
        {
            foreach (IBaseSymelorUserControl iControl in m_oControlsToUpdate)
            {
                iControl.UpdateUserControlView();
            }
        }
        /// <summary>
        /// Validates the leveling controls' values if that control is responsible for saving any data, if not it deffers validation to sub controls. It also gets data from the sub controls and uses it.
        /// </summary>
        /// <returns>True if validation passed, otherwise false.</returns>
        public virtual bool ValidateControl()
        {
            // The base control has nothing of its own to check, so it passes when every nested
            // screen does.
            foreach (IBaseSymelorUserControl iControl in m_oControlsToUpdate)
            {
                BaseSymelorUserControl oScreen = iControl as BaseSymelorUserControl;
                if (oScreen != null && !oScreen.ValidateControl())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true if all variables contain valid data, otherwise returns false
        /// </summary>
        public virtual bool AreAllVariablesInitiated()
        {
            // The base control holds no required variables, so this always returns true.
            return true;
        }

        public virtual void GetDataFromUserControl(Object myControl)
        {
            IBaseSymelorUserControl iControl = myControl as IBaseSymelorUserControl;
            // Sources that do not implement the interface are ignored without error.
            // ProductionUser is not copied from the source.
            if (iControl == null) return;
            HotelId = iControl.HotelId;
            HotelName = iControl.HotelName;
            LanguageId = iControl.LanguageId;
            ReadOnly = iControl.ReadOnly;
            foreach (IBaseSymelorUserControl control in this.m_oControlsToUpdate)
            {
                // Children receive the original source object, not this control, so they copy the
                // same settings from it.
                control.GetDataFromUserControl(myControl);
            }
        }

        /// <summary>
        /// Sets the thread's culture
        /// </summary>
        public virtual void SetThreadCulture()
        {
            // Language ids without a case here leave the thread's current UI culture unchanged.
            switch (m_iLanguageId)
            {
                case 1:
                    {
                        Thread.CurrentThread.CurrentUICulture = m_cEnCulture;
                    }
                    break;
                case 2:
                    {
                        Thread.CurrentThread.CurrentUICulture = m_cFrCulture;
                    }
                    break;
                case 3:
                    {
                        Thread.CurrentThread.CurrentUICulture = m_czhCHTCulture;
                    }
                    break;
                case 4:
                    {
                        Thread.CurrentThread.CurrentUICulture = m_esCulture;
                    }
                    break;
                case 6:
                    {
                        Thread.CurrentThread.CurrentUICulture = m_deCulture;
                    }
                    break;
            }
            // Each child sets the culture from its own LanguageId, which may still hold an older
            // value when this is called outside UpdateUIByCulture.
            foreach (IBaseSymelorUserControl ctrl in this.m_oControlsToUpdate)
            {
                ctrl.SetThreadCulture();
            }
        }
        /// <summary>
        /// Method used to refresh the languages of the UI and to update its DirtyFlag.
        /// </summary>
        public virtual void UpdateUIByCulture()
        {
            // This control's culture is set first, and that call already recurses into the
            // children. The loop below then gives each child this control's language and refreshes
            // it.
            this.SetThreadCulture();
            foreach (IBaseSymelorUserControl ctrl in this.m_oControlsToUpdate)
            {
                ctrl.LanguageId = this.m_iLanguageId;
                ctrl.UpdateUIByCulture();
            }
            // This is reset last, so a culture or binding refresh never leaves the screen, or any
            // nested screen, marked as changed.
            DirtyFlag = false;
        }

        /// <summary>
        /// Forwards binding only to nested screens. Derived screens bind their own controls.
        /// </summary>
        public virtual void BindControlsToDatabaseTables()
        {
            foreach (IBaseSymelorUserControl ctrl in this.m_oControlsToUpdate)
            {
                ctrl.BindControlsToDatabaseTables();
            }
        }
        /// <summary>
        /// Forwards to nested screens so that each one saves its own state before any change.
        /// </summary>
        public virtual void SaveControlBeforeChanges()
        {
            foreach (IBaseSymelorUserControl ctrl in this.m_oControlsToUpdate)
            {
                ctrl.SaveControlBeforeChanges();
            }
        }

        #endregion
    }
}
