/*
 * Implements a login dialog that collects an operator login and password, shows its texts in a
 * language picked by a numeric id, and returns the entered values through public fields. The
 * constructor builds the controls, then UpdateUI sets the thread's UI culture and reloads every
 * label, button, message and caption from resources. The language button reads the combo box into
 * languageId and repeats that pass. OK, Enter in either text box, or a confirmed password change
 * stores operatorLogin and operatorPass and sets DialogResult to OK, which the caller reads after
 * the dialog closes.
 */
namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Resources;
  using System.Data; 
  using System.Data.SqlClient;
  using System.Globalization;
  using EVVETIA.GEN.PLayer;
  /// <summary>
  /// Summary description for LoginForm.
  /// </summary>
  public class SymelorLoginForm : SymelorBaseForm

  {
    /// <summary>
    /// Strings are looked up under the thread's current UI culture, so UpdateUI must switch the
    /// culture before reading any key.
    /// </summary>
    ResourceManager resManager = new ResourceManager(typeof(SymelorLoginForm));
    CultureInfo enCulture = new CultureInfo("en");
    CultureInfo frCulture = new CultureInfo("fr");
    CultureInfo zhCHTCulture = new CultureInfo("zh-CHT");
    CultureInfo esCulture = new CultureInfo("es");
    CultureInfo deCulture = new CultureInfo("de");
    CultureInfo csCulture = new CultureInfo("cs");	
    string msgInvalidLogin;
    string msgLoggedIn;
    string msgLoginDenied;
    string msgNoCommunication;
    public string operatorLogin;
    public string operatorPass;
    public string appTitle;
    public int languageId; 
    public SymelorPictureBox appLogo;
    public System.Data.DataTable tActiveLanguages;
    SymelorMessageBox msgBox = new SymelorMessageBox();

    private static Color FromColor = Color.FromArgb(160, 199, 236);
    private static Color ToColor = Color.FromArgb(219, 240, 255);
    public Button buttonChangePassword;
    public Button buttonLanguage;
    public ComboBox comboBoxLanguage;
    private Label labelLoginName;
    private Label labelPassword;
    private TextBox textBoxPassword;
    private TextBox textBoxLoginName;
    private ToolTip toolTipChangePassword = new ToolTip();
    private SymelorPictureBox SymelorLogo;
    private Button buttonCancel;
    private Button buttonOK;

    private Label labelCopyright;

    /// <summary>
    /// Ids 1, 2, 3, 4 and 6 select en, fr, zh-CHT, es and de; any other id, such as 0 or 5, leaves
    /// the culture as it was, and the texts below are reloaded in that culture.
    /// </summary>
    private void UpdateUI() {
      switch( languageId ){
      case 1: System.Threading.Thread.CurrentThread.CurrentUICulture = enCulture;
        break;
      case 2: System.Threading.Thread.CurrentThread.CurrentUICulture = frCulture;
        break;
      case 3: System.Threading.Thread.CurrentThread.CurrentUICulture = zhCHTCulture;
        break;
      case 4: System.Threading.Thread.CurrentThread.CurrentUICulture = esCulture;
        break;
      case 6: System.Threading.Thread.CurrentThread.CurrentUICulture = deCulture;
        break;	
      default:
        break;
      }

      labelLoginName.Text = resManager.GetString("labelLoginName");
      labelPassword.Text = resManager.GetString("labelPassword");
      labelCopyright.Text = resManager.GetString("labelCopyright");
      buttonLanguage.Text = resManager.GetString("buttonLanguage");
      buttonOK.Text = resManager.GetString("buttonOK");
      buttonCancel.Text = resManager.GetString("buttonCancel");
      msgInvalidLogin = resManager.GetString("msgInvalidLogin");
      msgLoggedIn = resManager.GetString("msgLoggedIn");
      msgLoginDenied = resManager.GetString("msgLoginDenied");
      msgNoCommunication = resManager.GetString("msgNoCommunication");
      // The localized formTitle replaces the whole caption, dropping any appended appTitle, so
      // callers of UpdateUI that want the title must append it again afterwards.
      this.Text = resManager.GetString("formTitle");
      toolTipChangePassword.SetToolTip(this.buttonChangePassword, resManager.GetString("toolTipChangePassword"));	
      toolTipChangePassword.ShowAlways = true;
    }		

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// UpdateUI runs after InitializeComponent because it writes to controls created there;
    /// languageId is still 0 here, so the current culture is kept.
    /// </summary>
    public SymelorLoginForm()
    {

      InitializeComponent();
      UpdateUI();
      // Create dataTable
      tActiveLanguages = new System.Data.DataTable();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing  )
    {
      if( disposing  )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymelorLoginForm));
      this.labelLoginName = new System.Windows.Forms.Label();
      this.labelPassword = new System.Windows.Forms.Label();
      this.textBoxLoginName = new System.Windows.Forms.TextBox();
      this.textBoxPassword = new System.Windows.Forms.TextBox();
      this.SymelorLogo = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
      this.buttonLanguage = new System.Windows.Forms.Button();
      this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
      appLogo = new EVVETIA.GEN.PLayer.FormsUIComponents.SymelorPictureBox();
      buttonCancel = new System.Windows.Forms.Button();
      buttonOK = new System.Windows.Forms.Button();
      buttonChangePassword = new System.Windows.Forms.Button();
      labelCopyright = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.SymelorLogo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(appLogo)).BeginInit();
      this.SuspendLayout();
      // 
      // labelLoginName
      // 
      this.labelLoginName.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelLoginName, "labelLoginName");
      this.labelLoginName.Name = "labelLoginName";
      this.labelLoginName.Click += new System.EventHandler(this.labelLoginName_Click);
      // 
      // labelPassword
      // 
      this.labelPassword.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelPassword, "labelPassword");
      this.labelPassword.Name = "labelPassword";
      this.labelPassword.Click += new System.EventHandler(this.labelPassword_Click);
      // 
      // textBoxLoginName
      // 
      resources.ApplyResources(this.textBoxLoginName, "textBoxLoginName");
      this.textBoxLoginName.Name = "textBoxLoginName";
      this.textBoxLoginName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxLoginName_KeyDown);
      // 
      // textBoxPassword
      // 
      resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
      this.textBoxPassword.Name = "textBoxPassword";
      this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
      this.textBoxPassword.Enter += new System.EventHandler(this.textBoxPassword_Enter);
      // 
      // SymelorLogo
      // 
      this.SymelorLogo.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.SymelorLogo, "SymelorLogo");
      this.SymelorLogo.ImageTransparentColor = System.Drawing.Color.Yellow;
      this.SymelorLogo.Name = "SymelorLogo";
      this.SymelorLogo.TabStop = false;
      // 
      // buttonLanguage
      // 
      this.buttonLanguage.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.buttonLanguage, "buttonLanguage");
      this.buttonLanguage.Name = "buttonLanguage";
      this.buttonLanguage.UseVisualStyleBackColor = true;
      this.buttonLanguage.Click += new System.EventHandler(this.buttonLanguage_Click);
      // 
      // comboBoxLanguage
      // 
      this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
      this.comboBoxLanguage.Name = "comboBoxLanguage";
      // 
      // appLogo
      // 
      this.appLogo.BackColor = System.Drawing.Color.Transparent;
      this.appLogo.ImageTransparentColor = System.Drawing.Color.Yellow;
      resources.ApplyResources(this.appLogo, "appLogo");
      this.appLogo.Name = "appLogo";
      this.appLogo.TabStop = false;
      // 
      // buttonCancel
      // 
      this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonOK
      // 
      this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonChangePassword
      // 
      this.buttonChangePassword.BackColor = System.Drawing.SystemColors.Control;
      resources.ApplyResources(this.buttonChangePassword, "buttonChangePassword");
      this.buttonChangePassword.Name = "buttonChangePassword";
      this.buttonChangePassword.UseVisualStyleBackColor = true;
      this.buttonChangePassword.Click += new System.EventHandler(this.buttonChangePassword_Click);
      // 
      // labelCopyright
      // 
      resources.ApplyResources(this.labelCopyright, "labelCopyright");
      this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
      this.labelCopyright.ForeColor = System.Drawing.Color.MidnightBlue;
      this.labelCopyright.Name = "labelCopyright";
      // 
      // SymelorLoginForm
      // 
      this.AcceptButton = this.buttonOK;
      resources.ApplyResources(this, "$this");
      this.BackColor = System.Drawing.Color.White;
      this.CancelButton = this.buttonCancel;
      this.Controls.Add(this.labelCopyright);
      this.Controls.Add(this.buttonChangePassword);
      this.Controls.Add(this.textBoxLoginName);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.textBoxPassword);
      this.Controls.Add(this.SymelorLogo);
      this.Controls.Add(this.labelPassword);
      this.Controls.Add(this.labelLoginName);
      this.Controls.Add(this.comboBoxLanguage);
      this.Controls.Add(this.buttonLanguage);
      this.Controls.Add(appLogo);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "SymelorLoginForm";
      this.Load += new System.EventHandler(this.SymelorLoginForm_Load);
      this.Closed += new System.EventHandler(this.LoginForm_Closed);
      ((System.ComponentModel.ISupportInitialize)(this.SymelorLogo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(appLogo)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private void SymelorLoginForm_Load(object sender, System.EventArgs e) {
      try {
        // appTitle must be assigned by the creator before the form loads; the caption becomes the
        // localized title, a space, then appTitle.
        Text = Text + " " + appTitle; 	
      }
      catch( Exception error ){
        throw error;
      } 
    }

    private void LoginForm_Closed(object sender, System.EventArgs e) {
      // Both objects belong to the form and are released only when it closes.
      tActiveLanguages.Dispose();
      msgBox.Dispose();
    }

    private void buttonCancel_Click(object sender, System.EventArgs e) {
      this.DialogResult= DialogResult.Cancel;
    }

    private void textBoxPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      // Enter in either text box accepts the dialog the same way the OK button does.
      if( e.KeyCode==Keys.Return )
        buttonOK_Click(sender,e);
    }
    private void textBoxLoginName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      if( e.KeyCode==Keys.Return )
        buttonOK_Click(sender,e);
    }

    /// <summary>
    /// Entering the password box clears it, so each visit starts from an empty password.
    /// </summary>
    private void textBoxPassword_Enter(object sender, System.EventArgs e) {
      this.textBoxPassword.Text="";
    }

    private void buttonLanguage_Click(object sender, System.EventArgs e) {
      try {	
        // A null SelectedValue converts to 0, which reloads the texts without changing culture; a
        // value that cannot convert throws, and the empty catch leaves languageId and the texts
        // unchanged.
        languageId = Convert.ToInt32(comboBoxLanguage.SelectedValue);
        UpdateUI();
        Text = Text + " " + appTitle;
      }
      catch {
      }
    }

    private void labelLoginName_Click(object sender, System.EventArgs e) {
      this.textBoxLoginName.Select();
    }

    private void labelPassword_Click(object sender, System.EventArgs e) {
      this.textBoxPassword.Select();
    }

    private void buttonChangePassword_Click(object sender, System.EventArgs e) {
      SymelorChangePasswordForm f = new SymelorChangePasswordForm();
      // On a confirmed change, the new password replaces operatorPass and the dialog closes with
      // OK for the login typed.
      if( f.ShowDialog()==DialogResult.OK ) {
        operatorLogin = this.textBoxLoginName.Text.Trim();
        // The new password is taken untrimmed, unlike the OK path, and setting DialogResult closes
        // this dialog.
        operatorPass = f.textBoxNewPassword.Text;
        this.DialogResult = DialogResult.OK;
      } else {
        textBoxLoginName.Focus();
      }
      // The change form is disposed on both branches once ShowDialog returns.
      f.Dispose();
    }

    private void buttonOK_Click(object sender, System.EventArgs e) {
      operatorLogin = this.textBoxLoginName.Text.Trim();
      // Both fields are trimmed, so surrounding spaces typed in the password are dropped before
      // the caller sees it.
      operatorPass = this.textBoxPassword.Text.Trim();
      this.DialogResult = DialogResult.OK;
    }
  }
}
