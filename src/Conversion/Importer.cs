/*
 * Shared base for the importers. The constructor seeds the data model with default groups and
 * marks the result successful. readCSVElementsFromLine is offered to subclasses for splitting
 * rows. createXMLBuffer turns the model into plist text under crib, date, groups, types and
 * records keys, escaping each text value for XML. The backupController argument is not kept.
 */
using System.Collections.Generic;
using System.Security;
using System.Text;
using galmeRo.mBackup.Controllers;
using galmeRo.mBackup.Model;

namespace galmeRo.mBackup.Conversion
{
	/// <summary>
	/// Base of the importers: each reads another password manager's file into _msecureData and
	/// hands back its plist text, or null with the reason in LastResult.
	/// </summary>
	abstract class Importer
	{
		protected MSecureData _msecureData;
		protected int _lastRecordID;
		protected ImportResult _lastResult;
		
		public Importer(IBackupController backupController) {
			_msecureData = new MSecureData();
			_msecureData.AddDefaultGroups();
			_lastResult = ImportResult.kImportSuccess;
		}
		
		public ImportResult LastResult {
			get { return _lastResult; }
		}
		
		public abstract string ImportFile(string filePath, string cribString, string dateStr);
		
		public abstract string ImporterName();
		
		public abstract string ImporterFilter();
		
		/// <summary>
		/// A double-quoted value may hold the separator, and "" in it stands for a quote. A value
		/// whose quote does not close on this line keeps its opening quote.
		/// </summary>
		protected List<string> readCSVElementsFromLine(string line, char separator) {
			// With ',' the line a,"b,""c""",d gives a, then b,"c", then d. An empty line still
			// yields one empty element, because the text after the last separator is always added.
			List<string> elements = new List<string>();
			StringBuilder element = new StringBuilder();
			bool quoted = false;
			for (int index = 0; index < line.Length; index++) {
				char c = line[index];
				if (quoted) {
					if (c != '\"') {
						element.Append(c);
					} else if ((index + 1 < line.Length) && (line[index + 1] == '\"')) {
						element.Append(c);
						index++;
					} else {
						quoted = false;
					}
				} else if (c == '\"') {
					quoted = true;
				} else if (c == separator) {
					elements.Add(element.ToString());
					element.Length = 0;
				} else {
					element.Append(c);
				}
			}
			if (quoted) {
				element.Insert(0, '\"');
			}
			elements.Add(element.ToString());
			return elements;
		}
		
		protected string createXMLBuffer(MSecureData msecureData, string cribString, string dateStr) {
			// The plist holds the crib and date strings first, then arrays of groups, types with
			// their fields, and records.
			StringBuilder xml = new StringBuilder(Exporter.kPListHeader);
			xml.Append("\n<plist version=\"1.0\">\n<dict>\n");
			appendValue(xml, "crib", "string", cribString);
			appendValue(xml, "date", "string", dateStr);
			
			xml.Append("<key>groups</key>\n<array>\n");
			foreach (MGroup group in msecureData.Groups) {
				xml.Append("<dict>\n");
				appendValue(xml, "groupID", "integer", group.GroupID.ToString());
				appendValue(xml, "name", "string", group.Name);
				xml.Append("</dict>\n");
			}
			
			xml.Append("</array>\n<key>types</key>\n<array>\n");
			foreach (MType type in msecureData.Types) {
				xml.Append("<dict>\n");
				appendValue(xml, "name", "string", type.Name);
				appendValue(xml, "icon", "string", type.Icon);
				xml.Append("<key>fields</key>\n<array>\n");
				foreach (MField field in type.Fields) {
					xml.Append("<dict>\n");
					appendValue(xml, "name", "string", field.Name);
					// showInMain is a plist boolean, written as an empty true or false element.
					xml.AppendFormat("<key>showInMain</key>\n<{0}/>\n", field.ShowInMain ? "true" : "false");
					xml.Append("</dict>\n");
				}
				xml.Append("</array>\n</dict>\n");
			}
			
			xml.Append("</array>\n<key>records</key>\n<array>\n");
			foreach (MRecord record in msecureData.Records) {
				xml.Append("<dict>\n");
				appendValue(xml, "type", "string", record.TypeName);
				appendValue(xml, "description", "string", record.Description);
				xml.Append("<key>fields</key>\n<array>\n");
				// Record field values are written bare and in order with no keys, so each value is
				// known only by its position in the array.
				foreach (string field in record.Fields) {
					xml.AppendFormat("<string>{0}</string>\n", SecurityElement.Escape(field));
				}
				xml.Append("</array>\n");
				appendValue(xml, "note", "string", record.Note);
				xml.Append("</dict>\n");
			}
			
			xml.Append("</array>\n</dict>\n</plist>\n");
			return xml.ToString();
		}
		
		/// <summary>
		/// Escapes &lt;, &gt;, &amp;, quotes and apostrophes in the value; key and tag are written
		/// as given.
		/// </summary>
		private void appendValue(StringBuilder xml, string key, string tag, string value) {
			xml.AppendFormat("<key>{0}</key>\n<{1}>{2}</{1}>\n", key, tag, SecurityElement.Escape(value));
		}
	}
}
