/*
 * Holds one record: its group, record and type ids, its type name, description and note, and its
 * field values in the order they were added.
 */
using System;
using System.Collections.Generic;

namespace galmeRo.mBackup.Model 
{
    class MRecord
    {
        private int _groupID;
        private int _recordID;
        private int _typeID;
        private string _typeName;
        private string _description;
        private List<string> _fields;
        private string _note;

        public MRecord()
        {
            // The list exists from construction so AddFieldText can append at once; setting Fields
            // to null makes AddFieldText throw.
            _fields = new List<string>();
        }

        public int GroupID
        {
            get { return _groupID; }
            set { _groupID = value; }
        }

        public int RecordID
        {
            get { return _recordID; }
            set { _recordID = value; }
        }

        public int TypeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }

        public String TypeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }

        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public List<String> Fields
        {
            get { return _fields; }
            // Replaces the list object itself, so later AddFieldText calls append to the new list.
            set { _fields = value; }
        }

        public String Note
        {
            get { return _note; }
            set { _note = value; }
        }

        public void AddFieldText(string text)
        {
            _fields.Add(text);
        }
    }

}
