/*
 * Dialog tests. Host.Drive shows a form modally, runs a callback against it while it is up, and
 * returns the DialogResult it closed with. They cover the message box's buttons, icon and remind
 * box, the login form with its change-password and language buttons, and the about form's texts,
 * version and link.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using EVVETIA.GEN.Tools;
using Xunit;

public class DialogTests
{
    /// <summary>
    /// A YesNo box must show only Yes and No, draw an icon, refuse Close, and return No for the No
    /// button.
    /// </summary>
    [Fact]
    public void MessageBoxShowsItsPartsAndReturnsTheButtonClicked()
    {
        Host.Run(() =>
        {
            SymelorMessageBox box = new SymelorMessageBox("Front desk");
            box.Buttons = MessageBoxButtons.YesNo;
            box.MessageToShow = "Save the range?";
            DialogResult result = Host.Drive(box, () =>
            {
                Assert.Equal("Front desk", Host.Find<Label>(box, "labelTitle").Text);
                Assert.Equal("Save the range?", Host.Find<Label>(box, "labelMessage").Text);
                Assert.True(Host.Find<Button>(box, "buttonYes").Visible && Host.Find<Button>(box, "buttonNo").Visible);
                Assert.False(Host.Find<Button>(box, "buttonOK").Visible);
                Assert.False(Host.Find<CheckBox>(box, "ChkBoxRemind").Visible);
                // Counts pixels in the 32 by 32 area from 12, 12 that differ from BackColor; more
                // than 50 counts as a drawn icon.
                int icon = 0;
                using (Bitmap bmp = Host.Snap(box))
                    for (int x = 12; x < 44; x++)
                        for (int y = 12; y < 44; y++)
                            if (!Host.Near(bmp.GetPixel(x, y), box.BackColor)) icon++;
                Assert.True(icon > 50, "question icon drawn");
                // The pump lets the close request be handled before Visible is checked.
                box.Close();
                Host.Pump();
                Assert.True(box.Visible, "the close box is refused without an OK button");
                Host.Click(Host.Find<Button>(box, "buttonNo"));
            });
            Assert.Equal(DialogResult.No, result);

            SymelorMessageBox okCancel = new SymelorMessageBox("Front desk") { Buttons = MessageBoxButtons.OKCancel };
            // In OKCancel mode, the button named buttonNo returns Cancel.
            Assert.Equal(DialogResult.Cancel, Host.Drive(okCancel, () => Host.Click(Host.Find<Button>(okCancel, "buttonNo"))));
        });
    }

    [Fact]
    public void OkMessageBoxOffersDoNotAskAgainInFrench()
    {
        Host.Run(() =>
        {
            // A French box with the remind option shows the French label and an OK button. Ticking
            // the box clears bRemindMeAgain, and Escape still closes with OK.
            SymelorMessageBox box = new SymelorMessageBox("Front desk", eSymelorLanguages.FRENCH);
            box.ShowRemindMeAgain(true);
            DialogResult result = Host.Drive(box, () =>
            {
                CheckBox remind = Host.Find<CheckBox>(box, "ChkBoxRemind");
                Assert.Equal("Ne pas demander à nouveau", remind.Text);
                Assert.True(remind.Visible && Host.Find<Button>(box, "buttonOK").Visible);
                Host.Click(remind, new Point(6, remind.Height / 2));
                Assert.False(box.bRemindMeAgain);
                Host.Key(box, "Escape");
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.False(box.Visible);
        });
    }

    [Fact]
    public void LoginReturnsTheTrimmedLoginAndPassword()
    {
        Host.Run(() =>
        {
            SymelorLoginForm login = new SymelorLoginForm { appTitle = "Host app" };
            DialogResult result = Host.Drive(login, () =>
            {
                Assert.EndsWith(" Host app", login.Text);
                // Login and password are typed with surrounding spaces and must come back trimmed;
                // Return accepts the form.
                Host.Type(Host.Find<TextBox>(login, "textBoxLoginName"), " bob ");
                TextBox password = Host.Find<TextBox>(login, "textBoxPassword");
                Host.Type(password, "secret ");
                Assert.Equal('*', password.PasswordChar);
                Host.Key(password, "Return");
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("bob", login.operatorLogin);
            Assert.Equal("secret", login.operatorPass);

            SymelorLoginForm cancelled = new SymelorLoginForm();
            Assert.Equal(DialogResult.Cancel, Host.Drive(cancelled, () => Host.Click(Host.Find<Button>(cancelled, "buttonCancel"))));
        });
    }

    [Fact]
    public void ChangePasswordButtonTakesTheNewPassword()
    {
        Host.Run(() =>
        {
            SymelorLoginForm login = new SymelorLoginForm();
            // PerformClick opens the change-password dialog modally and does not return until it
            // closes. A timer therefore polls the open forms every 200 ms, fills the visible
            // dialog, presses Return, and stops itself once it has found one.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += delegate
            {
                SymelorChangePasswordForm change = null;
                foreach (Form f in Application.OpenForms)
                    if (f is SymelorChangePasswordForm && f.Visible) change = (SymelorChangePasswordForm)f;
                if (change == null) return;
                t.Stop();
                Host.Type(change.textBoxNewPassword, "newpass");
                Host.Key(change.textBoxNewPassword, "Return");
            };
            t.Start();
            DialogResult result = Host.Drive(login, () =>
            {
                Host.Type(Host.Find<TextBox>(login, "textBoxLoginName"), "bob");
                login.buttonChangePassword.PerformClick();
            });
            t.Dispose();
            // The new password replaces whatever was typed, and the login form then closes with
            // OK.
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("bob", login.operatorLogin);
            Assert.Equal("newpass", login.operatorPass);
        });
    }

    [Fact]
    public void AboutShowsTextsAndVersionAndOpensTheCompanySite()
    {
        Host.Run(() =>
        {
            // A fresh temp log is named in the environment variable, and the link click is
            // expected to write its target there; finally clears the variable.
            string log = Path.Combine(Path.GetTempPath(), "iexplore-" + Guid.NewGuid() + ".log");
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
            try
            {
                // languageId 1 gives English texts, and 2 gives the French title below.
                SymelorAboutForm about = new SymelorAboutForm { languageId = 1 };
                Host.Drive(about, () =>
                {
                    Assert.Equal("About", about.Text);
                    Assert.Equal("OK", Host.Find<Button>(about, "buttonOK").Text);
                    Assert.Equal(new EVVETIATools().GetTopVersion(), about.appVersionFile.Text);
                    LinkLabel link = Host.Find<LinkLabel>(about, "linkLabelCompany");
                    Host.Click(link, new Point(10, link.Height / 2));
                    // Waits up to 50 × 100 ms for the log to appear, pumping messages in the
                    // meantime.
                    for (int i = 0; i < 50 && !File.Exists(log); i++) Host.Pump(100);
                    Host.Click(Host.Find<Button>(about, "buttonOK"));
                });
                Assert.False(about.Visible);
                Assert.Equal("www.symelor-obranor.example", File.ReadAllText(log).Trim());

                SymelorAboutForm french = new SymelorAboutForm { languageId = 2 };
                Host.Drive(french, () => Assert.Equal("À propos", french.Text));
            }
            finally
            {
                Environment.SetEnvironmentVariable("IEXPLORE_LOG", null);
            }
        });
    }

    [Fact]
    public void LanguageButtonAppliesTheChosenLanguage()
    {
        Host.Run(() =>
        {
            SymelorLoginForm login = new SymelorLoginForm { appTitle = "Host app" };
            Host.Drive(login, () =>
            {
                // The second language (key 2) is chosen and the name label is blanked first, so
                // its French text can only come from the language button.
                ListControlEnumeration.setDataInControl(login.comboBoxLanguage,
                    new ArrayList { new ListControlEnumeration(1, "English"), new ListControlEnumeration(2, "Français") });
                login.comboBoxLanguage.SelectedIndex = 1;
                Label name = Host.Find<Label>(login, "labelLoginName");
                name.Text = "";
                Host.Click(login.buttonLanguage);
                Assert.Equal("fr", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("Nom d'utilisateur", name.Text);
                Assert.Equal("Connexion Host app", login.Text);
                Host.Click(Host.Find<Button>(login, "buttonCancel"));
            });
        });
    }
}
