/*
 * Walks the wizard through the lift station, power meter, external battery, communication and IP
 * address pages, and checks both what is saved and what a page refuses. Set gives a named control
 * focus before changing it, and Choose and SetTime build on Set for combo boxes and time pickers.
 * CreateLiftStation runs the whole wizard for a ProductId.VolucalcRT device up to Finish. It
 * applies the caller's callback to every page, adds a flow for each single pump, and returns the
 * one file written. Refused<T> takes a new configuration to page T, applies a change and presses
 * Next, then expects exactly one message with the page kept. Shared settings switched on for a
 * test are switched off again in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using BriraRa.BraveTia.Configurator;
using BriraRa.Common.Commands;
using BriraRa.DevicesConfigurator;
using BriraRa.DevicesConfigurator.TelveTia.Wizard;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using Infragistics.Win.UltraWinGrid;
using Wizard.UI;
using Xunit;

namespace BriraRa.Tests.Wizard
{
    public class LiftStationAndCommunicationPagesTests
    {
        private const int LiftStationSerial = 246123;   // a VolucalcRT of 2024, with the RS485 port of the power modules

        /// <summary>
        /// Focuses the control before calling the change, so the edit is made on the focused
        /// control, as a user's edit would be.
        /// </summary>
        private static void Set<T>(WizardPage page, string name, Action<T> change) where T : Control
        {
            var control = WizardDriver.Find<T>(page, name);
            control.Focus();
            change(control);
        }

        private static void Choose(WizardPage page, string comboName, string text)
        {
            // Selects the item whose ToString matches the text exactly; Single throws when no item
            // or several items match.
            Set<ComboBox>(page, comboName, c => c.SelectedItem = c.Items.Cast<object>().Single(i => i.ToString() == text));
        }

        private static void SetTime(WizardPage page, string pickerName, TimeSpan time)
        {
            // Builds a DateTime on the picker's minimum date whose time of day is the wanted span.
            // For example, two hours gives midnight of MinDate plus 2:00, which keeps the value
            // inside the picker's allowed range.
            Set<DateTimePicker>(page, pickerName, p => p.Value = p.MinDate.Date + time);
        }

        /// <summary>Makes a VolucalcRT through the wizard, filling its pages and a flow for each single pump; returns its file.</summary>
        private static string CreateLiftStation(Action<WizardPage> fill)
        {
            // A fresh folder is used so that the one file written at Finish can be found as its
            // only file.
            string folder = WizardDriver.NewFolder();
            using (var driver = new WizardDriver())
            {
                driver.Identify(ProductId.VolucalcRT, LiftStationSerial);
                // The same callback runs on every page up to CompletePage. The caller's fill runs
                // first, then the flow grid is filled if the page is CombinationsFlowsPage.
                driver.NextUpTo<CompletePage>(folder, page =>
                {
                    fill(page);
                    // A row whose Pumps text contains " and " stands for a combination of pumps,
                    // so only the rows for single pumps get the flow of 10.0.
                    if (page is CombinationsFlowsPage)
                        foreach (UltraGridRow row in WizardDriver.Find<UltraGrid>(page, "gridFlow").Rows.Where(r => !r.Cells["Pumps"].Text.Contains(" and ")))
                            WizardDriver.SetCell(row, "Flow", 10.0);
                });
                driver.Wizard.PressButton(WizardButtons.Finish);
                // Single throws if Finish wrote no file or more than one.
                return Directory.GetFiles(folder).Single();
            }
        }

        private static void TwoPumpsWithPowerModules(WizardPage page)
        {
            // Only the main lift station page is changed, so this method can be passed as a
            // callback for every page.
            if (!(page is LiftStationMainPage)) return;
            Set<NumericUpDown>(page, "numericUpDownPumps", n => n.Value = 2);
            Set<CheckBox>(page, "checkBoxPowerModules", c => c.Checked = true);
        }

        [Fact]
        public void PumpsAndElectricityOfALiftStationAreSavedAndShownAgain()
        {
            string fileName;
            ConfiguratorSettings.Default.MeasuredFunctions = true; // for the volume out input of an external flow
            // The setting is switched off in the finally block even if the wizard fails, so other
            // tests see the default.
            try
            {
                fileName = CreateLiftStation(page =>
                {
                    if (page is HardwareIO)
                    {
                        var grid = WizardDriver.Find<UltraGrid>(page, "gridIO");
                        // Row 15 of the IO grid gets the "<volume out>" function, which the
                        // external flow chosen below uses.
                        WizardDriver.Pick(grid, grid.Rows[15], "Function", "<volume out>");
                    }
                    // The steps below run only on the main lift station page.
                    if (!(page is LiftStationMainPage)) return;
                    Set<NumericUpDown>(page, "numericUpDownPumps", n => n.Value = 3);
                    Set<RadioButton>(page, "radioButtonExternalFlow", r => r.Checked = true);
                    Set<NumericUpDown>(page, "numericUpDownVoltage", n => n.Value = 480);
                    Set<CheckBox>(page, "checkBoxDelta", c => c.Checked = true);
                    Set<NumericUpDown>(page, "numericUpDownPowerFactor", n => n.Value = 0.85M);
                    Set<NumericUpDown>(page, "numericUpDownCost", n => n.Value = 0.12M);
                    Choose(page, "comboBoxMonetarySymbol", "€");
                    Set<CheckBox>(page, "checkBoxGreenhouseGas", c => c.Checked = true);
                    Set<NumericUpDown>(page, "numericUpDownGreenhouseGas", n => n.Value = 400);
                });
            }
            finally
            {
                ConfiguratorSettings.Default.MeasuredFunctions = false;
            }

            DeviceConfiguration saved = WizardDriver.Load(fileName);
            VolucalcConfiguration volucalc = saved.VolucalcConfiguration;
            Assert.Equal(3, saved.SelectedProduct.ElectricityAndPumpInfo.Pumps);
            Assert.Equal(FlowAlgorithm.External, volucalc.MainAlgorithm);
            Assert.Equal(480, volucalc.AverageVoltage, 3);
            // Ticking the delta check box is saved as IsWyeVoltage being false.
            Assert.False(volucalc.IsWyeVoltage);
            Assert.Equal(0.85, volucalc.PowerFactor, 3);
            Assert.Equal(0.12, volucalc.CostPerkWh, 3);
            Assert.Equal('€', volucalc.MoneySymbol);
            // The greenhouse gas figure of 400 typed on the page is saved multiplied by 1000, as
            // 400000.
            Assert.Equal(400000, volucalc.GreenhouseGasPerkWh.Value, 3);

            // The saved file is reopened, with every question answered Yes, to check that the page
            // shows the values again.
            using (var driver = new WizardDriver(fileName, form => "Yes"))
            {
                driver.WaitFor<GeneralInfo>();
                // The file's own folder is passed to any page on the way that asks for a folder.
                driver.NextUpTo<LiftStationMainPage>(Path.GetDirectoryName(fileName));
                Assert.Equal(3, driver.Get<NumericUpDown>("numericUpDownPumps").Value);
                Assert.True(driver.Get<RadioButton>("radioButtonExternalFlow").Checked);
                Assert.Equal("€", driver.Get<ComboBox>("comboBoxMonetarySymbol").Text);
            }
        }

        [Fact]
        public void APerPumpCurrentReadingGivesWayToTheGlobalOneWhileThreeVariableSpeedPumpsAllowNoOther()
        {
            using (var driver = new WizardDriver())
            {
                driver.Identify(ProductId.VolucalcVS, 159123);
                // No folder is needed to reach the main page here, so null is passed.
                driver.NextUpTo<LiftStationMainPage>(null);
                WizardPage page = driver.Page;
                var pumps = WizardDriver.Find<PumpsPanel>(page, "pumpsPanel");
                Set<NumericUpDown>(page, "numericUpDownPumps", n => n.Value = 2);
                Choose(page, "comboBoxVariableSpeedType", "Variable speed");
                Set<CheckBox>(page, "checkBoxReadVarialeSpeedCurrent", c => c.Checked = true);
                Set<RadioButton>(page, "radioButtonCurrentPerPump", r => r.Checked = true);
                // With two variable-speed pumps whose current is read, measuring current per pump
                // is allowed.
                Assert.Equal(PumpMeasureMode.PerPump, pumps.PumpCurrentMeasureMode);

                // Raising the pump count to three must switch the mode to Global and check the
                // global radio button.
                Set<NumericUpDown>(page, "numericUpDownPumps", n => n.Value = 3);
                Assert.Equal(PumpMeasureMode.Global, pumps.PumpCurrentMeasureMode);
                Assert.True(driver.Get<RadioButton>("radioButtonCurrentGlobal").Checked);

                // Going back to two pumps must restore the per-pump mode chosen before.
                Set<NumericUpDown>(page, "numericUpDownPumps", n => n.Value = 2);
                Assert.Equal(PumpMeasureMode.PerPump, pumps.PumpCurrentMeasureMode);
            }
        }

        [Fact]
        public void TwoPowerMetersAreSavedWithTheirCurrentTransformersAndBridge()
        {
            string fileName = CreateLiftStation(page =>
            {
                TwoPumpsWithPowerModules(page);
                // TwoPumpsWithPowerModules sets up the main page, and the steps below run only on
                // the power meter setup page.
                if (!(page is WattNodeSetup)) return;
                Choose(page, "comboBoxPump1", "MLHACT250");
                Choose(page, "comboBoxPump2", "Custom sensor");
                // The custom sensor gets its current transformer size from this field, 400, while
                // the named sensor on pump 1 is saved as 250.
                Set<NumericUpDown>(page, "numericUpDownPump2", n => n.Value = 400);
                Set<CheckBox>(page, "checkBoxUsesTCPBridge", c => c.Checked = true);
                Set<TextBox>(page, "ipAddressTCPBridge", t => t.Text = "192.168.8.20");
            });

            ModbusConfiguration modbus = WizardDriver.Load(fileName).ModbusConfiguration;
            Assert.Equal(PumpMeasureMode.PerPump, modbus.PowerMeasureMode);
            Assert.Equal(2, modbus.PumpCount);
            // Pump power modules are fetched by pump number, 1 and 2, matching the combo boxes for
            // pump 1 and pump 2.
            Assert.Equal(250, modbus.GetPumpPowerModule(1).CurrentTransformerSize);
            Assert.Equal(400, modbus.GetPumpPowerModule(2).CurrentTransformerSize);
            // Ticking the TCP bridge is saved as the SerialTCP client mode, with the bridge
            // address parsed from the text typed.
            Assert.Equal(ModbusClientMode.SerialTCP, modbus.ClientMode);
            Assert.Equal(IPAddress.Parse("192.168.8.20"), modbus.SerialTCPBridgeIP);
        }

        /// <summary>
        /// Goes to the page of type T filling the pages on the way, changes it, and checks that Next shows the
        /// page's message and keeps the page (a question is answered No).
        /// </summary>
        private static void Refused<T>(ProductId product, int serial, Action<WizardPage> fill, Action<WizardPage> change, string message) where T : WizardPage
        {
            // The dialog answer depends on its buttons: a form with a No button, once any &
            // mnemonic marker is removed from the button text, is answered No, and any other form
            // is answered OK.
            using (var driver = new WizardDriver(null, form => WizardDriver.All<Button>(form).Any(b => b.Text.Replace("&", "") == "No") ? "No" : "OK"))
            {
                driver.Identify(product, serial);
                // fill may be null when no page on the way needs input.
                driver.NextUpTo<T>(null, fill);
                change(driver.Page);

                driver.Next();

                // Single makes sure that the refusal was the only message shown, so an earlier
                // page must not have raised one.
                Assert.Equal(message, driver.Messages.Single());
                Assert.IsType<T>(driver.Page);
            }
        }

        [Fact]
        public void LiftStationMainPageRefusesAFlowWithoutPumpsAndAsksBeforeTwoPhases()
        {
            // Each call to Refused uses its own wizard, so the second check does not inherit the
            // zero pumps of the first.
            Refused<LiftStationMainPage>(ProductId.VolucalcRT, LiftStationSerial, null,
                page => Set<NumericUpDown>(page, "numericUpDownPumps", n => n.Value = 0), "You must select a flow algorithm.");
            // Two phases raise a question rather than an error, and the No answer given by Refused
            // keeps the page.
            Refused<LiftStationMainPage>(ProductId.VolucalcRT, LiftStationSerial, null,
                page => Set<NumericUpDown>(page, "numericUpDownPhases", n => n.Value = 2), "Two-phase measurement is rarely used. Do you want to keep two phases?");
        }

        [Fact]
        public void WattNodeSetupRefusesABridgeAddressNoDeviceCanHave()
        {
            Refused<WattNodeSetup>(ProductId.VolucalcRT, LiftStationSerial, TwoPumpsWithPowerModules, page =>
            {
                Set<CheckBox>(page, "checkBoxUsesTCPBridge", c => c.Checked = true);
                Set<TextBox>(page, "ipAddressTCPBridge", t => t.Text = "0.0.0.0");
            }, "The TCP bridge address is not valid.");
        }

        private static void UseExternalBatteryAndFixedIP(WizardPage page)
        {
            // Used as the page callback by the tests that need the external battery page or the IP
            // address page. It picks external batteries on GeneralInfo and ticks the fixed IP
            // check box on Communication.
            if (page is GeneralInfo)
                WizardDriver.Find<RadioButton>(page, "radioButtonExternalBatteries").Checked = true;
            if (page is Communication)
                Set<CheckBox>(page, "checkBoxUseFixedIP", c => c.Checked = true);
        }

        [Fact]
        public void ExternalBatterySettingsAreSaved()
        {
            // The advanced external battery options are switched on for this test only and
            // switched off in the finally block.
            ConfiguratorSettings.Default.ExternalBatteryAdvancedOptions = true;
            try
            {
                string fileName = WizardDriver.Create(ProductId.PressureMaid, 154123, "North", WizardDriver.NewFolder(), page =>
                {
                    UseExternalBatteryAndFixedIP(page);
                    if (!(page is ExternalBatterySetup)) return;
                    SetTime(page, "dateTimePickerInterval", TimeSpan.FromHours(2));
                    SetTime(page, "dateTimePickerFastInterval", TimeSpan.FromMinutes(5));
                    // The values typed here are the reading interval of two hours, the fast
                    // interval of five minutes, four readings and a minimum voltage of 11.5.
                    Set<NumericUpDown>(page, "numericUpDownNumberOfReadings", n => n.Value = 4);
                    Set<CheckBox>(page, "checkBoxMinimumVoltage", c => c.Checked = true);
                    Set<NumericUpDown>(page, "numericUpDownMinimumVoltage", n => n.Value = 11.5M);
                });

                ExternalBatteryConfiguration battery = WizardDriver.Load(fileName).ExternalBatteryConfiguration;
                Assert.Equal(TimeSpan.FromHours(2), battery.ReadingInterval);
                Assert.Equal(TimeSpan.FromMinutes(5), battery.FastReadingInterval);
                Assert.Equal(4, battery.NumberOfReadings);
                Assert.Equal(11.5, battery.MinimumVoltage, 3);
            }
            finally
            {
                ConfiguratorSettings.Default.ExternalBatteryAdvancedOptions = false;
            }
        }

        [Fact]
        public void TheMileTecServerAndSendDelaysAreSavedAndTheNoteShowsWhole()
        {
            // Both values are captured inside the page callback; if the Communication page were
            // never visited, note would stay null and the Contains check would fail.
            string note = null;
            bool noteFits = false;
            string fileName = WizardDriver.Create(ProductId.PressureMaid, 154123, "North", WizardDriver.NewFolder(), page =>
            {
                if (!(page is Communication)) return;
                Set<CheckBox>(page, "checkBoxAlternateServer", c => c.Checked = true);
                Set<TextBox>(page, "textBoxServerName", t => t.Text = "miletec2.local");
                Set<CheckBox>(page, "checkBoxMileTecData", c => c.Checked = true);
                Choose(page, "comboBoxMileTecData", "10 minutes");
                Set<CheckBox>(page, "checkBoxDataFiles", c => c.Checked = true);
                Choose(page, "comboBoxDataFiles", "6 hours");
                var label = WizardDriver.Find<Label>(page, "labelMessage");
                note = label.Text;
                // Measures the note as word-wrapped text limited to the label's width, with
                // trailing whitespace left out so that a final line break does not count as
                // height.
                Size needed = TextRenderer.MeasureText(note.TrimEnd(), label.Font, new Size(label.Width, 0), TextFormatFlags.WordBreak);
                // The note fits only when both the measured width and the measured height are
                // within the label's size.
                noteFits = needed.Width <= label.Width && needed.Height <= label.Height;
            });

            Assert.Contains("Data will be accumulated on the device and sent to MileTec later.", note);
            Assert.True(noteFits);
            DeviceConfiguration saved = WizardDriver.Load(fileName);
            // The server name is saved among the device strings, not in the ethernet options.
            Assert.Equal("miletec2.local", saved.StringsManager.Get(StringsManager.Id.ServerName));
            Assert.Equal(TimeSpan.FromMinutes(10), saved.dSettings.ethernetOptions.DelayMileTec);
            Assert.Equal(TimeSpan.FromHours(6), saved.dSettings.ethernetOptions.DelayDataAndConfig);
        }

        [Fact]
        public void AFixedIPAddressAndItsDNSServersAreSaved()
        {
            string fileName = WizardDriver.Create(ProductId.PressureMaid, 154123, "North", WizardDriver.NewFolder(), page =>
            {
                UseExternalBatteryAndFixedIP(page);
                if (!(page is IPAddressPage)) return;
                // The custom address radio button must be checked, or the address fields below are
                // not used.
                Set<RadioButton>(page, "radioButtonCustomIPAddress", r => r.Checked = true);
                Set<TextBox>(page, "ipAddressMain", t => t.Text = "192.168.1.50");
                Set<TextBox>(page, "ipAddressSubnetMask", t => t.Text = "255.255.255.0");
                Set<TextBox>(page, "ipAddressDefaultGateway", t => t.Text = "192.168.1.1");
                Set<TextBox>(page, "ipAddressPreferedDNSServer", t => t.Text = "192.168.1.2");
                Set<TextBox>(page, "ipAddressAlternateDNSServer", t => t.Text = "192.168.1.3");
            });

            FixedIPConfiguration fixedIP = WizardDriver.Load(fileName).FixedIPConfiguration;
            Assert.True(fixedIP.UseFixedIP);
            Assert.Equal(IPAddress.Parse("192.168.1.50"), fixedIP.IPAddress);
            Assert.Equal(IPAddress.Parse("255.255.255.0"), fixedIP.SubnetMask);
            Assert.Equal(IPAddress.Parse("192.168.1.1"), fixedIP.DefaultGateway);
            Assert.Equal(IPAddress.Parse("192.168.1.2"), fixedIP.PrimaryDNSServer);
            Assert.Equal(IPAddress.Parse("192.168.1.3"), fixedIP.SecondaryDNSServer);
        }

        [Fact]
        public void ExternalBatterySetupRefusesAnIntervalShorterThanTheFastOne()
        {
            // An interval of one minute is shorter than the fast interval of five minutes, which
            // the page must refuse.
            Refused<ExternalBatterySetup>(ProductId.PressureMaid, 154123, UseExternalBatteryAndFixedIP,
                page =>
                {
                    SetTime(page, "dateTimePickerInterval", TimeSpan.FromMinutes(1));
                    SetTime(page, "dateTimePickerFastInterval", TimeSpan.FromMinutes(5));
                }, "The interval must not be smaller than the fast reading interval.");
        }

        [Fact]
        public void IPAddressPageRefusesAMalformedAddress()
        {
            // An address with only three parts must be refused, and the message quotes it as
            // typed.
            Refused<IPAddressPage>(ProductId.PressureMaid, 154123, UseExternalBatteryAndFixedIP, page =>
            {
                Set<RadioButton>(page, "radioButtonCustomIPAddress", r => r.Checked = true);
                Set<TextBox>(page, "ipAddressMain", t => t.Text = "192.168.1");
            }, "\"192.168.1\" is not a valid IP address.");
        }

        [Fact]
        public void TheElectricityOfASensorMaidIsSavedFromBehindThePrototypeCommand()
        {
            string folder = WizardDriver.NewFolder();
            // the serial is confirmed by hand when no MileTec server validates it
            using (var driver = new WizardDriver(null, form => "Yes", new CommandsContext(CommandGroups.Prototype)))
            {
                // A ProductId.SensorMaid device reaches the electricity page only within the
                // command context passed to the driver.
                driver.Identify(ProductId.SensorMaid, 247123);
                driver.NextUpTo<ElectricityPage>(folder);
                Set<NumericUpDown>(driver.Page, "numericUpDownVoltage", n => n.Value = 230);
                // Walks on from the electricity page to CompletePage, and Finish then writes the
                // file into the folder.
                driver.NextUpTo<CompletePage>(folder);
                driver.Wizard.PressButton(WizardButtons.Finish);
            }

            // The voltage of 230 is stored as the average voltage of the device's
            // VolucalcConfiguration, within three decimal places.
            Assert.Equal(230, WizardDriver.Load(Directory.GetFiles(folder).Single()).VolucalcConfiguration.AverageVoltage, 3);
        }
    }
}
