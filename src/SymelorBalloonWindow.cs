namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    /// <summary>
    /// The window SymelorMessageBox is drawn in.
    /// </summary>
    public class SymelorBalloonWindow : System.Windows.Forms.Form
    {
    }
}
