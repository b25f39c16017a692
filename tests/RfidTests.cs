/*
 * Tests RFIDSettings through its named checkboxes: loading a four-byte value into them and reading
 * it back, refusing a security setting without a card type, marking the differences between two
 * values in red, and locking the controls. Box looks a checkbox up by name anywhere inside the
 * control, so these tests depend on the field names exactly as they are spelled.
 */
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using Xunit;

public class RfidTests
{
    static SymelorCheckBox Box(RFIDSettings r, string name)
    {
        return Host.Find<SymelorCheckBox>(r, name);
    }

    [Fact]
    public void CheckboxesRoundTripTheFourByteValue()
    {
        Host.Run(() =>
        {
            RFIDSettings r = new RFIDSettings();
            using (Form f = Host.Show(r))
            {
                // The value loads with true and reads back unchanged; the checkbox states asserted
                // next are those that this value produces.
                Assert.True(r.SetRFIDSecurityUI(new byte[] { 0x01, 0x00, 0xFD, 0x00 }));
                Assert.True(Box(r, "m_kcbMifareplus").Checked && !Box(r, "m_kcbUltraligth").Checked && Box(r, "m_kcbDESfire").Checked);
                Assert.Equal(new byte[] { 0x01, 0x00, 0xFD, 0x00 }, r.SetRFIDSecurityValue());

                // The click at (6, 8) lands near the left edge, where the box is drawn. Checking
                // security clears and disables the card-type boxes, and the value read back then
                // changes to the bytes asserted below.
                Host.Click(Box(r, "m_kcbSecurity"), new Point(6, 8));
                Assert.False(Box(r, "m_kcbMifareplus").Checked || Box(r, "m_kcbDESfire").Checked);
                Assert.False(Box(r, "m_kcbMifareplus").Enabled);
                Assert.Equal(new byte[] { 0x00, 0xFD, 0xFD, 0xFD }, r.SetRFIDSecurityValue());
                // A one-byte array is refused with false.
                Assert.False(r.SetRFIDSecurityUI(new byte[] { 0x01 }));
            }
        });
    }

    [Fact]
    public void SecurityWithoutCardTypeIsRefused()
    {
        Host.Run(() =>
        {
            RFIDSettings r = new RFIDSettings();
            using (Form f = Host.Show(r))
            {
                // Loads a value that the control will not save as it stands: SetRFIDSecurityValue
                // shows exactly one message box and hands back the same four bytes.
                r.SetRFIDSecurityUI(new byte[] { 0x01, 0xFD, 0xFD, 0xFD });
                byte[] value = null;
                var seen = Host.AnswerMessageBoxes(() => value = r.SetRFIDSecurityValue());
                Assert.Single(seen);
                Assert.Equal(new byte[] { 0x01, 0xFD, 0xFD, 0xFD }, value);
            }
        });
    }

    [Fact]
    public void DifferencesAreMarkedRedWithOneMessageAndResetClearsThem()
    {
        Host.Run(() =>
        {
            RFIDSettings r = new RFIDSettings();
            using (Form f = Host.Show(r))
            {
                // The two values differ in two positions, yet only one message box appears. Both
                // boxes involved turn red, while m_kcbSecurity stays unmarked.
                var seen = Host.AnswerMessageBoxes(() => r.SetRFIDSecurityDifference(
                    new byte[] { 0x01, 0x00, 0xFD, 0xFD }, new byte[] { 0x01, 0xFD, 0x00, 0xFD }));
                Assert.Single(seen);
                Assert.Equal(Color.Red, Box(r, "m_kcbMifareplus").BackColor);
                Assert.Equal(Color.Red, Box(r, "m_kcbUltraligth").BackColor);
                Assert.NotEqual(Color.Red, Box(r, "m_kcbSecurity").BackColor);
                // Equal values raise no message box.
                Assert.Empty(Host.AnswerMessageBoxes(() => r.SetRFIDSecurityDifference(new byte[4], new byte[4])));
                // Reset sets the red back colour back to Transparent.
                r.Reset();
                Assert.Equal(Color.Transparent, Box(r, "m_kcbMifareplus").BackColor);
            }
        });
    }

    [Fact]
    public void DisallowedOrDisabledLeavesNothingEditable()
    {
        Host.Run(() =>
        {
            RFIDSettings r = new RFIDSettings();
            using (Form f = Host.Show(r))
            {
                // Enabled is checked after each SetRFIDSecurityUI call. With AllowSetRFIDSecurity
                // false the boxes stay disabled, with it true DESfire becomes enabled, and
                // Disabled turns both off again.
                r.AllowSetRFIDSecurity = false;
                r.SetRFIDSecurityUI(new byte[] { 0x01, 0x00, 0x00, 0x00 });
                Assert.False(Box(r, "m_kcbSecurity").Enabled || Box(r, "m_kcbDESfire").Enabled);
                r.AllowSetRFIDSecurity = true;
                r.SetRFIDSecurityUI(new byte[] { 0x01, 0x00, 0x00, 0x00 });
                Assert.True(Box(r, "m_kcbDESfire").Enabled);
                r.Disabled();
                Assert.False(Box(r, "m_kcbSecurity").Enabled || Box(r, "m_kcbDESfire").Enabled);
            }
        });
    }
}
