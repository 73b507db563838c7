/*
 * Checks the lift station pages of the configuration wizard end to end by driving the real wizard
 * through a WizardDriver and filling its controls and dialogs as a user would. Save and SaveFile
 * run a whole new configuration and call the test's fill callback on every page before pressing
 * Next, so each callback first checks which page is active. Each test then checks either the page
 * and messages the wizard stopped on, or the saved file's VolucalcConfiguration. Edit fills a
 * dialog a page button opens by swapping the driver's Answer for one click, and Formula and State
 * build those fillers. Messages records every modal window in order: a message box's text, or else
 * the form's type name, which is why tests compare it with form names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Configurator.Alarms;
using BriraRa.BraveTia.Configurator.VolumetricFlow;
using BriraRa.Common.Commands;
using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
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
        /// <summary>Makes a new configuration through the wizard, filling each page on the way; returns the file loaded back.</summary>
        private static DeviceConfiguration Save(ProductId product, Action<WizardDriver> fill, params CommandGroups[] commands)
        {
            // Loads the saved file back, so assertions see what was written to disk and not the
            // wizard's objects.
            return WizardDriver.Load(SaveFile(product, fill, commands));
        }

        /// <summary>Makes a new configuration through the wizard, filling each page on the way; returns its file.</summary>
        private static string SaveFile(ProductId product, Action<WizardDriver> fill, params CommandGroups[] commands)
        {
            // A fresh folder under the temp path, named by a new GUID, so the saved file is the
            // only one in it and Single below finds it.
            string folder = WizardDriver.NewFolder();
            // Every modal window is answered Yes where it has a Yes button and OK otherwise. A
            // CommandsContext is made only when command groups are given; with null, WizardDriver
            // makes a plain ConfiguratorAppContext.
            using (var driver = new WizardDriver(null, form => Reply(form, true), commands.Length > 0 ? new CommandsContext(commands) : null))
            {
                // Serial 156123 for the VolucalcRT, 155123 for any other product.
                driver.Identify(product, product == ProductId.VolucalcRT ? 156123 : 155123);
                // NextUpTo calls fill on each page before its Next, after picking a time zone on
                // LCDSetup and browsing the folder on SelectFolder. It is not called on
                // CompletePage itself. The lambda ignores the page it gets and works through
                // driver.
                driver.NextUpTo<CompletePage>(folder, page => fill(driver));
                driver.Wizard.PressButton(WizardButtons.Finish);
            }
            // Throws unless Finish wrote exactly one file.
            return Directory.GetFiles(folder).Single();
        }

        /// <summary>What the volumetric pages need to go on: a 3 m x 2 m well and the level of each state of the operating mode.</summary>
        private static void FillWell(WizardDriver driver, double step = 0.5)
        {
            // Only acts while A is still 0, so a test that typed its own dimensions earlier in the
            // same callback keeps them. The rectangle is 3 by 2.
            if (driver.Page is WellDimensionsPage && driver.Get<NumericUpDown>("numericUpDownA").Value == 0)
            {
                Choose(driver.Get<ComboBox>("comboBoxGeometry"), "Rectangle");
                Type(driver.Get<NumericUpDown>("numericUpDownA"), 3);
                Type(driver.Get<NumericUpDown>("numericUpDownB"), 2);
            }
            // Only rows with no measure are filled, with step times the number after the state's
            // first letter. For example, with step 0.5 the row "L3" gets 1.5; with step 500 it
            // gets 1500.
            if (driver.Page is OperatingModeLevels)
                foreach (UltraGridRow row in driver.Get<Grid>("gridLevels").Rows.Where(r => r.Cells["Measure"].Value == null))
                    WizardDriver.SetCell(row, "Measure", step * int.Parse(row.Cells["State"].Text.Substring(1)));
        }

        /// <summary>Types a number in a box, as a user does (the box is left when the next control or button takes the focus).</summary>
        private static void Type(NumericUpDown box, double number)
        {
            // Focus first so that leaving the box later, when another control or button takes
            // focus, makes it take the typed text.
            box.Focus();
            // number.ToString() formats with the current culture, as text typed by a user would
            // be.
            box.Text = number.ToString();
        }

        private static void Choose(ComboBox combo, string text)
        {
            // Matches an item by its ToString text; throws if none or more than one item matches.
            combo.SelectedItem = combo.Items.Cast<object>().Single(i => i.ToString() == text);
        }

        private static UltraGridRow Row(Grid grid, string column, string text)
        {
            // Throws unless exactly one row has that text in the column.
            return grid.Rows.Single(r => r.Cells[column].Text == text);
        }

        /// <summary>Answers a message box Yes (or No), or OK where it asks nothing.</summary>
        private static string Reply(Form form, bool yes)
        {
            // Searches the whole control tree of the form for a button whose text is exactly
            // "Yes"; with none found the window only gets OK.
            return !WizardDriver.All<Button>(form).Any(b => b.Text == "Yes") ? "OK" : yes ? "Yes" : "No";
        }

        private static void Click(Grid grid, UltraGridRow row)
        {
            // Clears the selection first so this row is the only selected one and also the active
            // row; the Modify, Duplicate and Delete presses that follow in the tests act on it.
            grid.Selected.Rows.Clear();
            row.Selected = true;
            grid.ActiveRow = row;
        }

        /// <summary>Clicks a button of the page that opens a dialog, and fills the dialog with <paramref name="fill"/> (which returns the button to close it).</summary>
        private static void Edit(WizardDriver driver, string button, Func<Form, string> fill)
        {
            // The earlier answer is kept and used for every other window, such as message boxes,
            // and it is put back once the click returns, so later windows get the usual reply
            // again.
            Func<Form, string> answer = driver.Answer;
            driver.Answer = form => form is FormVolumeFormula || form is FormOperationLevelEditor ? fill(form) : answer(form);
            driver.Get<Button>(button).PerformClick();
            driver.Answer = answer;
        }

        /// <summary>Fills FormVolumeFormula: the level the formula starts from, then A, B, C and D of V = Ah³ + Bh² + Ch + D.</summary>
        private static Func<Form, string> Formula(params double[] levelAndParameters)
        {
            // Reads five values by index, so it throws if given fewer. For example, Formula(2, 0,
            // 0, 1500, -1000) starts at level 2 with V = 1500h - 1000.
            return form =>
            {
                string[] boxes = { "numericUpDownFromLevel", "numericUpDownA", "numericUpDownB", "numericUpDownC", "numericUpDownD" };
                for (int i = 0; i < boxes.Length; i++)
                    Type(WizardDriver.Find<NumericUpDown>(form, boxes[i]), levelAndParameters[i]);
                // Closes the dialog with its OK button.
                return "OK";
            };
        }

        /// <summary>Fills FormOperationLevelEditor: the state's level, its running pumps and the states it comes from.</summary>
        private static Func<Form, string> State(double level, int runningPumps, params string[] comingFrom)
        {
            return form =>
            {
                // The level is typed, so the dialog takes it when the box is left.
                Type(WizardDriver.Find<NumericUpDown>(form, "numericUpDownMeasure"), level);
                // The pump count is set straight on Value, not typed.
                WizardDriver.Find<NumericUpDown>(form, "numericUpDownRunningPumps").Value = runningPumps;
                WizardDriver.Find<RadioButton>(form, "radioButtonSpecifiedStates").Checked = true;
                // Each state box is checked only if its text is in comingFrom and unchecked
                // otherwise, so all earlier choices are replaced. Texts use the grid's L names,
                // such as "L3".
                foreach (CheckBox box in WizardDriver.All<CheckBox>(form).Where(b => b.Name.StartsWith("checkBoxState")))
                    box.Checked = comingFrom.Contains(box.Text);
                return "OK";
            };
        }

        /// <summary>
        /// Two pumps give three rows. Leaving pump 2 without a flow must stop Next, and once it is
        /// given all three flows and the 80 of the two-pumps box are saved.
        /// </summary>
        [Fact]
        public void TheFlowsOfThePumpCombinationsAreSavedOnceEachSinglePumpHasOne()
        {
            List<string> messages = null;
            DeviceConfiguration saved = Save(ProductId.VolucalcRT, driver =>
            {
                if (!(driver.Page is CombinationsFlowsPage)) return;
                var grid = driver.Get<Grid>("gridFlow");
                Assert.Equal(new[] { "1", "2", "1 and 2" }, grid.Rows.Select(r => r.Cells["Pumps"].Text));
                WizardDriver.SetCell(Row(grid, "Pumps", "1"), "Flow", 12.0);
                WizardDriver.SetCell(Row(grid, "Pumps", "1 and 2"), "Flow", 20.0);
                Type(driver.Get<NumericUpDown>("numericUpDownTwoPumps"), 80);

                // Refused: pump 2, a single pump combination, has no flow yet.
                driver.Next();

                Assert.IsType<CombinationsFlowsPage>(driver.Page);
                // Copied here because Messages keeps growing on later pages.
                messages = driver.Messages.ToList();
                // With pump 2's flow set, the Next made by NextUpTo goes on.
                WizardDriver.SetCell(Row(grid, "Pumps", "2"), "Flow", 10.0);
            });

            Assert.Equal("The flow of each single pump combination is required.", messages.Single());
            VolucalcConfiguration volucalc = saved.VolucalcConfiguration;
            var flow = saved.UnitManager.FlowUnitConverter;
            // Combination numbers 1, 2 and 3 are pump 1, pump 2 and both together; each flow is
            // converted to the display unit and rounded to 3 decimals.
            Assert.Equal(new[] { 12.0, 10.0, 20.0 }, new uint[] { 1, 2, 3 }.Select(c => Math.Round(flow.ConvertTo(volucalc.GetCombinationFlow(c)), 3)));
            // The 80 typed in the two-pumps box is read back as a ratio of 0.8.
            Assert.Equal(0.8f, volucalc.GetCombinationRatio(2));
        }

        /// <summary>
        /// Runs under PowerUserMode: the advanced technician page is not shown, while the tests
        /// that reach it use the Debug group.
        /// </summary>
        [Fact]
        public void AWellGeometryWithItsDimensionsAndInputPipeIsSaved()
        {
            var shown = new List<string>();
            DeviceConfiguration saved = Save(ProductId.VolucalcHybrid, driver =>
            {
                // Every page passed through is recorded, for the check at the end.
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
                    // The pipe-bottom choice is saved as the InputBottomHeight option asserted
                    // below.
                    driver.Get<RadioButton>("radioButtonPipeBottom").Checked = true;
                }
                // The A box now holds 2.5, so FillWell only fills the operating-mode levels later
                // on.
                FillWell(driver);
            }, CommandGroups.PowerUserMode);

            Assert.DoesNotContain("AdvancedTechnicianOptionsPage", shown);
            VolucalcConfiguration volucalc = saved.VolucalcConfiguration;
            Assert.Equal(WellGeometryType.Cylinder, volucalc.WellDimensions.Geometry);
            Assert.Equal(2.5, volucalc.WellDimensions.DimensionMeasurementA.Value, 3);
            Assert.Equal(6.0, volucalc.WellDepth.Value, 3);
            InputPipeInfo pipe = volucalc.InputPipeInfo;
            Assert.Equal(InputPipeVolumeMethod.InclinedPipeFormula, pipe.VolumeMethod);
            // Rounded to 3 decimals to match what was typed.
            Assert.Equal(new[] { 4.0, 0.3, 0.05 }, new[] { pipe.Height, pipe.Diameter, pipe.Slope }.Select(v => Math.Round(v.Value, 3)));
            Assert.True(pipe.HasOption(InputPipeOptions.InputBottomHeight));
        }

        [Fact]
        public void WellDimensionsPageRefusesAWellWithoutDimensionsAndAPipeWithoutHeight()
        {
            // With no answer given, every window gets OK.
            using (var driver = new WizardDriver(null, null, new CommandsContext(CommandGroups.PowerUserMode)))
            {
                driver.Identify(ProductId.VolucalcHybrid, 155123);
                driver.NextUpTo<WellDimensionsPage>(WizardDriver.NewFolder());
                Choose(driver.Get<ComboBox>("comboBoxGeometry"), "Cylinder");
                // Refused with the first message: the cylinder's dimension is still 0.
                driver.Next();
                Choose(driver.Get<ComboBox>("comboBoxVolumeMethod"), "Inclined pipe formula in the volume formulas");
                Type(driver.Get<NumericUpDown>("numericUpDownA"), 2.5);
                // Refused with the second message: the dimension is now set, but the inclined pipe
                // method needs a pipe height.
                driver.Next();

                Assert.IsType<WellDimensionsPage>(driver.Page);
                // Exactly two messages, so each refused Next gave one.
                Assert.Equal(new[] { "The well dimensions must be greater than zero.", "The height of the input pipe must be entered." }, driver.Messages);
            }
        }

        [Fact]
        public void TwoVolumeFormulasAddedAndOneChangedAndAStateOf2500LitresAreSaved()
        {
            List<string> messages = null;
            DeviceConfiguration saved = Save(ProductId.VolucalcHybrid, driver =>
            {
                // With the Formulas geometry the page needs no A or B, so FillWell is not used for
                // the well here.
                if (driver.Page is WellDimensionsPage)
                    Choose(driver.Get<ComboBox>("comboBoxGeometry"), "Formulas");
                if (driver.Page is WellVolumeFormulaPage)
                {
                    driver.Get<RadioButton>("radioButtonCumulative").Checked = true;
                    Edit(driver, "buttonAdd", Formula(0, 0, 0, 1000, 0));
                    Edit(driver, "buttonAdd", Formula(2, 0, 0, 1500, -1000));
                    var grid = driver.Get<Grid>("gridGeometryFormulas");
                    // The FromLevel cell holds a double, hence the cast.
                    Click(grid, grid.Rows.Single(r => (double)r.Cells["FromLevel"].Value == 2));
                    // Changes C and D of the formula starting at level 2, from 1500 and -1000 to
                    // 1200 and -400.
                    Edit(driver, "buttonModify", Formula(2, 0, 0, 1200, -400));
                }
                if (driver.Page is OperatingModeLevels)
                {
                    Choose(driver.Get<ComboBox>("comboBoxMeasurementMode"), "Volume from the bottom");
                    // Step 500 in volume mode: L1, L2 and L3 get 500, 1000 and 1500.
                    FillWell(driver, 500);
                    var grid = driver.Get<Grid>("gridLevels");
                    // Customize is followed before the editor buttons are used; after it the saved
                    // mode is Custom, as the next test checks.
                    driver.Follow("linkLabelCustomize");
                    Click(grid, Row(grid, "State", "L3"));
                    // Only the measure is changed, so L3 goes from 1500 to 2500.
                    Edit(driver, "buttonModify", form => { Type(WizardDriver.Find<NumericUpDown>(form, "numericUpDownMeasure"), 2500); return "OK"; });
                }
                if (driver.Page is AlarmsPage)
                    messages = driver.Messages.ToList();
            });

            // Taken on AlarmsPage: the three formula dialogs and the state editor were the only
            // modal windows, so no message box came up.
            Assert.Equal(new[] { "FormVolumeFormula", "FormVolumeFormula", "FormVolumeFormula", "FormOperationLevelEditor" }, messages);
            // Compared in the display volume unit, to 3 decimals.
            Assert.Equal(2500, saved.UnitManager.VolumeUnitConverter.ConvertTo(saved.VolucalcConfiguration.OperationMode.Entries.Single(e => e.State == LevelStates.S3).Measure.Value), 3);
            var formulas = saved.VolucalcConfiguration.VolumeFormulas.Entries.OrderBy(f => f.FromLevel).ToList();
            Assert.Equal(new double?[] { 0, 2 }, formulas.Select(f => f.FromLevel));
            Assert.Equal(new double?[] { 0, 1000, 0 }, new[] { formulas[0].B, formulas[0].C, formulas[0].D });
            Assert.Equal(new double?[] { 0, 1200, -400 }, new[] { formulas[1].B, formulas[1].C, formulas[1].D });
        }

        /// <summary>
        /// The page starts with L1 to L3 at 0.5, 1.0 and 1.5. Adding L4 at 1.2, duplicating it as
        /// L5, deleting L5 and setting L2 to 1.25 must leave S1 0.5, S2 1.25, S3 1.5 and S4 1.2,
        /// both saved and shown again on reopening.
        /// </summary>
        [Fact]
        public void OperatingModeStatesAddedChangedAndDeletedThroughTheEditorAreSavedAndReopened()
        {
            List<string> messages = null;
            string fileName = SaveFile(ProductId.VolucalcHybrid, driver =>
            {
                // Called before the page check so the earlier pages get the well and the level
                // rows are filled before editing.
                FillWell(driver);
                if (driver.Page is AlarmsPage)
                    messages = driver.Messages.ToList();
                if (!(driver.Page is OperatingModeLevels)) return;
                var grid = driver.Get<Grid>("gridLevels");
                driver.Follow("linkLabelCustomize");
                Edit(driver, "buttonAdd", State(1.2, 1, "L3"));
                Click(grid, Row(grid, "State", "L4"));
                // The duplicate is made from the selected L4 and given level 1.3; it becomes L5.
                Edit(driver, "buttonDuplicate", State(1.3, 1, "L3"));
                Click(grid, Row(grid, "State", "L5"));
                // The confirmation is answered Yes by SaveFile's reply.
                driver.Get<Button>("buttonDelete").PerformClick();
                Click(grid, Row(grid, "State", "L2"));
                Edit(driver, "buttonModify", form => { Type(WizardDriver.Find<NumericUpDown>(form, "numericUpDownMeasure"), 1.25); return "OK"; });
            });

            LiftStationOperatingMode mode = WizardDriver.Load(fileName).VolucalcConfiguration.OperationMode;
            Assert.Equal(LiftStationOperatingModeId.Custom, mode.Id);
            Assert.Equal(new[] { "FormOperationLevelEditor", "FormOperationLevelEditor", "Do you want to delete state S5?", "FormOperationLevelEditor" }, messages);
            // S1 was left as it came, coming from all states.
            Assert.Equal(LevelStates.All, mode.Entries.Single(e => e.State == LevelStates.S1).ComingFrom);
            // Sorted as strings so the check does not depend on the order of the entries.
            Assert.Equal(new[] { "S1:0.5", "S2:1.25", "S3:1.5", "S4:1.2" }, mode.Entries.Select(e => e.State + ":" + e.Measure).OrderBy(x => x));
            OperatingModeEntry added = mode.Entries.Single(e => e.State == LevelStates.S4);
            Assert.Equal(1, added.RunningPumpsCount);
            Assert.Equal(LevelStates.S3, added.ComingFrom);
            // Reopens the saved file; every window gets OK.
            using (var driver = new WizardDriver(fileName))
            {
                // The welcome page opens the file on a timer, so the driver pumps messages until
                // GeneralInfo shows.
                driver.WaitFor<GeneralInfo>();
                driver.NextUpTo<OperatingModeLevels>(WizardDriver.NewFolder());
                var grid = driver.Get<Grid>("gridLevels");
                Assert.Equal(new[] { "L1:0.5", "L2:1.25", "L3:1.5", "L4:1.2" }, grid.Rows.Select(r => r.Cells["State"].Text + ":" + r.Cells["Measure"].Text).OrderBy(x => x));
                Click(grid, Row(grid, "State", "L2"));
                string shown = null;
                // Cancel closes the editor without changing anything; only the shown text is kept.
                Edit(driver, "buttonModify", form => { shown = WizardDriver.Find<NumericUpDown>(form, "numericUpDownMeasure").Text; return "Cancel"; });
                // The editor shows the level with three decimals.
                Assert.Equal("1.250", shown);
            }
        }

        [Fact]
        public void AStateInConflictWithAnotherIsFoundByThePagesCheck()
        {
            // The editor is filled with a state at 1.2 coming from L1 with one pump; every other
            // window is answered No, or OK where it has no Yes.
            using (var driver = new WizardDriver(null, form => form is FormOperationLevelEditor ? State(1.2, 1, "L1")(form) : Reply(form, false)))
            {
                driver.Identify(ProductId.VolucalcHybrid, 155123);
                driver.NextUpTo<OperatingModeLevels>(WizardDriver.NewFolder(), page => FillWell(driver));
                // NextUpTo does not call fill on the page it stops at, so the level rows are
                // filled here.
                FillWell(driver);
                driver.Follow("linkLabelCustomize");
                driver.Get<Button>("buttonAdd").PerformClick();
                driver.Follow("linkLabelValidate");
                // The last message asks whether to continue; the No reply keeps the wizard on this
                // page.
                driver.Next();

                Assert.IsType<OperatingModeLevels>(driver.Page);
                Assert.Equal(3, driver.Messages.Count);
                // The conflict messages after the editor's entry both name the same transition
                // from S1 with one running pump.
                Assert.All(driver.Messages.Skip(1), m => Assert.Contains("from S1 to S2, S4, with 1 running pump(s)", m));
                Assert.EndsWith("Do you want to continue anyway?", driver.Messages[2]);
            }
        }

        [Fact]
        public void TheStateEditorRefusesAStateWithoutLevel()
        {
            int editorShown = 0;
            // The first editor is answered OK with nothing typed; when the editor opens again it
            // is cancelled. The counter is compared before it is incremented, so only the first
            // gets OK. The message box gets OK.
            using (var driver = new WizardDriver(null, form => form is FormOperationLevelEditor && editorShown++ > 0 ? "Cancel" : "OK"))
            {
                driver.Identify(ProductId.VolucalcHybrid, 155123);
                driver.NextUpTo<OperatingModeLevels>(WizardDriver.NewFolder(), page => FillWell(driver));
                driver.Follow("linkLabelCustomize");
                var view = WizardDriver.All<DataGridView>(driver.Get<Grid>("gridLevels")).Single();
                // Keeps those of the three names that are columns, in order: State and PumpCount
                // are shown, Description is not.
                Assert.Equal(new[] { "State", "PumpCount" }, new[] { "State", "PumpCount", "Description" }.Where(view.Columns.Contains));
                driver.Get<Button>("buttonAdd").PerformClick();

                // The refusal reopens the editor, and the cancel leaves the three rows as they
                // were.
                Assert.Equal(new[] { "FormOperationLevelEditor", "A measure must be entered for this state.", "FormOperationLevelEditor" }, driver.Messages);
                Assert.Equal(3, driver.Get<Grid>("gridLevels").Rows.Count);
            }
        }

        /// <summary>
        /// Under the Debug group the advanced technician page is reached. Two options are set;
        /// Reset on one of them puts back 100000, while the other keeps 5000.
        /// </summary>
        [Fact]
        public void AnAdvancedTechnicianOptionChangedBehindTheDebugCommandIsSaved()
        {
            DeviceConfiguration saved = Save(ProductId.VolucalcHybrid, driver =>
            {
                FillWell(driver);
                if (!(driver.Page is AdvancedTechnicianOptionsPage)) return;
                var grid = driver.Get<PropertyGrid>("propertyGridOptions");
                object options = grid.SelectedObject;
                TypeDescriptor.GetProperties(options)["AbsoluteMaxInflow"].SetValue(options, 5000f);
                TypeDescriptor.GetProperties(options)["AbsoluteMaxOutflow"].SetValue(options, 7000f);
                // Climbs from the selected item to the root so the search does not depend on which
                // item is selected.
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null)
                    root = root.Parent;
                // Looks two levels below the root, in the children of its top items; throws unless
                // exactly one property has that name.
                grid.SelectedGridItem = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).Single(i => i.PropertyDescriptor.Name == "AbsoluteMaxOutflow");
                // Reset acts on the selected item, which is why it was selected first.
                grid.ContextMenuStrip.Items["resetToolStripMenuItem"].PerformClick();
            }, CommandGroups.Debug);

            Assert.Equal(5000f, saved.TechnicianOptions.AbsoluteMaxInflow);
            Assert.Equal(100000f, saved.TechnicianOptions.AbsoluteMaxOutflow);
        }

        /// <summary>
        /// A 12 m well reopened with lengths in centimetres shows 1000 in the depth box, the box's
        /// maximum, instead of 1200.
        /// </summary>
        [Fact]
        public void ADeepWellOpensInCentimetresWithItsDepthAtTheBoxMaximum()
        {
            string fileName = SaveFile(ProductId.VolucalcHybrid, driver =>
            {
                if (driver.Page is WellDimensionsPage)
                {
                    Choose(driver.Get<ComboBox>("comboBoxGeometry"), "Cylinder");
                    Type(driver.Get<NumericUpDown>("numericUpDownA"), 2.5);
                    driver.Get<CheckBox>("checkBoxWellDepth").Checked = true;
                    Type(driver.Get<NumericUpDown>("numericUpDownWellDepth"), 12);
                }
                FillWell(driver);
            });
            // Set only after saving, so only the reopened wizard shows centimetres.
            UnitsSettings.Default.UnitLength = LengthUnit.Centimeters;
            try
            {
                // Every window is answered Yes.
                using (var driver = new WizardDriver(fileName, form => "Yes"))
                {
                    driver.WaitFor<GeneralInfo>();
                    driver.NextUpTo<WellDimensionsPage>(WizardDriver.NewFolder());
                    Assert.Equal(1000m, driver.Get<NumericUpDown>("numericUpDownWellDepth").Value);
                }
            }
            finally
            {
                // The unit setting is shared, so it is put back even when an assertion fails, for
                // the tests that follow.
                UnitsSettings.Default.Reset();
            }
        }

        [Fact]
        public void AFormulaOfUnknownVolumeStaysUnknownWhenModified()
        {
            DeviceConfiguration saved = Save(ProductId.VolucalcHybrid, driver =>
            {
                if (driver.Page is WellDimensionsPage)
                    Choose(driver.Get<ComboBox>("comboBoxGeometry"), "Formulas");
                if (driver.Page is WellVolumeFormulaPage)
                {
                    driver.Get<RadioButton>("radioButtonCumulative").Checked = true;
                    Edit(driver, "buttonAdd", Formula(0, 0, 0, 1000, 0));
                    Edit(driver, "buttonAdd", form =>
                    {
                        Type(WizardDriver.Find<NumericUpDown>(form, "numericUpDownFromLevel"), 2);
                        // The formula from level 2 is given no parameters, only the unknown-volume
                        // mark.
                        WizardDriver.Find<CheckBox>(form, "checkBoxUnknownVolume").Checked = true;
                        return "OK";
                    });
                    var grid = driver.Get<Grid>("gridGeometryFormulas");
                    Click(grid, grid.Rows.Single(r => (double)r.Cells["FromLevel"].Value == 2));
                    // The dialog is opened and closed with OK without changes; the saved
                    // parameters must all stay null.
                    Edit(driver, "buttonModify", form => "OK");
                }
                if (driver.Page is OperatingModeLevels)
                {
                    Choose(driver.Get<ComboBox>("comboBoxMeasurementMode"), "Volume from the bottom");
                    FillWell(driver, 500);
                }
            });

            VolumeFormulaEntry unknown = saved.VolucalcConfiguration.VolumeFormulas.Entries.Single(f => f.FromLevel == 2);
            Assert.Equal(new double?[] { null, null, null, null }, new[] { unknown.A, unknown.B, unknown.C, unknown.D });
        }

        [Fact]
        public void ResetOnACategoryOfTheAdvancedTechnicianOptionsChangesNothing()
        {
            DeviceConfiguration saved = Save(ProductId.VolucalcHybrid, driver =>
            {
                FillWell(driver);
                if (!(driver.Page is AdvancedTechnicianOptionsPage)) return;
                var grid = driver.Get<PropertyGrid>("propertyGridOptions");
                object options = grid.SelectedObject;
                TypeDescriptor.GetProperties(options)["AbsoluteMaxInflow"].SetValue(options, 5000f);
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null)
                    root = root.Parent;
                // Selects the first category below the root rather than a property, then resets
                // it; the 5000 set before must still be saved.
                grid.SelectedGridItem = root.GridItems.Cast<GridItem>().First(i => i.GridItemType == GridItemType.Category);
                grid.ContextMenuStrip.Items["resetToolStripMenuItem"].PerformClick();
            }, CommandGroups.Debug);

            Assert.Equal(5000f, saved.TechnicianOptions.AbsoluteMaxInflow);
        }
    }
}
