using System;
using System.IO;
using System.Windows.Forms;
using galmeRo.mBackup.Controllers;
using galmeRo.mBackup.Conversion;
using galmeRo.mBackup.Model;

namespace galmeRo.mBackup.Forms
{
    public partial class BackupForm : Form
    {
        public IBackupController BackupController;

        public BackupForm()
        {
            InitializeComponent();
            importVIDMenuItem.Text = new ImporterVID(null).ImporterName();
            importPasswordsPlusMenuItem.Text = new ImporterPasswordsPlus(null).ImporterName();
        }

        private void BackupForm_Load(object sender, EventArgs e)
        {
            backupGrid.DataSource = BackupController.BackupItemList;
        }

        #region Import and export
        private void importVIDMenuItem_Click(object sender, EventArgs e)
        {
            importFile(new ImporterVID(BackupController));
        }

        private void importPasswordsPlusMenuItem_Click(object sender, EventArgs e)
        {
            importFile(new ImporterPasswordsPlus(BackupController));
        }

        private void importFile(Importer importer)
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.Filter = importer.ImporterFilter();
                if (openDialog.ShowDialog(this) != DialogResult.OK)
                    return;

                string buffer = importer.ImportFile(openDialog.FileName, BackupController.GetActiveCribString(), DateTime.Now.ToString());
                if (buffer == null)
                {
                    MessageBox.Show(importFailureMessage(importer.LastResult), "Import failed");
                    return;
                }
                BackupController.AddItem(new BackupItem(DateTime.Now, Path.GetFileName(openDialog.FileName), buffer));
            }
        }

        private string importFailureMessage(ImportResult result)
        {
            switch (result)
            {
                case ImportResult.kImportNoData:
                    return "The file holds no data.";
                case ImportResult.kImportEncryptedFile:
                    return "The file is encrypted. Export it again without a password.";
                default:
                    return "The file is not a file of that kind.";
            }
        }

        private void exportMenuItem_Click(object sender, EventArgs e)
        {
            if (backupGrid.CurrentRow == null)
                return;

            BackupItem item = BackupController.GetItem(backupGrid.CurrentRow.Index);
            ExportermSecure exporter = new ExportermSecure(BackupController);
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = exporter.ExporterFilter();
                if (saveDialog.ShowDialog(this) != DialogResult.OK)
                    return;

                if (exporter.ExportFile(saveDialog.FileName, item.Data) != ExportResult.kExportSuccess)
                    MessageBox.Show("This backup could not be exported.", "Export failed");
            }
        }
        #endregion

        #region Delete and rename
        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            if (backupGrid.CurrentRow == null)
                return;

            BackupController.BackupItemList.RemoveAt(backupGrid.CurrentRow.Index);
            BackupController.Save();
        }

        private void renameMenuItem_Click(object sender, EventArgs e)
        {
            if (backupGrid.CurrentRow == null)
                return;

            backupGrid.CurrentCell = backupGrid.CurrentRow.Cells["Description"];
            backupGrid.BeginEdit(true);
        }

        private void backupGrid_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            BackupController.Save();
        }

        private void backupGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            BackupController.Save();
        }
        #endregion

        #region Password and preferences
        private void changePasswordMenuItem_Click(object sender, EventArgs e)
        {
            using (SetPasswordForm setPasswordForm = new SetPasswordForm())
            {
                setPasswordForm.BackupController = BackupController;
                setPasswordForm.ShowDialog(this);
            }
        }

        private void preferencesMenuItem_Click(object sender, EventArgs e)
        {
            using (PreferencesForm preferencesForm = new PreferencesForm())
            {
                preferencesForm.ShowDialog(this);
            }
        }
        #endregion
    }
}
