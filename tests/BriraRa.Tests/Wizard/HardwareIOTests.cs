/*
 * Tests the wizard's HardwareIO page of a new PressureMaid. Functions, sensors and custom
 * calibrations are chosen in its gridIO grid, then checked in the grid text, in the live
 * configuration or in the saved and reloaded file. Calibration dialogs are answered through
 * WizardDriver.Answer callbacks set before the click that opens them, and driver.Messages records
 * which forms appeared.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BriraRa.BraveTia.Configurator.CustomSensors;
using BriraRa.DevicesConfigurator;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Products;
using BriraRa.Project.Sensors;
using Infragistics.Win.UltraWinGrid;
using Wizard.UI;
using Xunit;

namespace BriraRa.Tests.Wizard
{
    /// <summary>
    /// A PressureMaid's HardwareIO page: row 4 is its spur tap pressure input, rows 5 and 6 free inputs.
    /// </summary>
    public class HardwareIOTests
    {
        /// <summary>
        /// Sets a named NumericUpDown on a dialog; a missing or out-of-range value fails the test.
        /// </summary>
        private static void Set(Form form, string name, decimal value)
        {
            WizardDriver.Find<NumericUpDown>(form, name).Value = value;
        }

        /// <summary>Goes to the HardwareIO page of a new PressureMaid; returns its grid.</summary>
        private static UltraGrid OpenPage(WizardDriver driver, string folder)
        {
            // The serial 154123 also fixes the file name that SaveAndLoad reads back, so the two
            // must change together.
            driver.Identify(ProductId.PressureMaid, 154123);
            driver.NextUpTo<HardwareIO>(folder);
            return driver.Get<UltraGrid>("gridIO");
        }

        private static DeviceConfiguration SaveAndLoad(WizardDriver driver, string folder)
        {
            driver.NextUpTo<CompletePage>(folder);
            driver.Wizard.PressButton(WizardButtons.Finish);
            // The file name is built from the product prefix and the serial passed to Identify in
            // OpenPage.
            return WizardDriver.Load(System.IO.Path.Combine(folder, "PM154123.mlcfg"));
        }

        private static SensorIOInfo Sensor(DeviceConfiguration configuration, int input)
        {
            // input indexes ActualDeviceIOs directly, the same numbering as the grid rows used in
            // these tests.
            return configuration.SelectedProduct.ActualDeviceIOs[input].CurrentFunction.CurrentSensor;
        }

        [Fact]
        public void FunctionsAndSensorsChosenInTheGridAreSavedAndLoadedBack()
        {
            string folder = WizardDriver.NewFolder();
            DeviceConfiguration saved;
            using (var driver = new WizardDriver())
            {
                UltraGrid grid = OpenPage(driver, folder);
                var view = WizardDriver.All<DataGridView>(grid).Single();
                var battery = grid.Rows.Single(r => r.Cells["Function"].Text == "<external 12VDC battery>");
                // Entering the battery row's Function cell must leave its text as it was.
                WizardDriver.Raise(view, "OnCellMouseEnter", new DataGridViewCellEventArgs(view.Columns["Function"].Index, battery.VisibleIndex));
                Assert.Equal("<external 12VDC battery>", battery.Cells["Function"].Text);
                // On each row the function is picked before its sensor, and both saved codes are
                // checked after reload.
                WizardDriver.Pick(grid, grid.Rows[5], "Function", "<pump pressure output>");
                WizardDriver.Pick(grid, grid.Rows[5], "Sensor", "Red Lion 0-300psi Pressure");
                WizardDriver.Pick(grid, grid.Rows[6], "Function", "<rain>");
                WizardDriver.Pick(grid, grid.Rows[6], "Sensor", "0.2mm");
                saved = SaveAndLoad(driver, folder);
            }

            AbstractDeviceIO[] inputs = saved.SelectedProduct.ActualDeviceIOs;
            Assert.Equal(FunctionCode.PressurePumpOutput, inputs[5].CurrentFunctionCode);
            Assert.Equal(SensorCode.Pressure_0_300_PSI, inputs[5].CurrentFunction.CurrentSensorCode);
            Assert.Equal(FunctionCode.PulseInRain, inputs[6].CurrentFunctionCode);
            Assert.Equal(SensorCode.Rain_2_TenthMillimeter, inputs[6].CurrentFunction.CurrentSensorCode);
        }

        [Fact]
        public void EscapeInAnOpenFunctionListClosesTheListAndLeavesTheFunctionAndThePage()
        {
            using (var driver = new WizardDriver())
            {
                UltraGrid grid = OpenPage(driver, WizardDriver.NewFolder());
                var source = grid.Rows.Single(r => r.Cells["Function"].Text == "<AC source>");
                WizardDriver.Click(grid, source, "Function");
                // Clicking the Function cell opens a list box; the visible one is taken, as the
                // grid may hold others.
                var list = WizardDriver.All<ListBox>(grid).Single(l => l.Visible);
                WizardDriver.Press(list, Keys.Escape);
                Assert.False(list.Visible);
                Assert.Equal("<AC source>", source.Cells["Function"].Text);
                // Escape closes only the list: the wizard stays open on HardwareIO with the
                // function unchanged.
                Assert.True(driver.Wizard.Visible);
                Assert.IsType<HardwareIO>(driver.Page);
                // Next still moves on, which shows the page was not left in an editing state that
                // blocks navigation.
                driver.Next();
                Assert.IsNotType<HardwareIO>(driver.Page);
            }
        }

        [Fact]
        public void CustomRangesSetBySensorRangeAndByTwoPointsAreStoredOnTheirInputs()
        {
            string folder = WizardDriver.NewFolder();
            DeviceConfiguration saved;
            using (var driver = new WizardDriver())
            {
                UltraGrid grid = OpenPage(driver, folder);
                WizardDriver.Pick(grid, grid.Rows[4], "Sensor", "Pressure Custom");
                WizardDriver.Pick(grid, grid.Rows[5], "Function", "<pump pressure output>");
                WizardDriver.Pick(grid, grid.Rows[5], "Sensor", "Pressure Custom");
                driver.Answer = form =>
                {
                    // Sensor range mode: a zero value of 10 and a maximum of 500 give row 4 "10.00
                    // to 500.00 kPa".
                    Set(form, "numericUpDownZeroVal", 10);
                    Set(form, "numericUpDownMaxVal", 500);
                    return "OK";
                };
                WizardDriver.Click(grid, grid.Rows[4], "Range");
                driver.Answer = form =>
                {
                    // Two-point mode: the line through (8, 100) and (16, 300) rises 25 per unit,
                    // so the asserted 0 and 400 lie at sensor values 4 and 20.
                    WizardDriver.Find<RadioButton>(form, "radioButtonMeasured").Checked = true;
                    Set(form, "numericUpDownSensor1", 8);
                    Set(form, "numericUpDownMeasure1", 100);
                    Set(form, "numericUpDownSensor2", 16);
                    Set(form, "numericUpDownMeasure2", 300);
                    return "OK";
                };
                WizardDriver.Click(grid, grid.Rows[5], "Range");

                // One CustomSensor dialog opens per Range click, and nothing else is shown.
                Assert.Equal(new[] { "CustomSensor", "CustomSensor" }, driver.Messages);
                Assert.Equal("10.00 to 500.00 kPa", grid.Rows[4].Cells["Range"].Text);
                Assert.Equal("0.00 to 400.00 kPa", grid.Rows[5].Cells["Range"].Text);
                saved = SaveAndLoad(driver, folder);
            }

            // The saved limits are compared to three decimal places.
            Assert.Equal(10, Sensor(saved, 4).MinValue, 3);
            Assert.Equal(500, Sensor(saved, 4).MaxValue, 3);
            Assert.Equal(0, Sensor(saved, 5).MinValue, 3);
            Assert.Equal(400, Sensor(saved, 5).MaxValue, 3);
        }

        [Fact]
        public void AValuePerPulseSetThroughCustomPulseIsStoredOnItsInput()
        {
            // The answer is given to the constructor, so the only dialog expected, CustomPulse,
            // gets a value of 0.25 per pulse.
            using (var driver = new WizardDriver(null, form =>
            {
                Set(form, "numericUpDownMaxVal", 0.25m);
                return "OK";
            }))
            {
                UltraGrid grid = OpenPage(driver, WizardDriver.NewFolder());
                WizardDriver.Pick(grid, grid.Rows[6], "Function", "<rain>");
                WizardDriver.Pick(grid, grid.Rows[6], "Sensor", "Rain Custom");

                WizardDriver.Click(grid, grid.Rows[6], "Range");

                Assert.Equal("CustomPulse", driver.Messages[0]);
                Assert.Equal("0.25 mm per pulse", grid.Rows[6].Cells["Range"].Text);
                // Read from the live configuration without saving, to six decimal places.
                Assert.Equal(0.25, Sensor(driver.Wizard.Configuration, 6).MaxValue, 6);
            }
        }

        [Theory]
        [InlineData(true, "must cover")]
        [InlineData(false, "cannot be empty")]
        public void ACalibrationWithEqualValuesIsRefusedByItsOwnCheck(bool twoPoints, string warning)
        {
            using (var driver = new WizardDriver())
            {
                UltraGrid grid = OpenPage(driver, WizardDriver.NewFolder());
                WizardDriver.Pick(grid, grid.Rows[4], "Sensor", "Pressure Custom");
                driver.Answer = form =>
                {
                    // Forms other than CustomSensor, here the warning, are answered OK.
                    if (!(form is CustomSensor))
                        return "OK";
                    // The first time the dialog opens, fewer than two messages exist, so equal
                    // values are entered. After the warning the dialog opens again, the count
                    // exceeds one, and it is cancelled.
                    if (driver.Messages.Count > 1)
                        return "Cancel";
                    WizardDriver.Find<RadioButton>(form, twoPoints ? "radioButtonMeasured" : "radioButtonSensorRange").Checked = true;
                    // All values set to 12 make the two calibration points equal, or the range
                    // zero wide.
                    foreach (string name in twoPoints ? new[] { "numericUpDownSensor1", "numericUpDownSensor2", "numericUpDownMeasure1", "numericUpDownMeasure2" } : new[] { "numericUpDownZeroVal", "numericUpDownMaxVal" })
                        Set(form, name, 12);
                    return "OK";
                };

                WizardDriver.Click(grid, grid.Rows[4], "Range");

                // The expected messages are the dialog, its warning and the dialog again; the
                // warning text differs by mode.
                Assert.Equal(3, driver.Messages.Count);
                Assert.Contains(warning, driver.Messages[1]);
                // The cancelled calibration leaves the input's maximum at the 100 it held before.
                Assert.Equal(100, Sensor(driver.Wizard.Configuration, 4).MaxValue);
            }
        }
    }
}
