using System;
using System.Windows.Forms;
using galmeRo.mBackup.Controllers;

namespace galmeRo.mBackup.Forms
{
    public partial class BackupForm : Form
    {
        public IBackupController BackupController;

        public BackupForm()
        {
            InitializeComponent();
        }

        private void BackupForm_Load(object sender, EventArgs e)
        {
            backupGrid.DataSource = BackupController.BackupItemList;
        }
    }
}
