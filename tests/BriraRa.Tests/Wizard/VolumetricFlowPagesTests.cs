using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Configurator.VolumetricFlow;
using BriraRa.Common.Commands;
using BriraRa.Controls.Grid;
using BriraRa.DevicesConfigurator;
using BriraRa.Project.Configuration;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Products;
using BriraRa.Project.VolumetricFlow;
using Infragistics.Win.UltraWinGrid;
using Wizard.UI;
using Xunit;

namespace BriraRa.Tests.Wizard
{
    /// <summary>
    /// The lift station pages: combinations flows, well dimensions, well volume formulas, operating-mode
    /// levels and advanced options, driven through the wizard for a VolucalcRT (flows of the pump
    /// combinations) and a VolucalcHybrid (volumetric flow).
    /// </summary>
    public class VolumetricFlowPagesTests
    {
        /// <summary>The program's context with some commands on, as a technician's licence would have them.</summary>
        private sealed class CommandsContext : ConfiguratorAppContext
        {
            private readonly CommandGroups[] enabled;

            public CommandsContext(CommandGroups[] enabled) : base(null) { this.enabled = enabled; }

            public override bool IsCommandEnabled(CommandGroups group) { return enabled.Contains(group); }
        }

        /// <summary>Makes a new configuration through the wizard, filling each page on the way; returns the file loaded back.</summary>
        private static DeviceConfiguration Save(ProductId product, Action<WizardDriver> fill, params CommandGroups[] commands)
        {
            string folder = WizardDriver.NewFolder();
            using (var driver = new WizardDriver())
            {
                if (commands.Length > 0)
                    new CommandsContext(commands);
                driver.Identify(product, product == ProductId.VolucalcRT ? 156123 : 155123);
                driver.NextUpTo<CompletePage>(folder, page => fill(driver));
                driver.Wizard.PressButton(WizardButtons.Finish);
            }
            return WizardDriver.Load(Directory.GetFiles(folder).Single());
        }

        /// <summary>What the volumetric pages need to go on: a 3 m x 2 m well and the level of each state of the operating mode.</summary>
        private static void FillWell(WizardDriver driver)
        {
            if (driver.Page is WellDimensionsPage && driver.Get<NumericUpDown>("numericUpDownA").Value == 0)
            {
                Choose(driver.Get<ComboBox>("comboBoxGeometry"), "Rectangle");
                Type(driver.Get<NumericUpDown>("numericUpDownA"), 3);
                Type(driver.Get<NumericUpDown>("numericUpDownB"), 2);
            }
            if (driver.Page is OperatingModeLevels)
                foreach (UltraGridRow row in driver.Get<Grid>("gridLevels").Rows.Where(r => r.Cells["Measure"].Value == null))
                    SetCell(row, "Measure", 0.5 * int.Parse(row.Cells["State"].Text.Substring(1)));
        }

        /// <summary>Types a number in a box, as a user does (the box is left when the next control or button takes the focus).</summary>
        private static void Type(NumericUpDown box, double number)
        {
            box.Focus();
            box.Text = number.ToString();
        }

        private static void Choose(ComboBox combo, string text)
        {
            combo.SelectedItem = combo.Items.Cast<object>().Single(i => i.ToString() == text);
        }

        private static UltraGridRow Row(Grid grid, string column, string text)
        {
            return grid.Rows.Single(r => r.Cells[column].Text == text);
        }

        /// <summary>Types a value in a cell and leaves the row, as a user does.</summary>
        private static void SetCell(UltraGridRow row, string column, object value)
        {
            row.Cells[column].Value = value;
            row.Update();
        }

        [Fact]
        public void TheFlowsOfThePumpCombinationsAreSavedOnceEachSinglePumpHasOne()
        {
            List<string> messages = null;
            DeviceConfiguration saved = Save(ProductId.VolucalcRT, driver =>
            {
                if (!(driver.Page is CombinationsFlowsPage)) return;
                var grid = driver.Get<Grid>("gridFlow");
                Assert.Equal(new[] { "1", "2", "1 and 2" }, grid.Rows.Select(r => r.Cells["Pumps"].Text));
                SetCell(Row(grid, "Pumps", "1"), "Flow", 12.0);
                SetCell(Row(grid, "Pumps", "1 and 2"), "Flow", 20.0);
                Type(driver.Get<NumericUpDown>("numericUpDownTwoPumps"), 80);

                driver.Next();

                Assert.IsType<CombinationsFlowsPage>(driver.Page);
                messages = driver.Messages.ToList();
                SetCell(Row(grid, "Pumps", "2"), "Flow", 10.0);
            });

            Assert.Equal("The flow of each single pump combination is required.", messages.Single());
            VolucalcConfiguration volucalc = saved.VolucalcConfiguration;
            var flow = saved.UnitManager.FlowUnitConverter;
            Assert.Equal(new[] { 12.0, 10.0, 20.0 }, new uint[] { 1, 2, 3 }.Select(c => Math.Round(flow.ConvertTo(volucalc.GetCombinationFlow(c)), 3)));
            Assert.Equal(0.8f, volucalc.GetCombinationRatio(2));
        }

        [Fact]
        public void AWellGeometryWithItsDimensionsAndInputPipeIsSaved()
        {
            var shown = new List<string>();
            DeviceConfiguration saved = Save(ProductId.VolucalcHybrid, driver =>
            {
                shown.Add(driver.Page.GetType().Name);
                if (driver.Page is WellDimensionsPage)
                {
                    Choose(driver.Get<ComboBox>("comboBoxGeometry"), "Cylinder");
                    Type(driver.Get<NumericUpDown>("numericUpDownA"), 2.5);
                    driver.Get<CheckBox>("checkBoxWellDepth").Checked = true;
                    Type(driver.Get<NumericUpDown>("numericUpDownWellDepth"), 6);
                    Choose(driver.Get<ComboBox>("comboBoxVolumeMethod"), "Inclined pipe formula in the volume formulas");
                    Type(driver.Get<NumericUpDown>("numericUpDownHeight"), 4);
                    Type(driver.Get<NumericUpDown>("numericUpDownDiameter"), 0.3);
                    Type(driver.Get<NumericUpDown>("numericUpDownSlope"), 0.05);
                    driver.Get<RadioButton>("radioButtonPipeBottom").Checked = true;
                }
                FillWell(driver);
            }, CommandGroups.PowerUserMode);

            Assert.DoesNotContain("AdvancedTechnicianOptionsPage", shown);
            VolucalcConfiguration volucalc = saved.VolucalcConfiguration;
            Assert.Equal(WellGeometryType.Cylinder, volucalc.WellDimensions.Geometry);
            Assert.Equal(2.5, volucalc.WellDimensions.DimensionMeasurementA.Value, 3);
            Assert.Equal(6.0, volucalc.WellDepth.Value, 3);
            InputPipeInfo pipe = volucalc.InputPipeInfo;
            Assert.Equal(InputPipeVolumeMethod.InclinedPipeFormula, pipe.VolumeMethod);
            Assert.Equal(new[] { 4.0, 0.3, 0.05 }, new[] { pipe.Height, pipe.Diameter, pipe.Slope }.Select(v => Math.Round(v.Value, 3)));
            Assert.True(pipe.HasOption(InputPipeOptions.InputBottomHeight));
        }

        [Fact]
        public void WellDimensionsPageRefusesAWellWithoutDimensionsAndAPipeWithoutHeight()
        {
            using (var driver = new WizardDriver())
            {
                new CommandsContext(new[] { CommandGroups.PowerUserMode });
                driver.Identify(ProductId.VolucalcHybrid, 155123);
                driver.NextUpTo<WellDimensionsPage>(WizardDriver.NewFolder());
                Choose(driver.Get<ComboBox>("comboBoxGeometry"), "Cylinder");
                driver.Next();
                Choose(driver.Get<ComboBox>("comboBoxVolumeMethod"), "Inclined pipe formula in the volume formulas");
                Type(driver.Get<NumericUpDown>("numericUpDownA"), 2.5);
                driver.Next();

                Assert.IsType<WellDimensionsPage>(driver.Page);
                Assert.Equal(new[] { "The well dimensions must be greater than zero.", "The height of the input pipe must be entered." }, driver.Messages);
            }
        }
    }
}
