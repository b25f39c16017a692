/*
 * Edits a suite, meaning one common door with an external number and an internal id, plus a list
 * of inner doors. All door names live in m_oSuiteDoors, where index 0 is the common door and each
 * later index is the list box item one position before it. The add, rename and delete handlers all
 * keep this offset. Setting SuiteRows calls convertDBToArray and then rebuilds the view from that
 * list, and the control's Validating event checks both text boxes and looks for duplicate names
 * before focus may leave. BulletList, a Label that paints bulleted lines, is declared here too.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Resources;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for BaseSuiteControl.
	/// </summary>
	public class BaseSuiteControl : BaseSymelorUserControl
	{
		#region constants
		/// <summary>
		/// Length limits that setControls applies to both external-number text boxes: 5 characters
		/// for FDU and 64 for ATLAS.
		/// </summary>
		private readonly int MAX_FDU_EXTERNAL_LENGTH = 5;
		private readonly int MAX_ATLAS_EXTERNAL_LENGTH = 64;
		#endregion constants

		#region members

		private ResourceManager m_oBaseResourceManager;

		protected System.Windows.Forms.GroupBox m_gbInnerDoors;
		protected System.Windows.Forms.Button m_btnUpdateInnerDoor;
		protected System.Windows.Forms.Button m_btnDelete;
		protected System.Windows.Forms.Button m_btnSuiteAddDoor;
		protected SymelorTextBox m_txtSuiteAddInnerDoor;
		protected System.Windows.Forms.Label m_lblSuiteNewDoor;
		protected System.Windows.Forms.ListBox m_lbSuiteInnerDoors;
		protected SymelorTextBox m_txtSuiteExternal;
		protected SymelorTextBox m_txtSuiteInternal;
		protected System.Windows.Forms.Label m_lblSuiteInternal;
		protected System.Windows.Forms.Label m_lblSuiteCommonDoor;
		protected System.Windows.Forms.Label m_lblSuiteExternal;
		protected System.Windows.Forms.ErrorProvider m_oErrorProvider;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Door names stored as objects. Entry [0] is the common door, and entry [i] for i ≥ 1 is
		/// list box item i-1. UpdateUserControlView redraws the UI from this list.
		/// </summary>
		protected  ArrayList				m_oSuiteDoors;				
		protected  DataRow[]				m_oSuiteRowsFromDB;			

		protected eSuiteConfigurationType	m_iSuiteConfigType;			
		protected eSuiteControlType			m_iSuiteControlType;		
		/// <summary>
		/// Starts at -1 to mean "never set". The InternalSuiteId setter relies on that value to
		/// capture the original id exactly once.
		/// </summary>
		protected int						m_iInternalSuiteId;			
		protected int						m_iOriginalInternalSuiteId; //the id that this suite had when it was first opened.
		/// <summary>
		/// The Add handler checks this with &gt;, so a value of 8 lets the list reach 9 entries:
		/// the common door plus 8 inner doors.
		/// </summary>
		protected int						m_iMaxNumberOfDoors;		
		/// <summary>
		/// Set by the validators when a check fails, and cleared only at the start of
		/// SuiteControl_Validating.
		/// </summary>
		protected bool						m_bErrorFound;				
		protected bool						m_bExtendedSuiteMode;

		#endregion members

		#region constructor/destructor
		public BaseSuiteControl()
		{
			InitializeComponent();
			m_iSuiteConfigType			= eSuiteConfigurationType.NotSet;
			m_iSuiteControlType			= eSuiteControlType.NotSet;
			m_oSuiteDoors				= new ArrayList();
			m_iMaxNumberOfDoors			= 8;
			m_iInternalSuiteId			= -1;
			// ReadOnly is inherited. While it is true, the selection and text handlers stop
			// changing button states.
			ReadOnly					= false;

			// These culture fields are inherited, and this constructor is where they get their
			// values.
			m_cEnCulture				= new CultureInfo("en");
			m_cFrCulture				= new CultureInfo("fr");
			m_czhCHTCulture				= new CultureInfo("zh-CHT");
			m_esCulture					= new CultureInfo("es");
			m_deCulture					= new CultureInfo("de");
			m_csCulture					= new CultureInfo("cs");
			
			// Resources are looked up under this base type even in derived controls, so their
			// captions and messages come from BaseSuiteControl's resource set.
			m_oBaseResourceManager		= new ResourceManager(typeof(BaseSuiteControl));
		}

		#region Component Designer generated code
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSuiteControl));
			this.m_gbInnerDoors = new System.Windows.Forms.GroupBox();
			this.m_btnUpdateInnerDoor = new System.Windows.Forms.Button();
			this.m_btnDelete = new System.Windows.Forms.Button();
			this.m_btnSuiteAddDoor = new System.Windows.Forms.Button();
			this.m_txtSuiteAddInnerDoor = new SymelorTextBox();
			this.m_lblSuiteNewDoor = new System.Windows.Forms.Label();
			this.m_lbSuiteInnerDoors = new System.Windows.Forms.ListBox();
			this.m_txtSuiteExternal = new SymelorTextBox();
			this.m_txtSuiteInternal = new SymelorTextBox();
			this.m_lblSuiteInternal = new System.Windows.Forms.Label();
			this.m_lblSuiteCommonDoor = new System.Windows.Forms.Label();
			this.m_lblSuiteExternal = new System.Windows.Forms.Label();
			this.m_oErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.m_gbInnerDoors.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_oErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// m_gbInnerDoors
			// 
			this.m_gbInnerDoors.Controls.Add(this.m_btnUpdateInnerDoor);
			this.m_gbInnerDoors.Controls.Add(this.m_btnDelete);
			this.m_gbInnerDoors.Controls.Add(this.m_btnSuiteAddDoor);
			this.m_gbInnerDoors.Controls.Add(this.m_txtSuiteAddInnerDoor);
			this.m_gbInnerDoors.Controls.Add(this.m_lblSuiteNewDoor);
			this.m_gbInnerDoors.Controls.Add(this.m_lbSuiteInnerDoors);
			resources.ApplyResources(this.m_gbInnerDoors, "m_gbInnerDoors");
			this.m_gbInnerDoors.Name = "m_gbInnerDoors";
			this.m_gbInnerDoors.TabStop = false;
			// 
			// m_btnUpdateInnerDoor
			// 
			resources.ApplyResources(this.m_btnUpdateInnerDoor, "m_btnUpdateInnerDoor");
			this.m_btnUpdateInnerDoor.Name = "m_btnUpdateInnerDoor";
			this.m_btnUpdateInnerDoor.Click += new System.EventHandler(this.m_btnUpdateInnerDoor_Click);
			// 
			// m_btnDelete
			// 
			resources.ApplyResources(this.m_btnDelete, "m_btnDelete");
			this.m_btnDelete.Name = "m_btnDelete";
			this.m_btnDelete.Click += new System.EventHandler(this.m_btnDelete_Click);
			// 
			// m_btnSuiteAddDoor
			// 
			resources.ApplyResources(this.m_btnSuiteAddDoor, "m_btnSuiteAddDoor");
			this.m_btnSuiteAddDoor.Name = "m_btnSuiteAddDoor";
			this.m_btnSuiteAddDoor.Click += new System.EventHandler(this.m_btnSuiteAddDoor_Click);
			// 
			// m_txtSuiteAddInnerDoor
			// 
			resources.ApplyResources(this.m_txtSuiteAddInnerDoor, "m_txtSuiteAddInnerDoor");
			this.m_txtSuiteAddInnerDoor.MaxErrorMessage = "External number of inner door cannot exceed {0}";
			this.m_txtSuiteAddInnerDoor.MaximumNumber = 99999;
			this.m_txtSuiteAddInnerDoor.MinErrorMessage = "External number of inner door cannot be smaller than {0}";
			this.m_txtSuiteAddInnerDoor.MinimumNumber = 1;
			this.m_txtSuiteAddInnerDoor.Name = "m_txtSuiteAddInnerDoor";
			this.m_txtSuiteAddInnerDoor.NumbersOnly = true;
			this.m_txtSuiteAddInnerDoor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtSuiteAddInnerDoor_KeyDown);
			this.m_txtSuiteAddInnerDoor.TextChanged += new System.EventHandler(this.m_txtSuiteAddInnerDoor_TextChanged);
			// 
			// m_lblSuiteNewDoor
			// 
			resources.ApplyResources(this.m_lblSuiteNewDoor, "m_lblSuiteNewDoor");
			this.m_lblSuiteNewDoor.Name = "m_lblSuiteNewDoor";
			// 
			// m_lbSuiteInnerDoors
			// 
			resources.ApplyResources(this.m_lbSuiteInnerDoors, "m_lbSuiteInnerDoors");
			this.m_lbSuiteInnerDoors.Name = "m_lbSuiteInnerDoors";
			this.m_lbSuiteInnerDoors.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.m_lbSuiteInnerDoors.TabStop = false;
			this.m_lbSuiteInnerDoors.SelectedIndexChanged += new System.EventHandler(this.m_lbSuiteInnerDoors_SelectedIndexChanged);
			// 
			// m_txtSuiteExternal
			// 
			resources.ApplyResources(this.m_txtSuiteExternal, "m_txtSuiteExternal");
			this.m_txtSuiteExternal.MaxErrorMessage = "External number of common door cannot exceed {0}";
			this.m_txtSuiteExternal.MaximumNumber = 99999;
			this.m_txtSuiteExternal.MinErrorMessage = "External number of common door cannot be smaller than {0}";
			this.m_txtSuiteExternal.MinimumNumber = 1;
			this.m_txtSuiteExternal.Name = "m_txtSuiteExternal";
			this.m_txtSuiteExternal.NumbersOnly = true;
			this.m_txtSuiteExternal.Validating += new System.ComponentModel.CancelEventHandler(this.m_txtSuiteExternal_Validating);
			this.m_txtSuiteExternal.Validated += new System.EventHandler(this.m_txtSuiteExternal_Validated);
			// 
			// m_txtSuiteInternal
			// 
			this.m_txtSuiteInternal.AutoCorrect = false;
			resources.ApplyResources(this.m_txtSuiteInternal, "m_txtSuiteInternal");
			this.m_txtSuiteInternal.MaximumNumber = 1023;
			this.m_txtSuiteInternal.MinimumNumber = 1;
			this.m_txtSuiteInternal.Name = "m_txtSuiteInternal";
			this.m_txtSuiteInternal.NumbersOnly = true;
			this.m_txtSuiteInternal.PerformValidation = false;
			this.m_txtSuiteInternal.Validating += new System.ComponentModel.CancelEventHandler(this.m_txtSuiteInternal_Validating);
			this.m_txtSuiteInternal.Validated += new System.EventHandler(this.m_txtSuiteInternal_Validated);
			// 
			// m_lblSuiteInternal
			// 
			resources.ApplyResources(this.m_lblSuiteInternal, "m_lblSuiteInternal");
			this.m_lblSuiteInternal.Name = "m_lblSuiteInternal";
			// 
			// m_lblSuiteCommonDoor
			// 
			resources.ApplyResources(this.m_lblSuiteCommonDoor, "m_lblSuiteCommonDoor");
			this.m_lblSuiteCommonDoor.Name = "m_lblSuiteCommonDoor";
			// 
			// m_lblSuiteExternal
			// 
			resources.ApplyResources(this.m_lblSuiteExternal, "m_lblSuiteExternal");
			this.m_lblSuiteExternal.Name = "m_lblSuiteExternal";
			// 
			// m_oErrorProvider
			// 
			this.m_oErrorProvider.ContainerControl = this;
			resources.ApplyResources(this.m_oErrorProvider, "m_oErrorProvider");
			// 
			// BaseSuiteControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_gbInnerDoors);
			this.Controls.Add(this.m_txtSuiteExternal);
			this.Controls.Add(this.m_txtSuiteInternal);
			this.Controls.Add(this.m_lblSuiteInternal);
			this.Controls.Add(this.m_lblSuiteCommonDoor);
			this.Controls.Add(this.m_lblSuiteExternal);
			this.Name = "BaseSuiteControl";
			resources.ApplyResources(this, "$this");
			this.Validating += new System.ComponentModel.CancelEventHandler(this.SuiteControl_Validating);
			this.m_gbInnerDoors.ResumeLayout(false);
			this.m_gbInnerDoors.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_oErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion constructor/destructor

		#region overridden properties and methods
		#region properties

		[Browsable(false)]
		public bool ExtendedSuiteMode
		{
			get
			{
				return m_bExtendedSuiteMode;
			}
			set
			{	
				m_bExtendedSuiteMode = value;
			}
		}
		[Browsable(false)]
		public DataRow[] SuiteRows
		{
			get
			{
				return m_oSuiteRowsFromDB;
			}
			set
			{		
				// Rows are stored before convertDBToArray runs so that an override can read them,
				// and the view is rebuilt only after that. The base convertDBToArray is empty, so
				// here the view shows whatever m_oSuiteDoors already held.
				m_oSuiteRowsFromDB = value;
				convertDBToArray();
				UpdateUserControlView();
			}
		}

		[Browsable(true)]
		[Description("Type of configuration that is being done")]
		[DefaultValue(eSuiteConfigurationType.NotSet)]
		[Category("SuiteControl")]
		public eSuiteConfigurationType SuiteConfigurationType
		{
			get
			{
				return m_iSuiteConfigType;
			}
			set
			{		
				m_iSuiteConfigType = value;
				// Re-applies the FDU/ATLAS input limits to the text boxes as soon as the type
				// changes.
				setControls();
			}
		}


		[Description("Type of control to display")]
		[DefaultValue(eSuiteControlType.NotSet)]
		[Browsable(true)]
		[Category("SuiteControl")]
		public eSuiteControlType SuiteControlType
		{
			get
			{
				return m_iSuiteControlType;
			}
			set
			{		
				m_iSuiteControlType = value;
				setControls();
			}
		}

		[Category("SuiteControl")]
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Internal ID common to all doors")]
		public int InternalSuiteId
		{
			get
			{
				return m_iInternalSuiteId;
			}
			set
			{		
                // Only the first set, made while the id is still -1, is recorded as the original;
                // for example, setting 12 then 15 leaves the original at 12 and the current id at
                // 15. resetControl sets the id to 0, so sets after a reset leave
                // OriginalInternalId unchanged.
                if (m_iInternalSuiteId == -1)
                    m_iOriginalInternalSuiteId = value;

				m_iInternalSuiteId = value;
				m_txtSuiteInternal.Text = value.ToString();
			}
		}
		
		[Browsable(false)]
		public int OriginalInternalId
		{
			get
			{
				return m_iOriginalInternalSuiteId;
			}
		}

		/// <summary>
		/// Returns the live list rather than a copy. Changes made by callers show up on the next
		/// UpdateUserControlView.
		/// </summary>
		[Browsable(false)]
		public  ArrayList SuiteDoors
		{
			get
			{
				return m_oSuiteDoors;
			}
		}

		[Browsable(false)]
		public bool AddButtonEnabled
		{
			get
			{
				return m_btnSuiteAddDoor.Enabled;
			}
			set
			{		
				m_btnSuiteAddDoor.Enabled = value;
			}
		}

		[Browsable(false)]
		public bool DeleteButtonEnabled
		{
			get
			{
				return m_btnDelete.Enabled;
			}
			set
			{		
				m_btnDelete.Enabled = value;
			}
		}

		[Browsable(false)]
		public bool UpdateButtonEnabled
		{
			get
			{
				return m_btnUpdateInnerDoor.Enabled;
			}
			set
			{		
				m_btnUpdateInnerDoor.Enabled = value;
			}
		}
		#endregion properties

		#region public methods

		/// <summary>
		/// Clears the doors and the view. The id goes to 0, not -1.
		/// </summary>
		public void resetControl()
		{
			m_oSuiteDoors.Clear();
			m_iInternalSuiteId = 0;
			ClearUserControlView();
		}

		protected void setControls()
		{		
			// NotSet matches neither case and keeps the designer settings: digits only, range
			// 1–99999.
			switch(m_iSuiteConfigType)
			{
				case eSuiteConfigurationType.FDU:
					m_txtSuiteExternal.NumbersOnly		= true;
					m_txtSuiteExternal.MaxLength		= MAX_FDU_EXTERNAL_LENGTH;
					m_txtSuiteAddInnerDoor.NumbersOnly	= true;
					m_txtSuiteAddInnerDoor.MaxLength	= MAX_FDU_EXTERNAL_LENGTH;
					break;
				case eSuiteConfigurationType.ATLAS:
					m_txtSuiteExternal.NumbersOnly		= false;
					m_txtSuiteExternal.MaxLength		= MAX_ATLAS_EXTERNAL_LENGTH;
					m_txtSuiteAddInnerDoor.NumbersOnly	= false;
					m_txtSuiteAddInnerDoor.MaxLength	= MAX_ATLAS_EXTERNAL_LENGTH;
					break;
			}
			switch(m_iSuiteControlType)
			{
				case eSuiteControlType.AddSuite:
					break;
				case eSuiteControlType.ModifySuite:
					break;
			}
		}

		public void initialFocus()
		{	
			m_txtSuiteExternal.Focus();
		}

		public override void ClearUserControlView()
		{	
			//override required because the form resets the Controls of the 
			//UserControl
			base.ClearUserControlView();
			
			m_txtSuiteAddInnerDoor.Text				= String.Empty;
			
			m_txtSuiteExternal.Text					= String.Empty;
			
			m_txtSuiteInternal.Text					= String.Empty;	
			
			m_lbSuiteInnerDoors.Items.Clear();
		}

		public override void UpdateUserControlView()
		{
			base.UpdateUserControlView();

			//preliminary clean up, clear or reset controls
			ClearUserControlView();

			//start updating the page
			if (m_oSuiteDoors.Count==0) return;
	
			// Index 0 fills the common door box. A negative id, such as the -1 of a never-set
			// control, is shown as "0".
			m_txtSuiteExternal.Text		= m_oSuiteDoors[0].ToString();
			if(m_iInternalSuiteId<0)
				m_txtSuiteInternal.Text	= "0";
			else
				m_txtSuiteInternal.Text	= m_iInternalSuiteId.ToString();

			// Starts at 1, so list box item k is m_oSuiteDoors[k+1]. The delete and update
			// handlers use the same offset.
			for (int i = 1; i < m_oSuiteDoors.Count; i++)
			{	
				m_lbSuiteInnerDoors.Items.Add(m_oSuiteDoors[i].ToString());
			}

			// Nothing is selected in the freshly filled list, so this call disables Update and
			// Delete and clears the new-door box, unless ReadOnly is set.
			m_lbSuiteInnerDoors_SelectedIndexChanged(this,null);
		}

		public override void UpdateUIByCulture()
		{
			base.UpdateUIByCulture ();

			this.m_lblSuiteExternal.Text = m_oBaseResourceManager.GetString("m_lblSuiteExternal.Text");
			this.m_lblSuiteInternal.Text = m_oBaseResourceManager.GetString("m_lblSuiteInternal.Text");
			this.m_gbInnerDoors.Text = m_oBaseResourceManager.GetString("m_gbInnerDoors.Text");
			this.m_lblSuiteNewDoor.Text = m_oBaseResourceManager.GetString("m_lblSuiteNewDoor.Text");
			this.m_lblSuiteCommonDoor.Text = m_oBaseResourceManager.GetString("m_lblSuiteCommonDoor.Text");
			this.m_btnSuiteAddDoor.Text = m_oBaseResourceManager.GetString("m_btnSuiteAddDoor.Text");
			this.m_btnDelete.Text = m_oBaseResourceManager.GetString("m_btnDelete.Text");
			this.m_btnUpdateInnerDoor.Text = m_oBaseResourceManager.GetString("m_btnUpdateInnerDoor.Text");

			// DirtyFlag is inherited and is left false once the captions have been reloaded.
			this.DirtyFlag = false;
		}

		#endregion public methods

		#region protected methods
		/// <summary>
		/// Empty here. SuiteRows calls it before redrawing, so a subclass that overrides it is the
		/// place to fill m_oSuiteDoors from m_oSuiteRowsFromDB.
		/// </summary>
		protected virtual void convertDBToArray()
		{
		}

		/// <summary>
		/// Only empty text is rejected. The check sets m_bErrorFound but never clears it and leaves
		/// e.Cancel alone, so when it runs on the text box's own event, focus still moves on.
		/// </summary>
		protected virtual void m_txtSuiteExternal_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{	if(m_txtSuiteExternal.Text.Length==0)
			{	m_bErrorFound=true;
				m_oErrorProvider.SetError(m_txtSuiteExternal,"Cannot be empty");
			}
			else
				m_oErrorProvider.SetError(m_txtSuiteExternal,"");
		}

		/// <summary>
		/// Same emptiness check for the internal id; parsing the number is left to
		/// m_txtSuiteInternal_Validated.
		/// </summary>
		protected virtual void m_txtSuiteInternal_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{	if(m_txtSuiteInternal.Text.Length==0)
			{	m_bErrorFound=true;
				m_oErrorProvider.SetError(m_txtSuiteInternal,"Cannot be empty");
			}
			else
				m_oErrorProvider.SetError(m_txtSuiteInternal,"");
		}

		#endregion protected methods
		#endregion overridden properties and methods
		#region private methods
		/// <summary>
		/// Keeps slot 0 of m_oSuiteDoors in step with the common door box. An empty list first gets
		/// a placeholder so that index 0 exists.
		/// </summary>
		private void m_txtSuiteExternal_Validated(object sender, System.EventArgs e)
		{	if (m_oSuiteDoors.Count==0)
				m_oSuiteDoors.Add("0");
			m_oSuiteDoors[0]=m_txtSuiteExternal.Text;
		}

		private void m_txtSuiteInternal_Validated(object sender, System.EventArgs e)
		{
			try
			{
				// Text that is empty, non-numeric or outside the int range throws here. The catch
				// resets both the field and the box to 0 and puts focus back for correction.
				m_iInternalSuiteId = Convert.ToInt32(m_txtSuiteInternal.Text);
			}
			catch
			{	
				m_iInternalSuiteId = 0;
				m_txtSuiteInternal.Text="0";
				MessageBox.Show	(m_oBaseResourceManager.GetString("Error converting internal number, please review."), m_oBaseResourceManager.GetString("Warning"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				m_txtSuiteInternal.Focus();
			}
		}

		/// <summary>
		/// Compares every pair of entries, the common door at index 0 included, and stops at the
		/// first duplicate after showing a message and setting m_bErrorFound. Example:
		/// ["101","A","101"] fails on the pair (0,2).
		/// </summary>
		public bool validateInnerDoors()
		{
			for (int i = 0; i < m_oSuiteDoors.Count; i++)
				for(int j=i+1; j < m_oSuiteDoors.Count; j++)
				{
					// String.CompareTo is culture-sensitive, whereas validateNewInnerDoor compares
					// names with ordinal ==.
					if (m_oSuiteDoors[i].ToString().CompareTo(m_oSuiteDoors[j])==0)
					{
						MessageBox.Show	(m_oBaseResourceManager.GetString("Cannot have the same name for two inner doors."), m_oBaseResourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
						m_bErrorFound=true;
						return false;
					}
				}
			return true;
		}

		/// <summary>
		/// Checks a name against every entry, the common door included. For a rename (isNewDoor
		/// false), the entry being edited, m_oSuiteDoors[SelectedIndex+1], is skipped so a door may
		/// keep its own name; for example, with item 2 selected, index 3 is ignored.
		/// </summary>
		private bool validateNewInnerDoor(object newDoor, bool isNewDoor)
		{
			bool valid = true;

			for (int i = 0; (i < m_oSuiteDoors.Count) && (valid); i++)
			{
				
				if (m_oSuiteDoors[i].ToString() == newDoor.ToString())
				{
					if (isNewDoor == false)
					{
						if (i-1 == m_lbSuiteInnerDoors.SelectedIndex)
							continue;
					}
					valid = false;
				}
			}

			return valid;
		}
		
		/// <summary>
		/// Resets the flag, runs both emptiness checks and then the duplicate check, and cancels
		/// leaving the control if any of them failed. All checks run in full, so each empty box
		/// gets its error icon.
		/// </summary>
		private void SuiteControl_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{	
			m_bErrorFound=false;
			m_txtSuiteExternal_Validating(sender,e);
			m_txtSuiteInternal_Validating(sender,e);
			validateInnerDoors();
			e.Cancel=m_bErrorFound;
			if (e.Cancel)
				MessageBox.Show	(m_oBaseResourceManager.GetString("Please verify Suite information."), m_oBaseResourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
		}

		private void m_btnSuiteAddDoor_Click(object sender, System.EventArgs e)
		{
			if (m_txtSuiteAddInnerDoor.Text.Length == 0)
			{
				MessageBox.Show(m_oBaseResourceManager.GetString("Please enter a name for the inner room."),m_oBaseResourceManager.GetString("Warning"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				m_txtSuiteAddInnerDoor.Focus();
			}
			else if (m_oSuiteDoors.Count > m_iMaxNumberOfDoors)
			{
				MessageBox.Show(m_oBaseResourceManager.GetString("Maximum number of doors reached."),m_oBaseResourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
			}
			else if (validateNewInnerDoor(m_txtSuiteAddInnerDoor.Text, true))
			{
				// Appending places the door after the common door, as the last list box item. An
				// empty list first gets the common door's slot, as its Validated handler makes it.
				if (m_oSuiteDoors.Count==0)
					m_oSuiteDoors.Add(m_txtSuiteExternal.Text);
				m_oSuiteDoors.Add(m_txtSuiteAddInnerDoor.Text);
				// Rebuilding the view refreshes the list box and resets the button states before
				// the box is cleared for the next name.
				UpdateUserControlView();
				m_txtSuiteAddInnerDoor.Text = String.Empty;
				m_txtSuiteAddInnerDoor.Focus();
			}
			else
				MessageBox.Show(m_oBaseResourceManager.GetString("Cannot add door, name already present in suite."),m_oBaseResourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
		}

		private void m_btnDelete_Click(object sender, System.EventArgs e)
		{
			// Removes entries from the highest selected index down, so earlier removals don't
			// shift later ones, and +1 skips the common door. Example: with items 0 and 2
			// selected, [3] is removed and then [1].
			for(int i=m_lbSuiteInnerDoors.SelectedIndices.Count-1;i>=0;i--)
			{	int selectedIndex = m_lbSuiteInnerDoors.SelectedIndices[i];
				m_oSuiteDoors.RemoveAt(selectedIndex+1);
			}
			UpdateUserControlView();
			m_txtSuiteAddInnerDoor.Text = String.Empty;
			m_txtSuiteAddInnerDoor.Focus();
		}

		private void m_btnUpdateInnerDoor_Click(object sender, System.EventArgs e)
		{	if(m_lbSuiteInnerDoors.SelectedIndex < 0)
				return;

			if (m_txtSuiteAddInnerDoor.Text.Length == 0)
			{
				MessageBox.Show(m_oBaseResourceManager.GetString("Please enter a name for the inner room."),m_oBaseResourceManager.GetString("Warning"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				m_txtSuiteAddInnerDoor.Focus();
			}
			else if (validateNewInnerDoor(m_txtSuiteAddInnerDoor.Text, false))
			{
				// SelectedIndex is the first selected item, and +1 maps it to its slot in
				// m_oSuiteDoors.
				m_oSuiteDoors[m_lbSuiteInnerDoors.SelectedIndex+1]=m_txtSuiteAddInnerDoor.Text;
				UpdateUserControlView();
				m_txtSuiteAddInnerDoor.Text = String.Empty;
				m_txtSuiteAddInnerDoor.Focus();
			}
			else
				MessageBox.Show(m_oBaseResourceManager.GetString("Cannot modify door, name already present in suite."),m_oBaseResourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
		}

		private void m_txtSuiteAddInnerDoor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter acts as the Add button and is marked as handled.
			if (e.KeyCode == Keys.Return)
			{
				m_btnSuiteAddDoor_Click(sender, new EventArgs());
				e.Handled = true;
			}
		}

		/// <summary>
		/// With exactly one item selected, its name is copied into the new-door box for editing and
		/// Delete and Update are enabled. With several selected, Update is disabled but Delete is
		/// kept; with none, both are disabled. Whenever the count is not one, the box is cleared.
		/// </summary>
		private void m_lbSuiteInnerDoors_SelectedIndexChanged(object sender, System.EventArgs e)
		{	
			if(ReadOnly)
				return;

			if(m_lbSuiteInnerDoors.SelectedIndices.Count==1)
			{
				m_btnSuiteAddDoor.Enabled=false;
				m_btnDelete.Enabled=true;
				m_btnUpdateInnerDoor.Enabled=true;
				m_txtSuiteAddInnerDoor.Text=m_lbSuiteInnerDoors.SelectedItem.ToString();
				m_txtSuiteAddInnerDoor.Focus();
			}
			else
			{	
				m_btnUpdateInnerDoor.Enabled=false;
				if(m_lbSuiteInnerDoors.SelectedIndices.Count==0)
					m_btnDelete.Enabled=false;
				m_txtSuiteAddInnerDoor.Text=String.Empty;	
			}
		}

		private void m_txtSuiteAddInnerDoor_TextChanged(object sender, System.EventArgs e)
		{
			// Add needs text, room under the door limit (Count ≤ 8 with the default) and an
			// editable control. Update needs exactly one selected item.
			m_btnSuiteAddDoor.Enabled=(m_txtSuiteAddInnerDoor.Text.Length>0) && (m_oSuiteDoors.Count <= m_iMaxNumberOfDoors) && !ReadOnly;
			m_btnUpdateInnerDoor.Enabled=!ReadOnly&& m_lbSuiteInnerDoors.SelectedIndices.Count==1;
		}
		#endregion private methods
	}

	/// <summary>
	/// FDU and ATLAS choose the external-number rules in setControls, while NotSet keeps the
	/// designer rules.
	/// </summary>
	public enum eSuiteConfigurationType
	{
		NotSet,
		FDU,
		ATLAS
	}

	/// <summary>
	/// Only stored; setControls behaves the same for every value.
	/// </summary>
	public enum eSuiteControlType
	{
		NotSet,
		AddSuite,
		ModifySuite
	}

	#region bulleted list class
	/// <summary>
	/// A Label that paints its Text and then each Items string on its own line, with
	/// BulletCharacter and a space in front.
	/// </summary>
	public class BulletList : Label 
	{
		StringCollection items;
		char bulletCharacter = '\u2022';

		public BulletList() : base() 
		{
			items = new StringCollection();
		}

		[Browsable(true)]
		[Category("Appearance")]
		[Description("A collection of items to appear with a bullet")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design",
			"System.Drawing.Design.UITypeEditor, System.Drawing")] 
		public virtual StringCollection Items 
		{
			get { return items; }
		}

		[DefaultValue('\u2022')]
		[Browsable(true)]
		[Category("Appearance")]
		[Description("Gets/Sets the character that will be displayed before each bulleted item")]
		public virtual char BulletCharacter 
		{
			get { return bulletCharacter; }
			set { bulletCharacter = value; } 
		}

		/// <summary>
		/// Does not call base.OnPaint, so this replaces the Label's own text drawing.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) 
		{
			// get the graphics and compute the bullet position
			Graphics g = e.Graphics;
			PointF currentPosition = new PointF(0, 0);

			// create the brush and the string format object
			using ( Brush brush = new SolidBrush(ForeColor) ) 
			{
				StringFormat format = StringFormat.GenericTypographic;
				SizeF stringSize = g.MeasureString(Text, Font);

				g.DrawString(Text, Font, brush, currentPosition, format);
				
				// draw each item and a bullet
				string itemString;

				foreach( string item in items ) 
				{
					itemString = BulletCharacter + " " + item;
					// Each line moves down by the height of the line above it, measured before the
					// new string. For example, a Text 15 px high puts the first item at Y=15.
					currentPosition.Y += stringSize.Height;
					stringSize = g.MeasureString(itemString, Font);
					g.DrawString(itemString, Font, brush, currentPosition, format);
				}
			}
		}
		
	}
	#endregion bulleted list class
}
