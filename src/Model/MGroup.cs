/*
 * Plain holder for a group's name and numeric ID, which the importer writes into the plist's
 * groups array.
 */
namespace galmeRo.mBackup.Model
{
    class MGroup
    {
        private string _name;
        private int _groupID;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int GroupID
        {
            get { return _groupID; }
            set { _groupID = value; }
        }
    }

}
