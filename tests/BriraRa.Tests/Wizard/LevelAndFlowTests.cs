/*
 * Drives the device wizard through WizardDriver to check the level setup page and the flow
 * computation page of a ProductId.OverflowMeter device. Values are typed into named controls and
 * the wizard saves a file. The tests read that file back with WizardDriver.Load, and often reopen
 * it in the wizard to see the values shown again. Input for a page is given as a callback that
 * WizardDriver.Create runs on the pages it passes, and On<T> narrows such a callback to one page
 * type. Choose picks a flow formula by its display text and returns the parameter panel it shows,
 * which SetValue and AddRow then fill.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BriraRa.BraveTia.Configurator.OpenChannelFlow;
using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using BriraRa.DevicesConfigurator;
using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;
using BriraRa.Project.Products;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Win.UltraWinChart;
using Wizard.UI;
using Xunit;

namespace BriraRa.Tests.Wizard
{
    /// <summary>The level setup and open channel flow pages of a FlowMaid.</summary>
    public class LevelAndFlowTests
    {
        /// <summary>
        /// Serial number given to every device these tests create or identify.
        /// </summary>
        private const int Serial = 153123;

        /// <summary>
        /// Wraps a page callback so it runs only when the current page is of type T and does
        /// nothing on other pages, so one callback can be passed for the whole walk through the
        /// wizard.
        /// </summary>
        private static Action<WizardPage> On<T>(Action<WizardPage> fill) where T : WizardPage
        {
            return page => { if (page is T) fill(page); };
        }

        private static void SetValue(Control page, string name, decimal value)
        {
            // Assigning Value outside the NumericUpDown's Minimum to Maximum range throws, so
            // every value passed here must lie inside that range.
            WizardDriver.Find<NumericUpDown>(page, name).Value = value;
        }

        private static FlowFormulaBasePanel Choose(Control page, string formula)
        {
            var combo = WizardDriver.Find<ComboBox>(page, "comboBoxFlowFormula");
            // Matches the item whose ToString equals the formula's display text; Single throws if
            // no item or more than one matches, so the text must be exact.
            combo.SelectedItem = combo.Items.Cast<object>().Single(item => item.ToString() == formula);
            // The chosen formula's parameters are shown as the first child of this panel, and the
            // cast assumes that child is a FlowFormulaBasePanel.
            return (FlowFormulaBasePanel)WizardDriver.Find<Panel>(page, "panelOverflowParameters").Controls[0];
        }

        /// <summary>Types a level and a flow into the table's add row, as two cell edits.</summary>
        private static void AddRow(Control panel, double level, double flow)
        {
            // The panel must hold exactly one grid, or Single throws.
            var view = WizardDriver.All<DataGridView>(panel).Single();
            // The level goes into the first row, but the flow goes into whichever row is last
            // after DoEvents, so the level edit is expected to have appended a new row at the end
            // by then.
            view.Rows[0].Cells[0].Value = level.ToString();
            // Pumps pending window messages so the grid handles the first edit before the second
            // cell is set.
            Application.DoEvents();
            view.Rows[view.Rows.Count - 1].Cells[1].Value = flow.ToString();
            Application.DoEvents();
        }

        /// <summary>Opens the file in the wizard and goes to its flow page.</summary>
        private static void OnFlowPageOf(string fileName, Action<WizardDriver> check)
        {
            // Every dialog shown while the saved file is reopened is answered Yes.
            using (var driver = new WizardDriver(fileName, form => "Yes"))
            {
                driver.WaitFor<GeneralInfo>();
                // Walks forward from the first page to the flow computation page, giving a fresh
                // folder to any page that asks for one.
                driver.NextUpTo<LevelInputFlowComputation>(WizardDriver.NewFolder());
                check(driver);
            }
        }

        [Fact]
        public void LevelsSetOnLevelSetupAreShownInThePreviewAndSaved()
        {
            string fileName = WizardDriver.Create(ProductId.OverflowMeter, Serial, "Canal", WizardDriver.NewFolder(), On<LevelSetup>(page =>
            {
                SetValue(page, "numericUpDownFlowDepth", 0.4m);
                SetValue(page, "numericUpDownDistance", 1.1m);
                WizardDriver.Find<CheckBox>(page, "checkBoxOverflow").Checked = true;
                SetValue(page, "numericUpDownOverflowLevel", 0.6m);

                var series = WizardDriver.Find<UltraChart>(page, "ultraChartMain").CompositeChart.Series;
                var water = ((NumericSeries)series.FromKey("seriesWater")).Points;
                // Points 1 and 2 of the water series are rounded to three places before
                // comparison, and the first of them equals the depth of 0.4 typed above.
                Assert.Equal(new[] { 0.4, 0.2 }, new[] { water[1].Value, water[2].Value }.Select(v => Math.Round(v, 3)));
                Assert.Equal(0.6, ((XYSeries)series.FromKey("seriesOverflow")).Points[0].ValueY, 3);
                // The expected 1.5 is the sum of the depth 0.4 and the distance 1.1 typed above.
                Assert.Equal(1.5m, WizardDriver.Find<NumericUpDown>(page, "numericUpDownVirtualLevel").Value);
            }));

            OpenChannelFlowSettings saved = WizardDriver.Load(fileName).dSettings.openChannelFlowSettings;
            // The settings are stored as float, so the level offset 1.5, the depth 0.4 and the
            // overflow level 0.6 are compared as float literals.
            Assert.Equal(new[] { 1.5f, 0.4f, 0.6f }, new[] { saved.levelOffset, saved.waterDepth, saved.overflowLevel });
            Assert.True(saved.AnalogOverflow);
        }

        [Theory]
        [InlineData("No", typeof(LevelSetup))]
        [InlineData("Yes", typeof(LevelInputFlowComputation))]
        public void AnOverflowLevelOutsideTheSensorRangeGoesOnOnlyWhenConfirmed(string answer, Type next)
        {
            // A null file name starts a new configuration, and every dialog gets the theory's
            // answer: "No" must keep the wizard on LevelSetup, and "Yes" must let it go on.
            using (var driver = new WizardDriver(null, form => answer))
            {
                driver.Identify(ProductId.OverflowMeter, Serial);
                driver.NextUpTo<LevelSetup>(WizardDriver.NewFolder());
                driver.Get<CheckBox>("checkBoxOverflow").Checked = true;
                driver.Get<NumericUpDown>("numericUpDownOverflowLevel").Value = 50m;

                driver.Next();

                // The messages are joined so that the text can be found in any one of them.
                Assert.Contains("outside the sensor range", string.Join("#", driver.Messages));
                Assert.IsType(next, driver.Page);
            }
        }

        [Fact]
        public void AManningPipeIsSavedAndLoadedBack()
        {
            string fileName = WizardDriver.Create(ProductId.OverflowMeter, Serial, "Canal", WizardDriver.NewFolder(), On<LevelInputFlowComputation>(page =>
            {
                FlowFormulaBasePanel panel = Choose(page, "Manning pipe");
                SetValue(panel, "numericUpDownPipeDiameter", 0.8m);
                SetValue(panel, "numericUpDownPipeSlope", 2m);
                SetValue(page, "numericUpDownLevel", 0.4m);
            }));

            OpenChannelFlowSettings saved = WizardDriver.Load(fileName).dSettings.openChannelFlowSettings;
            Assert.Equal(FlowFormulaId.ManningPipe, saved.flowFormulaID);
            // The diameter is saved as typed, 0.8, but the slope typed as 2 is saved as 0.02, one
            // hundredth of it; reopening the file must show 2 again.
            Assert.Equal(new[] { 0.8f, 0.02f }, new[] { saved.flowParameters.parameter1, saved.flowParameters.parameter4 });
            OnFlowPageOf(fileName, driver =>
            {
                Assert.Equal("Manning pipe", driver.Get<ComboBox>("comboBoxFlowFormula").Text);
                // Reloaded values pass through float storage, so they are rounded to two places
                // before comparison.
                Assert.Equal(0.8m, Math.Round(driver.Get<NumericUpDown>("numericUpDownPipeDiameter").Value, 2));
                Assert.Equal(2m, Math.Round(driver.Get<NumericUpDown>("numericUpDownPipeSlope").Value, 2));
            });
        }

        [Fact]
        public void AVNotchWeirIsSavedAndLoadedBack()
        {
            string fileName = WizardDriver.Create(ProductId.OverflowMeter, Serial, "Canal", WizardDriver.NewFolder(), On<LevelInputFlowComputation>(page =>
                SetValue(Choose(page, "V-notch weir"), "numericUpDownParameter1", 60m)));

            OpenChannelFlowSettings saved = WizardDriver.Load(fileName).dSettings.openChannelFlowSettings;
            Assert.Equal(FlowFormulaId.VNotchWeir, saved.flowFormulaID);
            Assert.Equal(60f, saved.flowParameters.parameter1);
            OnFlowPageOf(fileName, driver => Assert.Equal(60m, driver.Get<NumericUpDown>("numericUpDownParameter1").Value));
        }

        [Fact]
        public void ALookupTableOfSeveralRowsIsSavedAndLoadedBackAndRefusesALevelItHolds()
        {
            string fileName = WizardDriver.Create(ProductId.OverflowMeter, Serial, "Canal", WizardDriver.NewFolder(), On<LevelInputFlowComputation>(page =>
            {
                FlowFormulaBasePanel panel = Choose(page, "Look-up Table");
                // Rows are entered out of level order: 0.2, then 0.1, then 0.4.
                AddRow(panel, 0.2, 6);
                AddRow(panel, 0.1, 2);
                AddRow(panel, 0.4, 20);
            }));

            DeviceConfiguration saved = WizardDriver.Load(fileName);
            Assert.Equal(FlowFormulaId.LookUpTable, saved.dSettings.openChannelFlowSettings.flowFormulaID);
            // The three saved rows come back ordered by level (0.1 with 2, 0.2 with 6, 0.4 with
            // 20), each value rounded to three places to absorb float storage.
            Assert.Equal(new double?[] { 0.1, 2, 0.2, 6, 0.4, 20 },
                saved.FlowLookUpData.LoadRows(3).SelectMany(r => new[] { r.Level, r.Flow }).Select(v => (double?)Math.Round(v.Value, 3)));
            OnFlowPageOf(fileName, driver =>
            {
                var view = WizardDriver.All<DataGridView>(driver.Page).Single();
                Assert.Equal("Level (m)", view.Columns[0].HeaderText);
                // Skip(1) leaves out the first row, the one AddRow types new levels into, and the
                // rows after it show the saved levels in ascending order.
                Assert.Equal(new[] { "0.1", "0.2", "0.4" }, view.Rows.Cast<DataGridViewRow>().Skip(1).Select(r => (string)r.Cells[0].Value));
                // Level 0.1 is already in the table, so adding it again must make Next refuse the
                // page.
                AddRow(driver.Page, 0.1, 5);
                // From here on dialogs are answered OK, because the refusal is a plain message.
                driver.Answer = form => "OK";
                driver.Next();
                Assert.Equal("Each level must be different.", driver.Messages.Last());
                Assert.IsType<LevelInputFlowComputation>(driver.Page);
            });
        }

        [Fact]
        public void TheValidationPanelShowsTheManningFlowInLitersPerSecond()
        {
            using (var driver = new WizardDriver())
            {
                driver.Identify(ProductId.OverflowMeter, Serial);
                driver.NextUpTo<LevelInputFlowComputation>(WizardDriver.NewFolder());
                FlowFormulaBasePanel panel = Choose(driver.Page, "Manning pipe");
                // The third coefficient is selected, the one that the worked flow below is
                // computed with.
                panel.Controls.Find("comboBoxCoefficient", true).Cast<ComboBox>().Single().SelectedIndex = 2;
                SetValue(panel, "numericUpDownPipeDiameter", 1m);
                SetValue(panel, "numericUpDownPipeSlope", 1m);

                driver.Get<NumericUpDown>("numericUpDownLevel").Value = 0.5m;

                // half full pipe, n = 0.013, slope 1 %: Q = A R^(2/3) S^(1/2) / n = 1.199 m³/s
                Assert.Equal(string.Format("{0:N0}", 1199), driver.Get<Label>("labelFlowValue").Text);
                // 1.199 m³/s is 1199 l/s, and the expected label text above is formatted with N0
                // in the current culture, so the check holds whatever the group separator is.
                Assert.Equal("l/s", driver.Get<Label>("labelFlowUnit").Text);
            }
        }

        [Fact]
        public void ALookupTableWithTwiceTheSameLevelIsRefused()
        {
            using (var driver = new WizardDriver())
            {
                driver.Identify(ProductId.OverflowMeter, Serial);
                driver.NextUpTo<LevelInputFlowComputation>(WizardDriver.NewFolder());
                FlowFormulaBasePanel panel = Choose(driver.Page, "Look-up Table");
                AddRow(panel, 0.1, 2);
                // Same level, 0.1, with a different flow.
                AddRow(panel, 0.1, 3);

                driver.Next();

                // Single also checks that no other message appeared.
                Assert.Equal("Each level must be different.", driver.Messages.Single());
                Assert.IsType<LevelInputFlowComputation>(driver.Page);
            }
        }

        [Fact]
        public void AWeirLeftAtItsDefaultWidthSavesOneMetreInAnyLengthUnit()
        {
            // The length unit is a shared default setting; it is switched to feet here and reset
            // in the finally block, so later tests start from the default.
            UnitsSettings.Default.UnitLength = LengthUnit.Feet;
            try
            {
                // The weir is only chosen and its width is left untouched, so the default width is
                // what gets saved.
                string fileName = WizardDriver.Create(ProductId.OverflowMeter, Serial, "Canal", WizardDriver.NewFolder(), On<LevelInputFlowComputation>(page =>
                    Choose(page, "Cipolletti weir")));

                OpenChannelFlowSettings saved = WizardDriver.Load(fileName).dSettings.openChannelFlowSettings;
                Assert.Equal(FlowFormulaId.CipollettiWeir, saved.flowFormulaID);
                // Although lengths are shown in feet, the stored width is 1.0, one metre, within
                // three decimal places.
                Assert.Equal(1.0, saved.flowParameters.parameter1, 3);
            }
            finally
            {
                UnitsSettings.Default.Reset();
            }
        }
    }
}
