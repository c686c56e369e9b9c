/*
 * Holds the backup item list, the backup store and the password state, and controls access by
 * comparing cribs, where a crib is a fixed text encrypted with Blowfish under a key derived from a
 * password. CreateCrib builds a crib from a password, keyed either with the raw UTF-8 bytes or
 * with their SHA-256 digest, and CheckCrib compares it with the crib kept in BackupDB. When a
 * password still matches the raw-key form, a successful check moves it to the SHA-256 form. A
 * separate session key in _blowFishCntx, set by SetBlowfishContext, produces the active crib
 * string as hex. BonjourController is started with the listening socket's port and stopped on
 * request.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using galmeRo.mBackup.Model;
using BlowfishNET;
using Deusty.Net;
using NetService = ZeroconfService.NetService;
using System.Net.NetworkInformation;
using galmeRo.mBackup.Utilities;

namespace galmeRo.mBackup.Controllers
{
    public class BackupController : IBackupController
    {
        /// <summary>
        /// Every crib is the Blowfish encryption of this text, so changing it makes every stored
        /// crib stop matching newly created ones.
        /// </summary>
        private const string kPasswordCopyRightString = "Copyright (c) 2008 by garveRo Software   ";
        private readonly SortableBindingList<BackupItem> _backupItemList;
        private readonly BonjourController _bonjourController;
        private readonly BackupDB _backupDB;
        /// <summary>
        /// Session key set by SetBlowfishContext; it stays null until then or after an empty
        /// password, and while null GetActiveCribString returns an empty string.
        /// </summary>
        private BlowfishECB _blowFishCntx;

        public BackupController(string appDataPath)
        {
            _backupDB = new BackupDB(appDataPath);
            _backupItemList = new SortableBindingList<BackupItem>(_backupDB.BackupItemList);
            _bonjourController = new BonjourController();
            _blowFishCntx = null;  //Blowfish context should be set before it is used in saving
        }

        public BindingList<BackupItem> BackupItemList
        {
            get { return _backupItemList; }
        }

        #region Load/save

        //Returns true if file needs a password
        public bool Load()
        {
            return _backupDB.Load();
        }

        public void Save()
        {
            _backupDB.Save();
        }

        //Bonjour
        public void StartBonjour(AsyncSocket socket)
        {
            // Advertises the port the given socket is bound to; socket must not be null.
            _bonjourController.Start(socket.LocalPort);
        }


        public void StopBonjour()
        {
            DebugLogging.LogMessage("Starting Bonjour");
            _bonjourController.Stop();
        }

        #endregion

        #region Item add/retrieve

        public void AddItem(BackupItem item)
        {
            _backupItemList.Add(item);
            // Each addition is written to the store straight away.
            _backupDB.Save();
        }

        //return reference for editing singleton (changed is observed)
        public BackupItem GetItem(int index)
        {
            // Returns the list's own object, so edits to it show in the list; an index outside the
            // list throws ArgumentOutOfRangeException.
            return _backupItemList[index];
        }

        #endregion

        #region Authentication

        /// <summary>
        /// With no stored password any crib, even null, is accepted. Otherwise the crib must be
        /// exactly 80 hex characters, that is 40 bytes, which CheckCrib then compares with the
        /// stored crib.
        /// </summary>
        public bool CheckAuthorizationWithCrib(string cribString)
        {
            DebugLogging.LogMessage("Checking authorization");
            //Get the crib string
            if (!HasPassword())
                return true;
            if (cribString == null || cribString.Length != 80)
                return false;
            
            //Convert string to byte array.
            byte[] inCrib = DataConversion.ReadHexData(cribString);
            return CheckCrib(inCrib);
        }

        /// <summary>
        /// Unlike CheckAuthorizationWithCrib, a store without a password does not accept
        /// everything: an 80-character crib is refused, and other input goes to CheckCrib, which
        /// against an empty stored crib succeeds only when the decoded crib is empty.
        /// </summary>
        public bool CheckExportWithCrib(string cribString)
        {
            if (HasPassword())
                if (cribString == null || cribString.Length != 80)
                    return false;
            if (!HasPassword() && cribString != null && cribString.Length == 80)
                return false;

            byte[] inCrib = DataConversion.ReadHexData(cribString);
            return CheckCrib(inCrib);
        }

        public bool CheckCrib(byte[] thisCrib)
        {
            return CheckCrib(thisCrib, _backupDB.Crib);
        }

        //Checks a crib against another crib that stands for the password, such as the store's
        private bool CheckCrib(byte[] thisCrib, byte[] fileCrib)
        {
            DebugLogging.LogMessage("Checking crib");
            // A null crib counts as length 0, so the length checks below never read it.
            int cribLength = (thisCrib == null) ? 0 : thisCrib.Length;
            // A missing or empty reference crib means no password, so only a null or empty crib
            // matches it.
            if (fileCrib == null || fileCrib.Length == 0)
                return cribLength == 0;

            //The crib must cover every whole Blowfish block (8 bytes) of the stored crib
            int minLength = fileCrib.Length - (fileCrib.Length % BlowfishECB.BLOCK_SIZE);
            // Accepted lengths run from the whole-block part up to the full reference. For
            // example, a 41-byte reference gives minLength 41 - 1 = 40, so only 40 or 41 bytes
            // pass, and an 80-character hex crib supplies 40.
            if (cribLength == 0 || cribLength < minLength || cribLength > fileCrib.Length)
                return false;

            // Only the first cribLength bytes are compared, so bytes of the reference beyond that
            // length are not checked.
            for (int index = 0; index < thisCrib.Length; index++)
            {
                if (thisCrib[index] != fileCrib[index])
                {
                    return false;
                }
            }
            return true;
        }

        public bool HasPassword()
        {
            return (_backupDB.Crib != null && _backupDB.Crib.Length > 0);
        }

        /// <summary>
        /// The raw-key crib is tried first. On a match, the stored crib is replaced in memory by
        /// the SHA-256 form of the same password, with no Save here, so later checks of this
        /// password take the SHA-256 branch.
        /// </summary>
        public bool CheckPassword(string password)
        {
            if (password == null || password.Length == 0)
                return false;

            //Build crib without using SHA256 for legacy password check

            byte[] thisCrib = CreateCrib(password, false);
            if (CheckCrib(thisCrib))
            {
                _backupDB.Crib = CreateCrib(password, true);
                return true;
            }

            //Build crib using SHA256
            thisCrib = CreateCrib(password, true);
            return CheckCrib(thisCrib);
        }

        /// <summary>
        /// Runs the same two-step check as CheckPassword, but against a crib given as hex. The
        /// arguments are swapped so that the password's crib is the reference whose whole-block
        /// length bounds the given crib. Nothing is stored on either match.
        /// </summary>
        public bool CheckPasswordForCrib(string password, string crib)
        {
            if (password == null || password.Length == 0)
                return false;

            byte[] otherCrib = DataConversion.ReadHexData(crib);
            //Build crib without using SHA256 for legacy password check
            byte[] thisCrib = CreateCrib(password, false);
            if (CheckCrib(otherCrib, thisCrib))
            {
                thisCrib = CreateCrib(password, true);
                return true;
            }

            //Build crib using SHA256
            thisCrib = CreateCrib(password, true);
            return CheckCrib(otherCrib, thisCrib);
        }

        public string GetHint()
        {
            return _backupDB.Hint;
        }

        /// <summary>
        /// password must not be null, because CreateCrib reads its Length. An empty password yields
        /// an empty crib, so HasPassword becomes false after this save.
        /// </summary>
        public void SetPassword(string password, string hint)
        {
            _backupDB.Crib = this.CreateCrib(password, true);
            _backupDB.Hint = hint;
            _backupDB.Save();
        }

        /// <summary>
        /// Returns an empty array for an empty password. Otherwise the constant is encrypted with a
        /// key made of either the raw UTF-8 password bytes or their 32-byte SHA-256 digest. The two
        /// keys give different cribs for the same password, which is why the checks try both.
        /// </summary>
        private byte[] CreateCrib(string password, bool useSha256)
        {
            byte[] crib = new byte[0];
            if (password.Length > 0)
            {
                DebugLogging.LogMessage("Doing blowfish encryption");
                //Convert string to byte array
                byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
                byte[] cribBytes = Encoding.UTF8.GetBytes(kPasswordCopyRightString);

                byte[] passwordKey = passwordBytes;

                if (useSha256)
                {
                    passwordKey = doSha256(passwordBytes);
                }
                BlowfishECB fishContext = new BlowfishECB(passwordKey, 0, passwordKey.Length);
                //encrypt with blowfish
                crib = new byte[cribBytes.Length];
                Array.Clear(crib, 0, crib.Length);
                DebugLogging.LogMessage("Encrypting data");
                fishContext.EncryptData(cribBytes, 0, crib, 0, cribBytes.Length);
                // This context serves only the one encryption above and is discarded afterwards.
                fishContext.Invalidate();
                DebugLogging.LogMessage("Data encrypted");
            }
            return crib;
        }

        /// <summary>
        /// Encrypts the same constant under the session key and renders the result as hex. Because
        /// SetBlowfishContext also uses the SHA-256 key, the result matches CreateCrib(password,
        /// true) for the same password.
        /// </summary>
        public string GetActiveCribString()
        {
            string encryptedCribString = "";
            if (this._blowFishCntx != null)
            {
                byte[] plainText = Encoding.UTF8.GetBytes(kPasswordCopyRightString);
                DebugLogging.LogMessage("Getting active crib string");

                byte[] cribBytes = new byte[plainText.Length];
                Array.Clear(cribBytes, 0, cribBytes.Length);
                _blowFishCntx.EncryptData(plainText, 0, cribBytes, 0, plainText.Length);

                //Convert to string.
                DebugLogging.LogMessage("Converting hex data to a string");
                encryptedCribString = DataConversion.HexDataToString(cribBytes);
                DebugLogging.LogMessage("Done hex data to a string");
            }
            return encryptedCribString;
        }

        //Set the blow fish context from the password
        public void SetBlowfishContext(string password)
        {
            // The old key is dropped first, so an empty password leaves no session key instead of
            // the previous one; password must not be null.
            _blowFishCntx = null;

            if (password.Length > 0)
            {
                DebugLogging.LogMessage("Setting blowfish context");

                byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
                //Create a new key using SHA256
                byte[] passwordKey = doSha256(passwordBytes);
                _blowFishCntx = new BlowfishECB(passwordKey, 0, passwordKey.Length);

                DebugLogging.LogMessage("blogfish context set");
            }
        }

        //Create the new blow fish context vs. updating singleton context (used for export and should be used where context on import)
        public BlowfishECB CreateBlowfishContextForPassword(string password, bool useSha256)
        {
            // Returns null for an empty password. Unlike SetBlowfishContext, it leaves
            // _blowFishCntx untouched and lets the caller choose the raw or the SHA-256 key.
            BlowfishECB blowFishCntx = null;

            if (password.Length > 0)
            {
                //Create new key using SHA256
                byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
                byte[] passwordKey = passwordBytes;
                if (useSha256)
                {
                    passwordKey = doSha256(passwordBytes);
                }
                blowFishCntx = new BlowfishECB(passwordKey, 0, passwordKey.Length);
            }
            return blowFishCntx;
        }


        //Uses the provided sha256 implementation
        public static byte[] doSha256(byte[] inputBuffer)
        {
            // Creates a new SHA256Managed on every call; the 32-byte digest serves as the Blowfish
            // key.
            SHA256 mySHA256 = new SHA256Managed();

            return mySHA256.ComputeHash(inputBuffer);
        }

        public BlowfishECB BlowFishContext()
        { return _blowFishCntx; }

        #endregion
    }
}
