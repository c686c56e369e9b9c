/*
 * Collects the groups, types and records of one data set together with a hint, and maps between
 * names and ids. Group id 1 is reserved for the unassigned group, which is never stored in the
 * list. The default groups use ids 3 and 4, and new groups draw random ids from 101 upward, which
 * keeps them clear of those ids. Lookups return the first match, found by case-sensitive name or
 * by id, or null.
 */
using System;
using System.Collections.Generic;

namespace galmeRo.mBackup.Model 
{
    //Holds the groups, types and records of a data file
    class MSecureData
    {
        private string _hint;
        private List<MGroup> _groupsList;
        private List<MType> _typesList;
        private List<MRecord> _recordsList;

        public MSecureData()
        {
            _groupsList = new List<MGroup>();
            _typesList = new List<MType>();
            _recordsList = new List<MRecord>();
        }

        public string Hint
        {
            get { return _hint; }
            set { _hint = value; }
        }


        public List<MGroup> Groups
        {
            get { return _groupsList; }
        }

        public List<MType> Types
        {
            get { return _typesList; }
        }

        public List<MRecord> Records
        {
            get { return _recordsList; }
        }


        public void AddGroup(MGroup group)
        {
            _groupsList.Add(group);
        }

        public void AddRecord(MRecord record)
        {
            _recordsList.Add(record);
        }

        public void AddType(MType type)
        {
            _typesList.Add(type);
        }


        public int AddGroupWithName(string groupName)
        {
            // Empty names and "Unassigned" in any letter case map to id 1 without adding a group;
            // groupName must not be null, since Equals is called on it first.
            if (groupName.Equals("Unassigned", StringComparison.OrdinalIgnoreCase) || groupName.Length == 0)
                return 1;
            //See if group already exists
            foreach (MGroup group in _groupsList)
            {
                // Names are matched case-sensitively, so "personal" creates a new group next to
                // "Personal".
                if (group.Name == groupName)
                {
                    return group.GroupID;
                }
            }

            //Add new group
            MGroup newGroup = new MGroup();
            newGroup.Name = groupName;

            //Create random group id (should rarely but may be more than once)
            Random ranGen = new Random();
            int newID;
            do
            {
                // Next(101, Int32.MaxValue) yields 101 through Int32.MaxValue - 1, and the loop
                // draws again whenever that id is already used by a group.
                newID = ranGen.Next(101, Int32.MaxValue);
            } while (Groups.Exists(r =>r.GroupID == newID));

            newGroup.GroupID = newID;

            _groupsList.Add(newGroup);
            return newGroup.GroupID;
        }

        /// <summary>
        /// Adds both groups without checking for existing ones, so a second call duplicates them.
        /// </summary>
        public void AddDefaultGroups()
        {
            MGroup groupPersonal = new MGroup();
            groupPersonal.Name = "Personal";
            groupPersonal.GroupID = 3;
            _groupsList.Add(groupPersonal);

            MGroup groupBusiness = new MGroup();
            groupBusiness.Name = "Business";
            groupBusiness.GroupID = 4;
            _groupsList.Add(groupBusiness);
        }


        public string findGroupNameByID(int groupID)
        {
            if (groupID == 1) //special case for unassigned group, but not in xml
                return "Unassigned";

            foreach (MGroup group in _groupsList)
            {
                if (group.GroupID == groupID)
                {
                    return group.Name;
                }
            }
            return null;
        }

        public MType findTypeByName(string typeName)
        {
            foreach (MType type in _typesList)
            {
                if (type.Name == typeName)
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when no type has the id, just as findTypeByName does for names.
        /// </summary>
        public string findTypeNameByID(int typeID)
        {
            foreach (MType type in _typesList)
            {
                if (type.TypeID == typeID)
                {
                    return type.Name;
                }
            }

            return null;
        }


    }
}
