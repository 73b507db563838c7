/*
 * The MileTec client's user settings: the address of the web service (by default the MileTec server
 * on this machine) and the account last used, its password protected for the current user.
 */
using System.Configuration;

namespace BriraRa.MileTec.Client
{
    public sealed class MileTecClientSettings : ApplicationSettingsBase
    {
        private static readonly MileTecClientSettings defaultInstance = (MileTecClientSettings)Synchronized(new MileTecClientSettings());

        public static MileTecClientSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The web service used when the account names no server of its own; of the application's
        /// configuration, not saved with the user's settings (Mono would save its default as empty).
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8731/MileTec/ClientService.asmx")]
        public string DefaultServerAddress
        {
            get { return (string)this["DefaultServerAddress"]; }
            set { this["DefaultServerAddress"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ServerAddress
        {
            get { return (string)this["ServerAddress"]; }
            set { this["ServerAddress"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string User
        {
            get { return (string)this["User"]; }
            set { this["User"] = value; }
        }

        /// <summary>
        /// The password, encrypted for the current user and in base 64; empty when not remembered.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProtectedPassword
        {
            get { return (string)this["ProtectedPassword"]; }
            set { this["ProtectedPassword"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SavePassword
        {
            get { return (bool)this["SavePassword"]; }
            set { this["SavePassword"] = value; }
        }
    }
}
