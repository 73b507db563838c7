/*
 * Exercises the pump curve features reachable from the PumpCurveSelection page for a VolucalcVS:
 * creating, renaming, deleting, editing and resolving conflicts for curve files in
 * PumpCurvesManager.DefaultDirectory. Each test instance gets a unique curve name and a renamed
 * variant, and Dispose deletes both files, so tests share the default directory without leaving
 * their curves behind. ToPumpCurves reaches the page with two pumps. Manage wraps the driver's
 * Answer to act inside FormPumpCurveList and restores it afterwards. Chart, At and Mouse turn flow
 * and head values into chart pixels and feed them to the chart's protected mouse handlers.
 * SaveCurve and LoadCurve write and read curve files directly, to set up or check what the UI did.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BriraRa.BraveTia.Configurator;
using BriraRa.DevicesConfigurator;
using BriraRa.DevicesConfigurator.TelveTia.Wizard;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using BriraRa.Project.PumpCurves;
using BriraRa.PumpCurveEditor;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Wizard.UI;
using Xunit;

namespace BriraRa.Tests.Wizard
{
    /// <summary>PumpCurveSelection of a VolucalcVS, whose curve files are in PumpCurvesManager.DefaultDirectory.</summary>
    public class PumpCurvesTests : IDisposable
    {
        /// <summary>
        /// The folder Save writes the configuration into; Save expects it to hold exactly one file.
        /// </summary>
        private readonly string folder = WizardDriver.NewFolder();
        /// <summary>
        /// The first eight hex digits of a new GUID make the name unique for each test instance.
        /// </summary>
        private readonly string curve = "Curve " + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string renamed;

        public PumpCurvesTests()
        {
            // Created before DefaultDirectory is used; the instance itself is not kept.
            new ConfiguratorAppContext(null); // the curves folder is the application's
            renamed = curve + " B";
        }

        public void Dispose()
        {
            // File.Delete ignores a missing file, so both names are cleared whichever one the test
            // left behind.
            File.Delete(CurveFile(curve));
            File.Delete(CurveFile(renamed));
        }

        private static string CurveFile(string name)
        {
            return Path.Combine(PumpCurvesManager.DefaultDirectory, name + PumpCurvesManager.FileExtension);
        }

        private static void SaveCurve(string name, double head, string directory = null)
        {
            // Three points on a parabola. Flows 0, 50 and 100 give heads head, head − 5 and head −
            // 20; for example, head 40 gives 40, 35 and 20.
            var points = new[] { 0, 50, 100 }.Select(flow => new PumpCurvePoint { Flow = flow, Head = head - flow * flow / 500 });
            // The directory argument lets a curve be written outside the default folder, as the
            // folder test does.
            var manager = new PumpCurvesManager(directory ?? PumpCurvesManager.DefaultDirectory);
            manager.CurrentSetup = new PumpCurveSetup { Name = name, ImpellerSize = 0.3 };
            manager.CurrentCurves = new List<PumpCurveSpeedPoints> { new PumpCurveSpeedPoints { Speed = 1000, Points = points.ToList() } };
            // Saves the setup with its single 1000 rpm speed.
            manager.SaveCurrentCurve();
        }

        private static PumpCurveFileContent LoadCurve(string name)
        {
            PumpCurveFileContent content;
            // The return value of LoadFromFile is ignored; the content comes from the out
            // parameter.
            new PumpCurvesManager(PumpCurvesManager.DefaultDirectory).LoadFromFile(CurveFile(name), out content);
            return content;
        }

        /// <summary>Answers a message with Yes where it asks, else OK.</summary>
        private static string Yes(Form form)
        {
            // Looks through the form's buttons for one labelled Yes.
            return WizardDriver.All<Button>(form).Any(b => b.Text == "Yes") ? "Yes" : "OK";
        }

        /// <summary>What the pages before PumpCurveSelection need to go on: two pumps.</summary>
        private static void TwoPumps(WizardPage page)
        {
            // Runs for every page passed; only the lift station main page is changed.
            if (!(page is LiftStationMainPage)) return;
            var pumps = WizardDriver.Find<NumericUpDown>(page, "numericUpDownPumps");
            pumps.Focus();
            pumps.Value = 2;
        }

        /// <summary>Goes on to the page and waits for its curves; chooses <paramref name="name"/> for the first pump.</summary>
        private static void ToPumpCurves(WizardDriver driver, string name = null)
        {
            driver.NextUpTo<PumpCurveSelection>(null, TwoPumps);
            var combo = driver.Get<ComboBox>("comboBoxPumpCurve1");
            // The combo fills after the page is reached, so messages are pumped until it has
            // items.
            driver.PumpUntil(() => combo.Items.Count > 0);
            if (name != null)
                combo.SelectedItem = combo.Items.Cast<object>().Single(i => i.ToString() == name);
        }

        /// <summary>Goes on to the end, with nothing else touched, and saves.</summary>
        private string Save(WizardDriver driver)
        {
            driver.NextUpTo<CompletePage>(folder);
            driver.Wizard.PressButton(WizardButtons.Finish);
            // Single fails unless Finish wrote exactly one file into this test's folder.
            return Directory.GetFiles(folder).Single();
        }

        private static void Click(Form form, string button)
        {
            WizardDriver.Find<Button>(form, button).PerformClick();
        }

        /// <summary>The editor's chart, once the editor has shown it with its curves.</summary>
        private static UltraChart Chart(WizardDriver driver, Form editor)
        {
            // A filled speed combo is taken as the sign that the editor has loaded its curves; the
            // chart lives on the FormPumpCurveViewer owned by the editor.
            driver.PumpUntil(() => WizardDriver.Find<ComboBox>(editor, "comboBoxPumpSpeed").Items.Count > 0);
            return editor.OwnedForms.OfType<FormPumpCurveViewer>().Single().Chart;
        }

        private static XYSeries Series(UltraChart chart, int layer)
        {
            // As the tests use it, layer 1 is read as the estimated curve and layer 2 as the
            // entered points.
            return (XYSeries)chart.CompositeChart.ChartLayers[layer].Series[0];
        }

        /// <summary>Where the chart draws a flow and head.</summary>
        private static Point At(UltraChart chart, double flow, double head)
        {
            // Maps through the axes of layer 2's grid, the layer whose points are clicked and
            // dragged.
            var grid = chart.CompositeChart.ChartLayers[2].ChartLayer.Grid;
            return new Point((int)((IAdvanceAxis)grid["X"]).Map(flow), (int)((IAdvanceAxis)grid["Y"]).Map(head));
        }

        private static void Mouse(Control control, string what, Point at, int clicks = 1)
        {
            // The On… mouse handlers are non-public, so they are found by reflection and called
            // directly with a left-button event at the pixel given.
            control.GetType().GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, at.X, at.Y, 0) });
        }

        private static void AddPoints(UltraChart chart, params double[] flowsAndHeads)
        {
            // Reads (flow, head) pairs; for example, 0, 40, 50, 32, 100, 10 double-clicks three
            // points, each with a click count of 2.
            for (int i = 0; i < flowsAndHeads.Length; i += 2)
                Mouse(chart, "DoubleClick", At(chart, flowsAndHeads[i], flowsAndHeads[i + 1]), 2);
        }

        /// <summary>Chooses the curve, opens FormPumpCurveList on it and does <paramref name="manage"/> there.</summary>
        private static void Manage(WizardDriver driver, string name, Action<Form> manage)
        {
            ToPumpCurves(driver, name);
            // Kept so that other forms still get the previous answer, and so it can be put back
            // afterwards.
            Func<Form, string> answer = driver.Answer;
            driver.Answer = form =>
            {
                if (!(form is FormPumpCurveList))
                    return answer(form);
                // Waits until the list has finished loading files before manage acts on it.
                driver.PumpUntil(() => !WizardDriver.Find<ProgressBar>(form, "progressBarLoadFiles").Visible);
                manage(form);
                // "Close" ends the list once manage is done.
                return "Close";
            };
            WizardDriver.Follow(driver.Get<LinkLabel>("linkLabelManagePumpCurves"));
            // After the list closes, the page reloads its curves; waits until the combo is
            // refilled.
            driver.PumpUntil(() => driver.Get<ComboBox>("comboBoxPumpCurve1").Items.Count > 0);
            driver.Answer = answer;
        }

        private static string[] Curves(WizardDriver driver)
        {
            return driver.Get<ComboBox>("comboBoxPumpCurve1").Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        [Fact]
        public void ACurveCreatedWithTwoSpeedsIsChosenForThePumpsAndSavedWithTheConfiguration()
        {
            string fileName;
            // Set inside the answer callback, which runs while the create link is followed.
            int estimated = 0;
            string[] speeds = null;
            using (var driver = new WizardDriver())
            {
                driver.Answer = form =>
                {
                    if (form is FormPumpCurveSetup)
                    {
                        WizardDriver.Find<TextBox>(form, "textBoxPumpName").Text = curve;
                        WizardDriver.Find<NumericUpDown>(form, "numericUpDownImpellerSize").Value = 0.3m;
                        // Opens the advanced setup, where the quadratic method is chosen.
                        WizardDriver.Follow(WizardDriver.Find<LinkLabel>(form, "linkLabelAdvancedSetup"));
                    }
                    if (form is FormAdvancedPumpCurveSetup)
                    {
                        var methods = WizardDriver.Find<ComboBox>(form, "comboBoxMethod");
                        methods.SelectedItem = methods.Items.Cast<PumpCurveMethodData>().Single(m => m.Method == PumpCurveMethod.QuadraticCurve);
                    }
                    if (form is FormAddPumpSpeed)
                        WizardDriver.Find<NumericUpDown>(form, "numericUpDownSpeed").Value = 1500;
                    if (form is FormPumpCurveControls)
                    {
                        UltraChart chart = Chart(driver, form);
                        // Three points for the first speed; the link then adds 1500 rpm through
                        // FormAddPumpSpeed, and three more points follow for it.
                        AddPoints(chart, 0, 40, 50, 32, 100, 10);
                        WizardDriver.Follow(WizardDriver.Find<LinkLabel>(form, "linkLabelAddSpeed"));
                        AddPoints(chart, 0, 60, 60, 50, 120, 20);
                        // The estimate layer must hold points once points have been entered.
                        estimated = Series(chart, 1).Points.Count;
                        speeds = WizardDriver.Find<ComboBox>(form, "comboBoxPumpSpeed").Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    }
                    return "OK";
                };
                driver.Identify(ProductId.VolucalcVS, 159123);
                driver.NextUpTo<PumpCurveSelection>(null, TwoPumps);

                WizardDriver.Follow(driver.Get<LinkLabel>("linkLabelCreatePumpCurve1"));

                Assert.NotEqual(0, estimated);
                Assert.Equal(new[] { "Speed 1000 rpm", "Speed 1500 rpm" }, speeds);
                // After the editor closes with OK, the new curve is the one chosen for the first
                // pump.
                Assert.Equal(curve, driver.Get<ComboBox>("comboBoxPumpCurve1").Text);
                Assert.Equal(new[] { 1000.0, 1500.0 }, LoadCurve(curve).Curves.Select(c => c.Speed));
                fileName = Save(driver);
            }

            // The saved configuration carries the curve file's content: setup, method and every
            // speed with its points.
            PumpCurvesSetup.FileNameAndContent saved = WizardDriver.Load(fileName).PumpCurvesSetup.GetPumpSetup(2);
            Assert.Equal(curve, saved.Content.Setup.Name);
            Assert.Equal(PumpCurveMethod.QuadraticCurve, saved.Content.Setup.SelectedCurveMethod);
            Assert.Equal(new[] { 1000.0, 1500.0 }, saved.Content.Curves.Select(c => c.Speed));
            Assert.Equal(new[] { 3, 3 }, saved.Content.Curves.Select(c => c.Points.Count));
            // The head clicked at flow 50 was 32; it is compared to 0 decimal places because
            // placing by pixel only approximates it.
            Assert.Equal(32, saved.Content.Curves[0].Points[1].Head, 0);
        }

        [Fact]
        public void ACurveIsRenamedThenDeletedInTheCurveList()
        {
            SaveCurve(curve, 40);
            // Yes answers any form the test does not handle itself, confirming its prompts.
            using (var driver = new WizardDriver(null, Yes))
            {
                driver.Identify(ProductId.VolucalcVS, 159123);
                driver.Answer = form =>
                {
                    if (form is FormRenamePumpCurve)
                        WizardDriver.Find<TextBox>(form, "textBoxName").Text = renamed;
                    return Yes(form);
                };

                // Renaming goes through FormRenamePumpCurve: the old file disappears, the new file
                // holds the new setup name, and the page keeps it chosen.
                Manage(driver, curve, list => Click(list, "buttonRename"));

                Assert.False(File.Exists(CurveFile(curve)));
                Assert.Equal(renamed, LoadCurve(renamed).Setup.Name);
                Assert.Equal(renamed, driver.Get<ComboBox>("comboBoxPumpCurve1").Text);

                Manage(driver, renamed, list => Click(list, "buttonDelete"));

                // The delete asks for confirmation with this text, which Yes accepts.
                Assert.Contains("Delete curve '" + renamed + "'?", driver.Messages);
                Assert.False(File.Exists(CurveFile(renamed)));
                Assert.DoesNotContain(renamed, Curves(driver));
            }
        }

        [Fact]
        public void TheCurveListShowsTheCurvesOfTheFolderChosenThere()
        {
            string other = WizardDriver.NewFolder();
            SaveCurve(curve, 40, other);
            var shown = new List<string>();
            // Forms without a more specific answer are passed to WizardDriver.Choose with a path
            // inside the other folder.
            using (var driver = new WizardDriver(null, form => WizardDriver.Choose(form, Path.Combine(other, "Folder"))))
            {
                driver.Identify(ProductId.VolucalcVS, 159123);

                Manage(driver, null, list =>
                {
                    WizardDriver.Follow(WizardDriver.Find<LinkLabel>(list, "linkLabelFolder"));
                    // Waits again because choosing a folder starts a new load of its files.
                    driver.PumpUntil(() => !WizardDriver.Find<ProgressBar>(list, "progressBarLoadFiles").Visible);
                    shown.AddRange(WizardDriver.Find<UltraGrid>(list, "ultraGridCurves").Rows.Cast<UltraGridRow>().Select(r => r.Cells[0].Value.ToString()));
                });
            }

            // Only the curve saved in the other folder is listed.
            Assert.Equal(new[] { curve }, shown);
        }

        [Fact]
        public void APointMovedWithTheEditorsToolGivesANewEstimate()
        {
            SaveCurve(curve, 40);
            double headBefore = 0, headAfter = 0, estimateAfter = 0;
            using (var driver = new WizardDriver(null, Yes))
            {
                driver.Identify(ProductId.VolucalcVS, 159123);
                driver.Answer = form =>
                {
                    if (!(form is FormPumpCurveControls))
                        return Yes(form);
                    UltraChart chart = Chart(driver, form);
                    // Index 1 is the middle point: flow 50, head 35 for a curve saved with head
                    // 40.
                    XYDataPoint point = Series(chart, 2).Points[1];
                    headBefore = point.ValueY;
                    // Press on the point, move 10 head units up, release at the start position;
                    // the expected head is headBefore + 10, so the move, not the release, sets it.
                    Mouse(chart, "Down", At(chart, point.ValueX, point.ValueY));
                    Mouse(chart, "Move", At(chart, point.ValueX, point.ValueY + 10));
                    Mouse(chart, "Up", At(chart, point.ValueX, point.ValueY));
                    headAfter = (double)WizardDriver.Find<NumericUpDown>(form, "numericUpDownPointHead").Value;
                    // Takes the estimate point whose flow is nearest the moved point's flow.
                    estimateAfter = Series(chart, 1).Points.OrderBy(p => Math.Abs(p.ValueX - point.ValueX)).First().ValueY;
                    return "OK";
                };

                Manage(driver, curve, list => Click(list, "buttonModify"));
            }

            // For example, 35 becomes 45, the estimate passes through it, and the file saved by
            // the editor holds it to one place.
            Assert.Equal(headBefore + 10, headAfter, 0);
            Assert.Equal(headAfter, estimateAfter, 0);
            Assert.Equal(headAfter, LoadCurve(curve).Curves[0].Points[1].Head, 1);
        }

        [Fact]
        public void ASpeedWithFewerPointsChosenOrLeftByADeleteLimitsThePointSelectorToItsPoints()
        {
            // A curve written by hand with two speeds of different sizes: two points at 1000 rpm
            // and three at 1500 rpm.
            var manager = new PumpCurvesManager(PumpCurvesManager.DefaultDirectory);
            manager.CurrentSetup = new PumpCurveSetup { Name = curve, ImpellerSize = 0.3 };
            manager.CurrentCurves = new List<PumpCurveSpeedPoints>
            {
                new PumpCurveSpeedPoints { Speed = 1000, Points = new List<PumpCurvePoint> { new PumpCurvePoint { Flow = 0, Head = 30 }, new PumpCurvePoint { Flow = 50, Head = 25 } } },
                new PumpCurveSpeedPoints { Speed = 1500, Points = new[] { 0, 50, 100 }.Select(flow => new PumpCurvePoint { Flow = flow, Head = 45 - flow * flow / 500 }).ToList() },
            };
            manager.SaveCurrentCurve();
            var maximums = new List<decimal>();
            using (var driver = new WizardDriver(null, Yes))
            {
                driver.Identify(ProductId.VolucalcVS, 159123);
                driver.Answer = form =>
                {
                    if (!(form is FormPumpCurveControls))
                        return Yes(form);
                    Chart(driver, form);
                    var selector = WizardDriver.Find<NumericUpDown>(form, "numericUpDownSelectedPoint");
                    var speeds = WizardDriver.Find<ComboBox>(form, "comboBoxPumpSpeed");
                    maximums.Add(selector.Maximum);
                    speeds.SelectedIndex = 0;
                    maximums.Add(selector.Maximum);
                    speeds.SelectedIndex = 1;
                    // Deletes the selected 1500 rpm speed, leaving only 1000 rpm with its two
                    // points.
                    WizardDriver.Follow(WizardDriver.Find<LinkLabel>(form, "linkLabelDeleteSpeed"));
                    maximums.Add(selector.Maximum);
                    return "OK";
                };

                Manage(driver, curve, list => Click(list, "buttonModify"));
            }

            // the last speed loaded, the first one chosen, then the first one again once the last is deleted
            Assert.Equal(new decimal[] { 3, 2, 2 }, maximums);
        }

        [Fact]
        public void AFileChangedSinceTheConfigurationWasSavedIsResolvedUnderANewName()
        {
            // The configuration saved next holds this head-40 content for the first pump.
            SaveCurve(curve, 40);
            string fileName;
            using (var driver = new WizardDriver())
            {
                driver.Identify(ProductId.VolucalcVS, 159123);
                driver.Get<TextBox>("textBoxDeviceName").Text = "North";
                ToPumpCurves(driver, curve);
                fileName = Save(driver);
            }
            // Overwrites the file with head 45, so the folder and the saved configuration now
            // disagree.
            SaveCurve(curve, 45);

            // Reopening the configuration shows FormResolveCurveConflict; the rename choice stores
            // the configuration's copy under the renamed name.
            using (var driver = new WizardDriver(fileName, form =>
            {
                if (form is FormResolveCurveConflict)
                {
                    WizardDriver.Find<RadioButton>(form, "radioButtonRenameFile").Checked = true;
                    WizardDriver.Find<TextBox>(form, "textBoxNewCurveName").Text = renamed;
                }
                return Yes(form);
            }))
            {
                driver.WaitFor<GeneralInfo>();
                ToPumpCurves(driver);

                // The conflict form is the only message shown.
                Assert.Equal("FormResolveCurveConflict", driver.Messages.Single());
                Assert.Equal(renamed, driver.Get<ComboBox>("comboBoxPumpCurve1").Text);
                Save(driver);
            }

            // The configuration's copy (head 40) lives on under the new name, while the folder's
            // file (head 45) is left unchanged.
            Assert.Equal(renamed, WizardDriver.Load(fileName).PumpCurvesSetup.GetPumpSetup(1).Content.Setup.Name);
            Assert.Equal(40, LoadCurve(renamed).Curves[0].Points[0].Head);
            Assert.Equal(45, LoadCurve(curve).Curves[0].Points[0].Head);
        }

        [Fact]
        public void ACurveFileThatCannotBeReadIsReportedByThePageAndByTheCurveList()
        {
            Directory.CreateDirectory(PumpCurvesManager.DefaultDirectory);
            // Plain text that the manager cannot load as a curve.
            File.WriteAllText(CurveFile(curve), "not a curve");
            using (var driver = new WizardDriver())
            {
                driver.Identify(ProductId.VolucalcVS, 159123);

                // The list is opened only so that it reports the file; the action does nothing.
                Manage(driver, null, list => { });

                // the page when shown, the list, and the page again when it reloads the curves after the list
                Assert.Equal(3, driver.Messages.Count(m => m != "FormPumpCurveList"));
            }
        }

        [Fact]
        public void ASpeedAlreadyOnTheCurveIsRefusedByFormAddPumpSpeed()
        {
            int speeds = 0, answers = 0;
            using (var driver = new WizardDriver())
            {
                driver.Answer = form =>
                {
                    if (form is FormPumpCurveSetup)
                    {
                        WizardDriver.Find<TextBox>(form, "textBoxPumpName").Text = curve;
                        WizardDriver.Find<NumericUpDown>(form, "numericUpDownImpellerSize").Value = 0.3m;
                    }
                    if (form is FormAddPumpSpeed)
                    {
                        WizardDriver.Find<NumericUpDown>(form, "numericUpDownSpeed").Value = 1000;
                        // The first OK with 1000 is refused with a message because the curve
                        // already has that speed; the dialog comes back and is cancelled.
                        return answers++ == 0 ? "OK" : "Cancel";
                    }
                    if (form is FormPumpCurveControls)
                    {
                        Chart(driver, form);
                        WizardDriver.Follow(WizardDriver.Find<LinkLabel>(form, "linkLabelAddSpeed"));
                        // Still one speed, as no second speed was added.
                        speeds = WizardDriver.Find<ComboBox>(form, "comboBoxPumpSpeed").Items.Count;
                        // Cancelling the editor leaves the first pump with no curve chosen.
                        return "Cancel";
                    }
                    return "OK";
                };
                driver.Identify(ProductId.VolucalcVS, 159123);
                driver.NextUpTo<PumpCurveSelection>(null, TwoPumps);

                WizardDriver.Follow(driver.Get<LinkLabel>("linkLabelCreatePumpCurve1"));

                Assert.Contains("Speed 1000 is already defined.", driver.Messages);
                Assert.Equal(1, speeds);
                Assert.Equal(-1, driver.Get<ComboBox>("comboBoxPumpCurve1").SelectedIndex);
            }
        }
    }
}
