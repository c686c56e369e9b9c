namespace galmeRo.mBackup.Forms
{
    partial class SetPasswordForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetPasswordForm));
            this.Message = new System.Windows.Forms.Label();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.ConfirmLabel = new System.Windows.Forms.Label();
            this.HintLabel = new System.Windows.Forms.Label();
            this.CurrentLabel = new System.Windows.Forms.Label();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.Current = new System.Windows.Forms.MaskedTextBox();
            this.Password = new System.Windows.Forms.MaskedTextBox();
            this.Confirm = new System.Windows.Forms.MaskedTextBox();
            this.Hint = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // Message
            // 
            this.Message.Location = new System.Drawing.Point(12, 9);
            this.Message.Name = "Message";
            this.Message.Size = new System.Drawing.Size(376, 58);
            this.Message.TabIndex = 0;
            this.Message.Text = resources.GetString("Message.Text");
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(82, 99);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(56, 13);
            this.PasswordLabel.TabIndex = 3;
            this.PasswordLabel.Text = "Password:";
            // 
            // ConfirmLabel
            // 
            this.ConfirmLabel.AutoSize = true;
            this.ConfirmLabel.Location = new System.Drawing.Point(82, 125);
            this.ConfirmLabel.Name = "ConfirmLabel";
            this.ConfirmLabel.Size = new System.Drawing.Size(45, 13);
            this.ConfirmLabel.TabIndex = 5;
            this.ConfirmLabel.Text = "Confirm:";
            // 
            // HintLabel
            // 
            this.HintLabel.AutoSize = true;
            this.HintLabel.Location = new System.Drawing.Point(82, 151);
            this.HintLabel.Name = "HintLabel";
            this.HintLabel.Size = new System.Drawing.Size(29, 13);
            this.HintLabel.TabIndex = 7;
            this.HintLabel.Text = "Hint:";
            // 
            // CurrentLabel
            // 
            this.CurrentLabel.AutoSize = true;
            this.CurrentLabel.Location = new System.Drawing.Point(83, 73);
            this.CurrentLabel.Name = "CurrentLabel";
            this.CurrentLabel.Size = new System.Drawing.Size(44, 13);
            this.CurrentLabel.TabIndex = 1;
            this.CurrentLabel.Text = "Current:";
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(242, 191);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 9;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(323, 191);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 10;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // Current
            // 
            this.Current.Location = new System.Drawing.Point(144, 70);
            this.Current.Name = "Current";
            this.Current.Size = new System.Drawing.Size(145, 20);
            this.Current.TabIndex = 2;
            this.Current.UseSystemPasswordChar = true;
            // 
            // Password
            // 
            this.Password.Location = new System.Drawing.Point(144, 96);
            this.Password.Name = "Password";
            this.Password.Size = new System.Drawing.Size(145, 20);
            this.Password.TabIndex = 4;
            this.Password.UseSystemPasswordChar = true;
            // 
            // Confirm
            // 
            this.Confirm.Location = new System.Drawing.Point(144, 122);
            this.Confirm.Name = "Confirm";
            this.Confirm.Size = new System.Drawing.Size(145, 20);
            this.Confirm.TabIndex = 6;
            this.Confirm.UseSystemPasswordChar = true;
            // 
            // Hint
            // 
            this.Hint.Location = new System.Drawing.Point(144, 148);
            this.Hint.Name = "Hint";
            this.Hint.Size = new System.Drawing.Size(145, 20);
            this.Hint.TabIndex = 8;
            // 
            // SetPasswordForm
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(410, 226);
            this.Controls.Add(this.Hint);
            this.Controls.Add(this.Confirm);
            this.Controls.Add(this.Password);
            this.Controls.Add(this.Current);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.CurrentLabel);
            this.Controls.Add(this.HintLabel);
            this.Controls.Add(this.ConfirmLabel);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.Message);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(418, 255);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(418, 255);
            this.Name = "SetPasswordForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "mBackup - Set Password";
            this.Load += new System.EventHandler(this.SetPasswordForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label Message;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.Label ConfirmLabel;
        private System.Windows.Forms.Label HintLabel;
        private System.Windows.Forms.Label CurrentLabel;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.MaskedTextBox Current;
        private System.Windows.Forms.MaskedTextBox Password;
        private System.Windows.Forms.MaskedTextBox Confirm;
        private System.Windows.Forms.MaskedTextBox Hint;
    }
}
