/*
 * Shows an about dialog whose controls are built by InitializeComponent and whose texts come from
 * the form's resources. The constructor fills the texts once through UpdateUI, and the Load
 * handler runs UpdateUI again. Callers may set languageId and the public appName, version and logo
 * controls between construction and showing the form. The link label opens its link data through
 * Process.Start, and the OK button, also the Accept and Cancel button, closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Diagnostics;
using System.Security.Principal;
using EVVETIA.GEN.Tools;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorAboutForm.
	/// </summary>
	public class SymelorAboutForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// UpdateUI maps 1, 2 and 3 to English, French and Chinese; any other value, including the
		/// default 0, keeps the thread's current UI culture. The constructor reads it before a
		/// caller can set it, so a new value takes effect only when Load runs UpdateUI again.
		/// </summary>
		public int languageId = 0;
		private ResourceManager resManager = 
			new ResourceManager(typeof(SymelorAboutForm)); 
		private CultureInfo enCulture = new System.Globalization.CultureInfo("en");
		private CultureInfo frCulture = new System.Globalization.CultureInfo("fr");
		private CultureInfo zhCHTCulture = new System.Globalization.CultureInfo("zh-CHT");
		private CultureInfo deCulture = new System.Globalization.CultureInfo("de-DE");
		private CultureInfo csCulture = new System.Globalization.CultureInfo("cs-CZ");
		public TextBox appName;
		public Label appVersionProduct;
		public Label appVersionFile;
        public SymelorPictureBox appLogo;

        EVVETIATools EvvetiaTools = new EVVETIATools();
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label topVersion;
		private System.Windows.Forms.Label productVersion;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Label labelYear;
		private System.Windows.Forms.LinkLabel linkLabelCompany;
		private System.Windows.Forms.PictureBox pictureBoxSymelorLogo;

		#region Constructor, Destructor and Main

		public SymelorAboutForm()
		{
			// Must run before UpdateUI, which writes to the labels and button created here.
			InitializeComponent();

			// Update the UI texts
			UpdateUI();

			// Add a link to the Symelor web site
			linkLabelCompany.Links.Add(0, 15, "www.symelor-obranor.example" );
		}

		private void UpdateUI()
		{
			// This sets CurrentUICulture for the whole calling thread, so the choice stays in
			// force after the dialog closes and is what ResourceManager.GetString uses below.
			switch(languageId)
			{
				case 1: // English
					System.Threading.Thread.CurrentThread.CurrentUICulture = enCulture;
					break;
				case 2: // French
					System.Threading.Thread.CurrentThread.CurrentUICulture = frCulture;
					break;
				case 3: // Chinese
					System.Threading.Thread.CurrentThread.CurrentUICulture = zhCHTCulture;
					break;
			}

			Text = resManager.GetString("formTitle");
			labelCopyright.Text = resManager.GetString("labelCopyright");
			buttonOK.Text = resManager.GetString("buttonOK");
			labelYear.Text = resManager.GetString("labelYear");
			linkLabelCompany.Text = resManager.GetString("linkLabelCompany");
			topVersion.Text = resManager.GetString("topVersion");
			productVersion.Text = resManager.GetString("productVersion");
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymelorAboutForm));
			this.labelCopyright = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelYear = new System.Windows.Forms.Label();
			this.linkLabelCompany = new System.Windows.Forms.LinkLabel();
			this.topVersion = new System.Windows.Forms.Label();
			this.pictureBoxSymelorLogo = new System.Windows.Forms.PictureBox();
			this.appName = new System.Windows.Forms.TextBox();
			this.productVersion = new System.Windows.Forms.Label();
			this.appVersionProduct = new System.Windows.Forms.Label();
			this.appVersionFile = new System.Windows.Forms.Label();
			this.appLogo = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSymelorLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.appLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.AutoSize = true;
			this.labelCopyright.Location = new System.Drawing.Point(5, 187);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(51, 13);
			this.labelCopyright.TabIndex = 0;
			this.labelCopyright.Text = "Copyright";
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonOK.Location = new System.Drawing.Point(329, 174);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(94, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelYear
			// 
			this.labelYear.AutoSize = true;
			this.labelYear.Location = new System.Drawing.Point(126, 187);
			this.labelYear.Name = "labelYear";
			this.labelYear.Size = new System.Drawing.Size(47, 13);
			this.labelYear.TabIndex = 4;
			this.labelYear.Text = "(C) 2004";
			// 
			// linkLabelCompany
			// 
			this.linkLabelCompany.AutoSize = true;
			this.linkLabelCompany.Location = new System.Drawing.Point(54, 187);
			this.linkLabelCompany.Name = "linkLabelCompany";
			this.linkLabelCompany.Size = new System.Drawing.Size(73, 13);
			this.linkLabelCompany.TabIndex = 5;
			this.linkLabelCompany.TabStop = true;
			this.linkLabelCompany.Text = "Symelor Obranor Inc.";
			this.linkLabelCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCompany_LinkClicked);
			// 
			// topVersion
			// 
			this.topVersion.Location = new System.Drawing.Point(171, 136);
			this.topVersion.Name = "topVersion";
			this.topVersion.Size = new System.Drawing.Size(107, 16);
			this.topVersion.TabIndex = 6;
			this.topVersion.Text = "topVersion";
			this.topVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBoxSymelorLogo
			// 
			this.pictureBoxSymelorLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSymelorLogo.Image")));
			this.pictureBoxSymelorLogo.Location = new System.Drawing.Point(-1, 144);
			this.pictureBoxSymelorLogo.Name = "pictureBoxSymelorLogo";
			this.pictureBoxSymelorLogo.Size = new System.Drawing.Size(157, 42);
			this.pictureBoxSymelorLogo.TabIndex = 9;
			this.pictureBoxSymelorLogo.TabStop = false;
			// 
			// appName
			// 
			this.appName.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.appName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.appName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.appName.Location = new System.Drawing.Point(171, 119);
			this.appName.Name = "appName";
			this.appName.ReadOnly = true;
			this.appName.Size = new System.Drawing.Size(252, 13);
			this.appName.TabIndex = 10;
			this.appName.Text = "appName";
			// 
			// productVersion
			// 
			this.productVersion.Location = new System.Drawing.Point(171, 152);
			this.productVersion.Name = "productVersion";
			this.productVersion.Size = new System.Drawing.Size(107, 16);
			this.productVersion.TabIndex = 11;
			this.productVersion.Text = "productVersion";
			this.productVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// appVersionProduct
			// 
			this.appVersionProduct.Location = new System.Drawing.Point(283, 152);
			this.appVersionProduct.Name = "appVersionProduct";
			this.appVersionProduct.Size = new System.Drawing.Size(105, 16);
			this.appVersionProduct.TabIndex = 13;
			this.appVersionProduct.Text = "appVersionProduct";
			this.appVersionProduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// appVersionFile
			// 
			this.appVersionFile.Location = new System.Drawing.Point(283, 136);
			this.appVersionFile.Name = "appVersionFile";
			this.appVersionFile.Size = new System.Drawing.Size(105, 16);
			this.appVersionFile.TabIndex = 12;
			this.appVersionFile.Text = "appVersionFile";
			this.appVersionFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// appLogo
			// 
			this.appLogo.BackColor = System.Drawing.Color.Transparent;
			this.appLogo.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.appLogo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.appLogo.Location = new System.Drawing.Point(68, 7);
			this.appLogo.Name = "appLogo";
			this.appLogo.Size = new System.Drawing.Size(302, 106);
			this.appLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.appLogo.TabIndex = 14;
			this.appLogo.TabStop = false;
			// 
			// SymelorAboutForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(435, 208);
			this.Controls.Add(this.appVersionProduct);
			this.Controls.Add(this.appVersionFile);
			this.Controls.Add(this.productVersion);
			this.Controls.Add(this.appName);
			this.Controls.Add(this.pictureBoxSymelorLogo);
			this.Controls.Add(this.topVersion);
			this.Controls.Add(this.linkLabelCompany);
			this.Controls.Add(this.labelYear);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.appLogo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SymelorAboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About  ...";
			this.Load += new System.EventHandler(this.SymelorAboutForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSymelorLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.appLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Windows Forms events
		/// <summary>
		/// OK Button has been clicked - close the dialog
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Enter and Esc reach this handler too, since the button is both AcceptButton and
			// CancelButton.
			Close();
		}

		/// <summary>
		/// The web site link has been clicked. Open the Symelor web site
		/// </summary>
		private void linkLabelCompany_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Looks the clicked link up by index in the label's collection and flags it visited,
			// so it is drawn in the visited colour.
			linkLabelCompany.Links[linkLabelCompany.Links.IndexOf(e.Link)].Visited = true;

			Process.Start("IExplore.exe", e.Link.LinkData.ToString());
		}

        /// <summary>
        /// Reruns UpdateUI so a languageId set after construction is applied, then replaces the
        /// designer text of appVersionFile.
        /// </summary>
        private void SymelorAboutForm_Load(object sender, EventArgs e)
        {
            // Update the UI
            UpdateUI();

            // Display the top file version
            appVersionFile.Text = EvvetiaTools.GetTopVersion();
        }
        #endregion
	}
}
