/*
 * Shows a custom message dialog on top of SymelorBalloonWindow. Callers set Buttons,
 * MessageToShow, IconToShow and optionally ShowRemindMeAgain before displaying it. The Load
 * handler then turns those settings into visible controls, an icon and a beep. ShowButtons decides
 * which buttons appear and, through m_bEnableESC, whether WndProc lets WM_CLOSE through. The
 * clicked button's DialogResult reports the choice, and bRemindMeAgain reports the checkbox after
 * the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using EVVETIA.GEN.Tools;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorMessageBox.
	/// </summary>
	public class SymelorMessageBox : SymelorBalloonWindow
	{
		#region Class Variables
		/// <summary>
		/// Attributes
		/// </summary>
		private eSymelorLanguages	m_Language			= eSymelorLanguages.English;
		/// <summary>
		/// Shown as the title; it stays empty unless a constructor that takes AppName is used.
		/// </summary>
		private string			m_ApplicationName	= string.Empty;
		private MessageBoxButtons m_IncomingButtons	= MessageBoxButtons.OK;
		private string			m_MessageToShow		= string.Empty;
		private Icon			m_iconImage			= null;
		
		/// <summary>
		/// Only ShowButtons sets this flag, during Load. While it is false, WndProc drops WM_CLOSE.
		/// </summary>
		private bool			m_bEnableESC		= false;
		private MessageBoxIcon	m_iconToShow		= MessageBoxIcon.None;

		/// <summary>
		/// Starts true and is set to the opposite of the checkbox whenever the box changes.
		/// </summary>
		private bool			m_bRemindMeAgain = true;
		private bool			m_bSHOWRemindMeAgain = false;

		[DllImport("user32.dll", CharSet=CharSet.Auto)]  
		static extern bool MessageBeep(uint type);
		private const uint WM_CLOSE = 0x0010;

		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonNo;
		private System.Windows.Forms.Button buttonYes;
		private SymelorCheckBox ChkBoxRemind;

		private System.ComponentModel.IContainer components = null;
		#endregion
		
		#region ClassProperties
		/// <summary>
		/// Gets or sets the Language to be displayed.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(eSymelorLanguages.English)]
		[Category("SymelorMessageBox")]
		[Description("Gets or sets the Language to be displayed.")]
		public eSymelorLanguages Language
		{
			get {return m_Language;}
			set {m_Language = value;}
		}

		/// <summary>
		/// Gets rememind me again value
		/// </summary>
		public bool bRemindMeAgain
		{
			get	{return m_bRemindMeAgain;}
		}

		/// <summary>
		/// show the rememind me again checkbox
		/// </summary>
		public void ShowRemindMeAgain(bool bShow)
		{
			// Only ShowReminder reads this, during Load, so calling it after the dialog has loaded
			// has no visible effect.
			m_bSHOWRemindMeAgain = bShow;
		}

		/// <summary>
		/// Gets or sets the incoming button
		/// </summary>
		public MessageBoxButtons Buttons
		{
			get {return m_IncomingButtons;}
			set {m_IncomingButtons = value;}
		}

		/// <summary>
		/// Gets or sets the message to display
		/// </summary>
		public string MessageToShow
		{
			get {return m_MessageToShow;}
			set {m_MessageToShow = value;}
		}

		public MessageBoxIcon IconToShow
		{
			get	{return m_iconToShow;}
			set	{m_iconToShow = value;}
		}
		#endregion
		
		#region Class Constructors
		public SymelorMessageBox()
		{
			InitializeComponent();
			InitializeControls();
		}
		
		public SymelorMessageBox(string AppName)
		{
			InitializeComponent();
			InitializeControls();
			m_ApplicationName = AppName;
		}
		
		public SymelorMessageBox(string AppName, eSymelorLanguages language)
		{
			// The language is set before InitializeControls so that the checkbox text is looked up
			// in it. The other constructors keep English.
			m_Language = language;
			InitializeComponent();
			InitializeControls();
			m_ApplicationName = AppName;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelMessage = new System.Windows.Forms.Label();
			this.labelTitle = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonNo = new System.Windows.Forms.Button();
			this.buttonYes = new System.Windows.Forms.Button();
			this.ChkBoxRemind = new SymelorCheckBox();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 64);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(265, 132);
			this.labelMessage.TabIndex = 3;
			this.labelMessage.Text = "Message";
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(0, 43);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(289, 23);
			this.labelTitle.TabIndex = 4;
			this.labelTitle.Text = "Title";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(122, 234);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(44, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "O&K";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonNo
			// 
			this.buttonNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(244, 234);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(44, 23);
			this.buttonNo.TabIndex = 2;
			this.buttonNo.Text = "&No";
			this.buttonNo.UseVisualStyleBackColor = true;
			this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
			// 
			// buttonYes
			// 
			this.buttonYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonYes.Location = new System.Drawing.Point(194, 234);
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.Size = new System.Drawing.Size(44, 23);
			this.buttonYes.TabIndex = 1;
			this.buttonYes.Text = "&Yes";
			this.buttonYes.UseVisualStyleBackColor = true;
			this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
			// 
			// ChkBoxRemind
			// 
			this.ChkBoxRemind.Location = new System.Drawing.Point(13, 202);
			this.ChkBoxRemind.Name = "ChkBoxRemind";
			this.ChkBoxRemind.Size = new System.Drawing.Size(264, 24);
			this.ChkBoxRemind.TabIndex = 5;
			this.ChkBoxRemind.Text = "Do not remind me again (for this session).";
			this.ChkBoxRemind.UseVisualStyleBackColor = true;
			this.ChkBoxRemind.CheckedChanged += new System.EventHandler(this.ChkBoxRemind_CheckedChanged);
			// 
			// SymelorMessageBox
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(289, 261);
			this.Controls.Add(this.ChkBoxRemind);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.buttonYes);
			this.Controls.Add(this.buttonNo);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelMessage);
			this.Name = "SymelorMessageBox";
			this.Text = "SymelorMessageBox";
			this.Load += new System.EventHandler(this.SymelorMessageBox_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Every step reads the properties as they stand at load time. Changes made after the
		/// dialog is shown are not reflected.
		/// </summary>
		private void SymelorMessageBox_Load(object sender, System.EventArgs e)
		{
			SetTitle();
			ShowMessageIcon();
			ShowButtons();
			ShowMessageText();
			ShowReminder();
			PlayAlert();
		}

		private void ShowReminder()
		{
			ChkBoxRemind.Visible = m_bSHOWRemindMeAgain;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void buttonYes_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		private void buttonNo_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Draw Icon
			if(m_iconImage != null)
			{
				// The icon is drawn at a fixed 32x32 spot before base.OnPaint runs, so any Paint
				// event handlers draw over it.
				Point point = new Point(12,12);
				Rectangle rectangle = new Rectangle(point,new Size(32,32));
				e.Graphics.DrawIcon(m_iconImage,rectangle);
			}
			// base OnPaint
			base.OnPaint(e);
		}

		/// <summary>
		/// Disable CloseWindow
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			bool bBlock = false;
			// WM_CLOSE is dropped unless the OK layout enabled it; every other message goes on to
			// the base handler.
			if(System.Convert.ToUInt32(m.Msg) == WM_CLOSE)
			{
				if(m_bEnableESC == true)	bBlock = false;
				else						bBlock = true;
			}
			
			if(bBlock)						return;
			 
			base.WndProc(ref m);
		}

		#endregion
		
		#region Class Methods
		private void InitializeControls()
		{
			IconToShow = MessageBoxIcon.None;
			// Hides every button and clears the designer's placeholder texts, so nothing shows
			// until Load picks the layout.
			buttonOK.Visible = false;
			buttonYes.Visible = false ;
			buttonNo.Visible = false;
			labelTitle.Text = string.Empty;
			labelMessage.Text = string.Empty;

			// Replaces the designer's English checkbox text with the string looked up for
			// m_Language.
			ChkBoxRemind.Text = MultiLanguageStringLookup.GetString("strSymelorMessageBox_DoNotAskAgain", m_Language);
		}
		
		private void ShowMessageIcon()
		{
			// When no icon is requested, the button set picks one. OK shows Information, and
			// YesNo, OKCancel and RetryCancel show Question. Any other button set leaves
			// m_iconImage null, so OnPaint draws no icon.
			if	(IconToShow == MessageBoxIcon.None)
			{
				switch (Buttons)
				{
					case MessageBoxButtons.OK:
						m_iconImage = SystemIcons.Information;
						break;
					case MessageBoxButtons.YesNo:
						m_iconImage = SystemIcons.Question;
						break;
					case MessageBoxButtons.OKCancel:
						m_iconImage = SystemIcons.Question;
						break;
					case MessageBoxButtons.RetryCancel:
						m_iconImage = SystemIcons.Question;
						break;
				}
			}
			else if (IconToShow == MessageBoxIcon.Asterisk)
				m_iconImage = SystemIcons.Information;
			else if (IconToShow == MessageBoxIcon.Hand)
				m_iconImage = SystemIcons.Error;
			else if (IconToShow == MessageBoxIcon.Exclamation)
				m_iconImage = SystemIcons.Warning;
			else if (IconToShow == MessageBoxIcon.Question)
				m_iconImage = SystemIcons.Question;
		}
		
		/// <summary>
		/// OKCancel and RetryCancel show the Yes and No buttons as their two buttons; for any
		/// other value every button stays hidden and ESC stays blocked.
		/// </summary>
		private void ShowButtons()
		{
			switch (Buttons)
			{
				case MessageBoxButtons.OK:
					buttonOK.Visible = true;
					buttonYes.Visible = false ;
					buttonNo.Visible = false;
					// OK is both the Accept and the Cancel button, so Enter and ESC both end the
					// dialog with DialogResult.OK.
					AcceptButton = buttonOK;
					CancelButton = buttonOK;
					m_bEnableESC = true;
					break;
				case MessageBoxButtons.YesNo:
					buttonOK.Visible = false;
					buttonYes.Visible = true ;
					buttonNo.Visible = true;
					AcceptButton = buttonYes;
					CancelButton = buttonNo;
					m_bEnableESC = false;
					break;
				case MessageBoxButtons.OKCancel:
				case MessageBoxButtons.RetryCancel:
					buttonOK.Visible = false;
					buttonYes.Visible = true ;
					buttonNo.Visible = true;
					// The Yes and No buttons are reused with new captions and results. For
					// example, RetryCancel shows Retry, returning DialogResult.Retry, and Cancel,
					// returning DialogResult.Cancel.
					buttonYes.Text = (Buttons == MessageBoxButtons.OKCancel) ? "O&K" : "&Retry";
					buttonYes.DialogResult = (Buttons == MessageBoxButtons.OKCancel) ? DialogResult.OK : DialogResult.Retry;
					buttonNo.Text = "&Cancel";
					buttonNo.DialogResult = DialogResult.Cancel;
					AcceptButton = buttonYes;
					CancelButton = buttonNo;
					m_bEnableESC = false;
					break;
			}
		}
		
		private void SetTitle()
		{
			labelTitle.Text = m_ApplicationName;
		}
		
		private void ShowMessageText()
		{
			labelMessage.Text = MessageToShow;	
		}


		private void PlayAlert()
		{
			// The MessageBoxIcon value is passed straight to MessageBeep as the sound type; None
			// passes 0.
			if(IconToShow == MessageBoxIcon.None)	MessageBeep(0x00000000);
			else									MessageBeep((uint)IconToShow);
		}

    private void ChkBoxRemind_CheckedChanged(object sender, System.EventArgs e)
    {
      // The value is inverted: a checked box turns bRemindMeAgain false.
      m_bRemindMeAgain = !ChkBoxRemind.Checked;
    }

    #endregion
  }
}
