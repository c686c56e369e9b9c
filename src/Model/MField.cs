/*
 * Describes one field of a record type: its name, whether it shows in the main view, and a numeric
 * field type.
 */
namespace galmeRo.mBackup.Model
{
    class MField
    {
        private string _name;
        private bool _showInMain;
        private int _fieldType;


        public MField()
        {
            _showInMain = true;
            _fieldType = 0;
        }

        public MField(string fieldName)
        {
            // Unlike the parameterless constructor, this one leaves ShowInMain false, so
            // MType.AddField sets it explicitly.
            _name = fieldName;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool ShowInMain
        {
            get { return _showInMain; }
            set { _showInMain = value; }
        }

        public int FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }
    }

}
