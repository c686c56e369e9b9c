/*
 * Checks the file importers and the exporter. ImporterVID and ImporterPasswordsPlus read a text
 * file from disk and return a plist string, or null with LastResult saying why; each takes a
 * controller, a crib string and a date label, and tests that need no store pass a null controller.
 * ExportermSecure writes the plist part of a backup as a zlib file, which the test inflates to
 * compare. The last test edits and deletes backups in place, saves, and reloads from a new
 * controller.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using galmeRo.mBackup.Controllers;
using galmeRo.mBackup.Conversion;
using galmeRo.mBackup.Model;
using Xunit;

namespace galmeRo.mBackup.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// T lines declare a category by number, name and field names, and R lines are records of
        /// it; Web Logins is declared twice, and one record holds an ampersand and a quoted field
        /// with a comma and angle brackets, to test merging, CSV quoting and XML escaping.
        /// </summary>
        private const string kVidFile =
            "SplashID vID File -v3.0\n" +
            "F,Fields\n" +
            "T,21,Web Logins,x,User,Password,URL\n" +
            "R,21,Mail,alice,pw1,mail.example\n" +
            "R,21,Bank & Co,bob,\"p,w<2>\",bank.example\n" +
            "T,3,Cards,x,Number,Expiry\n" +
            "R,3,Visa,4111,12/30\n" +
            "T,21,Web Logins,x,User,Password,URL\n" +
            "R,21,Shop,carol,pw3,shop.example\n";

        private static string WriteFile(string text)
        {
            // GetTempFileName creates an empty file that WriteAllText then overwrites.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        // A Passwords Plus row: the given columns set, the others empty, up to column 33.
        private static string PasswordsPlusRow(params object[] columns)
        {
            // Columns are given in pairs of index then text: (1, "Mail", 4, "alice") sets row[1]
            // and row[4] and leaves the other 32 of the 34 columns empty; text is joined as is, so
            // quotes in it stay in the line.
            string[] row = new string[34];
            for (int index = 0; index < row.Length; index++)
                row[index] = "";
            for (int index = 0; index < columns.Length; index += 2)
                row[(int)columns[index]] = (string)columns[index + 1];
            return string.Join(",", row);
        }

        [Fact]
        public void VidFileImportsAsOneBackupWithItsRecords()
        {
            BackupController controller = BackupControllerTests.OpenStore(BackupControllerTests.NewStorePath());
            controller.SetPassword("", "");
            ImporterVID importer = new ImporterVID(controller);

            // The crib passed is the active one of a store with no password.
            string buffer = importer.ImportFile(WriteFile(kVidFile), controller.GetActiveCribString(), "today");
            controller.AddItem(new BackupItem(DateTime.Now, "two.vid", buffer));

            Assert.StartsWith(Exporter.kPListHeader, buffer);
            // Category 21 gets web.png and category 3 gets creditCards.png.
            Assert.Contains("<string>Web Logins</string>\n<key>icon</key>\n<string>web.png</string>", buffer);
            string webLogins = "<key>name</key>\n<string>Web Logins</string>";
            // Equal first and last positions show that the repeated T line produced a single Web
            // Logins category.
            Assert.Equal(buffer.IndexOf(webLogins), buffer.LastIndexOf(webLogins));
            Assert.Contains("<string>Cards</string>\n<key>icon</key>\n<string>creditCards.png</string>", buffer);
            Assert.Contains("<key>description</key>\n<string>Mail</string>\n<key>fields</key>\n<array>\n<string>alice</string>\n<string>pw1</string>\n<string>mail.example</string>\n</array>", buffer);
            Assert.Contains("<string>Bank &amp; Co</string>", buffer);
            // The quoted CSV field keeps its inner comma, and its angle brackets are escaped.
            Assert.Contains("<string>p,w&lt;2&gt;</string>", buffer);
            Assert.Contains("<key>type</key>\n<string>Cards</string>\n<key>description</key>\n<string>Visa</string>", buffer);
            // AddItem stores the import buffer unchanged.
            Assert.Equal(buffer, controller.GetItem(0).Data);
        }

        [Fact]
        public void VidFileRefusals()
        {
            ImporterVID importer = new ImporterVID(null);
            // A file with T and R lines but no F line is refused as encrypted.
            Assert.Null(importer.ImportFile(WriteFile("SplashID vID File -v3.0\nT,21,Web Logins,x,User\nR,21,Mail,alice\n"), "", "today"));
            Assert.Equal(ImportResult.kImportEncryptedFile, importer.LastResult);
            // An F line with no categories or records gives no data.
            Assert.Null(importer.ImportFile(WriteFile("SplashID vID File -v3.0\nF\n"), "", "today"));
            Assert.Equal(ImportResult.kImportNoData, importer.LastResult);
            // The same layout under a v2.0 header line is refused as invalid.
            Assert.Null(importer.ImportFile(WriteFile("SplashID vID File -v2.0\nF\nT,21,Web,x,User\n"), "", "today"));
            Assert.Equal(ImportResult.kImportInvalidFile, importer.LastResult);
        }

        [Fact]
        public void PasswordsPlusFileImportsWithItsWholeNote()
        {
            string file = string.Join("\n", new string[] {
                "\"Dataviz Passwords Plus Export\",1",
                "header",
                "1,Log On,,User,,,Password",
                PasswordsPlusRow(0, "0", 1, "Mail", 2, "Log On", 4, "alice", 7, "pw1", 33, "\"first line"),
                "second line",
                "third, with comma",
                "\"",
                PasswordsPlusRow(0, "0", 1, "Shop", 2, "Log On", 33, "\""),
                "0,Not a record,Log On",
                "1 Main St, Springfield, IL",
                "\"",
                PasswordsPlusRow(0, "0", 1, "\"Bob's \"\"bank\"\"\"", 2, "Log On", 4, "bob", 33, "\"one line\"")
            });
            ImporterPasswordsPlus importer = new ImporterPasswordsPlus(null);

            string buffer = importer.ImportFile(WriteFile(file), "", "today");

            Assert.StartsWith(Exporter.kPListHeader, buffer);
            Assert.Contains("<key>name</key>\n<string>User</string>", buffer);
            Assert.Contains("<key>name</key>\n<string>Password</string>", buffer);
            Assert.Contains("<string>Mail</string>\n<key>fields</key>\n<array>\n<string>alice</string>\n<string>pw1</string>\n</array>", buffer);
            // The note's lines are joined with newlines, and the comma in the third line stays
            // inside the note.
            Assert.Contains("<key>note</key>\n<string>first line\nsecond line\nthird, with comma</string>", buffer);
            // Unquoted CSV quotes are then XML-escaped as &apos; and &quot;.
            Assert.Contains("<string>Bob&apos;s &quot;bank&quot;</string>", buffer);
            Assert.Contains("<key>note</key>\n<string>one line</string>", buffer);
            // A note opening with a bare quote starts with a newline, and its lines are kept
            // verbatim.
            Assert.Contains("<key>note</key>\n<string>\n0,Not a record,Log On\n1 Main St, Springfield, IL</string>", buffer);
            Assert.DoesNotContain("<string>Not a record</string>", buffer);
            Assert.DoesNotContain("<string> Springfield</string>", buffer);
        }

        [Fact]
        public void PasswordsPlusFileRefusals()
        {
            ImporterPasswordsPlus importer = new ImporterPasswordsPlus(null);
            // A first line without quotes still passes as a Passwords Plus header, but with no
            // records the result is kImportNoData.
            Assert.Null(importer.ImportFile(WriteFile("Dataviz Passwords Plus Export\nheader\n"), "", "today"));
            Assert.Equal(ImportResult.kImportNoData, importer.LastResult);
            // Any other first line makes the file invalid.
            Assert.Null(importer.ImportFile(WriteFile("Other Export\nheader\n1,Log On,,User\n"), "", "today"));
            Assert.Equal(ImportResult.kImportInvalidFile, importer.LastResult);
        }

        [Fact]
        public void ExportWritesTheBackupsPlistAsZlib()
        {
            string buffer = new ImporterVID(null).ImportFile(WriteFile(kVidFile), "", "today");
            ExportermSecure exporter = new ExportermSecure(null);
            string path = Path.GetTempFileName();

            // The exporter gets a BACKUP request line before the plist and writes only the plist.
            Assert.Equal(ExportResult.kExportSuccess, exporter.ExportFile(path, "BACKUP - x\r\n" + buffer));

            byte[] written = File.ReadAllBytes(path);
            // 0x78 is the usual first zlib header byte, meaning deflate with a 32K window.
            Assert.Equal(0x78, written[0]);
            // The two zlib header bytes are skipped so DeflateStream reads the raw deflate data;
            // the trailing Adler-32 is never reached.
            using (DeflateStream inflater = new DeflateStream(new MemoryStream(written, 2, written.Length - 2), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(inflater, Encoding.UTF8))
            {
                Assert.Equal(buffer, reader.ReadToEnd());
            }

            string otherPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mscx");
            // A bare plist with no request line, written to a .mscx path, fails with
            // kExportUnknownError and leaves no file behind.
            Assert.Equal(ExportResult.kExportUnknownError, exporter.ExportFile(otherPath, "<plist/>"));
            Assert.False(File.Exists(otherPath));
        }

        [Fact]
        public void DeleteAndRenameAreKeptAcrossANewController()
        {
            string path = BackupControllerTests.NewStorePath();
            BackupController controller = BackupControllerTests.OpenStore(path);
            controller.SetPassword("", "");
            controller.AddItem(new BackupItem(DateTime.Now, "first", "1"));
            controller.AddItem(new BackupItem(DateTime.Now, "second", "2"));

            // The rename is made on the item itself and the delete through the binding list, and
            // Save writes both before the reopened store is read.
            controller.GetItem(1).Description = "renamed";
            controller.BackupItemList.RemoveAt(0);
            controller.Save();

            BackupController reopened = BackupControllerTests.OpenStore(path);
            Assert.Single(reopened.BackupItemList);
            Assert.Equal("renamed", reopened.GetItem(0).Description);
            Assert.Equal("2", reopened.GetItem(0).Data);
        }
    }
}
