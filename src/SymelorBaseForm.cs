using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    /// <summary>
	/// SymelorBaseForm inherits from Form and is used as the base for the application's forms.
	/// </summary>
	public class SymelorBaseForm : System.Windows.Forms.Form, IBaseSymelorUserControl
	{
		#region Variables

        /// <summary>
		/// Loaded for the 1st time.
		/// </summary>
		private bool m_b1stLoad;

		/// <summary>
		/// Indicator: has control changed status.
		/// </summary>
		private bool m_bDirtyFlag;
		
		/// <summary>
		/// Hotel's id.
		/// </summary>
		protected int m_iHotelId;

		/// <summary>
		/// Hotel's name.
		/// </summary>
		protected string m_sHotelName;

		/// <summary>
		/// List of IBaseSymelorUserControl controls in this form
		/// </summary>
		protected ArrayList m_oControlsToUpdate;

        /// <summary>
		/// Language Id.
		/// </summary>
		protected int m_iLanguageId;

		/// <summary>
		/// True if control already exists in IH.
		/// </summary>
		protected bool m_bReadOnly;

		/// <summary>
		/// Resource manager to get the language specific resources.
		/// </summary>
		protected ResourceManager m_oResManager;

		/// <summary>
		/// English culture.
		/// </summary>
		protected CultureInfo m_cEnCulture;

		/// <summary>
		/// French culture.
		/// </summary>
		protected CultureInfo m_cFrCulture;

		/// <summary>
		/// Chinese culture.
		/// </summary>
		protected CultureInfo m_czhCHTCulture;

		/// <summary>
		/// Spanish culture.
		/// </summary>
		protected CultureInfo m_esCulture;

		/// <summary>
		/// German culture.
		/// </summary>
		protected CultureInfo m_deCulture;

		/// <summary>
		/// Czech culture.
		/// </summary>
		protected CultureInfo m_csCulture;

		/// <summary>
		/// String message to display in Closing method
		/// </summary>
		protected string m_sClosingMessageBoxString;

		/// <summary>
		/// String message to display in Closing method for warning the end user
		/// </summary>
		protected string m_sWarningMessage;

		/// <summary>
		/// Application Name to display in title bar
		/// </summary>
		protected string m_sApplicationName;

		#endregion

		#region delegates and events
		[Browsable(false)]
		public event LogTransactionEventHandler NeedLogOperation;

		[Browsable(false)]
		public event StatusBarEventHandler NeedStatusBar;

		[Category("SymelorBaseForm")]
		[Description("Event fired the 1st time a form gets displayed")]
		[Browsable(true)]
		public event EventHandler FirstDisplay;
		#endregion

		#region Properties

		[DefaultValue("")]
		[Category("SymelorBaseForm")]
		[Description("Message to display when form is closing to ensure that form should be closed. Yes answer will close form")]
		[Browsable(true)]
		public string ClosingMessageBoxMessage
		{
			get { return m_sClosingMessageBoxString; }
			set	{ m_sClosingMessageBoxString = value; }
		}

		[DefaultValue("")]
		[Description("Warning string to display in Message Box")]
		[Browsable(true)]
		[Category("SymelorBaseForm")]
		public string WarningMessage
		{
			get { return m_sWarningMessage; }
			set	{ m_sWarningMessage = value; }
		}

		[Browsable(false)]
		public bool FirstDisplayOccurred
		{
			get
			{
				return !m_b1stLoad;
			}
		}
		
		#endregion Properties

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public SymelorBaseForm()
		{
			// Required designer variables
			InitializeComponent();

			// Initialise members
			m_iHotelId = m_iLanguageId = Int32.MinValue;
			m_sHotelName = "";
			// A null or empty message means closing never shows the prompt.
			m_sClosingMessageBoxString = null;

			// Every item must implement IBaseSymelorUserControl, or the foreach casts in the
			// forwarding methods throw InvalidCastException. Calls reach the items in the order
			// they were added.
			m_oControlsToUpdate = new ArrayList();

			m_b1stLoad = true;
			
			// Cultures
			m_cEnCulture = new CultureInfo("en");
			m_cFrCulture = new CultureInfo("fr");
			m_czhCHTCulture = new CultureInfo("zh-CHT");
			m_esCulture = new CultureInfo("es");
			m_deCulture = new CultureInfo("de");
			m_csCulture = new CultureInfo("cs");
		}

		protected override void Dispose(bool disposing)
		{	// Dispose of any resources in use
            try
            {
                if (disposing)
                {
                    if(components != null) 
                    {	
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            }
            catch { }
        }

		#region Windows Form Designer generated code
		/// <summary>
		///  Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymelorBaseForm));
			this.SuspendLayout();
			// 
			// SymelorBaseForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SymelorBaseForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Activated += new System.EventHandler(this.SymelorBaseForm_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SymelorBaseForm_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		#region IBaseSymelorUserControl implementation

		[Category("SymelorBaseForm")]
		[Browsable(false)]
		public int HotelId 
		{
			get { return m_iHotelId; }
			set { m_iHotelId = value; }
		}
		
		[Browsable(false)]
		[Category("SymelorBaseForm")]
		public string HotelName 
		{
			get { return m_sHotelName; }
			set { m_sHotelName = value; }
		}

		[Category("SymelorBaseForm")]
		[Browsable(false)]
		public int LanguageId 
		{
			get { return m_iLanguageId; }
			set { m_iLanguageId = value; }
		}

		[Browsable(true)]
		public bool ReadOnly
		{
			get { return m_bReadOnly; }
			set { m_bReadOnly = value; }
		}
		
		[Browsable(false)]
		public bool RecursiveDesignMode
		{	// Check for design mode, recursively through parents
			get	
			{
				// DesignMode is only true for the component the designer hosts directly. A form
				// embedded in a designed parent has to look up its parents' sites.
				if (this.DesignMode)
					return true;
				for (Control oComp = this.Parent; oComp != null; oComp = oComp.Parent) 
				{
					if ((oComp.Site != null && oComp.Site.DesignMode)) 
						return true;
				}

				return false;
			}
		}

		[Browsable(false)]
		public bool DirtyFlag
		{
			get
			{
				foreach (IBaseSymelorUserControl oControl in m_oControlsToUpdate)
				{
					// The OR makes the flag sticky. Once any embedded control reports dirty, this
					// form stays dirty until DirtyFlag is set to false.
					m_bDirtyFlag |= oControl.DirtyFlag;
				}
				return m_bDirtyFlag;
			}
			set	
			{
				// Setting the flag pushes the same value to every embedded control.
				m_bDirtyFlag = value;
				foreach (IBaseSymelorUserControl oControl in m_oControlsToUpdate)
				{
					oControl.DirtyFlag = value;
				}
			}
		}

		public virtual void ClearUserControlData() 
		{
			foreach (IBaseSymelorUserControl uc in m_oControlsToUpdate) 
			{
				uc.ClearUserControlData();
			}
		}

		/// <summary>
		/// Clear entire view of the control
		/// </summary>
		public virtual void ClearUserControlView() 
		{
			foreach (IBaseSymelorUserControl uc in m_oControlsToUpdate) 
			{
				uc.ClearUserControlView();
			}
		}

		public virtual void UpdateUserControlData() 
		{
			foreach (IBaseSymelorUserControl uc in m_oControlsToUpdate) 
			{
				uc.UpdateUserControlData();
			}
		}

		public virtual void UpdateUserControlView() 
		{
			foreach (IBaseSymelorUserControl uc in m_oControlsToUpdate) 
			{
				uc.UpdateUserControlView();
			}
		}

		public virtual bool ValidateControl()
		{ 
			return true;
		}
        		
		/// <summary>
		/// Check if all the attributes of the form are correctly initialised
		/// </summary>
		public virtual bool AreAllVariablesInitiated() 
		{ 
			bool b_returnValue = true;

            // Zero or negative ids count as uninitialised.
            if ( (m_iHotelId <= 0)
                || (m_iLanguageId <= 0)) b_returnValue = false;
			
			return b_returnValue;
		}

		public virtual void GetDataFromUserControl(object myControl) 
		{
			// Objects that do not implement the interface are ignored, and the form's context is
			// left unchanged.
			IBaseSymelorUserControl aUC = myControl as IBaseSymelorUserControl;
			
			if (aUC != null) 
			{
				HotelId = aUC.HotelId;
				HotelName = aUC.HotelName;
				LanguageId = aUC.LanguageId;
				ReadOnly = aUC.ReadOnly;
				
				foreach (IBaseSymelorUserControl uc in m_oControlsToUpdate) 
				{
				    // The embedded controls copy from the source control itself, not from this
				    // form.
				    uc.GetDataFromUserControl(aUC);
				}
				
			}
		}

		/// <summary>
		/// Update all the labels/textbox strings according to Language Id
		/// </summary>
		public virtual void UpdateUIByCulture()
		{
			SetThreadCulture();
            
			foreach (IBaseSymelorUserControl uc in m_oControlsToUpdate) 
			{
				// Each embedded control gets the language before its own update, so it can switch
				// its strings to match.
				uc.LanguageId = m_iLanguageId;
				uc.UpdateUIByCulture();
			}
			
			// Relabelling counts as no change. Run after a language switch, this drops any earlier
			// unsaved state held by this form.
			DirtyFlag = false;
		}

		public void BindControlsToDatabaseTables()
		{
			foreach(IBaseSymelorUserControl aControl in m_oControlsToUpdate) 
			{
				aControl.BindControlsToDatabaseTables();
			}
		}
	
		public void SetThreadCulture() 
		{	
			// Only ids 1, 2, 3, 4 and 6 change the culture. Any other id, including the
			// Int32.MinValue default, leaves the thread's current UI culture in place.
			switch (m_iLanguageId) 
			{
				case 1:
					System.Threading.Thread.CurrentThread.CurrentUICulture = m_cEnCulture;
					break;
				case 2:
					System.Threading.Thread.CurrentThread.CurrentUICulture = m_cFrCulture;
					break;
				case 3:
					System.Threading.Thread.CurrentThread.CurrentUICulture = m_czhCHTCulture;					
					break;
				case 4:
					System.Threading.Thread.CurrentThread.CurrentUICulture = m_esCulture;
					break;
				case 6:
					System.Threading.Thread.CurrentThread.CurrentUICulture = m_deCulture;
					break;
			}			
		}

		public virtual void BindControlsToDatabaseTablesForAllControls()
		{
			foreach(IBaseSymelorUserControl aControl in m_oControlsToUpdate) 
			{
				aControl.BindControlsToDatabaseTables();
			}
		}

		public virtual void SaveControlBeforeChanges()
		{
			foreach(IBaseSymelorUserControl aControl in m_oControlsToUpdate) 
			{
				aControl.SaveControlBeforeChanges();
			}
		}

		#endregion
	       		
		public void WaitCursorON(bool bVal)
		{
			if(bVal)
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			else
				this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		#region delegate and event firers
		
		protected void OnNeedLogOperation(int opId, int transStatusId, int errId, string info, bool display)
		{
			// With no subscribers the event is null, and the call is skipped.
			if(NeedLogOperation != null)
				NeedLogOperation(this, opId, transStatusId, errId, info, display);
		}

		protected void OnNeedStatusBar(string message, int statusBarId)
		{
			if(NeedStatusBar != null)
				NeedStatusBar(this, message, statusBarId);
		}

		protected void OnFirstDisplay(EventArgs e)
		{	// Event beeing displayed for the 1st time
			if(FirstDisplay != null)
				FirstDisplay(this, e);
			
			// update the UI with languages
			UpdateUIByCulture();
		}

		#endregion
	
		private void SymelorBaseForm_Activated(object sender, System.EventArgs e)
		{	// fire the first display event when the form is activated for the 1st time
			if(m_b1stLoad)
			{
				// FirstDisplay handlers run before the flag is cleared, so FirstDisplayOccurred
				// still reads false inside them. They receive null as their EventArgs.
				OnFirstDisplay(null);
				m_b1stLoad = false;
			}
		}

		private void SymelorBaseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.DirtyFlag)
				e.Cancel = false;

			// The prompt depends only on these strings, not on DirtyFlag. The warning message
			// becomes the box caption, so it must be non-null, though it may be empty.
			if (this.m_sClosingMessageBoxString != null && 
				m_sClosingMessageBoxString.Length > 0 && 
				m_sWarningMessage != null)
			{
				if(MessageBox.Show(m_sClosingMessageBoxString, 
					m_sWarningMessage, 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Warning)
					== DialogResult.No)
					e.Cancel = true;
			}			
		}
	}
}
