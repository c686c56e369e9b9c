/*
 * Describes a record type: its id, name and icon name, plus the ordered list of MField definitions
 * that AddField builds from a name and a show flag.
 */
using System.Collections.Generic;

namespace galmeRo.mBackup.Model
{
    class MType
    {
        private int _typeID;
        private string _name;
        private List<MField> _fields;
        private string _iconName;
        public MType()
        {
            // Fields starts empty so AddField can append from construction.
            _fields = new List<MField>();
        }

        public int TypeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<MField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        public string Icon
        {
            get { return _iconName; }
            set { _iconName = value; }
        }

        public void AddField(string fieldName, bool bShow)
        {
            MField newField = new MField(fieldName);
            newField.ShowInMain = bShow;
            _fields.Add(newField);
        }
    }

}
