using System;
using System.Windows.Forms;
using EVVETIA.GEN.PLayer.FormsUIComponents;

/// <summary>
/// A host's part, and no more: log in, then greet the operator by login.
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        SymelorLoginForm login = new SymelorLoginForm();
        login.appTitle = "Example host";
        if (login.ShowDialog() != DialogResult.OK)
            return;

        SymelorMessageBox box = new SymelorMessageBox("Example host");
        box.Buttons = MessageBoxButtons.OK;
        box.MessageToShow = "Welcome, " + login.operatorLogin + ".";
        box.ShowDialog();
    }
}
