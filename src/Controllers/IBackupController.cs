/*
 * Declares the contract for a backup controller: a bindable list of backup items with adding and
 * indexed lookup, loading and saving, starting and stopping Bonjour over a socket, and handling of
 * passwords, hints, cribs and Blowfish ECB contexts.
 */
using System.ComponentModel;

using Deusty.Net;
using BlowfishNET;

using galmeRo.mBackup.Model;
using galmeRo.mBackup.Conversion;

namespace galmeRo.mBackup.Controllers
{
	public interface IBackupController
	{
		/// <summary>
		/// A BindingList raises change notifications, so views bound to it update when items are
		/// added.
		/// </summary>
		BindingList<BackupItem> BackupItemList { get; }
		
		bool Load();
		void Save();
		
		void StartBonjour(AsyncSocket socket);
		void StopBonjour();
		
		void AddItem(BackupItem item);
		BackupItem GetItem(int index);

		bool CheckAuthorizationWithCrib(string cribString);
		bool CheckExportWithCrib(string cribString);
		
		bool CheckCrib(byte[] crib);
		
		bool  HasPassword();
		bool  CheckPassword(string password);
		bool  CheckPasswordForCrib(string password, string crib);
		string GetHint();
		void  SetPassword(string password, string hint);
				
		string GetActiveCribString();
		
		void SetBlowfishContext(string password);
		BlowfishECB CreateBlowfishContextForPassword(string password, bool useSha256);
		BlowfishECB BlowFishContext();
	}
}
