/*
 * Exposes one synchronized shared instance whose typed properties each read and write a
 * user-scoped value through the base indexer. Values load on first access and are written back
 * only when Save is called on that instance.
 */
using System.Configuration;

namespace BrivoRia.Core
{
    /// <summary>
    /// Settings shared by the parts of the program, kept by ApplicationSettingsBase in the user's
    /// user.config: the product database to connect to and the remembered login.
    /// UserPassword holds the protected password in Base64.
    /// </summary>
    public sealed class CommonSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that calls from several threads take a lock, and
        /// Default always returns this one wrapper.
        /// </summary>
        private static readonly CommonSettings defaultInstance = (CommonSettings)Synchronized(new CommonSettings());

        public static CommonSettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DataSource
        {
            // The indexer key must equal the property name, because ApplicationSettingsBase finds
            // each setting by that name; a mismatch throws SettingsPropertyNotFoundException.
            get { return (string)this["DataSource"]; }
            set { this["DataSource"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Catalog
        {
            get { return (string)this["Catalog"]; }
            set { this["Catalog"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DbUserId
        {
            get { return (string)this["DbUserId"]; }
            set { this["DbUserId"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DbPassword
        {
            get { return (string)this["DbPassword"]; }
            set { this["DbPassword"] = value; }
        }

        /// <summary>
        /// The default text "True" is converted to the bool true, so Windows authentication is on
        /// until it is set to false.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UseWindowsAuthentication
        {
            get { return (bool)this["UseWindowsAuthentication"]; }
            set { this["UseWindowsAuthentication"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserLogin
        {
            get { return (string)this["UserLogin"]; }
            set { this["UserLogin"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserPassword
        {
            // The value is stored and returned as text exactly as set; nothing here protects or
            // unprotects it.
            get { return (string)this["UserPassword"]; }
            set { this["UserPassword"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastSettingsPage
        {
            get { return (string)this["LastSettingsPage"]; }
            set { this["LastSettingsPage"] = value; }
        }
    }
}
