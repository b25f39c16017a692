/*
 * Builds a fixed dialog with one masked text box plus OK and Cancel buttons. AcceptButton and
 * CancelButton make Enter and Escape close it with the same results as the buttons.
 */
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Dialog opened by SymelorLoginForm's change-password button. OK closes it with
	/// DialogResult.OK and the new password in textBoxNewPassword; Cancel closes it with
	/// DialogResult.Cancel.
	/// </summary>
	public class SymelorChangePasswordForm : Form
	{
		public TextBox textBoxNewPassword;
		private Button buttonOK;
		private Button buttonCancel;

		public SymelorChangePasswordForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.textBoxNewPassword = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// textBoxNewPassword
			// 
			this.textBoxNewPassword.Location = new System.Drawing.Point(12, 12);
			this.textBoxNewPassword.Name = "textBoxNewPassword";
			this.textBoxNewPassword.PasswordChar = '*';
			this.textBoxNewPassword.Size = new System.Drawing.Size(200, 20);
			this.textBoxNewPassword.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(56, 44);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(137, 44);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// SymelorChangePasswordForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(224, 79);
			this.Controls.Add(this.textBoxNewPassword);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "SymelorChangePasswordForm";
			this.Text = "Change password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
