/*
 * Writes an export file: the text from the plist header onward is UTF-8 encoded, compressed with
 * zlib at the default level and saved to the given path, replacing any file already there.
 */
using System;
using System.Text;
using System.IO;
using ComponentAce.Compression.Libs.zlib;
using galmeRo.mBackup.Controllers;

namespace galmeRo.mBackup.Conversion
{
	class ExportermSecure : Exporter
	{
		
		public ExportermSecure(IBackupController backupController) : base( backupController ) {
		}
		
		public override ExportResult ExportFile(string filePath, string dataStr)
		{
			// Anything before the header is dropped, and if there is no header at all, nothing is
			// written and an error result is returned.
			int location = dataStr.IndexOf( Exporter.kPListHeader, 0);
			if (location == -1) {
				return ExportResult.kExportUnknownError;
			}
			
			string writeStr = dataStr.Substring(location, dataStr.Length - location);
			
			byte[] dataBytes = Encoding.UTF8.GetBytes(writeStr);
			
			MemoryStream outStream = new MemoryStream();
			
			ZOutputStream zOutStream = new ZOutputStream(outStream, zlibConst.Z_DEFAULT_COMPRESSION);
			zOutStream.Write(dataBytes, 0, dataBytes.Length);
			zOutStream.Flush();
			zOutStream.Close();

			// The bytes are read only after the zlib stream is closed, because closing it writes
			// the end of the compressed data.
			byte[] outBytes = outStream.ToArray();
			
			outStream.Close();
			File.WriteAllBytes( filePath, outBytes);	
			return ExportResult.kExportSuccess;
		}
		
		public override string ExporterFilter() {
			return "MSCX Files (*.mscx)|*.mscx|All Files (*.*)|*.*";
		}
	}
}
