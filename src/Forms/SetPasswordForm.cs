/*
 * Dialog for setting or changing the password and its hint through BackupController, which must be
 * assigned before the form loads.
 */
using System;
using System.Windows.Forms;
using galmeRo.mBackup.Controllers;


namespace galmeRo.mBackup.Forms
{
    public partial class SetPasswordForm : Form
    {
		public IBackupController BackupController;
		
        public SetPasswordForm()
        {
            InitializeComponent();
        }

		private void SetPasswordForm_Load(object sender, EventArgs e) 
		{
			// When no password is set yet, the current-password field is hidden and is not checked
			// on OK.
			if (!BackupController.HasPassword()) {
				this.CurrentLabel.Hide();
				this.Current.Hide();
			}
			this.Hint.Text = BackupController.GetHint();
		}

		private void OK_Click(object sender, EventArgs e) 
		{
			if ( BackupController.HasPassword() && !BackupController.CheckPassword( Current.Text ) ) {
				MessageBox.Show( "You did not enter in a valid password." );
				return;
			}
			
			if ( Password.Text != Confirm.Text ) {
				MessageBox.Show( "Your confirm password doesn't match." );
				return;
			}
			
			// An empty password is accepted; otherwise at least 4 characters are required, so
			// "abc" fails and "abcd" passes.
			if ( (Password.Text.Length != 0) && (Password.Text.Length < 4) ) {
				MessageBox.Show( "Your password must be at least 4 characters long." );
				return;
			}
		
			// The stored password is set before the cipher context is rebuilt from the same text.
			BackupController.SetPassword( Password.Text, this.Hint.Text );
			BackupController.SetBlowfishContext( Password.Text);
			this.DialogResult = DialogResult.OK;
		}
    }
}
