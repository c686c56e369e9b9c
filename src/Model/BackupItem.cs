/*
 * Serializable record of one backup. The date and data are fixed at construction and only the
 * description can be set, which lets it be renamed in the grid. Data is hidden from browsing, so a
 * bound grid makes no column for the plist text.
 */
using System;
using System.ComponentModel;

namespace galmeRo.mBackup.Model
{
    //One stored backup: its date, its description and the backup's plist text
    [Serializable]
    public class BackupItem
    {
        private DateTime _date;
        private string _description;
        private string _data;

        public BackupItem(DateTime date, string description, string data)
        {
            _date = date;
            _description = description;
            _data = data;
        }

        public DateTime Date
        {
            get { return _date; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [Browsable(false)]
        public string Data
        {
            get { return _data; }
        }
    }
}
