/*
 * The program's start: the application context opens the device configuration wizard, on the
 * configuration file named on the command line if there is one, in the language of the settings
 * (Default keeps the system's), and saves the settings at exit.
 */
using System;
using System.Windows.Forms;
using BriraRa.BraveTia;
using BriraRa.Common.Context;
using BriraRa.Common.Options;
using BriraRa.Common.Units;
using BriraRa.Controls.Options;

namespace BriraRa.DevicesConfigurator
{
    public class ConfiguratorAppContext : AppContextBase
    {
        private readonly string fileToOpen;

        public ConfiguratorAppContext(string fileToOpen)
        {
            this.fileToOpen = fileToOpen;
        }

        protected override Form CreateApplicationInitialForm()
        {
            return new DeviceConfigurationWizard(true, fileToOpen);
        }

        protected override FormOptionsBase CreateToolsOptionsForm()
        {
            return new FormOptions();
        }

        protected override void SaveSettings()
        {
            SettingsHelper.SaveDefaultSettings();
            Properties.Settings.Default.Save();
            UnitsSettings.Default.Save();
        }
    }

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SettingsHelper.UpgradeDefaultSettings();
            if (Properties.Settings.Default.Language != Options.Language.Default)
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language == Options.Language.French ? "fr" : "en");

            var context = new ConfiguratorAppContext(args.Length > 0 ? args[0] : null);
            context.Initialize();
            Application.Run(context);
        }
    }
}
