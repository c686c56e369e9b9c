/*
 * Imports a SplashID vID text export into the importer's shared data and returns it as an XML
 * buffer. ImportFile checks the header and rejects files whose second line marks them as
 * encrypted. It then walks the remaining lines in order: a line starting with 'T' selects or
 * creates a record type, and every other line becomes a record of the most recently selected type.
 * createTypeFromElements and createRecordFromElements map comma-separated positions to type and
 * record properties, and iconNameFromSplashIDIndex turns the numeric icon column into an icon file
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;

using galmeRo.mBackup.Controllers;
using galmeRo.mBackup.Model;

namespace galmeRo.mBackup.Conversion
{
    class ImporterVID : Importer
    {
        /// <summary>
        /// Last type ID handed out. createTypeFromElements pre-increments it, so from the starting
        /// value of 1000 the first created type gets 1001; the counter is per instance.
        /// </summary>
        private int _lastTypeID;

        public ImporterVID(IBackupController backupController)
            : base(backupController)
        {

            _lastTypeID = 1000;
        }

        /// <summary>
        /// Returns null on any rejection, with _lastResult set to the reason; otherwise returns
        /// whatever createXMLBuffer builds from the accumulated data. cribString and dateStr are
        /// only passed through to it.
        /// </summary>
        public override string ImportFile(string filePath, string cribString, string dateStr)
        {
            string[] lines = File.ReadAllLines(filePath);

            //first check to make sure there are at least three line
            if (lines.Length < 3)
            {
                // Fewer than three lines leaves no room for the header, the crib line and at least
                // one data line, so the file counts as empty.
                _lastResult = ImportResult.kImportNoData;
                return null;
            }

            //get the first to check for the splashID header
            string firstLine = lines[0];
            if (isSplashIDHeader(firstLine) == false)
            {
                _lastResult = ImportResult.kImportInvalidFile;
                return null;
            }

            // currentType carries across iterations: each 'T' line replaces it, and every later
            // data line is attached to it, so record lines must follow the type line they belong
            // to.
            MType currentType = null;
            int lineCounter = 0;
            foreach (string line in lines)
            {
                //first line, check for header
                if (lineCounter == 0)
                {
                    if (isSplashIDHeader(line) == false)
                    {
                        _lastResult = ImportResult.kImportInvalidFile;
                        return null;
                    }
                }
                //second line, check for encryption crib
                else if (lineCounter == 1)
                {
                    if (isSplashIDCrib(line) == true)
                    {
                        _lastResult = ImportResult.kImportEncryptedFile;
                        return null;
                    }
                }
                else
                {
                    // Lines with two or fewer elements are skipped, since both the type name and
                    // the record description sit at index 2.
                    List<string> elements = readCSVElementsFromLine(line, ',');
                    if (elements.Count > 2)
                    {
                        if (line[0] == 'T')
                        {
                            // A type with the same name is reused rather than added again, so a
                            // repeated type line switches back to the already-known type.
                            MType newType = _msecureData.findTypeByName(elements[2]);
                            if (newType == null)
                            {
                                newType = createTypeFromElements(elements);
                                 if (newType != null) _msecureData.AddType(newType);
                            }
                            currentType = newType;
                        }
                        else
                        {
                            MRecord newRecord = createRecordFromElements(elements, currentType);
                            if (newRecord != null) _msecureData.AddRecord(newRecord);
                        }
                    }
                }
                lineCounter++;
            }
            return createXMLBuffer(_msecureData, cribString, dateStr);
        }


        public override string ImporterName()
        {
            return "SplashID VID Import";
        }
        public override string ImporterFilter()
        {
            // Dialog filter string made of description and pattern pairs separated by '|': .vid
            // files first, then all files.
            return "SplashID VID Files (*.vid)|*.vid|All Files (*.*)|*.*";
        }

        private bool isSplashIDHeader(string firstLine)
        {
            // Exact, case-sensitive match of the whole line, so any other version string or
            // trailing whitespace rejects the file.
            return (firstLine == "SplashID vID File -v3.0");
        }

        private bool isSplashIDCrib(string line)
        {
            // A second line beginning with 'T' is taken as the encryption marker.
            return (line[0] == 'T');
        }


        /// <summary>
        /// Zero-based positions 0 and 1 are ignored, 2 is the description, 3 through 10 become up
        /// to eight field texts in order, and the last element is the note. For example, with 13
        /// elements the fields come from 3..10 and the note from 12; with 5 elements the fields are
        /// 3 and 4, and element 4 is also the note. The record ID pre-increments the base class's
        /// counter.
        /// </summary>
        protected MRecord createRecordFromElements(List<string> elements, MType type)
        {
            MRecord newRec = new MRecord();
            newRec.RecordID = ++_lastRecordID;
            newRec.TypeName = type.Name;
            int counter = 0;
            foreach (string element in elements)
            {
                if (counter > 1)
                {
                    if (counter == 2)
                    {
                        newRec.Description = element;
                    }
                    else
                    {
                        // Stops after index 10, so columns from 11 onward are dropped except the
                        // last one, which is read separately as the note.
                        if (counter >= 11) break;// all done!
                        newRec.AddFieldText(element);
                    }
                }
                counter++;
            }
            // Read outside the loop, so the note is always the final column whatever the element
            // count.
            newRec.Note = elements[elements.Count - 1];
            return newRec;
        }

        /// <summary>
        /// Zero-based positions: 0 is skipped, 1 is parsed as an integer icon index, 2 is the type
        /// name, 3 is skipped, and 4 through 11 become up to eight fields. The flag passed to
        /// AddField is true only for positions 4, 5 and 6, so just the first three fields get it.
        /// Columns past 11 are ignored.
        /// </summary>
        protected MType createTypeFromElements(List<string> elements)
        {
            //1 = inserted order
            //2 = icon
            //3 = record name
            //4 = unknown whatever that is?
            //5.... = fields
            MType newType = new MType();
            newType.TypeID = ++_lastTypeID;
            int counter = 0;
            foreach (string element in elements)
            {
                if (counter > 0)
                {
                    if (counter == 1)
                    {
                        //find the matching icon from the splashID index
                        newType.Icon = iconNameFromSplashIDIndex(Convert.ToInt32(element));
                    }
                    else if (counter == 2)
                    {
                        newType.Name = element;
                    }
                    else if (counter != 3 && counter < 12)
                    {
                        //3 is unknown what splashID goes!
                        newType.AddField(element, (counter < 7));
                    }
                }
                counter++;
            }
            return newType;
        }

        /// <summary>
        /// Several indices share an icon name, and any index outside 1 to 64, including zero or
        /// negatives, falls to the default.
        /// </summary>
        private string iconNameFromSplashIDIndex(int index)
        {

            string iconName;
            switch (index)
            {
                case 1:
                    iconName = "money.png";
                    break;
                case 2:
                    iconName = "green button.png";
                    break;
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    iconName = "creditCards.png"; 
                    break;
                case 8:
                    iconName = "stock.png";
                    break;
                case 9:
                    iconName = "red cross.png";
                    break;
                case 10:
                    iconName = "desktop.png";
                    break;
                case 11:
                    iconName = "briefcase.png";
                    break;
                case 12:
                    iconName = "money.png";
                    break;
                case 13:
                    iconName = "home.png";
                    break;
                case 14:
                    iconName = "car.png";
                    break;
                case 15:
                    iconName = "phone.png";
                    break;
                case 16:
                    iconName = "frequentFlyer.png";
                    break;
                case 17:
                    iconName = "orders.png"; 
                    break;
                case 18:
                    iconName = "mail.png";
                    break;
                case 19:
                    iconName = "combinations.png";
                    break;
                case 20:
                    iconName = "keys.png";
                    break;
                case 21:
                    iconName = "web.png";
                    break;
                case 22:
                    iconName = "lock.png";
                    break;
                case 23:
                    iconName = "birthdays.png";
                    break;
                case 24:
                case 25:
                    iconName = "shirts.png";
                    break;
                case 26:
                    iconName = "run.png";
                    break;
                case 27:
                    iconName = "stocks.png";
                    break;
                case 28:
                    iconName = "dog.png";
                    break;
                case 29:
                    iconName = "dining.png";
                    break;
                case 30:
                    iconName = "coffee.png";
                    break;
                case 31:
                    iconName = "green button.png";
                    break;
                case 32:
                    iconName = "phone.png";
                    break;
                case 33:
                    iconName = "paper.png";
                    break;
                case 34:
                    iconName = "piggy.png";
                    break;
                case 35:
                    iconName = "green button.png";
                    break;
                case 36:
                    iconName = "emailAccounts.png";
                    break;
                case 37:
                    iconName = "prescriptions.png";
                    break;
                case 38:
                    iconName = "insurance.png";
                    break;
                case 39:
                case 40:
                    iconName = "note.png";
                    break;
                case 41:
                case 42:
                case 43:
                    iconName = "desktop.png";
                    break;
                case 44:
                case 47:
                    iconName = "orders.png";
                    break;
                case 45:
                case 46:
                case 48:
                    iconName = "golf.png";
                    break;
                case 49:
                    iconName = "dining.png";
                    break;
                case 50:
                case 52:
                case 56:
                case 59:
                    iconName = "red button.png";
                    break;
                case 51:
                case 54:
                    iconName = "briefcase.png";
                    break;
                case 53:
                    iconName = "ruler.png";
                    break;
                case 55:
                    iconName = "flower.png";
                    break;
                case 57:
                    iconName = "car.png";
                    break;
                case 58:
                    iconName = "coffee.png";
                    break;
                case 60:
                    iconName = "hat.png";
                    break;
                case 61:
                    iconName = "telephone.png";
                    break;
                case 62:
                    iconName = "star.png";
                    break;
                case 63:
                    iconName = "music.png";
                    break;
                case 64:
                    iconName = "green button.png";
                    break;
                default:
                    iconName = "blue button.png";
                    break;
            }
            return iconName;
        }
    }
}
