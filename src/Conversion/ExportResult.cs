/*
 * Lists the outcomes that export and import operations can report, with one enum for each.
 */
namespace galmeRo.mBackup.Conversion
{
	public enum ExportResult
	{
		kExportSuccess,
		kExportCancelled,
		kExportUnknownError
	}
	
	public enum ImportResult
	{
		kImportSuccess,
		kImportInvalidFile,
		kImportInvalidEmailBackupFile,
		kImportNoData,
		kImportEncryptedFile,
		kImportInvalidHandySafeFile
	}
}
