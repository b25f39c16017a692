/*
 * A Windows Forms user control with three numeric text boxes for a range start, end and increment,
 * plus an error provider that marks bad combinations. Leaving any box and validating the control
 * both run the same range check in SymelorTextBox_Leave, which raises m_bFoundError and sets error
 * texts. The Validating handler clears that flag first and then cancels the focus change if the
 * check found an error. validateControl runs the check on demand and returns the result.
 * DisplayHeaderRow shows or hides the labels and shifts the boxes up to the top when they are
 * hidden.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Data;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	public class ValidatedRange : BaseSymelorUserControl
	{
		private bool m_bValidateControl;
		/// <summary>
		/// Set to true by the checks but cleared only at the start of ValidatedRange_Validating, so
		/// it reflects a single pass only after that handler has run.
		/// </summary>
		private bool m_bFoundError;
		private bool m_bDisplayHeader;
		/// <summary>
		/// Int32.MinValue means the boxes' original Y has not been captured yet; setHeaderDisplay
		/// records it on first use so it can restore the boxes later.
		/// </summary>
		private int m_iPreviousYValue;
		private Label m_lblStart;
		private Label m_lblIncrement;
		private Label m_lblEnd;
		private SymelorTextBox m_txtStart;
		private SymelorTextBox m_txtEnd;
		private SymelorTextBox m_txtIncrement;
		private ErrorProvider m_oErrorProvider;
		private System.ComponentModel.Container components = null;

		public ValidatedRange()
		{
			InitializeComponent();
			m_bFoundError = false;
			m_bReadOnly = false;
			m_bValidateControl = true;
			m_bDisplayHeader = true;
			m_iPreviousYValue = Int32.MinValue;
		}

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

		//Method used for component designer generated code
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ValidatedRange));
            this.m_lblStart = new System.Windows.Forms.Label();
            this.m_lblIncrement = new System.Windows.Forms.Label();
            this.m_lblEnd = new System.Windows.Forms.Label();
            this.m_txtStart = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox();
            this.m_txtEnd = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox();
            this.m_txtIncrement = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox();
            this.components = new System.ComponentModel.Container();
            this.m_oErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.SuspendLayout();
            // 
            // m_lblStart
            // 
            this.m_lblStart.AccessibleDescription = ((string)(resources.GetObject("m_lblStart.AccessibleDescription")));
            this.m_lblStart.AccessibleName = ((string)(resources.GetObject("m_lblStart.AccessibleName")));
            this.m_lblStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblStart.Anchor")));
            this.m_lblStart.AutoSize = ((bool)(resources.GetObject("m_lblStart.AutoSize")));
            this.m_lblStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblStart.Dock")));
            this.m_lblStart.Enabled = ((bool)(resources.GetObject("m_lblStart.Enabled")));
            this.m_oErrorProvider.SetError(this.m_lblStart, resources.GetString("m_lblStart.Error"));
            this.m_lblStart.Font = ((System.Drawing.Font)(resources.GetObject("m_lblStart.Font")));
            this.m_oErrorProvider.SetIconAlignment(this.m_lblStart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_lblStart.IconAlignment"))));
            this.m_oErrorProvider.SetIconPadding(this.m_lblStart, ((int)(resources.GetObject("m_lblStart.IconPadding"))));
            this.m_lblStart.Image = ((System.Drawing.Image)(resources.GetObject("m_lblStart.Image")));
            this.m_lblStart.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblStart.ImageAlign")));
            this.m_lblStart.ImageIndex = ((int)(resources.GetObject("m_lblStart.ImageIndex")));
            this.m_lblStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblStart.ImeMode")));
            this.m_lblStart.Location = ((System.Drawing.Point)(resources.GetObject("m_lblStart.Location")));
            this.m_lblStart.Name = "m_lblStart";
            this.m_lblStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblStart.RightToLeft")));
            this.m_lblStart.Size = ((System.Drawing.Size)(resources.GetObject("m_lblStart.Size")));
            this.m_lblStart.TabIndex = ((int)(resources.GetObject("m_lblStart.TabIndex")));
            this.m_lblStart.Text = resources.GetString("m_lblStart.Text");
            this.m_lblStart.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblStart.TextAlign")));
            this.m_lblStart.Visible = ((bool)(resources.GetObject("m_lblStart.Visible")));
            // 
            // m_lblIncrement
            // 
            this.m_lblIncrement.AccessibleDescription = ((string)(resources.GetObject("m_lblIncrement.AccessibleDescription")));
            this.m_lblIncrement.AccessibleName = ((string)(resources.GetObject("m_lblIncrement.AccessibleName")));
            this.m_lblIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblIncrement.Anchor")));
            this.m_lblIncrement.AutoSize = ((bool)(resources.GetObject("m_lblIncrement.AutoSize")));
            this.m_lblIncrement.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblIncrement.Dock")));
            this.m_lblIncrement.Enabled = ((bool)(resources.GetObject("m_lblIncrement.Enabled")));
            this.m_oErrorProvider.SetError(this.m_lblIncrement, resources.GetString("m_lblIncrement.Error"));
            this.m_lblIncrement.Font = ((System.Drawing.Font)(resources.GetObject("m_lblIncrement.Font")));
            this.m_oErrorProvider.SetIconAlignment(this.m_lblIncrement, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_lblIncrement.IconAlignment"))));
            this.m_oErrorProvider.SetIconPadding(this.m_lblIncrement, ((int)(resources.GetObject("m_lblIncrement.IconPadding"))));
            this.m_lblIncrement.Image = ((System.Drawing.Image)(resources.GetObject("m_lblIncrement.Image")));
            this.m_lblIncrement.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblIncrement.ImageAlign")));
            this.m_lblIncrement.ImageIndex = ((int)(resources.GetObject("m_lblIncrement.ImageIndex")));
            this.m_lblIncrement.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblIncrement.ImeMode")));
            this.m_lblIncrement.Location = ((System.Drawing.Point)(resources.GetObject("m_lblIncrement.Location")));
            this.m_lblIncrement.Name = "m_lblIncrement";
            this.m_lblIncrement.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblIncrement.RightToLeft")));
            this.m_lblIncrement.Size = ((System.Drawing.Size)(resources.GetObject("m_lblIncrement.Size")));
            this.m_lblIncrement.TabIndex = ((int)(resources.GetObject("m_lblIncrement.TabIndex")));
            this.m_lblIncrement.Text = resources.GetString("m_lblIncrement.Text");
            this.m_lblIncrement.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblIncrement.TextAlign")));
            this.m_lblIncrement.Visible = ((bool)(resources.GetObject("m_lblIncrement.Visible")));
            // 
            // m_lblEnd
            // 
            this.m_lblEnd.AccessibleDescription = ((string)(resources.GetObject("m_lblEnd.AccessibleDescription")));
            this.m_lblEnd.AccessibleName = ((string)(resources.GetObject("m_lblEnd.AccessibleName")));
            this.m_lblEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_lblEnd.Anchor")));
            this.m_lblEnd.AutoSize = ((bool)(resources.GetObject("m_lblEnd.AutoSize")));
            this.m_lblEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_lblEnd.Dock")));
            this.m_lblEnd.Enabled = ((bool)(resources.GetObject("m_lblEnd.Enabled")));
            this.m_oErrorProvider.SetError(this.m_lblEnd, resources.GetString("m_lblEnd.Error"));
            this.m_lblEnd.Font = ((System.Drawing.Font)(resources.GetObject("m_lblEnd.Font")));
            this.m_oErrorProvider.SetIconAlignment(this.m_lblEnd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_lblEnd.IconAlignment"))));
            this.m_oErrorProvider.SetIconPadding(this.m_lblEnd, ((int)(resources.GetObject("m_lblEnd.IconPadding"))));
            this.m_lblEnd.Image = ((System.Drawing.Image)(resources.GetObject("m_lblEnd.Image")));
            this.m_lblEnd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblEnd.ImageAlign")));
            this.m_lblEnd.ImageIndex = ((int)(resources.GetObject("m_lblEnd.ImageIndex")));
            this.m_lblEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_lblEnd.ImeMode")));
            this.m_lblEnd.Location = ((System.Drawing.Point)(resources.GetObject("m_lblEnd.Location")));
            this.m_lblEnd.Name = "m_lblEnd";
            this.m_lblEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_lblEnd.RightToLeft")));
            this.m_lblEnd.Size = ((System.Drawing.Size)(resources.GetObject("m_lblEnd.Size")));
            this.m_lblEnd.TabIndex = ((int)(resources.GetObject("m_lblEnd.TabIndex")));
            this.m_lblEnd.Text = resources.GetString("m_lblEnd.Text");
            this.m_lblEnd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_lblEnd.TextAlign")));
            this.m_lblEnd.Visible = ((bool)(resources.GetObject("m_lblEnd.Visible")));
            // 
            // m_txtStart
            // 
            this.m_txtStart.AccessibleDescription = ((string)(resources.GetObject("m_txtStart.AccessibleDescription")));
            this.m_txtStart.AccessibleName = ((string)(resources.GetObject("m_txtStart.AccessibleName")));
            this.m_txtStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_txtStart.Anchor")));
            this.m_txtStart.AutoSize = ((bool)(resources.GetObject("m_txtStart.AutoSize")));
            this.m_txtStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_txtStart.BackgroundImage")));
            this.m_txtStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_txtStart.Dock")));
            this.m_txtStart.Enabled = ((bool)(resources.GetObject("m_txtStart.Enabled")));
            this.m_oErrorProvider.SetError(this.m_txtStart, resources.GetString("m_txtStart.Error"));
            this.m_txtStart.Font = ((System.Drawing.Font)(resources.GetObject("m_txtStart.Font")));
            this.m_oErrorProvider.SetIconAlignment(this.m_txtStart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_txtStart.IconAlignment"))));
            this.m_oErrorProvider.SetIconPadding(this.m_txtStart, ((int)(resources.GetObject("m_txtStart.IconPadding"))));
            this.m_txtStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_txtStart.ImeMode")));
            this.m_txtStart.Location = ((System.Drawing.Point)(resources.GetObject("m_txtStart.Location")));
            this.m_txtStart.MaxLength = ((int)(resources.GetObject("m_txtStart.MaxLength")));
            this.m_txtStart.MinimumNumber = 0;
            this.m_txtStart.Multiline = ((bool)(resources.GetObject("m_txtStart.Multiline")));
            this.m_txtStart.Name = "m_txtStart";
            this.m_txtStart.NumbersOnly = true;
            this.m_txtStart.PasswordChar = ((char)(resources.GetObject("m_txtStart.PasswordChar")));
            this.m_txtStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_txtStart.RightToLeft")));
            this.m_txtStart.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_txtStart.ScrollBars")));
            this.m_txtStart.Size = ((System.Drawing.Size)(resources.GetObject("m_txtStart.Size")));
            this.m_txtStart.TabIndex = ((int)(resources.GetObject("m_txtStart.TabIndex")));
            this.m_txtStart.Text = resources.GetString("m_txtStart.Text");
            this.m_txtStart.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_txtStart.TextAlign")));
            this.m_txtStart.Visible = ((bool)(resources.GetObject("m_txtStart.Visible")));
            this.m_txtStart.WordWrap = ((bool)(resources.GetObject("m_txtStart.WordWrap")));
            this.m_txtStart.Leave += new System.EventHandler(this.SymelorTextBox_Leave);
            // 
            // m_txtEnd
            // 
            this.m_txtEnd.AccessibleDescription = ((string)(resources.GetObject("m_txtEnd.AccessibleDescription")));
            this.m_txtEnd.AccessibleName = ((string)(resources.GetObject("m_txtEnd.AccessibleName")));
            this.m_txtEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_txtEnd.Anchor")));
            this.m_txtEnd.AutoSize = ((bool)(resources.GetObject("m_txtEnd.AutoSize")));
            this.m_txtEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_txtEnd.BackgroundImage")));
            this.m_txtEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_txtEnd.Dock")));
            this.m_txtEnd.Enabled = ((bool)(resources.GetObject("m_txtEnd.Enabled")));
            this.m_oErrorProvider.SetError(this.m_txtEnd, resources.GetString("m_txtEnd.Error"));
            this.m_txtEnd.Font = ((System.Drawing.Font)(resources.GetObject("m_txtEnd.Font")));
            this.m_oErrorProvider.SetIconAlignment(this.m_txtEnd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_txtEnd.IconAlignment"))));
            this.m_oErrorProvider.SetIconPadding(this.m_txtEnd, ((int)(resources.GetObject("m_txtEnd.IconPadding"))));
            this.m_txtEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_txtEnd.ImeMode")));
            this.m_txtEnd.Location = ((System.Drawing.Point)(resources.GetObject("m_txtEnd.Location")));
            this.m_txtEnd.MaxLength = ((int)(resources.GetObject("m_txtEnd.MaxLength")));
            this.m_txtEnd.MinimumNumber = 0;
            this.m_txtEnd.Multiline = ((bool)(resources.GetObject("m_txtEnd.Multiline")));
            this.m_txtEnd.Name = "m_txtEnd";
            this.m_txtEnd.NumbersOnly = true;
            this.m_txtEnd.PasswordChar = ((char)(resources.GetObject("m_txtEnd.PasswordChar")));
            this.m_txtEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_txtEnd.RightToLeft")));
            this.m_txtEnd.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_txtEnd.ScrollBars")));
            this.m_txtEnd.Size = ((System.Drawing.Size)(resources.GetObject("m_txtEnd.Size")));
            this.m_txtEnd.TabIndex = ((int)(resources.GetObject("m_txtEnd.TabIndex")));
            this.m_txtEnd.Text = resources.GetString("m_txtEnd.Text");
            this.m_txtEnd.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_txtEnd.TextAlign")));
            this.m_txtEnd.Visible = ((bool)(resources.GetObject("m_txtEnd.Visible")));
            this.m_txtEnd.WordWrap = ((bool)(resources.GetObject("m_txtEnd.WordWrap")));
            this.m_txtEnd.Leave += new System.EventHandler(this.SymelorTextBox_Leave);
            // 
            // m_txtIncrement
            // 
            this.m_txtIncrement.AccessibleDescription = ((string)(resources.GetObject("m_txtIncrement.AccessibleDescription")));
            this.m_txtIncrement.AccessibleName = ((string)(resources.GetObject("m_txtIncrement.AccessibleName")));
            this.m_txtIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_txtIncrement.Anchor")));
            this.m_txtIncrement.AutoSize = ((bool)(resources.GetObject("m_txtIncrement.AutoSize")));
            this.m_txtIncrement.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_txtIncrement.BackgroundImage")));
            this.m_txtIncrement.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_txtIncrement.Dock")));
            this.m_txtIncrement.Enabled = ((bool)(resources.GetObject("m_txtIncrement.Enabled")));
            this.m_oErrorProvider.SetError(this.m_txtIncrement, resources.GetString("m_txtIncrement.Error"));
            this.m_txtIncrement.Font = ((System.Drawing.Font)(resources.GetObject("m_txtIncrement.Font")));
            this.m_oErrorProvider.SetIconAlignment(this.m_txtIncrement, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_txtIncrement.IconAlignment"))));
            this.m_oErrorProvider.SetIconPadding(this.m_txtIncrement, ((int)(resources.GetObject("m_txtIncrement.IconPadding"))));
            this.m_txtIncrement.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_txtIncrement.ImeMode")));
            this.m_txtIncrement.Location = ((System.Drawing.Point)(resources.GetObject("m_txtIncrement.Location")));
            this.m_txtIncrement.MaxLength = ((int)(resources.GetObject("m_txtIncrement.MaxLength")));
            this.m_txtIncrement.MinimumNumber = 0;
            this.m_txtIncrement.Multiline = ((bool)(resources.GetObject("m_txtIncrement.Multiline")));
            this.m_txtIncrement.Name = "m_txtIncrement";
            this.m_txtIncrement.NumbersOnly = true;
            this.m_txtIncrement.PasswordChar = ((char)(resources.GetObject("m_txtIncrement.PasswordChar")));
            this.m_txtIncrement.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_txtIncrement.RightToLeft")));
            this.m_txtIncrement.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_txtIncrement.ScrollBars")));
            this.m_txtIncrement.Size = ((System.Drawing.Size)(resources.GetObject("m_txtIncrement.Size")));
            this.m_txtIncrement.TabIndex = ((int)(resources.GetObject("m_txtIncrement.TabIndex")));
            this.m_txtIncrement.Text = resources.GetString("m_txtIncrement.Text");
            this.m_txtIncrement.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_txtIncrement.TextAlign")));
            this.m_txtIncrement.Visible = ((bool)(resources.GetObject("m_txtIncrement.Visible")));
            this.m_txtIncrement.WordWrap = ((bool)(resources.GetObject("m_txtIncrement.WordWrap")));
            this.m_txtIncrement.Leave += new System.EventHandler(this.SymelorTextBox_Leave);
            // 
            // m_oErrorProvider
            // 
            this.m_oErrorProvider.ContainerControl = this;
            this.m_oErrorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_oErrorProvider.Icon")));
            // 
            // ValidatedRange
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_txtIncrement);
            this.Controls.Add(this.m_txtEnd);
            this.Controls.Add(this.m_txtStart);
            this.Controls.Add(this.m_lblEnd);
            this.Controls.Add(this.m_lblIncrement);
            this.Controls.Add(this.m_lblStart);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.m_oErrorProvider.SetError(this, resources.GetString("$this.Error"));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.m_oErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.m_oErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ValidatedRange";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatedRange_Validating);
            this.ResumeLayout(false);
        }

        [Browsable(false)]
		public SymelorTextBox RangeStart
		{
			get { return m_txtStart; }
		}

		[Browsable(false)]
		public SymelorTextBox RangeEnd
		{
			get { return m_txtEnd; }
		}

		[Browsable(false)]
		public SymelorTextBox RangeIncrement
		{
			get { return m_txtIncrement; }
		}

		[Browsable(true),Category("ValidatedRange"),DefaultValue(true),Description("Should the control validate itself")]
		public bool ShouldValidateControl
		{
			get { return m_bValidateControl; }
			set 
			{
				// Writes the field directly and also pushes the value to each box's own
				// PerformValidation.
				m_bValidateControl = value;
				if(m_txtStart != null)
					m_txtStart.PerformValidation = value;
				if(m_txtEnd != null)
					m_txtEnd.PerformValidation = value;
				if(m_txtIncrement != null)
					m_txtIncrement.PerformValidation = value;
			}
		}

		[Category("ValidatedRange"),DefaultValue("Start"),Description("Text in start label"),Browsable(true)]
		public string StartLabelDescription
		{
			get 
			{
				if (m_lblStart != null) {
					return m_lblStart.Text;
				} else 
					return "";
			}
			set 
			{
				if (m_lblStart != null)
				{	
					m_lblStart.Text = value;
				}
			}
		}

		[Category("ValidatedRange"),DefaultValue("End"),Description("Text in end label"),Browsable(true)]
		public string EndLabelDescription
		{
			get 
			{
				if (m_lblEnd != null) {
					return m_lblEnd.Text;
				} else 
					return "";
			}
			set 
			{
				if (m_lblEnd != null)
				{	
					m_lblEnd.Text = value;
				}
			}
        }

        [Category("ValidatedRange"), DefaultValue("Increment"), Description("Text in increment label"), Browsable(true)]
        public string IncrementLabelDescription
        {
            get
            {
                if (m_lblIncrement != null)
                {
                    return m_lblIncrement.Text;
                }
                else return "";
            }
            set
            {
                if (m_lblIncrement != null)
                {
                    m_lblIncrement.Text = value;
                }
            }
        }

		[Category("ValidatedRange"),DefaultValue(true),Description("Should display the description header"),Browsable(true)]
		public bool DisplayHeaderRow
		{
			get { return m_bDisplayHeader; }
			set 
			{ 
				m_bDisplayHeader = value;
				setHeaderDisplay();
			}
		}

		/// <summary>
		/// Returns false and marks an error if any box is empty, but sets no error text, so earlier
		/// messages stay as they were.
		/// </summary>
		private bool isRangeDataComplete ()
		{
			bool bComplete = true;
			if (m_txtStart.Text.Length == 0 || m_txtEnd.Text.Length == 0 || m_txtIncrement.Text.Length == 0)
			{
				m_bFoundError = true;
				bComplete = false;
			}
			return bComplete;
		}

		private void SymelorTextBox_Leave(object sender, EventArgs e)
		{
			if (!isRangeDataComplete())
			{
				return;
			}
			int iStart,iEnd,iIncrement;
			// Convert.ToInt32 throws on non-numeric or out-of-range text; the catch sets all three
			// values to 0. For example, "abc" in any box becomes 0 and is reported by the
			// greater-than-0 check.
			try
			{
				iStart = Convert.ToInt32(m_txtStart.Text);
				iEnd = Convert.ToInt32(m_txtEnd.Text);
				iIncrement = Convert.ToInt32(m_txtIncrement.Text);
			}
			catch
			{
				iStart = 0;
				iEnd = 0;
				iIncrement = 0;
			}
			if (iStart <= 0 || iEnd <= 0 || iIncrement <= 0)
			{
				m_bFoundError = true;
				m_oErrorProvider.SetError(this, 
					"Number has to be greater than 0");
			}
			else
			{
				m_oErrorProvider.SetError(this, String.Empty);
				// A start greater than the end puts the error on the start box instead of the
				// control. The count check still runs afterwards, for example start 10, end 5,
				// increment 1 gives span -5 and count -4.
				if (iStart > iEnd)
				{
					m_bFoundError = true;
					m_oErrorProvider.SetError(m_txtStart, 
						"Start of range is greater than end");
		} else
					m_oErrorProvider.SetError(m_txtStart, String.Empty);
				int iCount;
				// Worked example: start 1, end 10, increment 3 gives span 9 and count 4 (1, 4, 7,
				// 10) with no remainder, so it passes. Increment 4 leaves remainder 1 and is
				// flagged.
				int iSpan = iEnd - iStart;
				iCount = iSpan / iIncrement + 1;
				if ((iSpan % iIncrement != 0) || (iCount < 1))
				{
					m_bFoundError = true;
					// Keeps the control-level message off when the start box already shows the
					// ordering error.
					if (m_oErrorProvider.GetError(m_txtStart).Length == 0)
						m_oErrorProvider.SetError(this,
							"Impossible door count, verify increment");
				}
				else
				{
					m_oErrorProvider.SetError(this, String.Empty);
				}
			}
		}

		private void ValidatedRange_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A disabled control, or one with validation switched off, neither resets
			// m_bFoundError nor cancels the focus change.
			if (m_bValidateControl && this.Enabled)
			{
				m_bFoundError = false;
				SymelorTextBox_Leave (this,new EventArgs());
				e.Cancel = m_bFoundError;
			}
		}

		//Appears and hides description header.  The description lables are set Visible property.
		private void setHeaderDisplay ()
		{
			// Only the first call captures the Y value, so later hide-and-show cycles return the
			// boxes to their original row.
			if (m_iPreviousYValue == Int32.MinValue)
				m_iPreviousYValue = m_txtStart.Location.Y;
            if (m_bDisplayHeader)
            {
                m_lblStart.Visible = m_lblEnd.Visible = m_lblIncrement.Visible = true;
                if (m_iPreviousYValue != Int32.MinValue)
                {
                    int iCurrentXvalue = m_txtStart.Location.X;
                    m_txtStart.Location = new System.Drawing.Point(iCurrentXvalue, m_iPreviousYValue);
                    iCurrentXvalue = m_txtEnd.Location.X;
                    m_txtEnd.Location = new System.Drawing.Point(iCurrentXvalue, m_iPreviousYValue);
                    iCurrentXvalue = m_txtIncrement.Location.X;
                    m_txtIncrement.Location = new System.Drawing.Point(iCurrentXvalue, m_iPreviousYValue);
                }
            } 
			else
			{
                // Hiding keeps each box's X and moves it to Y 0, taking the labels' row.
                m_lblStart.Visible = m_lblEnd.Visible = m_lblIncrement.Visible = false;
                int iCurrentXvalue = m_txtStart.Location.X;
				m_txtStart.Location = new System.Drawing.Point (iCurrentXvalue,0);
				iCurrentXvalue = m_txtEnd.Location.X;
				m_txtEnd.Location = new System.Drawing.Point (iCurrentXvalue,0);
				iCurrentXvalue = m_txtIncrement.Location.X;
				m_txtIncrement.Location = new System.Drawing.Point (iCurrentXvalue,0);
			}
		}

		/// <summary>
		/// Turns on the field only, not the boxes' PerformValidation, for one pass and then
		/// restores it. If the control is disabled, the handler does nothing and the previous
		/// m_bFoundError decides the result.
		/// </summary>
		public bool validateControl ()
		{
			bool bCurrentState = m_bValidateControl;
			m_bValidateControl = true;
			ValidatedRange_Validating(this,new CancelEventArgs());
			m_bValidateControl = bCurrentState;
			return !m_bFoundError;
		}
	}
}
