using System;
using System.ComponentModel;
using System.Windows.Forms;
using EVVETIA.GEN.Tools;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorTextBox.
	/// </summary>
	public class SymelorTextBox : TextBox
	{
		#region Private Variables

		/// <summary>
		/// Win32 WM_PASTE message, caught in WndProc to check clipboard text against TextFilter.
		/// </summary>
		const int WM_PASTE = 0x302;
		const string FILTER_WARNING_MESSAGE="This text box cannot contain any of the following characters:{0}\t\t{1}";
		private const string m_sDefaultFilter = "\\/*?:<>|!$%+[]°";

        /// <summary>
        /// Picks the language of the warning that typed filtered characters bring up. Paste
        /// warnings always use the fixed English FILTER_WARNING_MESSAGE.
        /// </summary>
        private EVVETIA.GEN.Tools.eSymelorLanguages m_Language = EVVETIA.GEN.Tools.eSymelorLanguages.eLanguage_English;

		private bool m_bNumbersOnly;
		private bool m_bReadOnly;
        private int m_iMin;
        /// <summary>
        /// The set flags let Minimum and Maximum be set in any order. The cross-check runs only
        /// once the other bound has been set.
        /// </summary>
        private bool m_bMinSet;
        private int m_iMax;
        private bool m_bMaxSet;
        private bool m_bAutoCorrect;
        private bool m_bHigligthOnCorrection;
        private bool m_bPerformValidation;
        private string m_sMaxMessage;
        private string m_sMinMessage;

        private bool m_bUseFilter;
        private string m_sFilter;
        private string m_strValidChars;
		private bool m_bIsDirty; //Will be marked true if value changed

		#endregion

		#region Events

		public event IncorrectUserInputEventHandler MinimumVerificationFailed;
		public event IncorrectUserInputEventHandler MaximumVerificationFailed;
		#endregion


		#region Constructor and Destructor

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SymelorTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            m_bNumbersOnly = false;
            m_bReadOnly = false;
            m_iMin = Int32.MinValue;
            m_bMinSet = false;
            m_iMax = Int32.MaxValue;
            m_bMaxSet = false;
            m_bAutoCorrect = true;
            m_bHigligthOnCorrection = true;
            m_bPerformValidation = true;
            m_sMaxMessage = string.Empty;
            m_sMinMessage = string.Empty;
            m_sFilter = m_sDefaultFilter;
            m_strValidChars = string.Empty;
            m_bIsDirty=false;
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

		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            // 
            // SymelorTextBox
            // 
        }
        #endregion

        #region Public Properties

        [Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(EVVETIA.GEN.Tools.eSymelorLanguages.eLanguage_English),
        Description("Gets or sets the Language to be displayed.")]
        public EVVETIA.GEN.Tools.eSymelorLanguages Language
        {
            get {return m_Language; }
            set { m_Language = value; }
        }

		[ 
		Category("SymelorTextBox"), 
		Description("Gets or sets the dirty flag."), 
		Browsable(true), 
		DefaultValue(false) ] 
		public bool IsDirty 
		{ 
			get { return m_bIsDirty; } 
			set { m_bIsDirty = value; } 
		} 

        /// <summary>
        /// Max number for verification
        /// </summary>
        [Category("SymelorTextBox"),
        Description("Maximum number that is accepted"), 
        Browsable(true), 
        DefaultValue(Int32.MaxValue)]
        public int MaximumNumber
        {
            get{return m_iMax;}
            set
            {
                // Throws only when MinimumNumber was set before and the new max is below it. Equal
                // bounds are allowed.
                if(m_bMinSet)
                {
                    if(value>=m_iMin)
                    {
                        m_iMax=value;
                        m_bMaxSet=true;
                    }
                    else
                        throw new Exception("Max cannot be smaller than minimum for text box");
                }
                else
                {
                    m_iMax=value;
                    m_bMaxSet=true;
                }
            }
        }

        /// <summary>
        /// Min number for verification
        /// </summary>
        [Category("SymelorTextBox"),
        Description("Minimum number that is accepted"), 
        Browsable(true), 
        DefaultValue(Int32.MinValue)]
        public int MinimumNumber
        {
            get{return m_iMin;}
            set
            {
                // The check allows max equal to min and throws only when the new min is above a
                // max that was already set.
                if(m_bMaxSet)
                {
                    if(m_iMax>=value)
                    {
                        m_iMin=value;
                        m_bMinSet=true;
                    }
                    else
                        throw new Exception("Min cannot be smaller than minimum for text box");
                }
                else
                {
                    m_iMin=value;
                    m_bMinSet=true;
                }
            }
        }
        /// <summary>
        /// Determines if ONLY numbers are allowed in the textbox
        /// </summary>
        [Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(false),
        Description("Should the TextBox only accept numbers")]
        public bool NumbersOnly
        {
            get{return m_bNumbersOnly;}
            set{m_bNumbersOnly = value;}
        }

        /// <summary>
        /// Makes a textbox read only while still giving the look of enabled
        /// </summary>
        [Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(false),
        Description("Makes TextBox read only while still having the look of an enabled control")]
        public bool ReadOnly
        {
            get{return m_bReadOnly;}
            set{m_bReadOnly = value;}
        }

        /// <summary>
        /// On invalid input will do its best to correct input silently
        /// </summary>
        [Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(true),
        Description("Will automatically correct whenever invalid input is entered")]
        public bool AutoCorrect
        {
            get{return m_bAutoCorrect;}
            set{m_bAutoCorrect = value;}
        }

        /// <summary>
        /// Should the control highlight if an error is corrected
        /// </summary>
        [Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(true),
        Description("If an error is corrected control will highlight the new text")]
        public bool HigligthOnCorrection
        {
            get{return m_bHigligthOnCorrection;}
            set{m_bHigligthOnCorrection = value;}
        }
       

        /// <summary>
        /// Should the text box perform validation
        /// </summary>
        [Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(true),
        Description("Should text box perform validation")]
        public bool PerformValidation
        {
            get{return m_bPerformValidation;}
            set{m_bPerformValidation = value;}
        }

        /// <summary>
        /// The message that is displayed if the text goes over allowed max limit
        /// </summary>
        [Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(""),
        Description("Message to display when max is passed. Use {0} if need to display max")]
        public string MaxErrorMessage
        {
            get{return m_sMaxMessage;}
            set{m_sMaxMessage = value;}
        }

        /// <summary>
        /// The message that is displayed if the text goes below allowed min limit
        /// </summary>
        [Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(""),
        Description("Message to display when min is passed. Use {0} if need to display min")]
        public string MinErrorMessage
        {
            get{return m_sMinMessage;}
            set{m_sMinMessage = value;}
        }

		/// <summary>
		/// Characters to be filtered out by the text box
		/// </summary>
		[Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(m_sDefaultFilter),
        Description("Values that will not be accepted in a text box")]
        public string TextFilter
        {
            get{return m_sFilter;}
            set{m_sFilter = value;}
        }

        /// <summary>
        /// Characters that will be accepted in the text box
        /// </summary>
        [Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(""),
        Description("Only these Values will be accepted in a text box")]
        public string ValidChars
        {
            get{return m_strValidChars;}
            set{m_strValidChars = value;}
        }

		/// <summary>
		/// Turn filter on and off whenever needed
		/// </summary>
		[Category("SymelorTextBox"),
		Browsable(true), 
        DefaultValue(false),
        Description("Should the text box use the filter")]
        public bool UseFilter
        {
            get{return m_bUseFilter;}
            set{m_bUseFilter = value;}
        }
        #endregion

        #region Overriden Events

        protected override void OnKeyUp(KeyEventArgs e)
		{
			// Any key release marks the box dirty, including navigation keys and the keys
			// read-only mode swallows.
			IsDirty = true;
			base.OnKeyUp (e);
		}

		/// <summary>
		/// Standard textbox response
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Read-only wins over every other mode, so no character is inserted.
			if(m_bReadOnly)
			{
				e.Handled = true;			
			}
			else
			{
				// The modes are checked in order and only the first that applies is used: numbers
				// only, then the filter, then valid chars.
				if (m_bNumbersOnly)
				{
                    // A minus is allowed only when the whole text is selected, including when the
                    // box is empty. Otherwise the typed minus is dropped.
                    if (e.KeyChar == '-')
                    {
                        // Make sure this is the only minus
                        if (this.SelectedText.Length - this.TextLength != 0)
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Control characters such as Backspace still pass, so editing keys keep
                        // working.
                        if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
                            e.Handled = true;
                    }
				}
				else if (m_bUseFilter)
                {
					// Each filtered character typed brings up a modal warning and is then
					// discarded.
					if(m_sFilter.IndexOf(e.KeyChar)!=-1)
					{
                        string sFilter = "";
                        for (int i = 0; i < m_sFilter.Length; i++)
                            sFilter += m_sFilter[i] + "  ";

                        string sLanguageFilterMessage= MultiLanguageStringLookup.GetString("strFILTER_WARNING_MESSAGE", m_Language);
                        string sMessage = string.Format("{0:s}:{1:s}{2:s}{3:s}", sLanguageFilterMessage, Environment.NewLine, Environment.NewLine, sFilter);
						System.Windows.Forms.MessageBox.Show(sMessage,"Warning", 
                                                MessageBoxButtons.OK, 
                                                MessageBoxIcon.Warning);
						e.Handled=true;					
					}
				}
				else if (!String.IsNullOrEmpty(m_strValidChars))
				{
					if(m_strValidChars.IndexOf(e.KeyChar)==-1)
					{
						e.Handled=true;				
					}
				}
			}
			base.OnKeyPress (e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Marking the key as handled also stops Delete and other non-character edits while
			// read only.
			if(m_bReadOnly)
				e.Handled = true;
			base.OnKeyDown (e);
		}

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            if (!m_bPerformValidation)
            {
                base.OnValidating(e);
                return;
            }

            // An empty box is never checked against the bounds.
            if (this.Text.Length > 0)
            {
                if (m_bNumbersOnly)
                {
                    try
                    {
                        // Text that is not a valid Int64 throws here, and the catch below fails
                        // the validation.
                        long iCurrentNumber = Convert.ToInt64(this.Text);

                        string sOldText;
                        string sMessage;

                        //Check is min was passed
                        //If min is int.min it was not set
                        if (iCurrentNumber<m_iMin &&
                            m_iMin!=Int32.MinValue)
                        {
                            sOldText=this.Text;

                            if(m_bAutoCorrect)
                            {
                                this.Text=m_iMin.ToString();
                                if (m_bHigligthOnCorrection)
                                {
                                    this.Select(0, this.TextLength);
                                    // Focus is held only when autocorrect and highlighting are
                                    // both on. A corrected value is still reported through the
                                    // message and the event.
                                    e.Cancel = true;
                                }
                            }
                            //Check if message is present
                            if(m_sMinMessage!=null && m_sMinMessage.Length>0)
                            {
                                //Check if message has string formatting markers
                                if(m_sMinMessage.IndexOf("{0}")!=-1)
                                    sMessage=string.Format(m_sMinMessage,m_iMin);
                                else
                                    sMessage=m_sMinMessage;

                                System.Windows.Forms.MessageBox.Show(sMessage,"Warning", 
                                                    MessageBoxButtons.OK, 
                                                    MessageBoxIcon.Warning);
                            }
                            //Fire event for the custom event handler. 
                            this.OnMinimumVerificationFailed(new TextInputControlEventArgs(sOldText, m_iMin.ToString()));
                        }

                        //Check is max was passed
                        //If max is int.max it was not set
                        if (iCurrentNumber>m_iMax &&
                            m_iMax!=Int32.MaxValue)
                        {
                            sOldText=this.Text;

                            if(m_bAutoCorrect)
                            {
                                this.Text=m_iMax.ToString();
                                if (m_bHigligthOnCorrection)
                                {
                                    this.Select(0, this.TextLength);
                                    e.Cancel = true;
                                }
                            }
                            //Check if message is present
                            if(m_sMaxMessage!=null && m_sMaxMessage.Length>0)
                            {
                                //Check if message has string formatting markers
                                if(m_sMaxMessage.IndexOf("{0}")!=-1)
                                    sMessage=string.Format(m_sMaxMessage,m_iMax);
                                else
                                    sMessage=m_sMaxMessage;

                                System.Windows.Forms.MessageBox.Show(sMessage,"Warning", 
                                                    MessageBoxButtons.OK, 
                                                    MessageBoxIcon.Warning);
                            }
                            //Fire event for the custom event handler. 
                            this.OnMaximumVerificationFailed(new TextInputControlEventArgs(sOldText, m_iMax.ToString()));
                        }
                    }
                    catch
                    {
                        e.Cancel = true;
                    }
                }
            }
            base.OnValidating(e);
		}

		protected override void WndProc(ref Message m) 
		{ 
			//If it is a paste command then we must make sure that the data does not contain invalid characters
			switch(m.Msg) 
			{ 
				case SymelorTextBox.WM_PASTE: 
					// A read-only box takes no paste. Reads the clipboard again on each call. A
					// paste with no text data is dropped completely, because base.WndProc is never
					// called.
					if(m_bReadOnly)
						break;
					if(Clipboard.GetDataObject().GetDataPresent(DataFormats.Text)) 
					{ 
						//Get data from clipboard 
						object ClipboardData = Clipboard.GetDataObject().GetData(DataFormats.Text); 
			
						// The paste is checked against TextFilter only when UseFilter is on, and
						// NumbersOnly and ValidChars are never applied to pasted text.
						if (m_bUseFilter && ClipboardData.ToString().IndexOfAny(this.m_sFilter.ToCharArray())!=-1) 
						{
							string sMessage = string.Format(
                                    SymelorTextBox.FILTER_WARNING_MESSAGE, 
									Environment.NewLine, 
									this.m_sFilter);

							System.Windows.Forms.MessageBox.Show(
                                    sMessage, 
                                    "Warning", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Warning);
		 
							// Returning without calling base.WndProc discards the whole paste, not
							// just the filtered characters.
							return;	
						 
						}
			 
						//Process data here 
						base.WndProc(ref m); 
			 
					} 
					break; 
			 
				default: 
					base.WndProc(ref m); 
					break; 
			} 
		} 

		protected override void OnEnter(EventArgs e)
		{
			//Select all
			this.SelectAll();
			base.OnEnter (e);
		}

		/// <summary>
		/// Fire event that the minimum failed
		/// </summary>
		/// <param name="args"></param>
		protected void OnMinimumVerificationFailed(TextInputControlEventArgs args)
		{
			if (this.MinimumVerificationFailed != null)
			{
				this.MinimumVerificationFailed(this, args);
			}
		}

		/// <summary>
		/// Fire event that the maximum failed
		/// </summary>
		/// <param name="args"></param>
		protected void OnMaximumVerificationFailed(TextInputControlEventArgs args)
		{
			if (this.MaximumVerificationFailed != null)
			{
				this.MaximumVerificationFailed(this, args);
			}
		}
        #endregion

        #region Public Methods

        /// <summary>
        /// Runs the same checks as leaving the control, so it can autocorrect the text, show
        /// messages and raise the min and max events. Returns false only when a correction with
        /// highlighting asked to keep focus.
        /// </summary>
        public bool ForceValidation()
        {
            CancelEventArgs cea = new CancelEventArgs(false);
            OnValidating(cea);
            return !cea.Cancel;
        }
        #endregion
    }
}
