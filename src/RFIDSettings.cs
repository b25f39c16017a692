/*
 * Edits RFID keycard security with one master checkbox and three keycard-type checkboxes, and
 * converts that state to and from a 4-byte array for the FDU. Byte 0 is 0x01 when security is on.
 * Bytes 1 to 3 are 0x00 for each selected type and 0xFD otherwise. Each time the master box
 * changes, the type boxes' enabled state is recomputed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    public partial class RFIDSettings : BaseSymelorUserControl
    {
         #region Constructor

        public RFIDSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// EnableRFIDSecurityUI reads this flag only when it runs. Set it before loading values or
        /// toggling the master box, or the old enablement stays in place.
        /// </summary>
        public bool AllowSetRFIDSecurity = true;

        #endregion

        #region Event Handler
        /// <summary>
        /// This also runs when code sets Checked, as in SetRFIDSecurityUI and Reset, but only if
        /// the value actually changes.
        /// </summary>
        private void kcbSecurity_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_kcbSecurity.Checked)
            {
                m_kcbMifareplus.Checked = false;
                m_kcbUltraligth.Checked = false;
                m_kcbDESfire.Checked = false;
                
            }
            EnableRFIDSecurityUI();
        }
        #endregion

        #region helper
        //return array of 4 byte for FDU
        public byte[] SetRFIDSecurityValue()
        {
            // Starts from the unsecured pattern, and only checked boxes overwrite their slot. For
            // example, security with only Ultralight gives {0x01, 0xFD, 0x00, 0xFD}.
            byte[] bRFIDSecurity = new byte[4] { 0x00, 0xFD, 0xFD, 0xFD };
            if (m_kcbSecurity.Checked && !m_kcbMifareplus.Checked && !m_kcbUltraligth.Checked && !m_kcbDESfire.Checked)
            {
                MessageBox.Show("Security is enabled, please select at least one keycard type", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After the error message, the caller still gets security on with every type slot
                // at 0xFD.
                return new byte[] { 0x01, 0xFD, 0xFD, 0xFD };
            }
            else
            {
                try
                {
                    if (m_kcbSecurity.Checked)
                    {
                        bRFIDSecurity[0] = 0x01;
                        if (m_kcbMifareplus.Checked)
                            bRFIDSecurity[1] = 0x00;
                        if (m_kcbUltraligth.Checked)
                            bRFIDSecurity[2] = 0x00;
                        if (m_kcbDESfire.Checked)
                            bRFIDSecurity[3] = 0x00;
                    }
                }
                catch
                {
                }
                return bRFIDSecurity;
            }
        }

        //set the UI from an array of 4 byte from FDU
        public bool SetRFIDSecurityUI(byte[] bRFIDSecurity)
        {
            bool bDone = true;
            try
            {
                // Clearing every box first stops checks from an earlier load from surviving. If
                // the master box was checked, unchecking it here also runs its handler.
                m_kcbSecurity.Checked = false;
                m_kcbMifareplus.Checked = false;
                m_kcbUltraligth.Checked = false;
                m_kcbDESfire.Checked = false;
          
                // Any byte 0 other than 0x01 leaves security off and ignores the type bytes. A
                // type is checked only when its byte is exactly 0x00.
                if (bRFIDSecurity[0] == 0x01)
                {
                    m_kcbSecurity.Checked = true;
                    if (bRFIDSecurity[1] == 0x00)
                        m_kcbMifareplus.Checked = true;
                    if (bRFIDSecurity[2] == 0x00)
                        m_kcbUltraligth.Checked = true;
                    if (bRFIDSecurity[3] == 0x00)
                        m_kcbDESfire.Checked = true;
                }
                EnableRFIDSecurityUI();
            }
            catch
            {
                // A null array, or one shorter than four bytes, ends up here and returns false.
                // The boxes have already been cleared by that point.
                bDone = false;
            }
            return bDone;
        }
        /// <summary>
        /// Compares two 4-byte arrays slot by slot. Each differing box turns red, and one message
        /// appears if anything differs. This method never clears the colors, so call Reset before
        /// comparing again.
        /// </summary>
        public void SetRFIDSecurityDifference(byte[] bRFIDSecurity1, byte[] bRFIDSecurity2)
        {
            bool bShowErrorMessage = false;
            try
            {
                if (bRFIDSecurity1 != null && bRFIDSecurity2 != null)
                {
                    if (bRFIDSecurity1[0] != bRFIDSecurity2[0])
                    {
                        m_kcbSecurity.BackColor = System.Drawing.Color.Red;
                        bShowErrorMessage = true;
                    }
                    if (bRFIDSecurity1[1] != bRFIDSecurity2[1])
                    {
                        m_kcbMifareplus.BackColor = System.Drawing.Color.Red;
                        bShowErrorMessage = true;
                    }
                    if (bRFIDSecurity1[2] != bRFIDSecurity2[2])
                    {
                        m_kcbUltraligth.BackColor = System.Drawing.Color.Red;
                        bShowErrorMessage = true;
                    }
                    if (bRFIDSecurity1[3] != bRFIDSecurity2[3])
                    {
                        m_kcbDESfire.BackColor = System.Drawing.Color.Red;
                        bShowErrorMessage = true;
                    }
                    if (bShowErrorMessage)
                        MessageBox.Show("RFID security settings are differnt from FDU  vs. database.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
            }
        }

        private void EnableRFIDSecurityUI()
        {   
            m_kcbSecurity.Enabled = true;
            m_kcbMifareplus.Enabled = true;
            m_kcbUltraligth.Enabled = true;
            m_kcbDESfire.Enabled = true;
            // Everything is enabled first. All boxes are then disabled when editing is not
            // allowed, or only the type boxes when the master box is unchecked.
            if (!AllowSetRFIDSecurity)
            {
                m_kcbSecurity.Enabled = false;
                m_kcbMifareplus.Enabled = false;
                m_kcbUltraligth.Enabled = false;
                m_kcbDESfire.Enabled = false;
            }
            else
            {
                if (!m_kcbSecurity.Checked)
                {
                    m_kcbMifareplus.Enabled = false;
                    m_kcbUltraligth.Enabled = false;
                    m_kcbDESfire.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns every box to unchecked with no highlight. If the master box was checked,
        /// unchecking it runs its handler and recomputes enablement.
        /// </summary>
        public void Reset()
        {
            m_kcbSecurity.Checked = false;
            m_kcbSecurity.BackColor = Color.Transparent;
            m_kcbMifareplus.Checked = false;
            m_kcbMifareplus.BackColor = Color.Transparent;
            m_kcbUltraligth.Checked = false;
            m_kcbUltraligth.BackColor = Color.Transparent;
            m_kcbDESfire.Checked = false;
            m_kcbDESfire.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Unlike AllowSetRFIDSecurity, this lock is temporary. Any later EnableRFIDSecurityUI
        /// call, such as from the master box handler, enables the boxes again.
        /// </summary>
        public void Disabled()
        {
            m_kcbSecurity.Enabled = false;
            m_kcbMifareplus.Enabled = false;
            m_kcbUltraligth.Enabled = false;
            m_kcbDESfire.Enabled = false;
        }

        #endregion


    }
}
