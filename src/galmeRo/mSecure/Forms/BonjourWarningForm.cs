/*
 * Shows a Bonjour warning dialog with a checkbox for not showing it again. The checkbox holds the
 * inverse of the ShowBonjourWarning setting, which is saved on every change.
 */
namespace galmeRo.mSecure.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    using static galmeRo.mBackup.Utilities.mSettings;

    public class BonjourWarningForm : Form
    {
        private IContainer components;
        private Label lblText;
        private PictureBox pictureBox1;
        private Button btnContinue;
        private CheckBox chkShow;
        private Label label1;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BonjourWarningForm));
            this.lblText = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.chkShow = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // btnContinue
            // 
            resources.ApplyResources(this.btnContinue, "btnContinue");
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.UseVisualStyleBackColor = true;
            // 
            // chkShow
            // 
            resources.ApplyResources(this.chkShow, "chkShow");
            this.chkShow.Name = "chkShow";
            this.chkShow.UseVisualStyleBackColor = true;
            this.chkShow.CheckedChanged += new System.EventHandler(this.chkShow_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::galmeRo.mBackup.Properties.Resources.mbackup512;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // BonjourWarningForm
            // 
            this.AcceptButton = this.btnContinue;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnContinue;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkShow);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BonjourWarningForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public BonjourWarningForm()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent has wired CheckedChanged. When the setting is false,
            // this assignment fires the handler and saves the unchanged value.
            chkShow.Checked = !Settings.ShowBonjourWarning;
        }

        private void chkShow_CheckedChanged(object sender, EventArgs e)
        {
            Settings.ShowBonjourWarning = !chkShow.Checked;
            Settings.Save();
        }
    }
}
