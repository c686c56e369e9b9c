/*
 * Keeps an opt-in debug log in the user's documents folder. init enables logging only when the log
 * file already exists, deleting it so each run starts empty, and LogMessage then appends lines to
 * it.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace galmeRo.mBackup.Utilities
{
	class DebugLogging
    {

        protected static string _logFilePath;
        
        public static void init() {
            string personalPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string mBackupPath = Path.Combine(personalPath, Application.ProductName.Trim());
            string logFilePath = Path.Combine(mBackupPath, "mBackupLog.txt");
            if (File.Exists(logFilePath)) {
                _logFilePath = logFilePath;
                File.Delete(_logFilePath);
            }
        }


		public static void LogMessage(string logText)
		{
            // Without an init call that found the file, the path stays null and messages are
            // dropped.
            if (_logFilePath != null)
            {
                File.AppendAllText(_logFilePath,logText+"\r\n", Encoding.UTF8);
            }
		}

	}
}
