using galmeRo.mBackup.Controllers;

namespace galmeRo.mBackup.Conversion
{
	abstract class Exporter
	{
		// The XML declaration that starts each plist text.
		public const string kPListHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
		
		public Exporter(IBackupController backupController) {
		}
		
		public abstract ExportResult ExportFile(string filePath, string dataStr);
		
		public abstract string ExporterFilter();
	}
}
