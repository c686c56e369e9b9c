/*
 * Per-user application settings held in one shared instance. Each property is stored in the
 * settings base under a key equal to its own name.
 */
using System.Configuration;

namespace galmeRo.mBackup.Utilities
{
	public sealed class mSettings : ApplicationSettingsBase
	{
	    /// <summary>
	    /// This is created on the first access of Settings and reused on every later access.
	    /// </summary>
	    private static mSettings _Settings;
	
	    public static mSettings Settings
	    {
	        get
	        {
	            if ( _Settings == null ) {
	                _Settings = new mSettings();
	            }
	            return _Settings;
	        }
	    }
		
	    /// <summary>
	    /// Defaults apply until a user value is saved: CallUpgrade and ShowBonjourWarning start as
	    /// true, UseNoteAsLastField as false and PortNumber as 0.
	    /// </summary>
	    [UserScopedSettingAttribute()]
	    [global::System.Configuration.DefaultSettingValueAttribute("True")]
	    public bool CallUpgrade {
	        get {
	            // The key string must match the property name, or the settings base cannot find
	            // the setting.
	            return ((bool)(this["CallUpgrade"]));
	        }
	        set {
	            this["CallUpgrade"] = value;
	        }
	    }
		
	    [UserScopedSettingAttribute()]
	    [global::System.Configuration.DefaultSettingValueAttribute("True")]
	    public bool ShowBonjourWarning {
	        get {
	            return ((bool)(this["ShowBonjourWarning"]));
	        }
	        set {
	            this["ShowBonjourWarning"] = value;
	        }
	    }
		
	    [UserScopedSettingAttribute()]
	    [global::System.Configuration.DefaultSettingValueAttribute("False")]
	    public bool UseNoteAsLastField {
	        get {
	            return ((bool)(this["UseNoteAsLastField"]));
	        }
	        set {
	            this["UseNoteAsLastField"] = value;
	        }
	    }

	    [global::System.Configuration.UserScopedSettingAttribute()]
	    [global::System.Configuration.DefaultSettingValueAttribute("0")]
	    public int PortNumber
		{
	        get {
	            return ((int)(this["PortNumber"]));
	        }
	        set {
	            this["PortNumber"] = value;
	        }
		}
	}
}
