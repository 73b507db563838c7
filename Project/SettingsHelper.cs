/*
 * Exposes static calls that save or upgrade the shared ConfiguratorSettings.Default instance.
 */
using BriraRa.Project.Configuration;

namespace BriraRa.Project
{
    public static class SettingsHelper
    {
        /// <summary>
        /// Persists whatever values are currently set on the shared Default instance.
        /// </summary>
        public static void SaveDefaultSettings()
        {
            ConfiguratorSettings.Default.Save();
        }

        public static void UpgradeDefaultSettings()
        {
            ConfiguratorSettings.Default.Upgrade();
        }

    }        
}
