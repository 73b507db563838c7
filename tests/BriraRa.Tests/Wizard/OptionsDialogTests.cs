/*
 * Drives the wizard through WizardDriver, opens the options dialog from one of its links, changes
 * one control on a tab, and then checks two things: the persisted settings object
 * (ConfiguratorSettings, UnitsSettings or the assembly's Settings) and the wizard's live state.
 * Options installs a temporary Answer callback that acts only on FormOptions, then puts back a
 * plain "OK" answer. It must therefore be called while the wizard shows a page carrying the link.
 * Tests that write shared static settings restore or reset them in finally, so a failing assertion
 * does not leak a changed setting. The last test checks the inspector form opened by a debug-only
 * link.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using BriraRa.BraveTia.Configurator;
using BriraRa.Common.Commands;
using BriraRa.Common.Context;
using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using BriraRa.Controls.Options;
using BriraRa.DevicesConfigurator;
using BriraRa.DevicesConfigurator.Options;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace BriraRa.Tests.Wizard
{
    /// <summary>
    /// The options dialog opened by the wizard's Options and Units links, what it changes reaching the
    /// wizard, and the inspector behind the debugging command.
    /// </summary>
    public class OptionsDialogTests
    {
        /// <summary>Follows a link of the wizard to the options dialog, selects the tab (null: the one it opens on),
        /// lets fill set its controls and closes it with OK; returns the tab it opened on.</summary>
        private static string Options(WizardDriver driver, string link, string tab, Action<Form> fill)
        {
            // opened stays null until the first FormOptions is answered. The ?? on the next line
            // keeps the first tab seen when the callback runs more than once, as it does when the
            // dialog is shown again after a refused OK.
            string opened = null;
            driver.Answer = form =>
            {
                var options = form as FormOptions;
                if (options != null)
                {
                    opened = opened ?? options.SelectedTab;
                    // A null tab means staying on the tab the dialog opened on, which is how the
                    // language and units tests learn the starting tab.
                    options.SelectedTab = tab ?? opened;
                    // Lets the tab change be processed before fill looks up controls on the newly
                    // selected tab.
                    Application.DoEvents();
                    fill(options);
                }
                // Every form, whether it is the options dialog or not, is answered with "OK".
                return "OK";
            };
            driver.Follow(link);
            // Put back so later dialogs in the test neither run fill again nor overwrite opened.
            driver.Answer = form => "OK";
            return opened;
        }

        /// <summary>
        /// With the switch off, ReportOptionsPage must be missing from the pages passed between
        /// GeneralInfo and SelectFolder.
        /// </summary>
        [Theory]
        [InlineData(false, "GeneralInfo SelectFolder")]
        [InlineData(true, "GeneralInfo ReportOptionsPage SelectFolder")]
        public void TheReportsPageSwitchOfTheConfiguratorTabShowsOrSkipsTheReportOptions(bool reportsPage, string pages)
        {
            // Starts from the opposite value, so the assertion below proves the checkbox reached
            // the setting rather than finding it already set.
            ConfiguratorSettings.Default.ReportsPage = !reportsPage;
            var shown = new List<string>();
            try
            {
                using (var driver = new WizardDriver())
                {
                    Options(driver, "linkLabelOptions", "Configurator", form => WizardDriver.Find<CheckBox>(form, "checkBoxReportsPage").Checked = reportsPage);
                    Assert.Equal(reportsPage, ConfiguratorSettings.Default.ReportsPage);

                    driver.Identify(ProductId.EE400, 150123);
                    driver.Get<TextBox>("textBoxDeviceName").Text = "North";
                    // Records the type name of every page passed on the way to CompletePage, in
                    // order.
                    driver.NextUpTo<CompletePage>(WizardDriver.NewFolder(), page => shown.Add(page.GetType().Name));
                }
                Assert.Equal(pages, string.Join(" ", shown));
            }
            finally
            {
                // Restored to true whatever value the case ran with.
                ConfiguratorSettings.Default.ReportsPage = true;
            }
        }

        /// <summary>
        /// Default and Strict both expect StrictDeviceConfigurationValidation, so those rows start
        /// from Confirm to make a change visible; the Confirm and Log rows start from Default.
        /// </summary>
        [Theory]
        [InlineData(DeviceConfigurationValidationMode.Confirm, "radioButtonValidationDefault", DeviceConfigurationValidationMode.Default, "StrictDeviceConfigurationValidation")]
        [InlineData(DeviceConfigurationValidationMode.Confirm, "radioButtonValidationStrict", DeviceConfigurationValidationMode.Strict, "StrictDeviceConfigurationValidation")]
        [InlineData(DeviceConfigurationValidationMode.Default, "radioButtonValidationConfirm", DeviceConfigurationValidationMode.Confirm, "ConfirmDeviceConfiguration")]
        [InlineData(DeviceConfigurationValidationMode.Default, "radioButtonValidationLog", DeviceConfigurationValidationMode.Log, "LogDeviceConfiguration")]
        public void TheValidationModeChosenOnTheConfiguratorTabGivesTheWizardItsValidation(DeviceConfigurationValidationMode before, string radioButton, DeviceConfigurationValidationMode mode, string validation)
        {
            ConfiguratorSettings.Default.ValidationMode = before;
            try
            {
                // the Log choice is open only with the debugging commands
                using (var driver = new WizardDriver(appContext: mode == DeviceConfigurationValidationMode.Log ? new CommandsContext(CommandGroups.Debug) : null))
                {
                    // The callback must differ before the dialog, so that the later equality
                    // proves the change reached the running wizard's configuration.
                    Assert.NotEqual(validation, driver.Wizard.Configuration.ValidationCallback.GetType().Name);

                    Options(driver, "linkLabelOptions", "Configurator", form => WizardDriver.Find<RadioButton>(form, radioButton).Checked = true);

                    Assert.Equal(mode, ConfiguratorSettings.Default.ValidationMode);
                    Assert.Equal(validation, driver.Wizard.Configuration.ValidationCallback.GetType().Name);
                }
            }
            finally
            {
                ConfiguratorSettings.Default.ValidationMode = DeviceConfigurationValidationMode.Default;
            }
        }

        [Fact]
        public void AValidationModeTheTabDoesNotOfferIsAskedForBeforeTheChangesApply()
        {
            // A mode with no radio button on the tab; the wizard still maps it to
            // ConfirmDeviceConfiguration, as the first assertion shows.
            ConfiguratorSettings.Default.ValidationMode = DeviceConfigurationValidationMode.WithUserConfirmationNotAllowCancelOpening;
            bool obsoleteSensors = ConfiguratorSettings.Default.ObsoleteSensors;
            try
            {
                using (var driver = new WizardDriver())
                {
                    Assert.Equal("ConfirmDeviceConfiguration", driver.Wizard.Configuration.ValidationCallback.GetType().Name);
                    int shown = 0;

                    Options(driver, "linkLabelOptions", "Configurator", form =>
                    {
                        // The first pass changes only an unrelated checkbox and leaves no
                        // validation button chosen, so OK is refused with a message and the dialog
                        // comes back; the second pass picks Strict.
                        if (shown++ == 0)
                            WizardDriver.Find<CheckBox>(form, "checkBoxObsoleteSensors").Checked = !obsoleteSensors;
                        else
                            WizardDriver.Find<RadioButton>(form, "radioButtonValidationStrict").Checked = true;
                    });

                    // The messages come in order: the dialog, the refusal text, the dialog again.
                    Assert.Equal(new[] { "FormOptions", "You must select a validation mode.", "FormOptions" }, driver.Messages);
                    // The checkbox change made before the refusal is kept and applied together
                    // with Strict.
                    Assert.Equal(!obsoleteSensors, ConfiguratorSettings.Default.ObsoleteSensors);
                    Assert.Equal(DeviceConfigurationValidationMode.Strict, ConfiguratorSettings.Default.ValidationMode);
                    Assert.Equal("StrictDeviceConfigurationValidation", driver.Wizard.Configuration.ValidationCallback.GetType().Name);
                }
            }
            finally
            {
                ConfiguratorSettings.Default.ValidationMode = DeviceConfigurationValidationMode.Default;
                ConfiguratorSettings.Default.ObsoleteSensors = obsoleteSensors;
            }
        }

        [Fact]
        public void TheLanguageChosenOnTheGeneralTabIsSavedAtTheProgramsExit()
        {
            // The settings class is reached by reflection, through GeneralPanel's assembly, its
            // full type name and its static Default property.
            var settings = (ApplicationSettingsBase)typeof(GeneralPanel).Assembly
                .GetType("BriraRa.DevicesConfigurator.Properties.Settings").GetProperty("Default").GetValue(null);
            try
            {
                using (var driver = new WizardDriver())
                {
                    string tab = Options(driver, "linkLabelOptions", null, form => WizardDriver.Find<RadioButton>(form, "radioButtonFrench").Checked = true);
                    Assert.Equal("General", tab);
                }
                // The choice is already in the in-memory settings as soon as the dialog closes.
                Assert.Equal(Language.French, settings["Language"]);

                AppContextBase.Default.ExitApplicationIfAllFormsClosed();
                // Reload rereads the stored values and drops unsaved in-memory ones, so French
                // surviving it shows that the exit path saved it.
                settings.Reload();

                Assert.Equal(Language.French, settings["Language"]);
            }
            finally
            {
                // Reset puts the stored settings back to their defaults.
                settings.Reset();
            }
        }

        [Fact]
        public void TheUnitedStatesUnitsShowTheOpenHardwarePagesLevelRangeInFeet()
        {
            try
            {
                using (var driver = new WizardDriver())
                {
                    driver.Identify(ProductId.OverflowMeter, 153123);
                    driver.Get<TextBox>("textBoxDeviceName").Text = "North";
                    driver.NextUpTo<HardwareIO>(null);
                    // Reads the Range cell of the one grid row whose Function is "<level>"; Single
                    // throws if no row or several rows match.
                    Func<string> levelRange = () => driver.Get<UltraGrid>("gridIO").Rows.Cast<UltraGridRow>()
                        .Single(row => row.Cells["Function"].Text == "<level>").Cells["Range"].Text;
                    Assert.Equal("2.00 to 0.12 m", levelRange());

                    // The Units link opens the dialog on the Units tab (checked below), so no tab
                    // is selected; fill follows the United States link there.
                    string tab = Options(driver, "linkLabelUnits", null, form => WizardDriver.Follow(WizardDriver.Find<LinkLabel>(form, "linkLabelUnitedStates")));
                    // The grid may refresh after the dialog closes, so messages are pumped until
                    // the range is shown in feet.
                    driver.PumpUntil(() => levelRange().EndsWith(" ft"));

                    Assert.Equal("Units", tab);
                    Assert.Equal(LengthUnit.Feet, UnitsSettings.Default.UnitLength);
                    // Worked: 2.00 m / 0.3048 ≈ 6.56 ft and 0.12 m / 0.3048 ≈ 0.39 ft.
                    Assert.Equal("6.56 to 0.39 ft", levelRange());
                }
            }
            finally
            {
                // Resets the unit choices, including the length unit changed to feet.
                UnitsSettings.Default.Reset();
            }
        }

        [Fact]
        public void TheInspectorBehindTheDebuggingCommandShowsTheConfigurationsProperties()
        {
            using (var driver = new WizardDriver(appContext: new CommandsContext(CommandGroups.Debug)))
            {
                driver.Identify(ProductId.EE400, 150123);

                driver.Follow("linkLabelInspector");

                // Single requires exactly one inspector among the open forms.
                var inspector = Application.OpenForms.OfType<WizardInspectorForm>().Single();
                var grid = WizardDriver.Find<PropertyGrid>(inspector, "propertyGrid");
                Assert.Same(driver.Wizard.Configuration, grid.SelectedObject);
                // Walks up from the selected item to the grid's root. The root's children are read
                // as categories and their children as properties, so a grid shown without
                // categories would not match.
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null)
                    root = root.Parent;
                var properties = root.GridItems.Cast<GridItem>().SelectMany(category => category.GridItems.Cast<GridItem>());
                // Serial is the number passed to Identify.
                Assert.Equal(150123, properties.Single(item => item.Label == "Serial").Value);
            }
        }
    }
}
