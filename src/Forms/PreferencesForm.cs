/*
 * Dialog for the listening port and the CSV note-field option, read from and written back to
 * mSettings.Settings. The constructor builds the controls, loads the settings into them, then
 * finds the machine's first IPv4 address and shows it, with the port appended when a static port
 * is chosen. A stored port of 0 stands for the dynamic choice. OK saves every setting and warns
 * that a restart is needed when the stored port changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using galmeRo.mBackup.Utilities;

namespace galmeRo.mBackup.Forms
{
    public class PreferencesForm : Form
    {
        private IContainer components = null;
        private Button cancelButton;
        private Button okButton;
        private Label label3;
        private GroupBox groupPort;
        private TextBox txtIPAddress;
        private RadioButton rbDynamic;
        private Label label4;
        private RadioButton rbStatic;
        private NumericUpDown ctlPortNumber;
        private GroupBox groupBox1;
        private Label label1;
        private CheckBox noteAsLast;
        private Label label2;

        /// <summary>
        /// First IPv4 address of this host, shown in txtIPAddress; it is set only after
        /// loadSettings has run.
        /// </summary>
        private IPAddress ip;

        public PreferencesForm()
        {
            InitializeComponent();
            loadSettings();
            this.ip = getIP();
            // The radio-button handlers fired during loadSettings formatted the text while ip was
            // still null, so the text is filled again now that ip is set.
            fillIP_Port();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PreferencesForm));
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.label3 = new Label();
            this.groupPort = new GroupBox();
            this.txtIPAddress = new TextBox();
            this.rbDynamic = new RadioButton();
            this.label4 = new Label();
            this.rbStatic = new RadioButton();
            this.ctlPortNumber = new NumericUpDown();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.noteAsLast = new CheckBox();
            this.label2 = new Label();
            this.groupPort.SuspendLayout();
            ((ISupportInitialize)(this.ctlPortNumber)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(348, 288);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(267, 288);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // label3
            // 
            this.label3.Location = new Point(6, 40);
            this.label3.Name = "label3";
            this.label3.Size = new Size(400, 31);
            this.label3.TabIndex = 3;
            this.label3.Text = "Use a static port if you need to manually specify the port used by mSecure. Otherwise, mBackup will dynamically choose one. ";
            // 
            // groupPort
            // 
            this.groupPort.Controls.Add(this.label2);
            this.groupPort.Controls.Add(this.label3);
            this.groupPort.Controls.Add(this.txtIPAddress);
            this.groupPort.Controls.Add(this.rbDynamic);
            this.groupPort.Controls.Add(this.label4);
            this.groupPort.Controls.Add(this.rbStatic);
            this.groupPort.Controls.Add(this.ctlPortNumber);
            this.groupPort.Location = new Point(12, 12);
            this.groupPort.Name = "groupPort";
            this.groupPort.Size = new Size(411, 184);
            this.groupPort.TabIndex = 2;
            this.groupPort.TabStop = false;
            this.groupPort.Text = "Port Settings";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new Point(146, 148);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.ReadOnly = true;
            this.txtIPAddress.Size = new Size(147, 20);
            this.txtIPAddress.TabIndex = 5;
            this.txtIPAddress.Text = "255.255.255.255:4070";
            // 
            // rbDynamic
            // 
            this.rbDynamic.AutoSize = true;
            this.rbDynamic.Location = new Point(6, 17);
            this.rbDynamic.Name = "rbDynamic";
            this.rbDynamic.Size = new Size(66, 17);
            this.rbDynamic.TabIndex = 0;
            this.rbDynamic.TabStop = true;
            this.rbDynamic.Text = "Dynamic";
            this.rbDynamic.UseVisualStyleBackColor = true;
            this.rbDynamic.CheckedChanged += new EventHandler(this.rbDynamic_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(37, 151);
            this.label4.Name = "label4";
            this.label4.Size = new Size(103, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Desktop IP address:";
            // 
            // rbStatic
            // 
            this.rbStatic.AutoSize = true;
            this.rbStatic.Location = new Point(85, 17);
            this.rbStatic.Name = "rbStatic";
            this.rbStatic.Size = new Size(55, 17);
            this.rbStatic.TabIndex = 1;
            this.rbStatic.TabStop = true;
            this.rbStatic.Text = "Static:";
            this.rbStatic.UseVisualStyleBackColor = true;
            this.rbStatic.CheckedChanged += new EventHandler(this.rbStatic_CheckedChanged);
            // 
            // ctlPortNumber
            // 
            this.ctlPortNumber.Location = new Point(146, 17);
            this.ctlPortNumber.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.ctlPortNumber.Minimum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.ctlPortNumber.Name = "ctlPortNumber";
            this.ctlPortNumber.Size = new Size(63, 20);
            this.ctlPortNumber.TabIndex = 2;
            this.ctlPortNumber.Value = new decimal(new int[] { 4070, 0, 0, 0 });
            this.ctlPortNumber.ValueChanged += new EventHandler(this.ctlPortNumber_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.noteAsLast);
            this.groupBox1.Location = new Point(12, 202);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(411, 80);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "CSV Import";
            // 
            // label1
            // 
            this.label1.Location = new Point(6, 39);
            this.label1.Name = "label1";
            this.label1.Size = new Size(400, 38);
            this.label1.TabIndex = 1;
            this.label1.Text = "This setting is only needed for legacy support. Without this option checked, mBackup expects the note field to be the third field in the CSV record.";
            // 
            // noteAsLast
            // 
            this.noteAsLast.AutoSize = true;
            this.noteAsLast.Location = new Point(6, 19);
            this.noteAsLast.Name = "noteAsLast";
            this.noteAsLast.Size = new Size(180, 17);
            this.noteAsLast.TabIndex = 0;
            this.noteAsLast.Text = "Use Note as last field in CSV File";
            this.noteAsLast.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new Point(6, 71);
            this.label2.Name = "label2";
            this.label2.Size = new Size(399, 74);
            this.label2.TabIndex = 6;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // PreferencesForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(437, 328);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupPort);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Preferences";
            this.groupPort.ResumeLayout(false);
            this.groupPort.PerformLayout();
            ((ISupportInitialize)(this.ctlPortNumber)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region IP Address and port info
        private void fillIP_Port()
        {
            // Dynamic shows only the address and static appends the port; with the default port
            // value, for example, the text is the address followed by :4070.
            string format = (rbDynamic.Checked) ? "{0}" : "{0}:{1}";
            txtIPAddress.Text = String.Format(format, ip, ctlPortNumber.Value);
        }

        /// <summary>
        /// Takes the first IPv4 entry of the host's DNS record and skips IPv6 entries; if there is
        /// none, it returns IPAddress(0), which prints as 0.0.0.0.
        /// </summary>
        private IPAddress getIP()
        {
            string strHostName = Dns.GetHostName();
            IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);
            IPAddress[] ipAddress = ipEntry.AddressList;

            if (ipAddress.Length > 0)
            {
                foreach (IPAddress ip in ipAddress)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ip;
                    }
                }
            }

            return new IPAddress(0);
        }
       #endregion

        #region getters and setters
        private void loadSettings()
        {
            mSettings settings = mSettings.Settings;

            // Initialze form
            if (settings.PortNumber == 0)
            {
                rbDynamic.Checked = true;
                ctlPortNumber.Enabled = false;
            }
            else
            {
                rbStatic.Checked = true;
                ctlPortNumber.Enabled = true;
                // PortNumber must lie within the control's range of 1000 to 65535, because
                // NumericUpDown throws ArgumentOutOfRangeException for a Value outside Minimum and
                // Maximum.
                ctlPortNumber.Value = settings.PortNumber;
            }

            //Note as last
            noteAsLast.Checked = settings.UseNoteAsLastField;
        }

        private bool saveSettings()
        {
            //See if the port has changed
            mSettings settings = mSettings.Settings;

            settings.UseNoteAsLastField = noteAsLast.Checked;

            //Port
            int oldPortNumber = settings.PortNumber;

            if (rbStatic.Checked == true)
            {
                settings.PortNumber = (int)ctlPortNumber.Value;
            }
            else
            {
                // Dynamic is stored as 0, the value loadSettings reads back as dynamic.
                settings.PortNumber = 0;
            }


            //Save whether changed or not
            settings.Save();

            // True only when the stored port differs. For example, switching a static 5000 to
            // dynamic gives 5000 != 0, while changing the note option alone returns false.
            return oldPortNumber != settings.PortNumber;
        }
        #endregion

        #region Event handlers
        private void rbDynamic_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio handlers read rbStatic.Checked, so the port box is enabled exactly when
            // static is selected, whichever button fired the event.
            ctlPortNumber.Enabled = rbStatic.Checked;
            fillIP_Port();
        }

        private void rbStatic_CheckedChanged(object sender, EventArgs e)
        {
            ctlPortNumber.Enabled = rbStatic.Checked;
            fillIP_Port();
        }

        private void ctlPortNumber_ValueChanged(object sender, EventArgs e)
        {
            fillIP_Port();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // okButton has DialogResult.OK, so the form closes once this handler returns, after
            // any warning has been shown.
            bool resetRequired = saveSettings();

            if (resetRequired)
            {
                MessageBox.Show("You have changed port settings. Please restart mBackup.",
                                "Port settings were changed",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
            }
        }
       #endregion
    }
}
