/*
 * Edits a room range as two numbered series, internal and external, each with a start, end and
 * increment, plus a door count and a passage flag. Leaving an external box derives the door count
 * from the external start, end and increment; if that check gets that far, it then runs the
 * internal check. The internal check derives the internal end from the internal start, the
 * increment and that door count through EVVETIATools.GetEndOfRange. Both checks write
 * ErrorProvider messages and set one shared error flag, which the Validating handler and
 * validateControl clear first and then report through Cancel. Property setters also record default
 * values that reset restores, and Load fills in the ends before it sets up the boxes by form type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EVVETIA.GEN.Tools;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    public class RoomRangeTextView : BaseSymelorUserControl
    {

        #region Custom Enums

        /// <summary>
        /// Chosen through ParentFormType and read once in the Load handler. AddForm and EditForm
        /// give the same box layout. FDUTreeView enables every box but makes each one read-only.
        /// </summary>
        public enum eFormType
        {
            AddForm,
            EditForm,
            FDUTreeView
        }

        private enum eTextBoxType
        {
            Start,
            End,
            Increment
        }

        #endregion Custom Enums

        #region Events

        /// <summary>
        /// Raised with a UserControlEventArgs carrying null whenever Return is pressed in any box
        /// wired to ProcessInputTextBoxKeyDown. That includes both check boxes.
        /// </summary>
        public event UserControlEventHandler UserCreatesNewRange;

        #endregion Events

        #region Constants

        /// <summary>
        /// Shown in the door count box when the external values give no whole number of rooms, and
        /// in the internal end box when that end cannot be worked out. isInternalDataComplete
        /// treats this text in the door count box as missing data. Convert.ToInt32 throws on it, so
        /// DoorCount must not be read while the marker is shown.
        /// </summary>
        private const string INVALID_DOOR_COUNT_TEXT = "----";
        private const string DEFAULT_INCREMENT = "1"; // If Increment is cleared default to 1

        #endregion Constants

        #region Data Elements

        /// <summary>
        /// Shared error accumulator for the checks below. isExternalDataComplete,
        /// isInternalDataComplete and the two Leave handlers only ever set it to true. Only
        /// RoomRangeTextView_Validating clears it, so after a plain Leave it may still hold an
        /// error from an earlier check.
        /// </summary>
        private bool m_bFoundError;

        /// <summary>
        /// Read only in RoomRangeTextView_Load, so it must be set before the control loads to take
        /// effect.
        /// </summary>
        private eFormType m_iFormType;

        // defaults
        private int m_iIntStartDefaultValue;
        /// <summary>
        /// The default fields hold the value last given to the matching public property. reset
        /// writes them back into the boxes. The constructor starts every one of them at 1.
        /// </summary>
        private int m_iIntIncDefaultValue;
        private int m_iIntEndDefaultValue;
        private int m_iExtStartDefaultValue;
        private int m_iExtIncDefaultValue;
        private int m_iExtEndDefaultValue;
        private int m_iNbDoorsDefaultValue;
        private bool m_bPassageDefaultValue;

        /// <summary>
        /// Gate for both Leave handlers and the Validating handler. When false, all three return at
        /// once. validateControl turns it on for a single run.
        /// </summary>
        private bool m_bValidating;

        // limits
        private int m_iMaxInternalStart;
        /// <summary>
        /// The limit fields mirror the MaximumNumber and MinimumNumber of the matching box. The two
        /// end maximums are also compared directly against results from GetEndOfRange in the Leave
        /// handlers.
        /// </summary>
        private int m_iMinInternalStart;
        private int m_iMaxInternalEnd;
        private int m_iMinInternalEnd;
        private int m_iMaxExternalStart;
        private int m_iMinExternalStart;
        private int m_iMaxExternalEnd;
        private int m_iMinExternalEnd;
        private int m_iMaxInternalInc;
        private int m_iMinInternalInc;
        private int m_iMaxExternalInc;
        private int m_iMinExternalInc;

        #endregion Data Elements

        #region Controls

        private System.Windows.Forms.Label m_lblIncrement;
        private System.Windows.Forms.Label m_lblStart;
        private System.Windows.Forms.Label m_lblEnd;
        private System.Windows.Forms.Label m_lblExternal;
        private System.Windows.Forms.Label m_lblInternal;
        private System.Windows.Forms.Label m_lblNbDoors;
        private SymelorCheckBox m_chkIntIncrement;
        private SymelorCheckBox m_chkPassage;
        private SymelorTextBox m_txtIntStart;
        private SymelorTextBox m_txtExtStart;
        private SymelorTextBox m_txtIntEnd;
        private SymelorTextBox m_txtExtEnd;
        private SymelorTextBox m_txtIntIncrement;
        private SymelorTextBox m_txtExtIncrement;
        private SymelorTextBox m_txtNbDoors;
        private System.Windows.Forms.ErrorProvider m_oErrorProvider;
        private System.ComponentModel.IContainer components;

        #endregion Controls

        #region Constructor / Dispose

        public RoomRangeTextView()
        {
            InitializeComponent();

            m_bFoundError = false;
            // Going through the ReadOnly setter here also makes the increment check box enabled
            // and visible.
            ReadOnly = false;
            m_bValidating = true;

            m_iIntStartDefaultValue = 1;
            m_iIntIncDefaultValue = 1;
            m_iIntEndDefaultValue = 1;
            m_iExtStartDefaultValue = 1;
            m_iExtIncDefaultValue = 1;
            m_iExtEndDefaultValue = 1;
            m_iNbDoorsDefaultValue = 1;

            LanguageId = 1;
            m_bPassageDefaultValue = false;

            m_oResManager = new System.Resources.ResourceManager(typeof(RoomRangeTextView));

            // The increment boxes start at 1 only when the designer resources left them empty.
            if (m_txtExtIncrement.Text.Length == 0)
                m_txtExtIncrement.Text = m_iExtIncDefaultValue.ToString();
            if (m_txtIntIncrement.Text.Length == 0)
                m_txtIntIncrement.Text = m_iIntIncDefaultValue.ToString();

            // These setters run after InitializeComponent, so the bounds set there are replaced.
            // Both start boxes, both end boxes and both increment boxes end up at 0 to
            // Int32.MaxValue. A host that needs tighter bounds must set these properties after
            // construction.
            MaxInternalStart = Int32.MaxValue;
            MinInternalStart = 0;
            MaxInternalEnd = Int32.MaxValue;
            MinInternalEnd = 0;
            MaxExternalStart = Int32.MaxValue;
            MinExternalStart = 0;
            MaxExternalEnd = Int32.MaxValue;
            MinExternalEnd = 0;
            MaxInternalInc = Int32.MaxValue;
            MinInternalInc = 0;
            MaxExternalInc = Int32.MaxValue;
            MinExternalInc = 0;
        }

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

        #endregion Constructor / Dispose

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoomRangeTextView));
            this.m_lblIncrement = new System.Windows.Forms.Label();
            this.m_lblStart = new System.Windows.Forms.Label();
            this.m_lblEnd = new System.Windows.Forms.Label();
            this.m_lblExternal = new System.Windows.Forms.Label();
            this.m_lblInternal = new System.Windows.Forms.Label();
            this.m_lblNbDoors = new System.Windows.Forms.Label();
            this.m_chkIntIncrement = new SymelorCheckBox();
            this.m_chkPassage = new SymelorCheckBox();
            this.m_txtIntStart = new SymelorTextBox();
            this.m_txtExtStart = new SymelorTextBox();
            this.m_txtIntEnd = new SymelorTextBox();
            this.m_txtExtEnd = new SymelorTextBox();
            this.m_txtIntIncrement = new SymelorTextBox();
            this.m_txtExtIncrement = new SymelorTextBox();
            this.m_txtNbDoors = new SymelorTextBox();
            this.m_oErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblIncrement
            // 
            this.m_lblIncrement.CausesValidation = false;
            resources.ApplyResources(this.m_lblIncrement, "m_lblIncrement");
            this.m_lblIncrement.Name = "m_lblIncrement";
            // 
            // m_lblStart
            // 
            this.m_lblStart.CausesValidation = false;
            resources.ApplyResources(this.m_lblStart, "m_lblStart");
            this.m_lblStart.Name = "m_lblStart";
            // 
            // m_lblEnd
            // 
            this.m_lblEnd.CausesValidation = false;
            resources.ApplyResources(this.m_lblEnd, "m_lblEnd");
            this.m_lblEnd.Name = "m_lblEnd";
            // 
            // m_lblExternal
            // 
            this.m_lblExternal.CausesValidation = false;
            resources.ApplyResources(this.m_lblExternal, "m_lblExternal");
            this.m_lblExternal.Name = "m_lblExternal";
            // 
            // m_lblInternal
            // 
            this.m_lblInternal.CausesValidation = false;
            resources.ApplyResources(this.m_lblInternal, "m_lblInternal");
            this.m_lblInternal.Name = "m_lblInternal";
            // 
            // m_lblNbDoors
            // 
            this.m_lblNbDoors.CausesValidation = false;
            resources.ApplyResources(this.m_lblNbDoors, "m_lblNbDoors");
            this.m_lblNbDoors.Name = "m_lblNbDoors";
            // 
            // m_chkIntIncrement
            // 
            resources.ApplyResources(this.m_chkIntIncrement, "m_chkIntIncrement");
            this.m_chkIntIncrement.Name = "m_chkIntIncrement";
            this.m_chkIntIncrement.CheckedChanged += new System.EventHandler(this.m_chkIntIncrement_CheckedChanged);
            this.m_chkIntIncrement.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessInputTextBoxKeyDown);
            // 
            // m_chkPassage
            // 
            resources.ApplyResources(this.m_chkPassage, "m_chkPassage");
            this.m_chkPassage.Name = "m_chkPassage";
            this.m_chkPassage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessInputTextBoxKeyDown);
            // 
            // m_txtIntStart
            // 
            this.m_txtIntStart.AutoCorrect = false;
            resources.ApplyResources(this.m_txtIntStart, "m_txtIntStart");
            this.m_txtIntStart.MaximumNumber = 16383;
            this.m_txtIntStart.MinimumNumber = 1;
            this.m_txtIntStart.Name = "m_txtIntStart";
            this.m_txtIntStart.NumbersOnly = true;
            this.m_txtIntStart.TextFilter = "\\/*?:<>|!$%+[]°-";
            this.m_txtIntStart.UseFilter = true;
            this.m_txtIntStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessInputTextBoxKeyDown);
            this.m_txtIntStart.MaximumVerificationFailed += new IncorrectUserInputEventHandler(this.m_txtIntStart_MaximumVerificationFailed);
            this.m_txtIntStart.MinimumVerificationFailed += new IncorrectUserInputEventHandler(this.m_txtIntStart_MinimumVerificationFailed);
            this.m_txtIntStart.Leave += new System.EventHandler(this.internalTextBoxes_Leave);
            // 
            // m_txtExtStart
            // 
            this.m_txtExtStart.AutoCorrect = false;
            resources.ApplyResources(this.m_txtExtStart, "m_txtExtStart");
            this.m_txtExtStart.MaximumNumber = 999999999;
            this.m_txtExtStart.MinimumNumber = 1;
            this.m_txtExtStart.Name = "m_txtExtStart";
            this.m_txtExtStart.NumbersOnly = true;
            this.m_txtExtStart.TextFilter = "\\/*?:<>|!$%+[]°-";
            this.m_txtExtStart.UseFilter = true;
            this.m_txtExtStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessInputTextBoxKeyDown);
            this.m_txtExtStart.MaximumVerificationFailed += new IncorrectUserInputEventHandler(this.m_txtExtStart_MaximumVerificationFailed);
            this.m_txtExtStart.MinimumVerificationFailed += new IncorrectUserInputEventHandler(this.m_txtExtStart_MinimumVerificationFailed);
            this.m_txtExtStart.Leave += new System.EventHandler(this.externalTextBoxes_Leave);
            // 
            // m_txtIntEnd
            // 
            this.m_txtIntEnd.AutoCorrect = false;
            resources.ApplyResources(this.m_txtIntEnd, "m_txtIntEnd");
            this.m_txtIntEnd.MaximumNumber = 16383;
            this.m_txtIntEnd.MinimumNumber = 1;
            this.m_txtIntEnd.Name = "m_txtIntEnd";
            this.m_txtIntEnd.NumbersOnly = true;
            this.m_txtIntEnd.TextFilter = "\\/*?:<>|!$%+[]°-";
            this.m_txtIntEnd.UseFilter = true;
            // 
            // m_txtExtEnd
            // 
            this.m_txtExtEnd.AutoCorrect = false;
            resources.ApplyResources(this.m_txtExtEnd, "m_txtExtEnd");
            this.m_txtExtEnd.MaximumNumber = 999999999;
            this.m_txtExtEnd.MinimumNumber = 1;
            this.m_txtExtEnd.Name = "m_txtExtEnd";
            this.m_txtExtEnd.NumbersOnly = true;
            this.m_txtExtEnd.TextFilter = "\\/*?:<>|!$%+[]°-";
            this.m_txtExtEnd.UseFilter = true;
            this.m_txtExtEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessInputTextBoxKeyDown);
            this.m_txtExtEnd.MaximumVerificationFailed += new IncorrectUserInputEventHandler(this.m_txtExtEnd_MaximumVerificationFailed);
            this.m_txtExtEnd.MinimumVerificationFailed += new IncorrectUserInputEventHandler(this.m_txtExtEnd_MinimumVerificationFailed);
            this.m_txtExtEnd.Leave += new System.EventHandler(this.externalTextBoxes_Leave);
            // 
            // m_txtIntIncrement
            // 
            this.m_txtIntIncrement.AutoCorrect = false;
            resources.ApplyResources(this.m_txtIntIncrement, "m_txtIntIncrement");
            this.m_txtIntIncrement.MinimumNumber = 1;
            this.m_txtIntIncrement.Name = "m_txtIntIncrement";
            this.m_txtIntIncrement.NumbersOnly = true;
            this.m_txtIntIncrement.TextFilter = "\\/*?:<>|!$%+[]°-";
            this.m_txtIntIncrement.UseFilter = true;
            this.m_txtIntIncrement.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessInputTextBoxKeyDown);
            this.m_txtIntIncrement.MaximumVerificationFailed += new IncorrectUserInputEventHandler(this.m_txtIntIncrement_MaximumVerificationFailed);
            this.m_txtIntIncrement.MinimumVerificationFailed += new IncorrectUserInputEventHandler(this.m_txtIntIncrement_MinimumVerificationFailed);
            this.m_txtIntIncrement.Leave += new System.EventHandler(this.internalTextBoxes_Leave);
            // 
            // m_txtExtIncrement
            // 
            this.m_txtExtIncrement.AutoCorrect = false;
            resources.ApplyResources(this.m_txtExtIncrement, "m_txtExtIncrement");
            this.m_txtExtIncrement.MinimumNumber = 1;
            this.m_txtExtIncrement.Name = "m_txtExtIncrement";
            this.m_txtExtIncrement.NumbersOnly = true;
            this.m_txtExtIncrement.TextFilter = "\\/*?:<>|!$%+[]°-";
            this.m_txtExtIncrement.UseFilter = true;
            this.m_txtExtIncrement.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProcessInputTextBoxKeyDown);
            this.m_txtExtIncrement.MaximumVerificationFailed += new IncorrectUserInputEventHandler(this.m_txtExtIncrement_MaximumVerificationFailed);
            this.m_txtExtIncrement.MinimumVerificationFailed += new IncorrectUserInputEventHandler(this.m_txtExtIncrement_MinimumVerificationFailed);
            this.m_txtExtIncrement.Leave += new System.EventHandler(this.externalTextBoxes_Leave);
            // 
            // m_txtNbDoors
            // 
            this.m_txtNbDoors.AutoCorrect = false;
            resources.ApplyResources(this.m_txtNbDoors, "m_txtNbDoors");
            this.m_txtNbDoors.Name = "m_txtNbDoors";
            this.m_txtNbDoors.NumbersOnly = true;
            this.m_txtNbDoors.UseFilter = true;
            // 
            // m_oErrorProvider
            // 
            this.m_oErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.m_oErrorProvider, "m_oErrorProvider");
            // 
            // RoomRangeTextView
            // 
            this.Controls.Add(this.m_txtNbDoors);
            this.Controls.Add(this.m_txtExtIncrement);
            this.Controls.Add(this.m_txtIntIncrement);
            this.Controls.Add(this.m_txtExtEnd);
            this.Controls.Add(this.m_txtIntEnd);
            this.Controls.Add(this.m_txtExtStart);
            this.Controls.Add(this.m_txtIntStart);
            this.Controls.Add(this.m_chkPassage);
            this.Controls.Add(this.m_chkIntIncrement);
            this.Controls.Add(this.m_lblIncrement);
            this.Controls.Add(this.m_lblStart);
            this.Controls.Add(this.m_lblEnd);
            this.Controls.Add(this.m_lblExternal);
            this.Controls.Add(this.m_lblInternal);
            this.Controls.Add(this.m_lblNbDoors);
            this.Name = "RoomRangeTextView";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.RoomRangeTextView_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.RoomRangeTextView_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.m_oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #region Public Methods/Properties

        #region Public Accessors

        #region Configuration

        [Browsable(true),
        Description("Internal id of the start of the range"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int InternalNbStart
        {
            // Empty text reads as 0. Any other non-numeric text makes Convert.ToInt32 throw. The
            // same rule holds for every integer getter below.
            get
            {
                if (m_txtIntStart.Text.Length == 0)
                    return 0;
                return Convert.ToInt32(m_txtIntStart.Text);
            }
            set
            {
                // Setting the value also makes it the default that reset restores. The same holds
                // for every value setter below.
                m_txtIntStart.Text = value.ToString();
                m_iIntStartDefaultValue = value;
            }
        }

        [Browsable(true),
        Description("Internal increment of the range"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int InternalNbIncrement
        {
            get
            {
                if (m_txtIntIncrement.Text.Length == 0)
                    return 0;
                return Convert.ToInt32(m_txtIntIncrement.Text);
            }
            set
            {
                m_txtIntIncrement.Text = value.ToString();
                m_iIntIncDefaultValue = value;
            }
        }

        [Browsable(true),
        Description("Internal end of the range"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int InternalNbEnd
        {
            get
            {
                // This box is filled by the internal check and by displayRangeFromDB. When either
                // of them sets the invalid marker, reading this property throws.
                if (m_txtIntEnd.Text.Length == 0)
                    return 0;
                return Convert.ToInt32(m_txtIntEnd.Text);
            }
            set
            {
                m_txtIntEnd.Text = value.ToString();
                m_iIntEndDefaultValue = value;
            }
        }

        [Browsable(true),
        Description("External id of start of the range"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int ExternalNbStart
        {
            get
            {
                if (m_txtExtStart.Text.Length == 0)
                    return 0;
                return Convert.ToInt32(m_txtExtStart.Text);
            }
            set
            {
                m_txtExtStart.Text = value.ToString();
                m_iExtStartDefaultValue = value;
            }
        }

        [Browsable(true),
        Description("External increment of the range"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int ExternalNbIncrement
        {
            get
            {
                if (m_txtExtIncrement.Text.Length == 0)
                    return 0;
                return Convert.ToInt32(m_txtExtIncrement.Text);
            }
            set
            {
                m_txtExtIncrement.Text = value.ToString();
                m_iExtIncDefaultValue = value;
            }
        }

        [Browsable(true),
        Description("External end of the range"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int ExternalNbEnd
        {
            get
            {
                if (m_txtExtEnd.Text.Length == 0)
                    return 0;
                return Convert.ToInt32(m_txtExtEnd.Text);
            }
            set
            {
                m_txtExtEnd.Text = value.ToString();
                m_iExtEndDefaultValue = value;
            }
        }

        [Browsable(true),
        Description("Door count for the range"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int DoorCount
        {
            get
            {
                // The door count is normally written by the external check. While it holds the
                // invalid marker, this getter throws.
                if (m_txtNbDoors.Text.Length == 0)
                    return 0;
                return Convert.ToInt32(m_txtNbDoors.Text);
            }
            set
            {
                m_txtNbDoors.Text = value.ToString();
                m_iNbDoorsDefaultValue = value;
            }
        }

        [Browsable(true),
        Description("Passage flag for the range"),
        Category("RoomRangeTextView"),
        DefaultValue(false)]
        public bool Passage
        {
            get
            {
                return m_chkPassage.Checked;
            }
            set
            {
                // The passage flag keeps a default too, so reset restores the last value set here.
                m_chkPassage.Checked = value;
                m_bPassageDefaultValue = value;
            }
        }

        [Browsable(true),
        Description("Can users change the data in the control"),
        Category("RoomRangeTextView"),
        DefaultValue(false)]
        public new bool ReadOnly
        {
            // Hides the base property so that a change also updates the child controls. Only the
            // passage box and the increment check box follow it; the text boxes are not touched
            // here.
            get
            {
                return base.ReadOnly;
            }
            set
            {
                // The base value is set first because the next lines read it back through the
                // getter.
                base.ReadOnly = value;
                m_chkPassage.ReadOnly = ReadOnly;
                m_chkIntIncrement.Enabled = (ReadOnly != true);
                // A read-only view hides the increment check box entirely, so the user cannot
                // unlock the internal increment.
                m_chkIntIncrement.Visible = (ReadOnly != true);
            }
        }

        [Browsable(true),
       Description("Will the control validate the data"),
       Category("RoomRangeTextView"),
       DefaultValue(true)]
        public bool AutomaticValidation
        {
            get
            {
                return m_bValidating;
            }
            set
            {
                // Only the user-driven paths, Leave and Validating, honour this. validateControl
                // runs the checks whatever it holds.
                m_bValidating = value;
            }
        }

        [Browsable(true),
        Description("Type of form that is the parent of this control"),
        Category("RoomRangeTextView"),
        DefaultValue(eFormType.AddForm)]
        public eFormType ParentFormType
        {
            get
            {
                return m_iFormType;
            }
            set
            {
                // Changing this after the Load event has no visible effect, since the layout is
                // applied only once in RoomRangeTextView_Load.
                m_iFormType = value;
            }
        }

        [Browsable(true),
        Description("Should control display the passage check box"),
        Category("RoomRangeTextView"),
        DefaultValue(true)]
        public bool DisplayPassageCheckBox
        {
            get
            {
                return m_chkPassage.Visible;
            }
            set
            {
                m_chkPassage.Visible = value;
            }
        }

        [Browsable(true),
        Description("Maximum value for Internal Start"),
        Category("RoomRangeTextView"),
        DefaultValue(Int32.MaxValue)]
        public int MaxInternalStart
        {
            get
            {
                return m_iMaxInternalStart;
            }
            set
            {
                // Each limit setter stores the value and pushes it to the box, where it becomes
                // the bound behind that box's verification-failed events. The same holds for the
                // other limit setters below.
                m_iMaxInternalStart = value;
                m_txtIntStart.MaximumNumber = value;
            }
        }

        [Browsable(true),
        Description("Minimum value for Internal Start"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int MinInternalStart
        {
            get
            {
                return m_iMinInternalStart;
            }
            set
            {
                m_iMinInternalStart = value;
                m_txtIntStart.MinimumNumber = value;
            }
        }

        [Browsable(true),
        Description("Maximum value for Internal End"),
        Category("RoomRangeTextView"),
        DefaultValue(Int32.MaxValue)]
        public int MaxInternalEnd
        {
            get
            {
                return m_iMaxInternalEnd;
            }
            set
            {
                // Besides bounding the box, this value is the ceiling the internal check compares
                // the computed internal end against.
                m_iMaxInternalEnd = value;
                m_txtIntEnd.MaximumNumber = value;
            }
        }

        [Browsable(true),
        Description("Minimum value for Internal End"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int MinInternalEnd
        {
            get
            {
                return m_iMinInternalEnd;
            }
            set
            {
                m_iMinInternalEnd = value;
                m_txtIntEnd.MinimumNumber = value;
            }
        }

        [Browsable(true),
        Description("Maximum value for External Start"),
        Category("RoomRangeTextView"),
        DefaultValue(Int32.MaxValue)]
        public int MaxExternalStart
        {
            get
            {
                return m_iMaxExternalStart;
            }
            set
            {
                m_iMaxExternalStart = value;
                m_txtExtStart.MaximumNumber = value;
            }
        }

        [Browsable(true),
        Description("Minimum value for External Start"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int MinExternalStart
        {
            get
            {
                return m_iMinExternalStart;
            }
            set
            {
                m_iMinExternalStart = value;
                m_txtExtStart.MinimumNumber = value;
            }
        }

        [Browsable(true),
        Description("Maximum value for External End"),
        Category("RoomRangeTextView"),
        DefaultValue(Int32.MaxValue)]
        public int MaxExternalEnd
        {
            get
            {
                return m_iMaxExternalEnd;
            }
            set
            {
                // Besides bounding the box, this value is the ceiling the external check compares
                // GetEndOfRange against.
                m_iMaxExternalEnd = value;
                m_txtExtEnd.MaximumNumber = value;
            }
        }

        [Browsable(true),
        Description("Minimum value for External End"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int MinExternalEnd
        {
            get
            {
                return m_iMinExternalEnd;
            }
            set
            {
                m_iMinExternalEnd = value;
                m_txtExtEnd.MinimumNumber = value;
            }
        }

        [Browsable(true),
        Description("Maximum value for Internal Increment"),
        Category("RoomRangeTextView"),
        DefaultValue(Int32.MaxValue)]
        public int MaxInternalInc
        {
            get
            {
                return m_iMaxInternalInc;
            }
            set
            {
                m_iMaxInternalInc = value;
                m_txtIntIncrement.MaximumNumber = value;
            }
        }

        [Browsable(true),
        Description("Minimum value for Internal Increment"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int MinInternalInc
        {
            get
            {
                return m_iMinInternalInc;
            }
            set
            {
                m_iMinInternalInc = value;
                m_txtIntIncrement.MinimumNumber = value;
            }
        }

        [Browsable(true),
        Description("Maximum value for External Increment"),
        Category("RoomRangeTextView"),
        DefaultValue(Int32.MaxValue)]
        public int MaxExternalInc
        {
            get
            {
                return m_iMaxExternalInc;
            }
            set
            {
                m_iMaxExternalInc = value;
                m_txtExtIncrement.MaximumNumber = value;
            }
        }

        [Browsable(true),
        Description("Minimum value for External Increment"),
        Category("RoomRangeTextView"),
        DefaultValue(0)]
        public int MinExternalInc
        {
            get
            {
                return m_iMinExternalInc;
            }
            set
            {
                m_iMinExternalInc = value;
                m_txtExtIncrement.MinimumNumber = value;
            }
        }

        #endregion Configuration

        #endregion Public Accessors

        #region Public Methods

        public void initialFocus()
        {
            // In Windows Forms, CausesValidation on the control that takes focus decides whether
            // the control losing focus is validated. Turning it off for this one Focus call moves
            // the caret without validating the previous box. Turning it back on restores the usual
            // validation on later focus changes.
            m_txtExtStart.CausesValidation = false;
            m_txtExtStart.Focus();
            m_txtExtStart.SelectAll();
            m_txtExtStart.CausesValidation = true;
        }

        public void clearTextBoxes(bool leaveIncrement)
        {
            // Empties every box and unchecks passage, leaving focus on the external start box. The
            // increment boxes are then set again on their own.
            this.ClearUserControlView();

            // With leaveIncrement true, both increments go back to 1 and not to the stored
            // defaults. With false, they stay empty, which makes both completeness checks fail
            // until the user fills them in.
            if (leaveIncrement)
                m_txtIntIncrement.Text = DEFAULT_INCREMENT;
            else
                m_txtIntIncrement.Text = string.Empty;

            if (leaveIncrement)
                m_txtExtIncrement.Text = DEFAULT_INCREMENT;
            else
                m_txtExtIncrement.Text = string.Empty;
        }

        #endregion Public Methods

        #endregion Public Methods/Properties

        #region Event Handlers

        private void m_chkIntIncrement_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box shows a warning first, then unlocks and selects the internal
            // increment text for editing.
            if (m_chkIntIncrement.Checked)
            {
                MessageBox.Show(m_oResManager.GetString("Changing the increment will affect the number of adjoining suites available to client."),
                                 m_oResManager.GetString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_txtIntIncrement.Enabled = true;
                m_txtIntIncrement.Focus();
                m_txtIntIncrement.Select(0, m_txtIntIncrement.Text.Length);
            }

            // Runs in both cases, so unchecking disables the increment box again. Its text is
            // kept.
            m_txtIntIncrement.Enabled = m_chkIntIncrement.Checked;
        }

        private void RoomRangeTextView_Load(object sender, EventArgs e)
        {
            // Ends are worked out before the layout is applied. Values set through the properties
            // before load therefore show complete ends.
            displayRangeFromDB();

            switch (m_iFormType)
            {
                case eFormType.AddForm:
                    // The internal end and internal increment are disabled and the door count is
                    // read-only, so these values come from the checks. The user edits the external
                    // series and the internal start.
                    m_txtIntIncrement.Enabled = false;
                    m_txtIntEnd.Enabled = false;

                    m_txtIntStart.Enabled = true;
                    m_txtExtIncrement.Enabled = true;
                    m_txtExtEnd.Enabled = true;
                    m_txtExtStart.Enabled = true;
                    m_txtNbDoors.Enabled = false;

                    m_txtIntIncrement.ReadOnly = false;
                    m_txtIntEnd.ReadOnly = true;
                    m_txtIntStart.ReadOnly = false;
                    m_txtExtIncrement.ReadOnly = false;
                    m_txtExtEnd.ReadOnly = false;
                    m_txtExtStart.ReadOnly = false;
                    m_txtNbDoors.ReadOnly = true;
                    break;

                case eFormType.EditForm:
                    m_txtIntIncrement.Enabled = false;
                    m_txtIntEnd.Enabled = false;

                    m_txtIntStart.Enabled = true;
                    m_txtExtIncrement.Enabled = true;
                    m_txtExtEnd.Enabled = true;
                    m_txtExtStart.Enabled = true;
                    m_txtNbDoors.Enabled = false;

                    m_txtIntIncrement.ReadOnly = false;
                    m_txtIntEnd.ReadOnly = true;
                    m_txtIntStart.ReadOnly = false;
                    m_txtExtIncrement.ReadOnly = false;
                    m_txtExtEnd.ReadOnly = false;
                    m_txtExtStart.ReadOnly = false;
                    m_txtNbDoors.ReadOnly = true;
                    break;
                case eFormType.FDUTreeView:
                    // Every box is enabled but read-only, so values stay visible and selectable
                    // but cannot be typed over.
                    m_txtIntIncrement.Enabled = true;
                    m_txtIntEnd.Enabled = true;

                    m_txtIntStart.Enabled = true;
                    m_txtExtIncrement.Enabled = true;
                    m_txtExtEnd.Enabled = true;
                    m_txtExtStart.Enabled = true;
                    m_txtNbDoors.Enabled = true;

                    m_txtIntIncrement.ReadOnly = true;
                    m_txtIntEnd.ReadOnly = true;
                    m_txtIntStart.ReadOnly = true;
                    m_txtExtIncrement.ReadOnly = true;
                    m_txtExtEnd.ReadOnly = true;
                    m_txtExtStart.ReadOnly = true;
                    m_txtNbDoors.ReadOnly = true;
                    break;
            }
        }

        /// <summary>
        /// Fills both end boxes from their start, increment and door count. It does nothing unless
        /// the internal start and increment, the external start and increment and the door count
        /// all hold text. The end boxes are outputs here and are never read.
        /// </summary>
        private void displayRangeFromDB()
        {
            // if all objects have valid data
            if ((m_txtIntStart.Text.Length == 0) || (m_txtIntIncrement.Text.Length == 0) ||
                (m_txtExtStart.Text.Length == 0) || (m_txtExtIncrement.Text.Length == 0) ||
                (m_txtNbDoors.Text.Length == 0))
            {
                return;
            }

            try
            {
                // The same door count drives both series, so the internal and external ranges
                // always get the same number of entries.
                m_txtIntEnd.Text = EVVETIATools.GetEndOfRange(Convert.ToInt32(m_txtIntStart.Text), Convert.ToInt32(m_txtIntIncrement.Text),
                                                Convert.ToInt32(m_txtNbDoors.Text)).ToString();
                m_txtExtEnd.Text = EVVETIATools.GetEndOfRange(Convert.ToInt32(m_txtExtStart.Text), Convert.ToInt32(m_txtExtIncrement.Text),
                                                Convert.ToInt32(m_txtNbDoors.Text)).ToString();
            }
            catch
            {
                // Any conversion or calculation failure is replaced by a general Exception
                // carrying a localized message. The original exception is not kept, and the caller
                // sees this exception.
                throw new Exception(m_oResManager.GetString("Error displaying range information, possible data corruption"));
            }
        }

        public void reset()
        {
            // Each box goes back to its recorded default and its error icon is cleared. The
            // recomputation at the end then overwrites both end boxes when all the inputs are
            // present.
            m_txtIntStart.Text = m_iIntStartDefaultValue.ToString();
            m_oErrorProvider.SetError(m_txtIntStart, string.Empty);

            m_txtIntIncrement.Text = m_iIntIncDefaultValue.ToString();
            m_oErrorProvider.SetError(m_txtIntIncrement, string.Empty);

            m_txtIntEnd.Text = m_iIntEndDefaultValue.ToString();
            m_oErrorProvider.SetError(m_txtIntEnd, string.Empty);

            m_txtExtStart.Text = m_iExtStartDefaultValue.ToString();
            m_oErrorProvider.SetError(m_txtExtStart, string.Empty);

            m_txtExtIncrement.Text = m_iExtIncDefaultValue.ToString();
            m_oErrorProvider.SetError(m_txtExtIncrement, string.Empty);

            m_txtExtEnd.Text = m_iExtEndDefaultValue.ToString();
            m_oErrorProvider.SetError(m_txtExtEnd, string.Empty);

            m_txtNbDoors.Text = m_iNbDoorsDefaultValue.ToString();
            m_oErrorProvider.SetError(m_txtNbDoors, string.Empty);

            m_chkPassage.Checked = m_bPassageDefaultValue;

            displayRangeFromDB();
        }

        public bool validateControl()
        {
            // Runs the same handler as the Validating event, but with a local event argument, so
            // no focus change is needed.
            System.ComponentModel.CancelEventArgs oCancelEventArgs = new System.ComponentModel.CancelEventArgs();
            bool bValidating = m_bValidating;
            // The flag is forced on so the check runs even when AutomaticValidation is off. Its
            // previous value is restored afterwards.
            m_bValidating = true;
            RoomRangeTextView_Validating(this, oCancelEventArgs);
            m_bValidating = bValidating;

            // True means no check set the error flag. Error icons from this run stay on screen.
            return (!oCancelEventArgs.Cancel);
        }

        private void RoomRangeTextView_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!m_bValidating)
            {
                return;
            }

            // The only place the shared flag is cleared. Both checks below only add to it.
            m_bFoundError = false;

            // The external check runs first because it writes the door count the internal check
            // reads. When it gets that far, it calls the internal check itself. The internal check
            // then runs a second time here, which also covers the case where the external check
            // returned early.
            externalTextBoxes_Leave(this, new EventArgs());
            internalTextBoxes_Leave(this, new EventArgs());

            // Cancelling keeps focus in this control, so the user cannot leave it while an error
            // remains.
            e.Cancel = m_bFoundError;
        }

        private bool isExternalDataComplete()
        {
            bool bRetVal = true;

            //All the field have to be complete
            if ((m_txtExtStart.Text.Length == 0) || (m_txtExtEnd.Text.Length == 0) || 
                (m_txtExtIncrement.Text.Length == 0))
            {
                m_bFoundError = true;
                bRetVal = false;
            }

            return bRetVal;

        }

        private bool isInternalDataComplete()
        {
            bool bRetVal = true;

            // The door count is part of the internal data because the internal end is derived from
            // it. The invalid marker counts as missing, which stops the internal check after a
            // failed external check.
            if ((m_txtIntStart.Text.Length == 0) || (m_txtIntIncrement.Text.Length == 0) ||
                (m_txtNbDoors.Text.Length == 0) || (m_txtNbDoors.Text == INVALID_DOOR_COUNT_TEXT))
            {
                m_bFoundError = true;
                bRetVal = false;
            }

            return bRetVal;
        }

        private void externalTextBoxes_Leave(object sender, EventArgs e)
        {
            if(!m_bValidating)
            {
                return;
            }

            if (!isExternalDataComplete())
            {
                return;
            }

            int iStart, iEnd, iInc;
            try
            {
                iStart = Convert.ToInt32(m_txtExtStart.Text);
                iEnd = Convert.ToInt32(m_txtExtEnd.Text);
                iInc = Convert.ToInt32(m_txtExtIncrement.Text);
            }
            catch
            {
                // A parse failure is an error, and is folded into zeros so that the
                // positive-value guard below ends the check.
                m_bFoundError = true;
                iStart = iEnd = iInc = 0;
            }

            // Non-positive input ends the check here without raising an error. A zero increment
            // also never reaches the division and remainder below.
            if ((iStart <= 0) || (iEnd <= 0) || (iInc <= 0))
            {
                return;
            }

            // An inverted range raises an error on the start box, but checking goes on. The door
            // count check below will then also fail, because the span is negative.
            if (iStart > iEnd)
            {
                m_bFoundError = true;
                m_oErrorProvider.SetError(m_txtExtStart, m_oResManager.GetString("Start of range is greater than end."));
            }
            else
            {
                m_oErrorProvider.SetError(m_txtExtStart, string.Empty);
            }

            // Validate door count
            int iNbRooms;
            // Worked example: start 101, end 109, increment 2 gives span 8, 8/2+1 = 5 rooms and
            // remainder 0, so the door count becomes 5. End 110 would leave remainder 1, so the
            // door count shows the invalid marker. Start 10, end 4, increment 2 gives span -6 and
            // -3+1 = -2 rooms, which is below 1 and also rejected.
            int iSpan = iEnd - iStart;
            iNbRooms = iSpan/iInc + 1;
            if ((iSpan % iInc != 0) || iNbRooms < 1)
            {
                m_bFoundError = true;
                // Writing the marker here makes isInternalDataComplete fail when the internal
                // check runs next. The internal end is then left unchanged.
                m_txtNbDoors.Text = INVALID_DOOR_COUNT_TEXT;
                m_oErrorProvider.SetError(m_txtNbDoors, 
                    m_oResManager.GetString("Impossible door count, verify increment."));
            }
            else
            {
                m_oErrorProvider.SetError(m_txtNbDoors, string.Empty);
                // This is how the door count box gets its value in the add and edit layouts, where
                // the box itself is read-only.
                m_txtNbDoors.Text = iNbRooms.ToString();
            }

            // Validate end range
            if (EVVETIATools.GetEndOfRange(iStart, iInc, iNbRooms) > m_iMaxExternalEnd)
            {
                m_bFoundError = true;
                m_oErrorProvider.SetError(m_txtExtEnd, m_oResManager.GetString("External end of range is too big."));
            }
            else
            {
                m_oErrorProvider.SetError(m_txtExtEnd, string.Empty);
            }

            // Chained here so that the internal end follows any change to the door count made
            // above.
            internalTextBoxes_Leave(this, e);
        }

        private void internalTextBoxes_Leave(object sender, EventArgs e)
        {

            if(!m_bValidating)
            {
                return;
            }

            if (!isInternalDataComplete())
            {
                return;
            }

            int iStart, iEnd, iInc, iCountRooms;
            try
            {
                iStart = Convert.ToInt32(m_txtIntStart.Text);
                iInc = Convert.ToInt32(m_txtIntIncrement.Text);
                iCountRooms = Convert.ToInt32(m_txtNbDoors.Text);

                // The internal end is always derived and never read from its box. Whatever the
                // user or the stored data put there is replaced on every check that gets this far.
                iEnd = EVVETIATools.GetEndOfRange(iStart, iInc, iCountRooms);
            }
            catch
            {
                // A parse or range failure is an error, and the end shows the invalid marker.
                m_bFoundError = true;
                m_txtIntEnd.Text = INVALID_DOOR_COUNT_TEXT;
                return;
            }

            // Validate end range
            if (iEnd > m_iMaxInternalEnd)
            {
                m_bFoundError = true;
                m_txtIntEnd.Text = INVALID_DOOR_COUNT_TEXT;
                m_oErrorProvider.SetError(m_txtIntEnd, m_oResManager.GetString("End of range cannot be greater than ") + m_iMaxInternalEnd);
            }
            else
            {
                m_txtIntEnd.Text = iEnd.ToString();
                m_oErrorProvider.SetError(m_txtIntEnd, string.Empty);
            }
        }

        private void ProcessInputTextBoxKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Return is acted on. The key is not marked handled, so the box still gets it as
            // well.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // The argument carries null. Handlers must read the values from this control's
                // properties.
                OnUserCreatesNewRange(new UserControlEventArgs(null));
            }
        }

        protected virtual void OnUserCreatesNewRange(UserControlEventArgs e)
        {
            // Without a subscriber, pressing Return does nothing beyond the box's own handling.
            if (UserCreatesNewRange != null)
            {
                UserCreatesNewRange(this, e);
            }
        }

        #endregion Event Handlers

        #region Overriden Methods

        public override void UpdateUIByCulture()
        {
            base.UpdateUIByCulture();

            // Labels are reloaded from this type's resource manager. The resource keys match the
            // names ApplyResources used in InitializeComponent.
            m_lblStart.Text = m_oResManager.GetString("m_lblStart.Text");
            m_lblEnd.Text = m_oResManager.GetString("m_lblEnd.Text");
            m_lblIncrement.Text = m_oResManager.GetString("m_lblIncrement.Text");
            m_lblExternal.Text = m_oResManager.GetString("m_lblExternal.Text");
            m_lblInternal.Text = m_oResManager.GetString("m_lblInternal.Text");
            m_lblNbDoors.Text = m_oResManager.GetString("m_lblNbDoors.Text");
            m_chkPassage.Text = m_oResManager.GetString("m_chkPassage.Text");

            // The flag is cleared after relabeling, so changing the culture alone leaves the
            // control marked as unchanged.
            DirtyFlag = false;
        }

        public override void ClearUserControlView()
        {
            // Unlike clearTextBoxes, this leaves both increments empty too. Both completeness
            // checks will then fail until the user enters them.
            base.ClearUserControlView();
            m_txtIntStart.Text = string.Empty;
            m_txtIntIncrement.Text = string.Empty;
            m_txtIntEnd.Text = string.Empty;
            m_txtExtStart.Text = string.Empty;
            m_txtExtIncrement.Text = string.Empty;
            m_txtExtEnd.Text = string.Empty;
            m_txtNbDoors.Text = string.Empty;
            m_chkPassage.Checked = false;
            // Focus lands on the external start box, the first value the user types in the add
            // layout.
            m_txtExtStart.Focus();
        }

        #endregion Overriden Methods

        /// <summary>
        /// The external verification handlers only show the box's current bound. They do not touch
        /// m_bFoundError, so on its own such a failure does not cancel Validating.
        /// </summary>
        private void m_txtExtStart_MaximumVerificationFailed(object source, TextInputControlEventArgs args)
        {
            // The bound is read from the box at the time of failure, so the message follows later
            // changes made through MaxExternalStart.
            m_oErrorProvider.SetError(m_txtExtStart, m_oResManager.GetString("External start has to be smaller than ") + m_txtExtStart.MaximumNumber);
        }

        private void m_txtExtStart_MinimumVerificationFailed(object source, TextInputControlEventArgs args)
        {
            m_oErrorProvider.SetError(m_txtExtStart, m_oResManager.GetString("External start has to be greater than ") + m_txtExtStart.MinimumNumber);
        }

        private void m_txtExtEnd_MaximumVerificationFailed(object source, TextInputControlEventArgs args)
        {
            m_oErrorProvider.SetError(m_txtExtEnd, m_oResManager.GetString("External end has to be smaller than ") + m_txtExtEnd.MaximumNumber);
        }

        private void m_txtExtEnd_MinimumVerificationFailed(object source, TextInputControlEventArgs args)
        {
            m_oErrorProvider.SetError(m_txtExtEnd, m_oResManager.GetString("External end has to be greater than ") + m_txtExtEnd.MinimumNumber);
        }

        private void m_txtExtIncrement_MaximumVerificationFailed(object source, TextInputControlEventArgs args)
        {
            m_oErrorProvider.SetError(m_txtExtIncrement, m_oResManager.GetString("External increment has to be smaller than ") + m_txtExtIncrement.MaximumNumber);
        }

        private void m_txtExtIncrement_MinimumVerificationFailed(object source, TextInputControlEventArgs args)
        {
            m_oErrorProvider.SetError(m_txtExtIncrement, m_oResManager.GetString("External increment has to be greater than ") + m_txtExtIncrement.MinimumNumber);
        }

        private void m_txtIntStart_MaximumVerificationFailed(object source, TextInputControlEventArgs args)
        {
            m_oErrorProvider.SetError(m_txtIntStart, m_oResManager.GetString("Internal start has to be smaller than ") + m_txtIntStart.MaximumNumber);
            // A bad internal start or increment also puts the marker in the internal end, so no
            // end stays on screen for values that were rejected. The same applies to the three
            // internal handlers below.
            m_txtIntEnd.Text = INVALID_DOOR_COUNT_TEXT;
        }

        private void m_txtIntStart_MinimumVerificationFailed(object source, TextInputControlEventArgs args)
        {
            m_oErrorProvider.SetError(m_txtIntStart, m_oResManager.GetString("Internal start has to be greater than ") + m_txtIntStart.MinimumNumber);
            m_txtIntEnd.Text = INVALID_DOOR_COUNT_TEXT;
        }

        private void m_txtIntIncrement_MaximumVerificationFailed(object source, TextInputControlEventArgs args)
        {
            m_oErrorProvider.SetError(m_txtIntIncrement, m_oResManager.GetString("Internal increment has to be smaller than ") + m_txtIntIncrement.MaximumNumber);
            m_txtIntEnd.Text = INVALID_DOOR_COUNT_TEXT;
        }

        private void m_txtIntIncrement_MinimumVerificationFailed(object source, TextInputControlEventArgs args)
        {
            m_oErrorProvider.SetError(m_txtIntIncrement, m_oResManager.GetString("Internal start increment to be greater than ") + m_txtIntIncrement.MinimumNumber);
            m_txtIntEnd.Text = INVALID_DOOR_COUNT_TEXT;
        }
    }
}
