/*
 * Exercises BackupController against throwaway store directories: each test builds a controller on
 * a new temp path and calls Load, then acts, and often opens a second controller on the same path
 * to show what was written to disk. Load returns true when there is no store it can read, so a new
 * password must be asked for, and false once a store has been read. Device cribs are cut from
 * GetActiveCribString after SetBlowfishContext has set the password, and are then checked the way
 * a device request would be.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using BlowfishNET;
using galmeRo.mBackup.Controllers;
using galmeRo.mBackup.Model;
using Xunit;

namespace galmeRo.mBackup.Tests
{
    public class BackupControllerTests
    {
        /// <summary>
        /// Every call gives a new GUID-named directory, so no two tests share a store; the
        /// directory itself is not created here.
        /// </summary>
        internal static string NewStorePath()
        {
            return Path.Combine(Path.GetTempPath(), "mBackupTests", Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// Load's result is dropped here; tests that need to know whether a store was found call
        /// Load themselves.
        /// </summary>
        internal static BackupController OpenStore(string path)
        {
            BackupController controller = new BackupController(path);
            controller.Load();
            return controller;
        }

        // What the device sends: the first 80 hex digits of the active crib for its password.
        internal static string DeviceCrib(BackupController controller)
        {
            // Substring throws if the active crib string is shorter than 80 characters.
            return controller.GetActiveCribString().Substring(0, 80);
        }

        [Fact]
        public void PasswordIsSetCheckedAndKeptWithItsHint()
        {
            string path = NewStorePath();
            BackupController controller = new BackupController(path);
            // True on a fresh path, as nothing exists to load yet.
            Assert.True(controller.Load());
            controller.SetPassword("secret1", "my hint");

            BackupController reopened = new BackupController(path);
            // False, because the store written by SetPassword was read back.
            Assert.False(reopened.Load());
            Assert.True(reopened.HasPassword());
            Assert.Equal("my hint", reopened.GetHint());
            Assert.False(reopened.CheckPassword("secret2"));
            // An empty password fails once a real one is set.
            Assert.False(reopened.CheckPassword(""));
            Assert.True(reopened.CheckPassword("secret1"));

            // A store of another version loads nothing, so a new password is asked for.
            string otherPath = NewStorePath();
            Directory.CreateDirectory(otherPath);
            // The store file holds nothing but the integer 2 serialized with BinaryFormatter; Load
            // still reports true, as on a fresh path.
            using (FileStream stream = File.Create(Path.Combine(otherPath, "mBackup.db")))
                new BinaryFormatter().Serialize(stream, 2);
            Assert.True(new BackupController(otherPath).Load());
        }

        [Fact]
        public void EmptyPasswordLeavesTheStoreWithoutOne()
        {
            string path = NewStorePath();
            // SetPassword is called without Load first; the reopened controller's Load returns
            // false, so a store is still written for an empty password.
            new BackupController(path).SetPassword("", "");

            BackupController reopened = new BackupController(path);
            Assert.False(reopened.Load());
            Assert.False(reopened.HasPassword());
        }

        [Fact]
        public void LegacyCribIsUpgradedWhenItsPasswordIsChecked()
        {
            string path = NewStorePath();
            BackupController controller = new BackupController(path);
            // The false argument asks for the legacy Blowfish context, and the stored crib is a
            // fixed text encrypted with it.
            BlowfishECB legacy = controller.CreateBlowfishContextForPassword("secret1", false);
            byte[] plainText = Encoding.UTF8.GetBytes("Copyright (c) 2008 by garveRo Software   ");
            byte[] crib = new byte[plainText.Length];
            legacy.EncryptData(plainText, 0, crib, 0, plainText.Length);
            // The store is written straight through BackupDB, without SetPassword, so it holds
            // only the legacy crib and an empty hint.
            BackupDB db = new BackupDB(path);
            db.Crib = crib;
            db.Hint = "";
            db.Save();

            BackupController reopened = OpenStore(path);
            Assert.False(reopened.CheckPassword("secret2"));
            Assert.True(reopened.CheckPassword("secret1"));
            // Once the right password has checked, a device crib cut from the active crib passes,
            // and the password still checks afterwards.
            reopened.SetBlowfishContext("secret1");
            Assert.True(reopened.CheckAuthorizationWithCrib(DeviceCrib(reopened)));
            Assert.True(reopened.CheckPassword("secret1"));
        }

        [Fact]
        public void CribChecksWithAPassword()
        {
            BackupController controller = OpenStore(NewStorePath());
            controller.SetPassword("secret1", "");
            controller.SetBlowfishContext("secret1");
            string crib = DeviceCrib(controller);
            // Eighty zeros have the device crib's length but are not the store's crib.
            string wrongCrib = new string('0', 80);

            Assert.True(controller.CheckAuthorizationWithCrib(crib));
            Assert.True(controller.CheckExportWithCrib(crib));
            Assert.False(controller.CheckAuthorizationWithCrib(wrongCrib));
            Assert.False(controller.CheckExportWithCrib(wrongCrib));
            Assert.False(controller.CheckAuthorizationWithCrib(null));
            Assert.False(controller.CheckExportWithCrib(null));

            // A password is checked against the crib it is given, not the store's.
            controller.SetBlowfishContext("secret2");
            // The full active crib string for secret2, not cut to 80 digits.
            string otherCrib = controller.GetActiveCribString();
            Assert.True(controller.CheckPasswordForCrib("secret2", otherCrib));
            Assert.False(controller.CheckPasswordForCrib("secret1", otherCrib));
        }

        [Fact]
        public void CribChecksWithoutAPassword()
        {
            BackupController controller = OpenStore(NewStorePath());
            controller.SetPassword("", "");
            string deviceCrib = new string('0', 80);

            // Without a password a null crib passes both checks and any crib passes authorization,
            // but export refuses a crib that is given.
            Assert.True(controller.CheckAuthorizationWithCrib(null));
            Assert.True(controller.CheckExportWithCrib(null));
            Assert.True(controller.CheckAuthorizationWithCrib(deviceCrib));
            Assert.False(controller.CheckExportWithCrib(deviceCrib));
        }

        [Fact]
        public void BackupsAreSavedAndLoadedByANewController()
        {
            string path = NewStorePath();
            BackupController controller = OpenStore(path);
            controller.SetPassword("", "");
            int changes = 0;
            // ListChanged is counted to show that each AddItem raises it once.
            controller.BackupItemList.ListChanged += delegate { changes++; };
            DateTime date = new DateTime(2026, 12, 1, 10, 30, 0);
            controller.AddItem(new BackupItem(date, "first", "<plist>1</plist>"));
            controller.AddItem(new BackupItem(date.AddDays(1), "second", "<plist>2</plist>"));
            Assert.Equal(2, changes);

            // No explicit Save is made, so the reopened controller sees what AddItem itself wrote.
            BackupController reopened = OpenStore(path);
            Assert.Equal(2, reopened.BackupItemList.Count);
            Assert.Equal(date, reopened.GetItem(0).Date);
            Assert.Equal("first", reopened.GetItem(0).Description);
            Assert.Equal("<plist>2</plist>", reopened.GetItem(1).Data);
        }

        [Fact]
        public void BackupListSortsByTheClickedColumn()
        {
            BackupController controller = OpenStore(NewStorePath());
            controller.SetPassword("", "");
            controller.AddItem(new BackupItem(DateTime.Now, "b", ""));
            controller.AddItem(new BackupItem(DateTime.Now, "c", ""));
            controller.AddItem(new BackupItem(DateTime.Now, "a", ""));
            // Sorting goes through IBindingList, and GetItem then follows the sorted order.
            IBindingList list = controller.BackupItemList;
            PropertyDescriptor description = TypeDescriptor.GetProperties(typeof(BackupItem))["Description"];

            // Items went in as b, c, a; ascending gives a first and c last, descending gives c
            // first.
            list.ApplySort(description, ListSortDirection.Ascending);
            Assert.Equal("a", controller.GetItem(0).Description);
            Assert.Equal("c", controller.GetItem(2).Description);
            list.ApplySort(description, ListSortDirection.Descending);
            Assert.Equal("c", controller.GetItem(0).Description);
        }
    }
}
