/*
 * Starts the application: it sets up logging and visual styles, loads a BackupController from a
 * data folder, upgrades the settings when flagged, and then takes one of three start paths. When
 * Load returns true, SetPasswordForm runs first; otherwise, if a password is stored,
 * GetPasswordForm runs first. In both cases BackupForm runs only after the dialog returns OK, and
 * with no password BackupForm runs at once. The data folder is a product-named folder under the
 * user's documents unless a registry dbPath value names an existing directory.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using galmeRo.mBackup.Controllers;
using galmeRo.mBackup.Forms;
using galmeRo.mBackup.Utilities;

namespace galmeRo.mBackup
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            DebugLogging.init();
            DebugLogging.LogMessage("Starting mBackup");
            // These calls must come before the first window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DebugLogging.LogMessage("Loading backup controller");
            BackupController backupController = new BackupController(Program.getAppRootPath());
            bool needPW = backupController.Load();
            DebugLogging.LogMessage("Backup controller loaded");

            mSettings settings = mSettings.Settings;

            if (settings.CallUpgrade)
            {
                settings.Upgrade();
                settings.CallUpgrade = false;
            }

            // Load's result is checked before HasPassword, so this path runs even when a crib is
            // already stored.
            if (needPW)
            {
                //empty password, make a password
                using (SetPasswordForm setPasswordForm = new SetPasswordForm())
                {
                    // Each dialog gets the same controller that BackupForm later receives, so any
                    // state the dialog changes on it carries into the main form.
                    setPasswordForm.BackupController = backupController;
                    DialogResult result = setPasswordForm.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        using (BackupForm backupForm = new BackupForm())
                        {
                            backupForm.BackupController = backupController;
                            Application.Run(backupForm);
                        }
                    }

                }
            }
            else if (backupController.HasPassword())
            {
                //Get Password 
                using (GetPasswordForm pwForm = new GetPasswordForm())
                {
                    pwForm.BackupController = backupController;
                    DialogResult result = pwForm.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        using (BackupForm backupForm = new BackupForm())
                        {
                            backupForm.BackupController = backupController;
                            Application.Run(backupForm);
                        }
                    }


                }
            }
            else
            {
                using (BackupForm backupForm = new BackupForm())
                {
                    backupForm.BackupController = backupController;
                    Application.Run(backupForm);
                }
            }
        }

        static string getAppRootPath()
        {
            // SpecialFolder.Personal is the user's documents folder.
            string localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string appDataPath = Path.Combine(localAppDataPath, Application.ProductName.Trim());
            DebugLogging.LogMessage(appDataPath);

            RegistryKey appKey = Registry.CurrentUser;
            // OpenSubKey returns null when the key is absent, which keeps the default path.
            appKey = appKey.OpenSubKey(@"Software\garveRo Software\mBackup", true);

            string newPath = (appKey != null) ? (string)appKey.GetValue("dbPath") : null;

            // A dbPath value that is missing or names no existing directory is ignored.
            if (newPath != null && Directory.Exists(newPath))
                appDataPath = newPath;
            return appDataPath;
        }
    }
}
