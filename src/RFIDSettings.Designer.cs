namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    partial class RFIDSettings
    {
        private Grouper grouperRFIDSettings;
        private SymelorCheckBox m_kcbDESfire;
        private SymelorCheckBox m_kcbUltraligth;
        private SymelorCheckBox m_kcbMifareplus;
        private SymelorCheckBox m_kcbSecurity;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.grouperRFIDSettings = new Grouper();
            this.m_kcbDESfire = new SymelorCheckBox();
            this.m_kcbUltraligth = new SymelorCheckBox();
            this.m_kcbMifareplus = new SymelorCheckBox();
            this.m_kcbSecurity = new SymelorCheckBox();
            this.grouperRFIDSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // grouperRFIDSettings
            // 
            this.grouperRFIDSettings.BackgroundColor = System.Drawing.Color.White;
            this.grouperRFIDSettings.BackgroundGradientColor = System.Drawing.Color.White;
            this.grouperRFIDSettings.BackgroundGradientMode = Grouper.GroupBoxGradientMode.None;
            this.grouperRFIDSettings.BorderColor = System.Drawing.Color.Black;
            this.grouperRFIDSettings.BorderThickness = 1F;
            this.grouperRFIDSettings.Controls.Add(this.m_kcbDESfire);
            this.grouperRFIDSettings.Controls.Add(this.m_kcbUltraligth);
            this.grouperRFIDSettings.Controls.Add(this.m_kcbMifareplus);
            this.grouperRFIDSettings.Controls.Add(this.m_kcbSecurity);
            this.grouperRFIDSettings.CustomGroupBoxColor = System.Drawing.Color.White;
            this.grouperRFIDSettings.GroupImage = null;
            this.grouperRFIDSettings.GroupTitle = "RFID Settings";
            this.grouperRFIDSettings.Location = new System.Drawing.Point(3, 3);
            this.grouperRFIDSettings.Name = "grouperRFIDSettings";
            this.grouperRFIDSettings.Padding = new System.Windows.Forms.Padding(20);
            this.grouperRFIDSettings.PaintGroupBox = false;
            this.grouperRFIDSettings.RoundCorners = 10;
            this.grouperRFIDSettings.ShadowColor = System.Drawing.Color.DarkGray;
            this.grouperRFIDSettings.ShadowControl = false;
            this.grouperRFIDSettings.ShadowThickness = 3;
            this.grouperRFIDSettings.Size = new System.Drawing.Size(254, 99);
            this.grouperRFIDSettings.TabIndex = 0;
            // 
            // m_kcbDESfire
            // 
            this.m_kcbDESfire.AutoSize = true;
            this.m_kcbDESfire.BackColor = System.Drawing.Color.Transparent;
            this.m_kcbDESfire.IsDirty = true;
            this.m_kcbDESfire.Location = new System.Drawing.Point(166, 70);
            this.m_kcbDESfire.Name = "m_kcbDESfire";
            this.m_kcbDESfire.Size = new System.Drawing.Size(65, 17);
            this.m_kcbDESfire.TabIndex = 3;
            this.m_kcbDESfire.Text = "DESFire";
            this.m_kcbDESfire.UseVisualStyleBackColor = false;
            // 
            // m_kcbUltraligth
            // 
            this.m_kcbUltraligth.AutoSize = true;
            this.m_kcbUltraligth.IsDirty = true;
            this.m_kcbUltraligth.Location = new System.Drawing.Point(90, 70);
            this.m_kcbUltraligth.Name = "m_kcbUltraligth";
            this.m_kcbUltraligth.Size = new System.Drawing.Size(67, 17);
            this.m_kcbUltraligth.TabIndex = 2;
            this.m_kcbUltraligth.Text = "Ultralight";
            this.m_kcbUltraligth.UseVisualStyleBackColor = true;
            // 
            // m_kcbMifareplus
            // 
            this.m_kcbMifareplus.AutoSize = true;
            this.m_kcbMifareplus.Location = new System.Drawing.Point(20, 70);
            this.m_kcbMifareplus.Name = "m_kcbMifareplus";
            this.m_kcbMifareplus.Size = new System.Drawing.Size(61, 17);
            this.m_kcbMifareplus.TabIndex = 1;
            this.m_kcbMifareplus.Text = "Mifare+";
            this.m_kcbMifareplus.UseVisualStyleBackColor = true;
            // 
            // m_kcbSecurity
            // 
            this.m_kcbSecurity.AutoSize = true;
            this.m_kcbSecurity.IsDirty = true;
            this.m_kcbSecurity.Location = new System.Drawing.Point(20, 35);
            this.m_kcbSecurity.Name = "m_kcbSecurity";
            this.m_kcbSecurity.Size = new System.Drawing.Size(106, 17);
            this.m_kcbSecurity.TabIndex = 0;
            this.m_kcbSecurity.Text = "Security Enabled";
            this.m_kcbSecurity.UseVisualStyleBackColor = true;
            this.m_kcbSecurity.CheckedChanged += new System.EventHandler(this.kcbSecurity_CheckedChanged);
            // 
            // RFIDSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grouperRFIDSettings);
            this.Name = "RFIDSettings";
            this.Size = new System.Drawing.Size(259, 106);
            this.grouperRFIDSettings.ResumeLayout(false);
            this.grouperRFIDSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
