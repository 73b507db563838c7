/*
 * Drives the configuration wizard's AlarmsPage end to end. It adds, modifies, duplicates, deletes
 * and bulk-edits alarms, then checks what reaches the saved configuration file. A class fixture
 * builds one file with two battery alarms, and each test opens that file, works on the page and
 * saves to a new folder. Dialogs are answered through WizardDriver.Answer callbacks, which return
 * the name of the button to press. Grid rows are reached through the DataGridView hosted inside
 * the alarms grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BriraRa.BraveTia.Configurator.Alarms;
using BriraRa.Common.Commands;
using BriraRa.DevicesConfigurator;
using BriraRa.Project.Alarms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Events;
using BriraRa.Project.Products;
using global::Wizard.UI;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace BriraRa.Tests.Wizard
{
    /// <summary>A PressureMaid file with two alarms added on its AlarmsPage (by the Add button and by a double-click on the add row), made once.</summary>
    public class TwoAlarmsFile
    {
        /// <summary>
        /// Path of the file with the two alarms. Every test that saves writes to a new folder, so
        /// this file keeps its two alarms for all tests in the class.
        /// </summary>
        public readonly string FileName;

        public TwoAlarmsFile()
        {
            // Yes answers any confirmation raised while the product is identified and the pages
            // are passed.
            using (var driver = new WizardDriver(null, AlarmsPageTests.Yes))
            {
                driver.Identify(ProductId.PressureMaid, 154123);
                driver.NextUpTo<AlarmsPage>(null);
                // The first alarm gets its delay on the initial delay picker, the second on the
                // final one; the first test checks StartDelay and EndDelay to match.
                driver.Answer = form => AlarmsPageTests.Fill(form, "Battery low", "Low", 11.5m, null, "dateTimePickerInitialDelay");
                driver.Get<Button>("buttonAdd").PerformClick();
                driver.Answer = form => AlarmsPageTests.Fill(form, "Battery range", "Inside range", 12m, 14m, "dateTimePickerFinalDelay");
                var grid = driver.Get<UltraGrid>("gridAlarms");
                // The second alarm is added by double-clicking the template add row rather than by
                // the Add button.
                AlarmsPageTests.DoubleClick(grid, grid.Rows.TemplateAddRow);
                FileName = AlarmsPageTests.Save(driver);
            }
        }
    }

    public class AlarmsPageTests : IClassFixture<TwoAlarmsFile>
    {
        private readonly string fileName;

        public AlarmsPageTests(TwoAlarmsFile file)
        {
            fileName = file.FileName;
        }

        /// <summary>
        /// Answers a message box: "Yes" when it has a button whose text, with &amp; removed, is
        /// Yes, otherwise "OK".
        /// </summary>
        internal static string Yes(Form form)
        {
            return WizardDriver.All<Button>(form).Any(b => b.Text.Replace("&", "") == "Yes") ? "Yes" : "OK";
        }

        /// <summary>Fills FormEditAlarm for an alarm on the external battery voltage that sets relay 6.</summary>
        internal static string Fill(Form form, string name, string type, decimal low, decimal? high, string delay)
        {
            // Any other form, such as a confirmation shown while the dialog is open, is answered
            // by Yes, so the same callback serves for the whole add or modify sequence.
            if (!(form is FormEditAlarm))
                return Yes(form);
            var types = WizardDriver.Find<ComboBox>(form, "comboBoxAlarmType");
            // Single throws unless exactly one list item's text equals the wanted type, so a
            // renamed item fails loudly here.
            types.SelectedItem = types.Items.Cast<object>().Single(i => i.ToString() == type);
            var events = WizardDriver.Find<ComboBox>(form, "comboBoxEventType");
            events.SelectedItem = events.Items.Cast<object>().Single(i => i.ToString() == "External battery voltage");
            WizardDriver.Find<CheckBox>(form, "checkBoxCustomAlarmName").Checked = true;
            WizardDriver.Find<TextBox>(form, "textBoxCustomeAlarmName").Text = name;
            WizardDriver.Find<NumericUpDown>(form, "numericUpDownThreshold1").Value = low;
            if (high != null)
                WizardDriver.Find<NumericUpDown>(form, "numericUpDownThreshold2").Value = high.Value;
            // Only the time of day is meant here: 0:02:30 is 150 seconds, the
            // TimeSpan.FromSeconds(150) the tests expect.
            WizardDriver.Find<DateTimePicker>(form, delay).Value = new DateTime(2000, 1, 1, 0, 2, 30);
            WizardDriver.Find<CheckBox>(form, "checkBoxRelay6").Checked = true;
            return "OK";
        }

        internal static void DoubleClick(UltraGrid grid, UltraGridRow row)
        {
            // The grid hosts exactly one DataGridView, whose rows carry the matching UltraGridRow
            // in Tag; the double-click is raised on that row at column 1.
            var view = WizardDriver.All<DataGridView>(grid).Single();
            int index = view.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == row).Index;
            WizardDriver.Raise(view, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, index));
        }

        /// <summary>Goes on to the end of the wizard, saving in a new folder; returns the file.</summary>
        internal static string Save(WizardDriver driver)
        {
            string folder = WizardDriver.NewFolder();
            driver.NextUpTo<CompletePage>(folder);
            driver.Wizard.PressButton(WizardButtons.Finish);
            // Single requires the finished wizard to have written exactly one file into the fresh
            // folder.
            return Directory.GetFiles(folder).Single();
        }

        private WizardDriver OpenOnAlarmsPage()
        {
            // Opens the shared file; every later save goes through Save into a new folder.
            var driver = new WizardDriver(fileName, Yes);
            driver.WaitFor<GeneralInfo>();
            driver.NextUpTo<AlarmsPage>(null);
            return driver;
        }

        private static UltraGrid Select(WizardDriver driver, params string[] names)
        {
            var grid = driver.Get<UltraGrid>("gridAlarms");
            // Clears any earlier selection first, so only the named rows end up selected; a name
            // with no matching row is ignored.
            grid.Selected.Rows.Clear();
            foreach (UltraGridRow row in grid.Rows.Where(r => names.Contains(r.Cells["DisplayName"].Text)))
                row.Selected = true;
            return grid;
        }

        private static AlarmItem Alarm(DeviceConfiguration configuration, string name)
        {
            // Throws unless exactly one alarm carries the name, so a duplicate name also fails
            // here.
            return configuration.AlarmsConfiguration.All.Single(a => a.Name == name);
        }

        [Fact]
        public void AlarmsAddedByTheButtonAndByADoubleClickAreSavedWithTheirThresholdsDelaysAndRelays()
        {
            DeviceConfiguration saved = WizardDriver.Load(fileName);

            AlarmItem low = Alarm(saved, "Battery low"), range = Alarm(saved, "Battery range");
            // The arrays are compared element by element with Equals, so the thresholds are
            // written as doubles, and a missing second threshold must read as null.
            Assert.Equal(new object[] { AlarmType.Low, 11.5, null, TimeSpan.FromSeconds(150), AlarmRelays.Relay6 },
                new object[] { low.AlarmType, low.Threshold1, low.Threshold2, low.StartDelay, low.Relays });
            Assert.Equal(new object[] { AlarmType.InsideRange, 12.0, 14.0, TimeSpan.FromSeconds(150), AlarmRelays.Relay6 },
                new object[] { range.AlarmType, range.Threshold1, range.Threshold2, range.EndDelay, range.Relays });
            // The range alarm must keep the external battery voltage event chosen in Fill.
            Assert.Equal(ValraVexExtendedEvent.From(ValraVexEvent.VoltBatteryExternal), range.EventType);
        }

        [Fact]
        public void AnAlarmModifiedIsSavedChanged()
        {
            string saved;
            using (var driver = OpenOnAlarmsPage())
            {
                Select(driver, "Battery low");
                // The modified alarm moves its delay to the final picker, so the check reads
                // EndDelay, still 150 seconds.
                driver.Answer = form => Fill(form, "Battery very low", "Low", 10.5m, null, "dateTimePickerFinalDelay");
                driver.Get<Button>("buttonModify").PerformClick();
                saved = Save(driver);
            }

            AlarmItem low = Alarm(WizardDriver.Load(saved), "Battery very low");
            Assert.Equal(10.5, low.Threshold1);
            Assert.Equal(TimeSpan.FromSeconds(150), low.EndDelay);
        }

        [Fact]
        public void AnAlarmDuplicatedIsSavedBesideItsOriginal()
        {
            string saved;
            using (var driver = OpenOnAlarmsPage())
            {
                Select(driver, "Battery range");
                // The duplicate dialog only needs a new name; every other form, including a
                // possible confirmation, gets "OK".
                driver.Answer = form =>
                {
                    if (form is FormEditAlarm)
                        WizardDriver.Find<TextBox>(form, "textBoxCustomeAlarmName").Text = "Battery range 2";
                    return "OK";
                };
                driver.Get<Button>("buttonDuplicate").PerformClick();
                saved = Save(driver);
            }

            DeviceConfiguration configuration = WizardDriver.Load(saved);
            AlarmItem original = Alarm(configuration, "Battery range"), copy = Alarm(configuration, "Battery range 2");
            Assert.Equal(new object[] { original.AlarmType, original.Threshold1, original.Threshold2, original.Relays },
                new object[] { copy.AlarmType, copy.Threshold1, copy.Threshold2, copy.Relays });
            // The copy matches the original's settings but must occupy a different slot.
            Assert.NotEqual(original.SlotIndex, copy.SlotIndex);
        }

        [Fact]
        public void AnAlarmDeletedIsNoLongerSaved()
        {
            string saved;
            using (var driver = OpenOnAlarmsPage())
            {
                Select(driver, "Battery low");
                driver.Get<Button>("buttonDelete").PerformClick();
                // The last recorded message must name the alarm, which shows the delete asked for
                // confirmation; Yes answers it.
                Assert.Contains("Battery low", driver.Messages.Last());
                saved = Save(driver);
            }

            var names = WizardDriver.Load(saved).AlarmsConfiguration.All.Select(a => a.Name).ToList();
            Assert.DoesNotContain("Battery low", names);
            Assert.Contains("Battery range", names);
        }

        [Fact]
        public void WithPredefinedAlarmsHiddenAnAlarmMovedUpByADeleteStaysShown()
        {
            DeviceConfiguration configuration = WizardDriver.Load(fileName);
            AlarmItem first = Alarm(configuration, "Battery low");
            // Moves "Battery low" to the front of the list and saves the result under the same
            // file name in a new folder, leaving the shared file unchanged.
            configuration.AlarmsConfiguration.SetAlarms(new[] { first }.Concat(configuration.AlarmsConfiguration.All.Where(a => a != first)).ToList());
            string reordered = Path.Combine(WizardDriver.NewFolder(), Path.GetFileName(fileName));
            configuration.SaveSettings(reordered);
            // ConfiguratorSettings.Default is shared by all tests, so the finally block restores
            // PredefinedAlarms even when an assert fails.
            ConfiguratorSettings.Default.PredefinedAlarms = false;
            try
            {
                using (var driver = new WizardDriver(reordered, Yes))
                {
                    driver.WaitFor<GeneralInfo>();
                    driver.NextUpTo<AlarmsPage>(null);
                    Select(driver, "Battery low");
                    driver.Get<Button>("buttonDelete").PerformClick();

                    // After the first alarm is deleted, the row that moves up must not be left
                    // hidden.
                    Assert.False(driver.Get<UltraGrid>("gridAlarms").Rows.Single(r => r.Cells["DisplayName"].Text == "Battery range").Hidden);
                }
            }
            finally
            {
                ConfiguratorSettings.Default.PredefinedAlarms = true;
            }
        }

        [Fact]
        public void TheOptionsOfTwoAlarmsAreChangedAtOnce()
        {
            string saved;
            using (var driver = OpenOnAlarmsPage())
            {
                Select(driver, "Battery low", "Battery range");
                driver.Answer = form =>
                {
                    // Only FormEditAlarmsOptions is filled; any other form is answered by Yes.
                    if (!(form is FormEditAlarmsOptions))
                        return Yes(form);
                    // Setting CheckState rather than Checked matters for a dialog that edits
                    // several alarms at once; Checked and Unchecked give every selected alarm the
                    // same value.
                    WizardDriver.Find<CheckBox>(form, "checkBoxCritical").CheckState = CheckState.Checked;
                    WizardDriver.Find<CheckBox>(form, "checkBoxSendToMileTec").CheckState = CheckState.Unchecked;
                    WizardDriver.Follow(WizardDriver.Find<LinkLabel>(form, "linkLabelUnselectAllRelays"));
                    return "OK";
                };
                driver.Get<Button>("buttonModify").PerformClick();
                // Modify with two rows selected must open the options dialog, not FormEditAlarm,
                // and the selection must survive the dialog.
                Assert.Equal("FormEditAlarmsOptions", driver.Messages.Last());
                Assert.Equal(new[] { "Battery low", "Battery range" }, driver.Get<UltraGrid>("gridAlarms").Selected.Rows.Cast<UltraGridRow>().Select(r => r.Cells["DisplayName"].Text).OrderBy(n => n));
                saved = Save(driver);
            }

            foreach (string name in new[] { "Battery low", "Battery range" })
            {
                AlarmItem alarm = Alarm(WizardDriver.Load(saved), name);
                // Both alarms must end up with Critical set and with exactly the flags listed,
                // after the MileTec box was cleared; the relay link leaves them with no relays.
                Assert.Equal(AlarmFlags.Active | AlarmFlags.Critical | AlarmFlags.Displayed | AlarmFlags.Acknowledge | AlarmFlags.StartAlert | AlarmFlags.StopAlert, alarm.Flags);
                Assert.Equal(AlarmRelays.None, alarm.Relays);
            }
        }

        [Fact]
        public void AnUpperLimitBelowTheLowerIsRefusedByTheDialog()
        {
            using (var driver = OpenOnAlarmsPage())
            {
                int rows = driver.Get<UltraGrid>("gridAlarms").Rows.Count;
                int opened = 0;
                // The first FormEditAlarm is filled with a low of 14 above a high of 12.
                // Non-dialog forms fall through to Fill, which answers them with Yes. On the
                // second showing opened is already 1, so the dialog is cancelled.
                driver.Answer = form => form is FormEditAlarm && opened++ > 0 ? "Cancel" : Fill(form, "Battery bad range", "Inside range", 14m, 12m, "dateTimePickerFinalDelay");

                driver.Get<Button>("buttonAdd").PerformClick();

                // The expected sequence shows the dialog coming back after the warning instead of
                // closing, and the row count shows no alarm was added.
                Assert.Equal(new[] { "FormEditAlarm", "The high threshold must be above the low threshold.", "FormEditAlarm" }, driver.Messages);
                Assert.Equal(rows, driver.Get<UltraGrid>("gridAlarms").Rows.Count);
            }
        }

        [Fact]
        public void TheActiveHeaderCheckBoxMakesEveryShownAlarmActive()
        {
            string saved;
            using (var driver = OpenOnAlarmsPage())
            {
                var view = WizardDriver.All<DataGridView>(driver.Get<UltraGrid>("gridAlarms")).Single();
                int column = view.Columns["Active"].Index;
                // Row index -1 marks the column header, so this is a left click on the Active
                // header rather than on a cell.
                WizardDriver.Raise(view, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                saved = Save(driver);
            }

            var alarms = WizardDriver.Load(saved).AlarmsConfiguration.All.ToList();
            // The saved list holds alarms besides the two added, among them one of type
            // EthernetCommunicationSuccess, and every one of them must be active.
            Assert.Contains(alarms, a => a.AlarmType == AlarmType.EthernetCommunicationSuccess);
            Assert.All(alarms, a => Assert.True(a.IsActive));
        }

        [Fact]
        public void TheListDrawsFlagsAsImagesAndAnAlarmIsSwitchedOffByItsActiveCheckBox()
        {
            string saved;
            using (var driver = OpenOnAlarmsPage())
            {
                var grid = driver.Get<UltraGrid>("gridAlarms");
                var view = WizardDriver.All<DataGridView>(grid).Single();
                var row = view.Rows.Cast<DataGridViewRow>().Single(r => ((UltraGridRow)r.Tag).Cells["DisplayName"].Text == "Battery low");
                // The Alert flag is shown as a bitmap value, while Active is a real check box cell
                // that a click can toggle.
                Assert.IsType<System.Drawing.Bitmap>(row.Cells["Alert"].Value);
                Assert.IsType<DataGridViewCheckBoxCell>(row.Cells["Active"]);
                WizardDriver.Click(grid, (UltraGridRow)row.Tag, "Active");
                // Pending window messages are processed before saving, so the toggle is handled
                // first.
                Application.DoEvents();
                saved = Save(driver);
            }

            Assert.False(Alarm(WizardDriver.Load(saved), "Battery low").IsActive);
            // Only the clicked alarm is switched off; the other keeps its active state.
            Assert.True(Alarm(WizardDriver.Load(saved), "Battery range").IsActive);
        }

        [Fact]
        public void AFlagHeaderShowsItsImageAndNamesItselfUnderTheMouse()
        {
            using (var driver = OpenOnAlarmsPage())
            {
                var grid = driver.Get<UltraGrid>("gridAlarms");
                var view = WizardDriver.All<DataGridView>(grid).Single();
                var header = view.GetCellDisplayRectangle(view.Columns["Critical"].Index, -1, false);
                using (var image = new Bitmap(AlarmsResources.HighPriority_16x16_72))
                using (var shown = new Bitmap(view.Width, view.Height))
                {
                    view.DrawToBitmap(shown, new Rectangle(Point.Empty, view.Size));
                    // Only fully opaque pixels of the icon are used, so blended edge colours don't
                    // have to match.
                    var marks = Pixels(image, new Rectangle(Point.Empty, image.Size)).Where(c => c.A == 255).ToList();
                    // At least one pixel drawn in the Critical header must have one of the icon's
                    // opaque colours.
                    Assert.Contains(Pixels(shown, header), marks.Contains);
                }

                // Reflection picks the one ToolTip held in a non-public instance field declared on
                // the grid type.
                var toolTip = typeof(UltraGrid).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(grid)).OfType<ToolTip>().Single();
                var texts = new List<string>();
                // OwnerDraw makes the tip raise Draw, which gives the test the shown text without
                // inspecting a window.
                toolTip.OwnerDraw = true;
                toolTip.Draw += (sender, e) => texts.Add(e.ToolTipText);
                WizardDriver.Raise(view, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, header.X + 2, header.Y + 2, 0));
                Application.DoEvents();
                // Distinct allows for the tip being drawn more than once; all draws must carry the
                // same text.
                Assert.Equal(new[] { "Critical alarm" }, texts.Distinct());
            }
        }

        private static IEnumerable<Color> Pixels(Bitmap bitmap, Rectangle area)
        {
            // Walks the area column by column and yields each pixel's colour lazily.
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    yield return bitmap.GetPixel(x, y);
        }

        [Fact]
        public void TheGeneratorBehindTheDebugCommandFillsTheListWithSavedAlarms()
        {
            string saved;
            int rows;
            using (var driver = new WizardDriver(fileName, Yes))
            {
                // The context is only constructed; the object itself is not kept.
                new CommandsContext(CommandGroups.Debug);
                driver.WaitFor<GeneralInfo>();
                driver.NextUpTo<AlarmsPage>(null);

                driver.Follow("linkLabelAutomaticGenerator");
                rows = driver.Get<UltraGrid>("gridAlarms").Rows.Count;
                saved = Save(driver);
            }

            // The generated list must exceed six rows, and every row must be saved as an alarm.
            Assert.True(rows > 6);
            Assert.Equal(rows, WizardDriver.Load(saved).AlarmsConfiguration.All.Count());
        }
    }
}
