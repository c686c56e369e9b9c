/*
 * Keeps the backup item list, the crib bytes and the hint in a single file named mBackup.db under
 * the given folder, written with BinaryFormatter. Save and Load use the same order: version
 * number, crib, hint, then the item array. The array is written only when the list is not empty,
 * and Load reads it only if bytes remain after the hint, so an empty list is saved and loaded
 * without it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using galmeRo.mBackup.Utilities;

namespace galmeRo.mBackup.Model
{
    public class BackupDB
    {
		private const string FILE_NAME = "mBackup.db";
		/// <summary>
		/// Load reads the rest of the file only when the stored version equals this value.
		/// </summary>
		private const int FILE_VERSION = 1;
		
        private List<BackupItem> _backupItemList = new List<BackupItem>();
		private byte[] _crib;
		private string _hint;
		private readonly string _filePath;

        public BackupDB( string filePath ) {
			_filePath = Path.Combine( filePath, FILE_NAME );
		}
		
        public List<BackupItem> BackupItemList
        {
            get
            {
                return _backupItemList;
            }
            set
            {
                _backupItemList = value;
            }
        }

        public byte[] Crib
        {
            get
            {
                return _crib;
            }
            set
            {
                _crib = value;
            }
        }

        public string Hint
        {
            get
            {
                return _hint;
            }
            set
            {
                _hint = value;
            }
        }

		public bool Load() 
		{
			bool success = true;
			DebugLogging.LogMessage("Loading data");
			if ( File.Exists( _filePath ) ) {
				DebugLogging.LogMessage("opening file stream");
				using ( FileStream fStream = new FileStream( _filePath, FileMode.Open ) ) {
					DebugLogging.LogMessage("creating binary formatter");
					BinaryFormatter bFormatter = new BinaryFormatter();
					int version = (int) bFormatter.Deserialize( fStream );
					
					// With any other version, nothing after the number is read and the crib, hint
					// and list keep their current values.
					if (version == FILE_VERSION) {
						DebugLogging.LogMessage("reading crib");
						this._crib = (byte[]) bFormatter.Deserialize( fStream );
						DebugLogging.LogMessage("reading hint");
						this._hint = (String) bFormatter.Deserialize( fStream );
						if (fStream.Position < fStream.Length) {
							DebugLogging.LogMessage("reading backup items");
							BackupItem[] items = (BackupItem[]) bFormatter.Deserialize( fStream );
							// Loaded items are added to the end of the list already held rather
							// than replacing it.
							this._backupItemList.AddRange( items );
						}
						DebugLogging.LogMessage("done loading data");	
						success = false;
					}
				}
			}
			return success;
		}

        public void Save()
        {
			DebugLogging.LogMessage("saving data");
			String dirName = Path.GetDirectoryName( _filePath );
			DebugLogging.LogMessage( dirName );

			// The folder is created if needed so that opening the file for writing can succeed.
			if ( !Directory.Exists(dirName) ) {
				DebugLogging.LogMessage("Creating directory");
				Directory.CreateDirectory(dirName);
			}
			// FileMode.Create truncates an existing file before anything is written.
			using ( FileStream fStream = new FileStream( _filePath, FileMode.Create ) ) {
				DebugLogging.LogMessage("Creating binary formatter");
				BinaryFormatter bFormatter = new BinaryFormatter();
				try {
					DebugLogging.LogMessage("Serializing object");

					bFormatter.Serialize( fStream, FILE_VERSION );
						
					bFormatter.Serialize( fStream, this._crib );
					bFormatter.Serialize( fStream, this._hint );
					if (this._backupItemList.Count > 0) {
						bFormatter.Serialize( fStream, this._backupItemList.ToArray() ); 
					}
				} catch ( System.Runtime.Serialization.SerializationException e ) {
					DebugLogging.LogMessage("Exception thrown");
					throw new Exception("Failed to serialize data to file '" + _filePath + "'", e );
				}
			}
        }
    }
}
