/*
 * Saves or upgrades the pump-curve and wizard default settings in one call.
 * ApplicationSettingsBase Save persists the current values, and Upgrade carries forward previously
 * stored user values.
 */
using BriraRa.BraveTia.PumpCurvesUI;
using BriraRa.BraveTia.Configurator;
using BriraRa.Project.Configuration;

namespace BriraRa.BraveTia
{
    public static class SettingsHelper
    {
        public static void SaveDefaultSettings()
        {
            PumpCurvesSettings.Default.Save();
            TelveTiaSettings.Default.Save();
            ConfiguratorSettings.Default.Save();
        }

        public static void UpgradeDefaultSettings()
        {
            PumpCurvesSettings.Default.Upgrade();
            TelveTiaSettings.Default.Upgrade();
            ConfiguratorSettings.Default.Upgrade();
        }
    }
}
