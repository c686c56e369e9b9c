/*
 * Modal dialog that asks for the existing password. OK accepts the password only if it has at
 * least 4 characters and BackupController confirms it; it then sets the cipher context and closes
 * the dialog with OK. Clicking the hint label shows the stored hint. BackupController must be
 * assigned before the dialog is used.
 */
using System;
using System.Windows.Forms;
using galmeRo.mBackup.Controllers;

namespace galmeRo.mBackup.Forms
{
    public partial class GetPasswordForm : Form
    {
        public IBackupController BackupController;
	
		public GetPasswordForm() {
            InitializeComponent();
		}

		private void _okButton_Click( object sender, EventArgs e ) {
			string passwordStr = _passwordTextBox.Text;
			
			// Input that is too short is rejected before CheckPassword is called, and the dialog
			// stays open so the user can try again.
			if ( (passwordStr == null) || (passwordStr.Length < 4) || !BackupController.CheckPassword( passwordStr ) ) {
				MessageBox.Show( "That is not the correct password.", "Incorrect Password" );
			} else {
				BackupController.SetBlowfishContext( passwordStr );
				DialogResult = DialogResult.OK;
			}
		}

		private void _cancelButton_Click(object sender, EventArgs e)
		{
			
		}

		private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		
		}

		private void hintLabel_Click(object sender, EventArgs e)
		{
			string hint = BackupController.GetHint();
			if ( (hint == null) || (hint.Length == 0) ) {
				// An empty or missing hint shows a placeholder instead of a blank label.
				hint = "<hint text not set>";
			}
			hintLabel.Text = hint;
		}
    }
}
