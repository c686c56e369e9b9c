/*
 * The main window shows the stored backups in a grid bound to the controller's list, and serves a
 * small line-based protocol to devices over a listening socket that is announced with Bonjour. A
 * device can send a backup, list the stored ones or fetch one back, and each request is checked
 * against its crib and answered on the window's thread. Menu commands import other managers' files
 * as new backups, export the selected backup to an mSecure file, delete or rename it, and open the
 * password and preferences dialogs. The list is saved through the controller after deletes and
 * cell edits.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Deusty.Net;
using galmeRo.mBackup.Controllers;
using galmeRo.mBackup.Conversion;
using galmeRo.mBackup.Model;
using galmeRo.mBackup.Utilities;
using galmeRo.mSecure.Forms;

namespace galmeRo.mBackup.Forms
{
    public partial class BackupForm : Form
    {
        public IBackupController BackupController;

        /// <summary>
        /// Terminators for the two reads of a device connection: first the request line, then the
        /// plist text of a backup.
        /// </summary>
        private static readonly byte[] kLineEnd = Encoding.UTF8.GetBytes("\r\n");
        private static readonly byte[] kPListEnd = Encoding.UTF8.GetBytes("</plist>");
        private AsyncSocket _listenSocket;

        public BackupForm()
        {
            InitializeComponent();
            // The importers are built without a controller here only to read their names for the
            // menu.
            importVIDMenuItem.Text = new ImporterVID(null).ImporterName();
            importPasswordsPlusMenuItem.Text = new ImporterPasswordsPlus(null).ImporterName();
        }

        private void BackupForm_Load(object sender, EventArgs e)
        {
            // Because of the binding, adding or removing items in the controller's list updates
            // the grid rows.
            backupGrid.DataSource = BackupController.BackupItemList;

            _listenSocket = new AsyncSocket();
            _listenSocket.DidAccept += listenSocket_DidAccept;
            _listenSocket.Accept(mSettings.Settings.PortNumber);
            // The socket is already listening before it is announced, so a device that finds the
            // service can connect.
            BackupController.StartBonjour(_listenSocket);

            if (mSettings.Settings.ShowBonjourWarning)
            {
                using (BonjourWarningForm warningForm = new BonjourWarningForm())
                {
                    warningForm.ShowDialog(this);
                }
            }
        }

        private void BackupForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            BackupController.StopBonjour();
            _listenSocket.Close();
        }

        #region Device exchange
        // One request a connection: a line ended by CRLF, for BACKUP followed by the plist text.
        private void listenSocket_DidAccept(AsyncSocket sender, AsyncSocket newSocket)
        {
            string[] request = null;
            // Handles both reads of this connection. request stays null until the first line has
            // been parsed, which is how the two calls are told apart.
            newSocket.DidRead += delegate(AsyncSocket socket, byte[] data)
            {
                string text = Encoding.UTF8.GetString(data);
                if (request == null)
                {
                    // The trailing CRLF is cut and the line is split into at most three parts, so
                    // a description may hold spaces: BACKUP - My phone gives BACKUP, -, My phone.
                    request = text.Substring(0, text.Length - kLineEnd.Length).Split(new char[] { ' ' }, 3);
                    if (request[0] == "BACKUP" && request.Length == 3)
                    {
                        // A backup goes on to read up to and including the closing plist tag. That
                        // second read lands here again with request already set and is answered
                        // below. Any other request is answered at once.
                        socket.Read(kPListEnd);
                        return;
                    }
                }
                // The backup list is bound to the grid, so the answer is made on the window's thread.
                string answer = (string)Invoke(new Func<string[], string, string>(answerRequest), request, text);
                socket.Write(Encoding.UTF8.GetBytes(answer));
                socket.Close();
            };
            newSocket.Read(kLineEnd);
        }

        private string answerRequest(string[] request, string plist)
        {
            // The second part is the crib; a hyphen stands for none and is passed as null.
            string crib = (request.Length > 1 && request[1] != "-") ? request[1] : null;
            try
            {
                if (request[0] == "BACKUP" && request.Length == 3)
                {
                    // Storing a backup needs export permission for the crib, while listing and
                    // restoring need authorization.
                    if (!BackupController.CheckExportWithCrib(crib))
                        return "DENIED\r\n";
                    // The third part becomes the description, and the text just read, ending with
                    // the closing plist tag, becomes the stored data.
                    BackupController.AddItem(new BackupItem(DateTime.Now, request[2], plist));
                    return "OK\r\n";
                }
                if (request[0] == "LIST" && request.Length == 2)
                {
                    if (!BackupController.CheckAuthorizationWithCrib(crib))
                        return "DENIED\r\n";
                    StringBuilder answer = new StringBuilder("OK\r\n");
                    for (int index = 0; index < BackupController.BackupItemList.Count; index++)
                    {
                        BackupItem item = BackupController.GetItem(index);
                        // One line per backup, with index, date and description separated by tabs;
                        // the index is the one that RESTORE takes. Two items give OK, then lines
                        // for 0 and 1, then the ending dot line.
                        answer.AppendFormat("{0}\t{1}\t{2}\r\n", index, item.Date, item.Description);
                    }
                    return answer.Append(".\r\n").ToString();
                }
                int itemIndex;
                if (request[0] == "RESTORE" && request.Length == 3 && int.TryParse(request[2], out itemIndex))
                {
                    if (!BackupController.CheckAuthorizationWithCrib(crib))
                        return "DENIED\r\n";
                    // An index out of range, or one that is not a number, falls through to ERROR.
                    if (itemIndex >= 0 && itemIndex < BackupController.BackupItemList.Count)
                        return "OK\r\n" + BackupController.GetItem(itemIndex).Data;
                }
            }
            catch (FormatException)
            {
                // a crib that is not hex
            }
            return "ERROR\r\n";
        }
        #endregion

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

                // The active crib and the current time are passed to the importer as the crib and
                // date strings. A null result means the import failed, and LastResult says why.
                string buffer = importer.ImportFile(openDialog.FileName, BackupController.GetActiveCribString(), DateTime.Now.ToString());
                if (buffer == null)
                {
                    MessageBox.Show(importFailureMessage(importer.LastResult), "Import failed");
                    return;
                }
                // The file name without its folder becomes the description.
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

            // The grid row index serves as the list index, since the grid is bound to that list.
            BackupItem item = BackupController.GetItem(backupGrid.CurrentRow.Index);
            ExportermSecure exporter = new ExportermSecure(BackupController);
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = exporter.ExporterFilter();
                if (saveDialog.ShowDialog(this) != DialogResult.OK)
                    return;

                // The stored plist text is handed to the exporter along with the chosen path.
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

            // Removing the item from the bound list also drops the grid row. The list is then
            // saved, just as after a delete made with the keyboard.
            BackupController.BackupItemList.RemoveAt(backupGrid.CurrentRow.Index);
            BackupController.Save();
        }

        private void renameMenuItem_Click(object sender, EventArgs e)
        {
            if (backupGrid.CurrentRow == null)
                return;

            // The Description column comes from the BackupItem property of that name. The edit
            // ends in CellEndEdit, which saves.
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
