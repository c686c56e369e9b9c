/*
 * Imports a comma-separated export whose first cell must read "Dataviz Passwords Plus Export" into
 * the shared _msecureData, then builds from it the buffer that is returned to the caller. Two
 * passes run over the lines from index 2 onward: the first collects types from lines that start
 * with '1', and the second builds records from lines that start with '0'. A note can span several
 * lines, so both passes let readNote move the shared line index past those lines. A type keeps its
 * field names in columns 3, 6, … 30, a record keeps its values one column to the right in 4, 7, …
 * 31, and column 33 holds the note.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using galmeRo.mBackup.Controllers;
using galmeRo.mBackup.Model;

namespace galmeRo.mBackup.Conversion {
	class ImporterPasswordsPlus : Importer {
		/// <summary>
		/// Type IDs are incremented before use, so the first type created gets ID 1001.
		/// </summary>
		private int _lastTypeID;	
		
		public ImporterPasswordsPlus(IBackupController backupController) : base(backupController) {
			_lastTypeID = 1000;
		}
		
		public override String ImportFile(String filePath, String cribString, String dateStr) {
			String[] lines = File.ReadAllLines(filePath);
			
			// Parsing starts at index 2, so a file needs the header line plus at least two more.
			// On failure a result code is recorded and null is returned.
			if (lines.Length < 3) {
				_lastResult = ImportResult.kImportNoData;
				return null;
			}
			
			if (!isPasswordsPlusHeader( lines[0]) ) {
				_lastResult = ImportResult.kImportInvalidFile;
				return null;
			}
			
			readPasswordPlusTypes( lines );
			readPasswordPlusRecords( lines );
			
			return createXMLBuffer(_msecureData, cribString, dateStr);
		}
		
		public override string ImporterName() {
			return "Dataviz Passwords Plus CSV Import";
		}

		public override string ImporterFilter() {
			return "Dataviz Passwords Plus CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
		}	

		private bool isPasswordsPlusHeader( String firstLine ) {
			List<String> elements = readCSVElementsFromLine( firstLine, ',');
			if (elements.Count == 0) {
				return false;
			}
			return ( elements[0] == "Dataviz Passwords Plus Export" );
		}
		
		protected void readPasswordPlusTypes(String[] lines) {
			// Index 1 is skipped as well as the header at index 0.
			for (int lineIndex = 2; lineIndex < lines.Length; lineIndex++) {
				String line = lines[lineIndex];
				List<String> elements = readCSVElementsFromLine(line, ',');
				
				// If a type with this name already exists, it is kept and this line is ignored, so
				// duplicate type lines add nothing.
				if ( (elements.Count > 2) && (line[0] == '1') ) {					
					MType mtype = this._msecureData.findTypeByName(elements[1]);
					
					if (mtype == null) {
						mtype = createTypeFromElements( elements );
						if (mtype != null) {
							this._msecureData.AddType(mtype);
						}
					}
				} else if ( (elements.Count > 33) && (line[0] == '0') ) {
					// A record's note may go on over the following lines, which are not types.
					readNote( elements[33], ref lineIndex, lines );
				}
			}
		}
		
		protected void readPasswordPlusRecords(String[] lines) {
			for (int lineIndex = 2; lineIndex < lines.Length; lineIndex++) {
				String line = lines[lineIndex];
				List<String> elements = readCSVElementsFromLine(line, ',');
				
				if ((elements.Count >= 3) && (line[0] == '0') ) {					
					MRecord record = createRecordFromElements( elements, ref lineIndex, lines);
						
					if (record != null) {
						this._msecureData.AddRecord(record);
					}
				}
			}
		}
		
		
		protected MRecord createRecordFromElements(List<String> elements, ref int lineIndex, String[] lines) {
			
			MRecord newRecord = new MRecord();
			// Record IDs continue from the shared counter, one for each record line.
			newRecord.RecordID = ++_lastRecordID;			
			
			int i;
			// Column 0 holds the '0' marker and is not read, and column 32 is also skipped.
			for (i = 1; i < elements.Count; i++) {
				String str = elements[i];

				if (i == 1) {
					newRecord.Description = str;
				} else if (i == 2) {
					newRecord.TypeName = str;
				} else if ( (i > 2) && (i < 32)) {
					// The test (i-1) % 3 == 0 picks columns 4, 7, … 31. For i = 4, 3 % 3 is 0, so
					// the column is used, while i = 5 and i = 6 are skipped. An empty value adds
					// no field.
					if ( ((i-1) % 3 == 0) && (str.Length > 0)) {
						newRecord.AddFieldText(str);
					}
				} else if ( i == 33) {
					// readNote may move lineIndex past continuation lines, and the caller's loop
					// then skips those lines.
					newRecord.Note = readNote(str, ref lineIndex, lines);
				}
			}
			return newRecord;
		}
		
		protected MType createTypeFromElements(List<String> elements) {
			
			MType newType = new MType();
			newType.TypeID = ++_lastTypeID;
			
			int index = 0;
			foreach (String str in elements) {
				if (index > 0) {
					if (index == 1) {
						newType.Name = str;
					} else if ( (index > 2) && (index < 33) && (index % 3 == 0)) {
						// The test index < 12 is true only for columns 3, 6 and 9, which are the
						// first three fields.
						newType.AddField(str, index < 12);
					}
				}
				index++;
			}
			newType.Icon = iconNameFromPasswordsPlusTypeName( newType.Name );
			return newType;
		}
		
		/// <summary>
		/// A note that opens with a quote drops that quote and may continue on the following lines.
		/// Each such line is appended after "\n" until a line starting with a quote, whose index
		/// becomes lineIndex. If no such line exists, lineIndex becomes that of the last line.
		/// </summary>
		protected String readNote(String element, ref int lineIndex, String[] lines) {
			StringBuilder result = new StringBuilder();
			// For example, "\"abc" gives "abc" and reads on. "\"x\"" gives "x\"" and stops. "\"\""
			// leaves a single quote with length 1, so it still reads on.
			if ( (element.Length > 0 ) && (element[0] == '\"') ) {
				result.Append( element.Substring( 1, element.Length - 1 ) );
				int length  = result.Length;
				// Continuation lines are read unless the text after the opening quote is longer
				// than one character and ends in a quote.
				if ( (length <= 1) || (result[length-1] != '\"') ) {
					for (int i = lineIndex + 1; i < lines.Length; i++) {
						String str = lines[i];
						lineIndex = i;
						// An empty line counts as a continuation. The line starting with a quote
						// that ends the note is not appended, and the caller's loop steps past it.
						if ((str.Length == 0) || (str[0] != '\"')) {
							result.Append( "\n");
							result.Append(str);
						} else {
							break;
						}
					}
				}
			} else {
				// A note without an opening quote is returned unchanged, and no lines are
				// consumed.
				result.Append( element );
			}
			return result.ToString();
		}
		
		protected String[] ReadPasswordsPlusLines(String[] lines) {
			List<String> result = new List<String>();
			
			
			return result.ToArray();
		}
		
		private String iconNameFromPasswordsPlusTypeName( String typeName ) {
			String iconName;
			switch (typeName) {
				case "Automobile Information": 		iconName = "car.png"; break;
				case "Bank Accounts":				iconName = "piggy.png"; break;
				case "Birthday/Anniversary":		iconName = "birthdays.png"; break;
				case "Calling Card":				iconName = "phone.png"; break;
				case "Clothing Sizes":				iconName = "shirts.png"; break;
				case "Combination Lock":			iconName = "combinations.png"; break;
				case "Contact":						iconName = "blue button.png"; break;
				case "Credit Card":					iconName = "creditCards.png"; break;
				case "Custom":	 					iconName = "blue button.png"; break;
				case "Dial in Access":		 		iconName = "blue button.png"; break;
				case "E-Mail Account":				iconName = "emailAccounts.png"; break;
				case "Emergency Contact Info":		iconName = "red cross.png"; break;
				case "Eye Wear Info":				iconName = "blue button.png"; break;
				case "Frequent Flyer":				iconName = "frequentFlyer.png"; break;
				case "Home Security":				iconName = "green button.png"; break;
				case "Identification":				iconName = "unassigned.png"; break;
				case "Insurance Policy":			iconName = "insurance.png"; break;
				case "Investment Account":			iconName = "purple button.png"; break;
				case "Loan Information":			iconName = "purple button.png"; break;
				case "Log On":						iconName = "purple button.png"; break;
				case "Memberships":					iconName = "unassigned.png"; break;
				case "Prescriptions":				iconName = "prescriptions.png"; break;
				case "Product Information":			iconName = "purple button.png"; break;
				case "Software Information":		iconName = "purple button.png"; break;
				case "Subscriptions":				iconName = "blue button.png"; break;
				case "Voice Mail":					iconName = "phone.png"; break;
				case "Website":						iconName = "webLogins.png"; break;

				// Type names not listed here fall back to "blue button.png", as do several of the
				// listed ones.
				default:							iconName = "blue button.png"; break;
			}
			return iconName;
		}
		
	}
}
