using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.WinForms;
using BriraRa.BraveTia;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Models;
using BriraRa.BraveTia.PumpCurvesUI;
using BriraRa.PumpCurveEditor;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using BriraRa.Project.PumpCurves;

namespace BriraRa.DevicesConfigurator
{
    public class PumpCurveSelection : Wizard.UI.InternalWizardPage
    {
        /// <summary>
        /// Pump count of the selected product, set in LoadCurvesFromContext; most loops stop at it,
        /// and controls at indices at or above it are disabled by InitializeUnusedPumps.
        /// </summary>
        private int actualPumpCount;
        /// <summary>
        /// Number of variable speed pumps, or 0 when the product lacks the VariableSpeedMotors
        /// feature; pump ids 1..variableSpeedPumps are treated as variable speed, and higher ids
        /// must run at a fixed speed (ValidateCurves enforces this).
        /// </summary>
        private int variableSpeedPumps;
        private readonly DeviceConfiguration configuration;
        /// <summary>
        /// Upper bound of the impeller override relative to the curve's own impeller size, used by
        /// TestIfImpellerSizeInRange.
        /// </summary>
        private const double maxImpellerSizeRatio = 1.25;
        /// <summary>
        /// Lower bound of the same ratio; with a curve size of 0.25 the accepted override runs from
        /// 0.2 to 0.3125.
        /// </summary>
        private const double minImpellerSizeRatio = 0.8;
        /// <summary>
        /// Head adjustment in base length units, waiting to be shown; NaN means nothing is pending.
        /// It is set from the saved setup on initial load or by UnitManager_OnUnitChanging, and
        /// LoadLevelOptions applies it once and resets it to NaN.
        /// </summary>
        private double lastHeadAdjustment = double.NaN;
        /// <summary>
        /// Becomes true after the first successful MergePumpCurves in the worker completion
        /// handler, so the merge runs once; it also lets UpdateImpellerSizesEnabling zero impeller
        /// values only after that load.
        /// </summary>
        private bool initialLoadDone;
        private double lastLevelAdjustment = double.NaN;
        /// <summary>
        /// Manager bound to the default curve directory; the background worker enumerates its
        /// directory, and the merge uses it to save curves and to hold conflict results.
        /// </summary>
        private PumpCurvesManager manager;
        /// <summary>
        /// Re-entrancy counter: handlers act only while it is 0, and every increment here is paired
        /// with a decrement in a finally block so an exception cannot leave the page silenced.
        /// </summary>
        private int preventUpdate;
        /// <summary>
        /// Curve files offered in every combo box; filled by ProgressChanged, MergePumpCurves,
        /// MergeConflict and CreatePumpCurve. Its count decides whether combos are selectable (more
        /// than one) or auto-selected (exactly one).
        /// </summary>
        private List<PumpCurvesSetup.FileNameAndContent> files = new List<PumpCurvesSetup.FileNameAndContent>();
        /// <summary>
        /// Impeller values in base length units captured before a unit change and consumed by
        /// UpdateImpellerSizesUnit, which then sets it back to null.
        /// </summary>
        private double[] lastImpellerSizes;
        /// <summary>
        /// Curve names per pump index, used to reselect curves by name after the combos are
        /// refilled; null when no restore is pending.
        /// </summary>
        private string[] previousPumpCurveSelections;
        /// <summary>
        /// The control arrays below are indexed by pump id minus one (0..3) and are built by
        /// InitializeControlsArrays after the designer fields exist.
        /// </summary>
        private Label[] pumpsLabels;
        private ComboBox[] curvesComboBoxes;
        private LinkLabel[] linksCreate;
        private NumericUpDown[] impellerUpDowns;
        private CheckBox[] fixedSpeedCheckBoxes;
        private NumericUpDown[] fixedSpeedUpDowns;
        private NumericUpDown[] calibrationUpDowns;
        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLoadCurves;
        private System.Windows.Forms.GroupBox groupBoxLevelOptions;
        private System.Windows.Forms.CheckBox checkBoxFixedLevel;
        private System.Windows.Forms.Label labelHeadAdjustmentUnit;
        private System.Windows.Forms.Label labelLevelAdjustment;
        private NumericUpDownWithNumPad numericUpDownHeadAdjustment;
        private System.Windows.Forms.Label labelLevelAdjustmentUnit;
        private NumericUpDownWithNumPad numericUpDownLevelAdjustment;
        private System.Windows.Forms.GroupBox groupBoxOutputPressure;
        private System.Windows.Forms.Label labelFixedPressureUnit;
        private System.Windows.Forms.CheckBox checkBoxFixedPressure;
        private NumericUpDownWithNumPad numericUpDownFixedPressure;
        private System.Windows.Forms.Label labelHeadAdjustment;
        private System.Windows.Forms.Label labelFixedLevelUnit;
        private NumericUpDownWithNumPad numericUpDownFixedLevel;
        private System.Windows.Forms.ComboBox comboBoxPumpCurve1;
        private System.Windows.Forms.ComboBox comboBoxPumpCurve2;
        private System.Windows.Forms.ComboBox comboBoxPumpCurve3;
        private System.Windows.Forms.ComboBox comboBoxPumpCurve4;
        private System.Windows.Forms.Label labelPumpCurve1;
        private System.Windows.Forms.Label labelPumpCurve2;
        private System.Windows.Forms.Label labelPumpCurve3;
        private System.Windows.Forms.Label labelPumpCurve4;
        private LinkLabelWithMnemonic linkLabelCreatePumpCurve1;
        private LinkLabelWithMnemonic linkLabelCreatePumpCurve2;
        private LinkLabelWithMnemonic linkLabelCreatePumpCurve3;
        private LinkLabelWithMnemonic linkLabelCreatePumpCurve4;
        private LinkLabelWithMnemonic linkLabelManagePumpCurves;
        private System.Windows.Forms.CheckBox checkBoxSameCurves;
        private NumericUpDownWithNumPad numericUpDownFixedSpeed1;
        private NumericUpDownWithNumPad numericUpDownCalibration1;
        private NumericUpDownWithNumPad numericUpDownImpellerSize1;
        private NumericUpDownWithNumPad numericUpDownFixedSpeed2;
        private NumericUpDownWithNumPad numericUpDownCalibration2;
        private NumericUpDownWithNumPad numericUpDownImpellerSize2;
        private NumericUpDownWithNumPad numericUpDownFixedSpeed3;
        private NumericUpDownWithNumPad numericUpDownCalibration3;
        private NumericUpDownWithNumPad numericUpDownImpellerSize3;
        private NumericUpDownWithNumPad numericUpDownFixedSpeed4;
        private NumericUpDownWithNumPad numericUpDownCalibration4;
        private NumericUpDownWithNumPad numericUpDownImpellerSize4;
        private System.Windows.Forms.CheckBox checkBoxFixedSpeed1;
        private System.Windows.Forms.CheckBox checkBoxFixedSpeed2;
        private System.Windows.Forms.CheckBox checkBoxFixedSpeed3;
        private System.Windows.Forms.CheckBox checkBoxFixedSpeed4;
        private System.Windows.Forms.GroupBox groupBoxPumpCurves;
        private System.Windows.Forms.Label labelImpellerSizeUnit;
        private System.Windows.Forms.Label labelFixedSpeedUnit;
        private System.Windows.Forms.Label labelCalibrationUnit;
        private System.Windows.Forms.CheckBox checkBoxCalibration;
        private System.Windows.Forms.CheckBox checkBoxFixedSpeed;
        private System.Windows.Forms.CheckBox checkBoxImpellerSize;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Keeps the model's configuration, builds the controls, then runs PostInit, which needs
        /// the designer fields to be created first.
        /// </summary>
        public PumpCurveSelection(IWizardConfigurationModel model)
        {
            configuration = model.Configuration;
            InitializeComponent();
            PostInit();
        }

        /// <summary>
        /// Empties every combo box and the file list; the manage-curves link follows this with
        /// LoadPumpCurves to refill them from disk.
        /// </summary>
        private void ClearPumpCurves()
        {
            foreach (ComboBox c in curvesComboBoxes)
            {
                c.Items.Clear();
            }
            files.Clear();
        }

        /// <summary>
        /// Converts a size in base length units to the display unit and caps it at the control's
        /// Maximum; no lower bound is applied here.
        /// </summary>
        private void ConvertAndSetImpellerSize(NumericUpDown upDown, double impellerSize)
        {
            var length = (decimal) configuration.UnitManager.LengthUnitConverter.ConvertTo(impellerSize);
            upDown.Value = Math.Min(upDown.Maximum, length);
        }

        /// <summary>
        /// Creates a curve for one pump through two dialogs, a setup form then the curve editor,
        /// using a fresh manager on the same directory so the page's own manager keeps its current
        /// setup and curves. Only when both dialogs end with OK is the new file appended to files,
        /// offered in every combo box and selected for this pump.
        /// </summary>
        private void CreatePumpCurve(int pumpId)
        {
            int pumpIndex = pumpId - 1;
            var comboBox = curvesComboBoxes[pumpIndex];
            PumpCurveSetup pumpCurveSetup = null;
            var localManager = new PumpCurvesManager(manager.Directory);
            var unitManager = configuration.UnitManager;
            using (var form = new FormPumpCurveSetup(localManager, unitManager, true))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    pumpCurveSetup = localManager.CurrentSetup;
                }
            }
            if (pumpCurveSetup != null)
            {
                if (DisplayPumpCurveEditor(localManager))
                {
                    var content = new PumpCurveFileContent
                    {
                        Curves = new List<PumpCurveSpeedPoints>(localManager.CurrentCurves),
                        Setup = localManager.CurrentSetup
                    };
                    var file = new PumpCurvesSetup.FileNameAndContent
                    {
                        Content = content,
                        FileName = localManager.CurrentFileName
                    };
                    files.Add(file);
                    // The new file goes into every combo so all pumps keep identical item lists,
                    // which SynchronizePumpsCurves relies on when it copies selection indices.
                    foreach (ComboBox c in curvesComboBoxes)
                    {
                        if (c != null)
                        {
                            c.Items.Add(file);
                        }
                    }
                    // Raised so that setting SelectedItem does not run
                    // HandlePumpCurvesSelectionChanged; the same three updates are called
                    // explicitly instead.
                    preventUpdate++;
                    try
                    {
                        comboBox.SelectedItem = file;
                        // updateValues true resets this pump's speed, impeller size and
                        // calibration to the new curve's defaults.
                        UpdatePumpCurvesDependantControls(pumpId, true);
                        UpdateCurveEnabling();
                        UpdateWizardNextEnabling();
                    }
                    finally
                    {
                        preventUpdate--;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the curve editor alone for the given manager and returns true only when it closes
        /// with OK.
        /// </summary>
        private bool DisplayPumpCurveEditor(PumpCurvesManager localManager)
        {
            bool result = false;
            var unitManager = configuration.UnitManager;
            using (var formPumpCurveControl = new FormPumpCurveControls(localManager, unitManager, false))
            {
                if (formPumpCurveControl.ShowAlone(this.ParentForm) == DialogResult.OK)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the setup name selected in the first enabled combo box, or null when no enabled
        /// combo has a selection; the list dialog uses it as the curve to focus.
        /// </summary>
        private string FindFirstSelectedCurve()
        {
            foreach (ComboBox c in curvesComboBoxes)
            {
                if (c.Enabled)
                {
                    var file = c.SelectedItem as PumpCurvesSetup.FileNameAndContent;
                    if (file != null)
                    {
                        return file.Content.Setup.Name;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Linear search of a combo's items by setup name, returning the first match or null. Every
        /// item is cast to FileNameAndContent by the foreach.
        /// </summary>
        private PumpCurvesSetup.FileNameAndContent FindItemWithName(ComboBox comboBox, string name)
        {
            foreach (PumpCurvesSetup.FileNameAndContent a in comboBox.Items)
            {
                if (a.Content.Setup.Name == name)
                {
                    return a;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the largest Speed among the curves, or null for a null or empty list. The
        /// running maximum starts at 0, so speeds of 1450 and 2900 give 2900 while a list with only
        /// non-positive speeds gives 0.
        /// </summary>
        private double? GetFastestSpeed(List<PumpCurveSpeedPoints> list)
        {
            if (list != null && list.Count > 0)
            {
                double max = 0;
                foreach (PumpCurveSpeedPoints a in list)
                {
                    if (a.Speed > max)
                    {
                        max = a.Speed;
                    }
                }
                return max;
            }
            return null;
        }

        /// <summary>
        /// Builds a new entry for the pump's selected file that shares its Content and FileName and
        /// adds the overrides; a disabled control yields null, meaning no override. The impeller
        /// size is converted from display to base units, and the calibration percentage is divided
        /// by 100, so 95.0 becomes 0.95. Returns null when the combo has no selection.
        /// </summary>
        private PumpCurvesSetup.FileNameAndContent GetPumpCurvesInformation(int pumpId)
        {
            int pumpIndex = pumpId - 1;
            var file = curvesComboBoxes[pumpIndex].SelectedItem as PumpCurvesSetup.FileNameAndContent;
            if (file != null)
            {
                var converter = configuration.UnitManager.LengthUnitConverter;
                var result = new PumpCurvesSetup.FileNameAndContent
                {
                    Content = file.Content,
                    FileName = file.FileName,
                    ImpellerSize = converter.ConvertFrom(GetValueIfEnabled(impellerUpDowns[pumpIndex])),
                    FixedSpeed = GetValueIfEnabled(fixedSpeedUpDowns[pumpIndex])
                };
                double? value = GetValueIfEnabled(calibrationUpDowns[pumpIndex]);
                const double factor = 100;
                result.CalibrationFactor = value != null ? (value/factor) : null;
                return result;
            }
            return null;
        }

        /// <summary>
        /// Encodes "not overridden" through the enabled state: a disabled control gives null
        /// whatever its value.
        /// </summary>
        private double? GetValueIfEnabled(NumericUpDown upDown)
        {
            if (!upDown.Enabled)
            {
                return null;
            }
            return (double) upDown.Value;
        }

        /// <summary>
        /// Runs for the per-pump fixed speed boxes (updateEnabling true) and for pump 1's speed
        /// value (false); changes to pump 1 are also copied to the other pumps when curves are
        /// shared.
        /// </summary>
        private void HandleFixedSpeedChange(int pumpId, bool updateEnabling)
        {
            if (preventUpdate == 0)
            {
                preventUpdate++;
                try
                {
                    if (updateEnabling)
                    {
                        UpdateFixedSpeedEnabling();
                    }
                    if (pumpId == 1)
                    {
                        SynchronizeFixedSpeeds();
                    }
                }
                finally
                {
                    preventUpdate--;
                }
            }
        }

        /// <summary>
        /// Reacts to a user change of a pump's curve by resetting that pump's dependent values,
        /// recomputing enabling and the Next button, all under preventUpdate.
        /// </summary>
        private void HandlePumpCurvesSelectionChanged(int pumpId)
        {
            if (preventUpdate == 0)
            {
                preventUpdate++;
                try
                {
                    UpdatePumpCurvesDependantControls(pumpId, true);
                    UpdateCurveEnabling();
                    UpdateWizardNextEnabling();
                }
                finally
                {
                    preventUpdate--;
                }
            }
        }

        /// <summary>
        /// The order of each array must match pump ids 1 to 4, since every other method indexes
        /// these arrays by pump id minus one.
        /// </summary>
        private void InitializeControlsArrays()
        {
            pumpsLabels = new[] { labelPumpCurve1, labelPumpCurve2, labelPumpCurve3, labelPumpCurve4 };
            curvesComboBoxes = new[] { comboBoxPumpCurve1, comboBoxPumpCurve2, comboBoxPumpCurve3, comboBoxPumpCurve4 };
            linksCreate = new[] { linkLabelCreatePumpCurve1, linkLabelCreatePumpCurve2, linkLabelCreatePumpCurve3, linkLabelCreatePumpCurve4 };
            impellerUpDowns = new[] { numericUpDownImpellerSize1, numericUpDownImpellerSize2, numericUpDownImpellerSize3, numericUpDownImpellerSize4 };
            fixedSpeedCheckBoxes = new[] { checkBoxFixedSpeed1, checkBoxFixedSpeed2, checkBoxFixedSpeed3, checkBoxFixedSpeed4 };
            fixedSpeedUpDowns = new[] { numericUpDownFixedSpeed1, numericUpDownFixedSpeed2, numericUpDownFixedSpeed3, numericUpDownFixedSpeed4 };
            calibrationUpDowns = new[] { numericUpDownCalibration1, numericUpDownCalibration2, numericUpDownCalibration3, numericUpDownCalibration4 };
        }

        /// <summary>
        /// Disables and resets the controls of pumps the product doesn't have; calibration goes
        /// back to 100, the neutral percentage that maps to a factor of 1.
        /// </summary>
        private void InitializeUnusedPumps()
        {
            for (int i = actualPumpCount; i < fixedSpeedCheckBoxes.Length; i++)
            {
                fixedSpeedCheckBoxes[i].Enabled = false;
                fixedSpeedCheckBoxes[i].Checked = false;
                fixedSpeedUpDowns[i].Enabled = false;
                fixedSpeedUpDowns[i].Value = 0;
                impellerUpDowns[i].Enabled = false;
                impellerUpDowns[i].Value = 0;
                calibrationUpDowns[i].Enabled = false;
                calibrationUpDowns[i].Value = 100;
            }
        }

        /// <summary>
        /// Two curve files count as the same when their impeller sizes are similar and they use the
        /// same user points; MergePumpCurves uses this to skip the conflict dialog.
        /// </summary>
        private static bool IsSameCurve(PumpCurveFileContent pumpCurveFileContent, PumpCurveFileContent localFileContent)
        {
            return PumpCurveFileContent.SimilarImpellerSizes(pumpCurveFileContent.Setup.ImpellerSize, localFileContent.Setup.ImpellerSize) &&
                   PumpCurveFileContent.AreUsingSameUserPoints(pumpCurveFileContent, localFileContent);
        }

        /// <summary>
        /// Copies the saved pump setup and the product's pump counts into the controls. Curve
        /// sharing comes from the saved setup, or by default is on when all pumps or none are
        /// variable speed: 3 pumps with 3 or 0 variable gives true, with 1 variable gives false.
        /// Per pump it fills the fixed speed, impeller and calibration values and decides the
        /// fixed-speed box state.
        /// </summary>
        private void LoadCurvesFromContext()
        {
            var model = configuration.SelectedProduct;
            actualPumpCount = model.ElectricityAndPumpInfo.Pumps;
            var setup = configuration.PumpCurvesSetup;
            if (model.SupportFeatures(DeviceFeatures.VariableSpeedMotors))
            {
                variableSpeedPumps = model.ElectricityAndPumpInfo.ActualVariableSpeedPumps;
            }
            else
            {
                variableSpeedPumps = 0;
            }
            bool sameCurves = setup?.AreCurvesShared ?? (variableSpeedPumps == actualPumpCount || variableSpeedPumps == 0);
            checkBoxSameCurves.Checked = sameCurves;
            checkBoxSameCurves.Enabled = actualPumpCount > 1;
            var converter = configuration.UnitManager.LengthUnitConverter;
            bool hasEditedCalibrationFactors = false;
            bool hasEditedImpellerSizes = false;
            //if pumps are fixed-speed and if curves are shared*: always enable spinboxes
            //otherwise disable if it is a variable speed pump
            bool preventSpeedDisabling = variableSpeedPumps == 0 || (sameCurves && variableSpeedPumps < actualPumpCount);

            for (int id = 1; id <= actualPumpCount; id++)
            {
                int pumpIndex = id - 1;
                bool isFirstOrNotSha = id == 1 || !sameCurves;
                // Pumps beyond the variable speed count start as fixed speed.
                bool isFixedSpeed = preventSpeedDisabling || id > variableSpeedPumps;
                PumpCurvesSetup.FileNameAndContent localInformation = null;
                double? fixedSpeed = null;
                double? impellerSize = null;
                double? calibrationFactor = null;

                if (setup != null)
                {
                    localInformation = setup.GetPumpSetup(id);
                    if (localInformation != null)
                    {
                        fixedSpeed = localInformation.FixedSpeed;
                        // A saved fixed speed forces the pump to fixed speed; without one, the
                        // fastest curve speed is shown as the default value.
                        if (fixedSpeed != null)
                        {
                            isFixedSpeed = true;
                        }
                        if (fixedSpeed == null)
                        {
                            fixedSpeed = GetFastestSpeed(localInformation.Content.Curves);
                        }
                        if (fixedSpeed != null)
                        {
                            fixedSpeedUpDowns[pumpIndex].SetValueRestrictedToRange(fixedSpeed.Value);
                        }
                        impellerSize = localInformation.ImpellerSize;
                        if (impellerSize != null)
                        {
                            hasEditedImpellerSizes = true;
                        }
                        // Saved override first, then the curve's own impeller size, then 0.
                        double omegaSize = impellerSize ?? (localInformation.Content.Setup.ImpellerSize ?? 0);
                        ConvertAndSetImpellerSize(impellerUpDowns[pumpIndex], omegaSize);
                        calibrationFactor = localInformation.CalibrationFactor;
                        if (calibrationFactor != null)
                        {
                            // The factor is stored as a fraction and shown as a percentage: 0.95
                            // appears as 95.
                            calibrationUpDowns[pumpIndex].Value = (decimal)(100 * calibrationFactor.Value);
                            // A factor of exactly 1 counts as unedited, so the calibration box
                            // stays unchecked for it.
                            if (calibrationFactor.Value != 1)
                            {
                                hasEditedCalibrationFactors = true;
                            }
                        }
                    }
                }
                fixedSpeedCheckBoxes[pumpIndex].Checked = isFixedSpeed;
                // The box is editable only for variable speed pumps, and only for pump 1 when
                // curves are shared.
                fixedSpeedCheckBoxes[pumpIndex].Enabled = isFirstOrNotSha && id <= variableSpeedPumps;
            }
            checkBoxImpellerSize.Checked = hasEditedImpellerSizes;
            checkBoxCalibration.Checked = hasEditedCalibrationFactors;
            // Runs after the loop so pumps beyond actualPumpCount end up disabled whatever the
            // saved setup held.
            InitializeUnusedPumps();
        }

        /// <summary>
        /// Sets the level override and the level and head adjustment controls. On initial load the
        /// adjustments come from the saved setup; after a unit change they come from values
        /// captured in UnitManager_OnUnitChanging. All three controls share a range of plus or
        /// minus 500 base length units, converted to the display unit.
        /// </summary>
        private void LoadLevelOptions(bool initialLoad)
        {
            if (initialLoad)
            {
                var setup = configuration.PumpCurvesSetup;
                if (setup != null)
                {
                    lastLevelAdjustment = setup.LevelAdjustment;
                    lastHeadAdjustment = setup.HeadAdjustment;
                }
                else
                {
                    lastLevelAdjustment = double.NaN;
                    lastHeadAdjustment = double.NaN;
                }
            }
            var model = configuration.SelectedProduct;
            bool isLevelFixed = model.IsFunctionAvailable(FunctionCode.Level);
            // isLevelFixed is true when the product offers the Level function; without it the
            // override is forced on and its checkbox disabled.
            bool overrideLevel = !isLevelFixed || configuration.dSettings.HasGeneralFlag(GeneralFlags.LevelOverride);
            checkBoxFixedLevel.Checked = overrideLevel;
            checkBoxFixedLevel.Enabled = isLevelFixed;
            if (!isLevelFixed)
            {
                // Keeps the settings flag in line with the forced-checked box.
                configuration.dSettings.flags |= GeneralFlags.LevelOverride;
            }

            var converter = configuration.UnitManager.LengthUnitConverter;
            var decimals = configuration.UnitManager.ComputeLengthDecimals();
            decimal max = (decimal) converter.ConvertTo(500);
            decimal min = -max;
            numericUpDownFixedLevel.Maximum = max;
            numericUpDownFixedLevel.Minimum = min;
            numericUpDownFixedLevel.DecimalPlaces = decimals;
            // On first load without an override the control keeps its existing value; after a unit
            // change the stored value is always reconverted.
            if (overrideLevel || !initialLoad)
            {
                numericUpDownFixedLevel.SetValueRestrictedToRange(converter.ConvertTo(configuration.dSettings.levelOverrideValue));
            }

            numericUpDownLevelAdjustment.Maximum = max;
            numericUpDownLevelAdjustment.Minimum = min;
            numericUpDownLevelAdjustment.DecimalPlaces = decimals;
            // Applied once and reset to NaN, so a later call doesn't reapply a stale value.
            if (!double.IsNaN(lastLevelAdjustment))
            {
                numericUpDownLevelAdjustment.SetValueRestrictedToRange(converter.ConvertTo(lastLevelAdjustment));
                lastLevelAdjustment = double.NaN;
            }

            numericUpDownHeadAdjustment.Maximum = max;
            numericUpDownHeadAdjustment.Minimum = min;
            numericUpDownHeadAdjustment.DecimalPlaces = decimals;
            if (!double.IsNaN(lastHeadAdjustment))
            {
                numericUpDownHeadAdjustment.SetValueRestrictedToRange(converter.ConvertTo(lastHeadAdjustment));
                lastHeadAdjustment = double.NaN;
            }

            // All three controls use the same length unit symbol.
            labelFixedLevelUnit.Text = labelHeadAdjustmentUnit.Text = labelLevelAdjustmentUnit.Text = converter.UnitSymbol;
        }

        /// <summary>
        /// Same pattern as LoadLevelOptions for the pressure override: forced on when the product
        /// lacks PressurePumpOutput, and the maximum is 5000 base pressure units converted. The
        /// Minimum is not changed here and keeps the value set in InitializeComponent.
        /// </summary>
        private void LoadPressureOptions(bool initialLoad)
        {
            var model = configuration.SelectedProduct;
            bool isPressureFixed = model.IsFunctionAvailable(FunctionCode.PressurePumpOutput);
            bool overridePressure = !isPressureFixed || configuration.dSettings.HasGeneralFlag(GeneralFlags.PressureOverride);
            checkBoxFixedPressure.Checked = overridePressure;
            checkBoxFixedPressure.Enabled = isPressureFixed;
            if (!isPressureFixed)
            {
                configuration.dSettings.flags |= GeneralFlags.PressureOverride;
            }

            var converter = configuration.UnitManager.PressureUnitConverter;
            numericUpDownFixedPressure.Maximum = (decimal) converter.ConvertTo(5000);
            numericUpDownFixedPressure.DecimalPlaces = configuration.UnitManager.ComputePressureDecimals();
            if (overridePressure || !initialLoad)
            {
                numericUpDownFixedPressure.SetValueRestrictedToRange(converter.ConvertTo(configuration.dSettings.pressureOverrideValue));
            }
            labelFixedPressureUnit.Text = converter.UnitSymbol;
        }

        /// <summary>
        /// Starts reading curve files asynchronously; results arrive through ProgressChanged and
        /// RunWorkerCompleted. BackgroundWorker.RunWorkerAsync throws if the worker is still busy.
        /// </summary>
        private void LoadPumpCurves()
        {
            backgroundWorkerLoadCurves.RunWorkerAsync();
        }

        /// <summary>
        /// Applies the result of a curve conflict dialog. If the user kept the existing name, the
        /// loaded file's content is replaced by the manager's current curves and setup; otherwise a
        /// new entry is added under a file name the manager derives from the new name, carrying
        /// over the overrides of the conflicting entry. fileIndex here is an index into files, not
        /// into the saved setup.
        /// </summary>
        private void MergeConflict(int pumpIndex, int fileIndex, string newCurveName)
        {
            string oldCurveName = previousPumpCurveSelections[pumpIndex];
            var fileNameAndContent = files[fileIndex];
            if (newCurveName == oldCurveName)
            {
                fileNameAndContent.Content.Curves = manager.CurrentCurves;
                fileNameAndContent.Content.Setup = manager.CurrentSetup;
                return;
            }
            var pumpCurveFileContent = new PumpCurveFileContent
            {
                Curves = manager.CurrentCurves,
                Setup = manager.CurrentSetup
            };
            files.Add(new PumpCurvesSetup.FileNameAndContent
            {
                CalibrationFactor = fileNameAndContent.CalibrationFactor,
                Content = pumpCurveFileContent,
                FileName = manager.GetCurveFileName(newCurveName),
                FixedSpeed = fileNameAndContent.FixedSpeed,
                ImpellerSize = fileNameAndContent.ImpellerSize
            });
        }

        /// <summary>
        /// Merges the curves saved in the configuration into the list loaded from disk, returning
        /// false when the user cancels a conflict. Each distinct saved file is handled once: a file
        /// with no name match is saved by the manager and added, a same-named identical file is
        /// reused, and a same-named different file opens the conflict dialog. The chosen name of
        /// each pump is recorded in previousPumpCurveSelections for RestorePumpCurveSelection.
        /// </summary>
        private bool MergePumpCurves()
        {
            bool ok = true;
            if (configuration.PumpCurvesSetup != null)
            {
                int pumpCount = configuration.PumpCurvesSetup.PumpCount;
                previousPumpCurveSelections = new string[pumpCount];
                var fileIndices = new SortedSet<int>();
                var curveNames = new Dictionary<int, string>();
                // The "&& ok" condition stops the loop at the first cancelled conflict.
                for (int j = 0; j != pumpCount && ok; j++)
                {
                    int fileIndex;
                    // fileIndex is the file's position within the saved setup; pumps sharing one
                    // file get the same index.
                    var fileInformation = configuration.PumpCurvesSetup.GetPumpSetup(j + 1, out fileIndex);
                    if (fileInformation != null)
                    {
                        var name = fileInformation.Content.Setup.Name;
                        // SortedSet.Add returns false for an index already seen, and such pumps
                        // reuse the name recorded in curveNames.
                        bool hasAdded = fileIndices.Add(fileIndex);
                        if (hasAdded)
                        {
                            PumpCurveFileContent nameConflict = null;
                            int i = 0;
                            for (; i < files.Count; i++)
                            {
                                PumpCurvesSetup.FileNameAndContent fileNameAndContent = files[i];
                                if (fileNameAndContent.Content.Setup.Name == name)
                                {
                                    nameConflict = fileNameAndContent.Content;
                                    break;
                                }
                            }
                            if (nameConflict != null)
                            {
                                previousPumpCurveSelections[j] = name;
                                if (!IsSameCurve(fileInformation.Content, nameConflict))
                                {
                                    using (
                                        var formConflict = new TelveTia.Wizard.FormResolveCurveConflict(manager, fileInformation.Content, nameConflict, configuration.DeviceName))
                                    {
                                        if (formConflict.ShowDialog(this.ParentForm) == DialogResult.OK)
                                        {
                                            MergeConflict(j, i, formConflict.CurveName);
                                            previousPumpCurveSelections[j] = name = formConflict.CurveName;
                                        }
                                        else
                                        {
                                            ok = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Writes the saved curve into the manager's directory so it is
                                // also found by later reloads.
                                manager.SetCurrentFile(fileInformation.Content);
                                manager.SaveCurrentCurve();
                                files.Add(fileInformation);
                                previousPumpCurveSelections[j] = name;
                            }
                            curveNames.Add(fileIndex, name);
                        }
                        else
                        {
                            previousPumpCurveSelections[j] = curveNames[fileIndex];
                        }
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Binds the manager to the default directory and subscribes to unit events, which Dispose
        /// unsubscribes. The fixed speed maximum of 10000 replaces the designer's 20000 and matches
        /// the upper limit checked in ValidateCurves.
        /// </summary>
        private void PostInit()
        {
            manager = new PumpCurvesManager(PumpCurvesManager.DefaultDirectory);
            configuration.UnitManager.OnUnitChanged += UnitManager_OnUnitChanged;
            configuration.UnitManager.OnUnitChanging += UnitManager_OnUnitChanging;
            InitializeControlsArrays();
            foreach (NumericUpDown u in fixedSpeedUpDowns)
            {
                u.Maximum = 10000;
            }
        }

        /// <summary>
        /// Reselects each pump's curve by name in its combo; a name that is no longer present sets
        /// SelectedItem to null and so clears the selection. Throws when more names are stored than
        /// there are combos, and clears the pending names afterwards so they are applied only once.
        /// </summary>
        private void RestorePumpCurveSelection()
        {
            if (previousPumpCurveSelections != null)
            {
                if (previousPumpCurveSelections.Length > curvesComboBoxes.Length)
                {
                    throw new ArgumentException();
                }
                for (int i = 0; i != previousPumpCurveSelections.Length; i++)
                {
                    string name = previousPumpCurveSelections[i];
                    if (name != null)
                    {
                        var comboBox = curvesComboBoxes[i];
                        var item = FindItemWithName(comboBox, name);
                        comboBox.SelectedItem = item;
                    }
                }
                previousPumpCurveSelections = null;
            }
        }

        /// <summary>
        /// Records the selected curve name of all four combos before the manage dialog, so the
        /// selections can be restored by name after the reload; renames in the dialog update these
        /// names through form_OnPumpCurveChange.
        /// </summary>
        private void SavePumpCurveSelections()
        {
            previousPumpCurveSelections = new string[4];
            for (int j = 0; j != previousPumpCurveSelections.Length; j++)
            {
                var selectedFile = curvesComboBoxes[j].SelectedItem as PumpCurvesSetup.FileNameAndContent;
                if (selectedFile != null)
                {
                    previousPumpCurveSelections[j] = selectedFile.Content.Setup.Name;
                }
            }
        }

        /// <summary>
        /// Writes the page state to the configuration. With shared curves or a single pump, pump
        /// 1's entry is stored once with the pump count; otherwise one entry per pump is stored,
        /// which is null for a pump without a selection. Adjustments are converted from display to
        /// base length units. The local files array hides the field of the same name.
        /// </summary>
        private void SaveToContext()
        {
            if (checkBoxSameCurves.Checked || actualPumpCount == 1)
            {
                configuration.PumpCurvesSetup = new PumpCurvesSetup(GetPumpCurvesInformation(1), actualPumpCount);
            }
            else
            {
                var files = new PumpCurvesSetup.FileNameAndContent[actualPumpCount];
                for (int id = 1; id <= actualPumpCount; id++)
                {
                    int pumpIndex = id - 1;
                    files[pumpIndex] = GetPumpCurvesInformation(id);
                }
                configuration.PumpCurvesSetup = new PumpCurvesSetup(files);
            }
            var converter = configuration.UnitManager.LengthUnitConverter;
            configuration.PumpCurvesSetup.HeadAdjustment = converter.ConvertFrom((double)numericUpDownHeadAdjustment.Value);
            configuration.PumpCurvesSetup.LevelAdjustment = converter.ConvertFrom((double)numericUpDownLevelAdjustment.Value);
        }

        /// <summary>
        /// Copies pump 1's calibration to the other pumps when curves are shared.
        /// </summary>
        private void SynchronizeCalibrations()
        {
            SynchronizePumpsUpDowns(calibrationUpDowns);
        }

        /// <summary>
        /// When curves are shared and the product mixes variable and fixed speed pumps (for example
        /// 3 pumps with 1 variable), pump 1 is forced to fixed speed before its box and speed value
        /// are copied to the other pumps.
        /// </summary>
        private void SynchronizeFixedSpeeds()
        {
            if (checkBoxSameCurves.Checked)
            {
                if (variableSpeedPumps != actualPumpCount && variableSpeedPumps != 0)
                {
                    checkBoxFixedSpeed1.Checked = true;
                }

                SynchronizePumpsCheckBoxes(fixedSpeedCheckBoxes);
                SynchronizePumpsUpDowns(fixedSpeedUpDowns);
            }
        }

        /// <summary>
        /// Copies pump 1's impeller size to the other pumps when curves are shared.
        /// </summary>
        private void SynchronizeImpellerSizes()
        {
            SynchronizePumpsUpDowns(impellerUpDowns);
        }

        /// <summary>
        /// With shared curves, copies the first box's CheckState to pumps 2..actualPumpCount under
        /// preventUpdate, so their handlers do not fire back.
        /// </summary>
        private void SynchronizePumpsCheckBoxes(CheckBox[] checkBoxes)
        {
            preventUpdate++;
            try
            {
                if (checkBoxSameCurves.Checked)
                {
                    if (checkBoxes.Length > 1)
                    {
                        CheckState state = checkBoxes[0].CheckState;
                        for (int i = 1; i < actualPumpCount; i++)
                        {
                            checkBoxes[i].CheckState = state;
                        }
                    }
                }
            }
            finally
            {
                preventUpdate--;
            }
        }

        /// <summary>
        /// With exactly one file, pump 1 is set to it and all four combos follow whether or not
        /// curves are shared; with shared curves, every combo takes pump 1's SelectedIndex. Copying
        /// by index relies on all combos holding the same items in the same sorted order. With
        /// synchronizeAll the per-pump values are copied too.
        /// </summary>
        private void SynchronizePumpsCurves(bool synchronizeAll)
        {
            bool addToAll = files.Count == 1;
            if (addToAll)
            {
                comboBoxPumpCurve1.SelectedItem = comboBoxPumpCurve1.Items[0];
            }
             if (addToAll || checkBoxSameCurves.Checked)
            {
                for (int i = 1; i < curvesComboBoxes.Length; i++)
                {
                    curvesComboBoxes[i].SelectedIndex = comboBoxPumpCurve1.SelectedIndex;
                }
            }
            if (synchronizeAll)
            {
                SynchronizeFixedSpeeds();
                SynchronizeImpellerSizes();
                SynchronizeCalibrations();
            }
        }

        /// <summary>
        /// With shared curves, copies the first control's value to pumps 2..actualPumpCount under
        /// preventUpdate, so pump 1's ValueChanged handler does not run again.
        /// </summary>
        private void SynchronizePumpsUpDowns(NumericUpDown[] upDowns)
        {
            preventUpdate++;
            try
            {
                if (checkBoxSameCurves.Checked)
                {
                    if (upDowns.Length > 1)
                    {
                        decimal value = upDowns[0].Value;
                        for (int i = 1; i < actualPumpCount; i++)
                        {
                            upDowns[i].Value = value;
                        }
                    }
                }
            }
            finally
            {
                preventUpdate--;
            }
        }

        /// <summary>
        /// True only when there is at least one curve and every curve is non-null with a non-empty
        /// point list.
        /// </summary>
        private static bool TestIfAllCurvesHavePoints(PumpCurvesSetup.FileNameAndContent information)
        {
            bool result = information.Content.Curves.Count > 0;
            if (result)
            {
                foreach (PumpCurveSpeedPoints a in information.Content.Curves)
                {
                    if (a == null || a.Points == null || a.Points.Count == 0)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Accepts an impeller override only when it is set, non-zero, at most 3 base length units
        /// (the same limit UpdateImpellerSizesUnit uses), the curve declares its own size, and the
        /// override lies between 0.8 and 1.25 times that size. With a curve size of 0.25, 0.30
        /// passes and 0.32 fails.
        /// </summary>
        private bool TestIfImpellerSizeInRange(PumpCurvesSetup.FileNameAndContent information)
        {
            var originalSize = information.Content.Setup.ImpellerSize;
            if (information.ImpellerSize == null || information.ImpellerSize == 0 || information.ImpellerSize > 3)
            {
                return false;
            }
            if (originalSize == null)
            {
                return false;
            }
            if (information.ImpellerSize.Value > originalSize*maxImpellerSizeRatio ||
                information.ImpellerSize.Value < originalSize*minImpellerSizeRatio)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A calibration control is enabled only when the calibration box is checked, the pump
        /// picks its own curve (only pump 1 when shared) and its combo has a selection; the loop
        /// covers all four pumps, so unused ones are disabled too.
        /// </summary>
        private void UpdateCalibrationsEnabling()
        {
            bool enabled = checkBoxCalibration.Checked;
            int lastPump = (checkBoxSameCurves.Checked) ? 1 : actualPumpCount;
            for (int pumpId = 1; pumpId <= 4; pumpId++)
            {
                int pumpIndex = pumpId - 1;
                calibrationUpDowns[pumpIndex].Enabled = enabled && pumpId <= lastPump && curvesComboBoxes[pumpIndex].SelectedIndex >= 0;
            }
        }

        /// <summary>
        /// Recomputes the enabled state of all per-pump controls; curve items go first because the
        /// others depend on the combo selections, which UpdateCurveEnabling(int, int, bool) may
        /// auto-select.
        /// </summary>
        private void UpdateCurveEnabling()
        {
            UpdateCurveItemsEnabling();
            UpdateFixedSpeedEnabling();
            UpdateImpellerSizesEnabling();
            UpdateCalibrationsEnabling();
        }

        /// <summary>
        /// distinctCount is how many pumps choose their own curve. The combo is selectable only
        /// when several files exist, and a combo with a single item and no selection gets that
        /// item, even when disabled. That selection change reaches
        /// HandlePumpCurvesSelectionChanged, which does nothing while preventUpdate is raised.
        /// </summary>
        private void UpdateCurveEnabling(int curveId, int distinctCount, bool hasMultipleFiles)
        {
            bool enabled = curveId <= distinctCount;
            int pumpIndex = curveId - 1;
            Label label = pumpsLabels[pumpIndex];
            ComboBox comboBox = curvesComboBoxes[pumpIndex];
            LinkLabel link = linksCreate[pumpIndex];
            label.Enabled = enabled;
            comboBox.Enabled = enabled && hasMultipleFiles;
            if (comboBox.SelectedItem == null && comboBox.Items.Count == 1)
            {
                comboBox.SelectedItem = comboBox.Items[0];
            }
            link.Enabled = enabled;
        }

        private void UpdateCurveItemsEnabling()
        {
            int lastPump = (checkBoxSameCurves.Checked) ? 1 : actualPumpCount;
            var hasMultipleFiles = files.Count > 1;
            UpdateCurveEnabling(1, lastPump, hasMultipleFiles);
            UpdateCurveEnabling(2, lastPump, hasMultipleFiles);
            UpdateCurveEnabling(3, lastPump, hasMultipleFiles);
            UpdateCurveEnabling(4, lastPump, hasMultipleFiles);
        }

        /// <summary>
        /// The fixed level value and its unit label follow the checkbox.
        /// </summary>
        private void UpdateFixedLevelEnabling()
        {
            numericUpDownFixedLevel.Enabled = labelFixedLevelUnit.Enabled = checkBoxFixedLevel.Checked;
        }

        /// <summary>
        /// The fixed pressure value and its unit label follow the checkbox.
        /// </summary>
        private void UpdateFixedPressureEnabling()
        {
            numericUpDownFixedPressure.Enabled = labelFixedPressureUnit.Enabled = checkBoxFixedPressure.Checked;
        }

        /// <summary>
        /// areAVariableSpeed is true when variable pumps exist and either curves are per pump or
        /// every pump is variable; with 3 pumps, 1 variable and shared curves it is false, so the
        /// master and per-pump boxes are disabled. A speed value is editable only when a curve is
        /// selected, its box is checked and the pump is editable. The master box shows Checked when
        /// every pump's box is checked, Unchecked when none is, otherwise Indeterminate; disabled
        /// boxes are counted too.
        /// </summary>
        private void UpdateFixedSpeedEnabling()
        {
            bool sameCurves = checkBoxSameCurves.Checked;
            bool areAVariableSpeed = variableSpeedPumps > 0 && (!sameCurves || variableSpeedPumps == actualPumpCount);
            int checkedCount = 0;
            for (int pumpId = 1; pumpId <= actualPumpCount; pumpId++)
            {
                bool valid = pumpId == 1 || !sameCurves;
                int pumpIndex = pumpId - 1;
                bool hasSelectedCurve = curvesComboBoxes[pumpIndex].SelectedIndex >= 0;
                //checkbox enabling
                fixedSpeedCheckBoxes[pumpIndex].Enabled = hasSelectedCurve && pumpId <= variableSpeedPumps && areAVariableSpeed && valid;
                if (fixedSpeedCheckBoxes[pumpIndex].Checked)
                {
                    checkedCount++;
                }
                //updown enabling
                fixedSpeedUpDowns[pumpIndex].Enabled = hasSelectedCurve && fixedSpeedCheckBoxes[pumpIndex].Checked && valid;
            }
            bool allIsChecked = checkedCount == actualPumpCount;
            checkBoxFixedSpeed.Enabled = areAVariableSpeed;
            checkBoxFixedSpeed.CheckState = allIsChecked ? CheckState.Checked : (checkedCount == 0) ? CheckState.Unchecked : CheckState.Indeterminate;
        }

        /// <summary>
        /// An impeller control is enabled when the override box is checked, the pump is editable
        /// and its selected curve declares a size. After the first load, pumps whose curve has no
        /// size, or that have no selection, are reset to 0.
        /// </summary>
        private void UpdateImpellerSizesEnabling()
        {
            var all = checkBoxImpellerSize.Checked;
            int last = (checkBoxSameCurves.Checked) ? 1 : actualPumpCount;
            for (int i = 1; i <= 4; i++)
            {
                var pumpIndex = i - 1;
                var file = curvesComboBoxes[pumpIndex].SelectedItem as PumpCurvesSetup.FileNameAndContent;
                var value = file?.Content.Setup.ImpellerSize;
                var enabled = all && i <= last && value != null;
                impellerUpDowns[pumpIndex].Enabled = enabled;
                if (value == null && initialLoadDone)
                {
                    impellerUpDowns[pumpIndex].Value = 0;
                }
            }
        }

        /// <summary>
        /// Applies the current length unit to the impeller controls: decimals, a maximum of 3 base
        /// units converted, and any captured values reconverted. The maximum is raised to the
        /// largest decimal first so a reconverted value is not cut off by the old unit's limit;
        /// setting the final Maximum then lowers any value above it, as NumericUpDown does.
        /// </summary>
        private void UpdateImpellerSizesUnit()
        {
            var converter = configuration.UnitManager.LengthUnitConverter;
            int decimals = configuration.UnitManager.ComputeSmallLengthDecimals();
            decimal max = (decimal) converter.ConvertTo(3);
            for (int i = 0; i != impellerUpDowns.Length; i++)
            {
                NumericUpDown upDown = impellerUpDowns[i];
                upDown.DecimalPlaces = decimals;
                // This constructor call with all bits set and scale 0 is decimal.MaxValue.
                upDown.Maximum = new decimal(-1, -1, -1, false, 0);
                if (lastImpellerSizes != null && i < lastImpellerSizes.Length)
                {
                    upDown.SetValueRestrictedToRange(converter.ConvertTo(lastImpellerSizes[i]));
                }
                upDown.Maximum = max;
            }
            lastImpellerSizes = null;
            labelImpellerSizeUnit.Text = converter.UnitSymbol;
        }

        /// <summary>
        /// updateValues true (a new curve picked, or created) resets the pump's values to curve
        /// defaults: variable pumps lose fixed speed, the speed becomes the fastest curve speed,
        /// the impeller becomes the curve size and calibration 100. With false (after a reload)
        /// user overrides are kept: speed is refreshed only when not fixed, impeller only when not
        /// overridden or the curve has no size, and calibration only when not overridden.
        /// </summary>
        private void UpdatePumpCurvesDependantControls(int pumpId, bool updateValues)
        {
            int index = pumpId - 1;
            if (updateValues && pumpId <= variableSpeedPumps)
            {
                fixedSpeedCheckBoxes[index].Checked = false;
            }
            var file = curvesComboBoxes[index].SelectedItem as PumpCurvesSetup.FileNameAndContent;
            if (file != null)
            {
                if (updateValues || !fixedSpeedCheckBoxes[index].Checked)
                {
                    double? fastest = GetFastestSpeed(file.Content.Curves);
                    if (fastest != null)
                    {
                        fixedSpeedUpDowns[index].SetValueRestrictedToRange(fastest.Value);
                    }
                }
                var size = file.Content.Setup.ImpellerSize;
                if (updateValues || !checkBoxImpellerSize.Checked || size == null)
                {
                    ConvertAndSetImpellerSize(impellerUpDowns[index], size ?? 0);
                }
                if (updateValues || !checkBoxCalibration.Checked)
                {
                    calibrationUpDowns[index].Value = 100;
                }
            }
            //If the index is 1 and if same curve is selected then assume that all others indexes need to be updated (the "if" is to prevent recursion)
            if (pumpId == 1 && checkBoxSameCurves.Checked)
            {
                SynchronizePumpsCurves(true);
            }
        }

        /// <summary>
        /// Next is enabled only when every pump that picks its own curve (only pump 1 when shared)
        /// has a selection; Back stays enabled either way.
        /// </summary>
        private void UpdateWizardNextEnabling()
        {
            bool hasSelectedFiles = true;
            int localCountToCheck = checkBoxSameCurves.Checked ? 1 : actualPumpCount;
            for (int id = 1; id <= localCountToCheck; id++)
            {
                int pumpIndex = id - 1;
                if (curvesComboBoxes[pumpIndex].SelectedIndex < 0)
                {
                    hasSelectedFiles = false;
                    break;
                }
            }
            if (hasSelectedFiles)
            {
                SetWizardButtons(Wizard.UI.WizardButtons.Back | Wizard.UI.WizardButtons.Next);
            }
            else
            {
                SetWizardButtons(Wizard.UI.WizardButtons.Back);
            }
        }

        /// <summary>
        /// Checks each pump that picks its own curve, in order: a curve with points, an overridden
        /// impeller size in range, fixed speed pumps with their box checked, and an enabled speed
        /// in (0, 10000]. The first failure focuses the offending control, shows a warning and
        /// returns false.
        /// </summary>
        private bool ValidateCurves()
        {
            int maxId = checkBoxSameCurves.Checked ? 1 : actualPumpCount;
            string message = null;
            for (int id = 1; id <= maxId; id++)
            {
                int pumpIndex = id - 1;
                var file = GetPumpCurvesInformation(id);
                if (file == null || !TestIfAllCurvesHavePoints(file))
                {
                    message = PumpCurvesResources.WarningMustSelectCurvesWithPoints;
                    curvesComboBoxes[pumpIndex].Focus();
                    break;
                } 
                else if (impellerUpDowns[pumpIndex].Enabled && !TestIfImpellerSizeInRange(file) )
                {
                    message = TelveTiaResources.WarningInvalidImpellerSize;
                    impellerUpDowns[pumpIndex].Focus();
                    break;
                }
                else if ((id > variableSpeedPumps) && !fixedSpeedCheckBoxes[pumpIndex].Checked)
                {
                    message = TelveTiaResources.WarningInvalidSpeed;
                    fixedSpeedCheckBoxes[pumpIndex].Focus();
                    break;
                }
                else if (fixedSpeedUpDowns[pumpIndex].Enabled)
                {
                    double speed = (double) fixedSpeedUpDowns[pumpIndex].Value;
                    if (speed <= 0 || speed > 10000)
                    {
                        message = TelveTiaResources.WarningInvalidSpeed;
                        fixedSpeedUpDowns[pumpIndex].Focus();
                        break;
                    }
                }
            }
            if (message != null)
            {
                MessageBox.Show(
                    this.ParentForm,
                    message,
                    Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves to the configuration whenever focus leaves the page and re-enables both wizard
        /// buttons.
        /// </summary>
        private void PumpCurveSelection_Leave(object sender, System.EventArgs e)
        {
            SaveToContext();
           SetWizardButtons(Wizard.UI.WizardButtons.Back | Wizard.UI.WizardButtons.Next);
        }

        /// <summary>
        /// The unit setup comes first so impeller decimals and maximum exist before
        /// LoadCurvesFromContext writes values. Curve files are loaded only on a visit with pumps
        /// and an empty list, and asynchronously, so the enabling below may see empty combos; the
        /// completion handler recomputes it. Everything runs under preventUpdate so these changes
        /// raise no handler work.
        /// </summary>
        private void PumpCurveSelection_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            BannerImage = configuration.BannerImage;
            preventUpdate++;
            try
            {
                UpdateImpellerSizesUnit();
                LoadCurvesFromContext();
                // Copies pump 1's fixed speed state to the other pumps right after loading, when
                // curves are shared.
                SynchronizeFixedSpeeds();
                if (actualPumpCount != 0 && files.Count == 0)
                {
                    LoadPumpCurves();
                }
                LoadLevelOptions(true);
                LoadPressureOptions(true);
                UpdateCurveEnabling();
                UpdateImpellerSizesEnabling();
                UpdateCalibrationsEnabling();
                UpdateFixedLevelEnabling();
                UpdateFixedPressureEnabling();
                UpdateWizardNextEnabling();
            }
            finally
            {
                preventUpdate--;
            }
        }

        /// <summary>
        /// Keeps the wizard on this page when validation fails.
        /// </summary>
        private void PumpCurveSelection_WizardNext(object sender, Wizard.UI.WizardPageEventArgs e)
        {
            if (!ValidateCurves())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Switching sharing copies pump 1 to all pumps when turned on and recomputes enabling
        /// either way.
        /// </summary>
        private void checkBoxSameCurves_CheckedChanged(object sender, System.EventArgs e)
        {
            if (preventUpdate == 0)
            {
                preventUpdate++;
                try
                {
                    SynchronizePumpsCurves(true);
                    UpdateCurveEnabling();
                    UpdateWizardNextEnabling();
                }
                finally
                {
                    preventUpdate--;
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread: every file with the manager's extension in the directory is
        /// loaded and reported through ReportProgress, which BackgroundWorker delivers to
        /// ProgressChanged on the UI thread, so files is only modified there. A missing directory
        /// reports nothing; an exception ends the work and arrives as e.Error in
        /// RunWorkerCompleted.
        /// </summary>
        private void backgroundWorkerLoadCurves_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var directory = manager.Directory;
            if (System.IO.Directory.Exists(directory))
            {
                foreach (var s in System.IO.Directory.EnumerateFiles(directory, "*" + PumpCurvesManager.FileExtension))
                {
                    PumpCurveFileContent localFileContent;
                    manager.LoadFromFile(s, out localFileContent);
                    var file = new PumpCurvesSetup.FileNameAndContent
                    {
                        Content = localFileContent,
                        FileName = s
                    };
                    backgroundWorkerLoadCurves.ReportProgress(0, file);
                }
            }
        }

        /// <summary>
        /// Appends each reported file on the UI thread; combos are filled only once loading
        /// completes.
        /// </summary>
        private void backgroundWorkerLoadCurves_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            var file = e.UserState as PumpCurvesSetup.FileNameAndContent;
            files.Add(file);
        }
        
        /// <summary>
        /// A load error is shown but processing continues with the files reported so far. The first
        /// completion merges saved curves; if the user cancels a conflict the wizard returns to its
        /// first page and initialLoadDone stays false. Then every combo receives the same item
        /// array, saved selections are restored by name, and pumps that pick their own curve are
        /// refreshed without discarding overrides.
        /// </summary>
        private void backgroundWorkerLoadCurves_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(
                    this.ParentForm,
                    e.Error.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (!initialLoadDone)
            {
                if (!MergePumpCurves())
                {
                    GetWizard().SetActivePage(0);
                    return;
                }
                initialLoadDone = true;
            }
            var items = files.ToArray();
            foreach (ComboBox c in curvesComboBoxes)
            {
                c.Items.AddRange(items);
            }
            preventUpdate++;
            try
            {
                RestorePumpCurveSelection();
                int validId = checkBoxSameCurves.Checked ? 1 : actualPumpCount;
                for (int id = 1; id <= validId; id++)
                {
                    UpdatePumpCurvesDependantControls(id, false);
                }
                UpdateCurveEnabling();
                UpdateWizardNextEnabling();
            }
            finally
            {
                preventUpdate--;
            }
        }
        
        /// <summary>
        /// Records the current selections by name, shows the curve list dialog (whose rename events
        /// keep those names current), then clears and reloads every file from disk; the completion
        /// handler restores the selections.
        /// </summary>
        private void linkLabelManagePumpCurves_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            var focusCurveName = FindFirstSelectedCurve(); 
            using (var form = new FormPumpCurveList(configuration.UnitManager, focusCurveName))
            {
                form.Directory = manager.Directory;
                SavePumpCurveSelections();
                form.OnPumpCurveChange += form_OnPumpCurveChange;
                try
                {
                    form.ShowDialog(this);
                } 
                finally
                {
                    form.OnPumpCurveChange -= form_OnPumpCurveChange;
                }
                ClearPumpCurves();
                LoadPumpCurves();
            }
        }

        /// <summary>
        /// Replaces a renamed curve's old name with the new one in the pending selections, so the
        /// reload can still find it.
        /// </summary>
        void form_OnPumpCurveChange(object sender, PumpCurveEventsArg e)
        {
            if (previousPumpCurveSelections != null)
            {
                if (e.OldCurveName != null && e.NewCurveName != e.OldCurveName)
                {
                    for (int i = 0; i != previousPumpCurveSelections.Length; i++)
                    {
                        if (previousPumpCurveSelections[i] != null && previousPumpCurveSelections[i] == e.OldCurveName)
                        {
                            previousPumpCurveSelections[i] = e.NewCurveName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each combo forwards its pump id; only user or uncovered changes do work, since the
        /// handler checks preventUpdate.
        /// </summary>
        private void comboBoxPumpCurve1_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandlePumpCurvesSelectionChanged(1);
        }

        private void comboBoxPumpCurve2_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandlePumpCurvesSelectionChanged(2);
        }

        private void comboBoxPumpCurve3_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandlePumpCurvesSelectionChanged(3);
        }

        private void comboBoxPumpCurve4_SelectedIndexChanged(object sender, EventArgs e)
        {
            HandlePumpCurvesSelectionChanged(4);
        }

        /// <summary>
        /// Each create link opens the curve creation dialogs for its own pump.
        /// </summary>
        private void linkLabelCreatePumpCurve1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CreatePumpCurve(1);
        }

        private void linkLabelCreatePumpCurve2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CreatePumpCurve(2);
        }

        private void linkLabelCreatePumpCurve3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CreatePumpCurve(3);
        }

        private void linkLabelCreatePumpCurve4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CreatePumpCurve(4);
        }

        /// <summary>
        /// Rebuilds ranges, decimals and unit labels for the new unit and reconverts values from
        /// the base-unit copies captured in UnitManager_OnUnitChanging.
        /// </summary>
        private void UnitManager_OnUnitChanged(object sender, EventArgs e)
        {
            preventUpdate++;
            try
            {
                LoadLevelOptions(false);
                LoadPressureOptions(false);
                UpdateImpellerSizesUnit();
            }
            finally
            {
                preventUpdate--;
            }
        }

        /// <summary>
        /// Must run while the old unit is still active: it converts the displayed adjustment and
        /// impeller values back to base units so UnitManager_OnUnitChanged can show them in the new
        /// unit. Fixed level and pressure need no capture because their base values already live in
        /// the settings.
        /// </summary>
        private void UnitManager_OnUnitChanging(object sender, EventArgs e)
        {
            var converter = configuration.UnitManager.LengthUnitConverter;
            lastLevelAdjustment = converter.ConvertFrom((double) numericUpDownLevelAdjustment.Value);
            lastHeadAdjustment = converter.ConvertFrom((double) numericUpDownHeadAdjustment.Value);
            lastImpellerSizes = new double[impellerUpDowns.Length];
            for (int i = 0; i != impellerUpDowns.Length; i++)
            {
                lastImpellerSizes[i] = converter.ConvertFrom((double) impellerUpDowns[i].Value);
            }
        }

        /// <summary>
        /// Sets every variable pump's box to the master state. If none differed, the master is
        /// flipped and the loop repeats; for example, with both variable boxes checked and the
        /// master becoming checked, nothing changes, so the master turns unchecked and both boxes
        /// follow. The per-pump and master handlers do nothing here because preventUpdate is
        /// raised, so enabling is refreshed explicitly afterwards.
        /// </summary>
        private void checkBoxFixedSpeed_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                preventUpdate++;
                try
                {
                    bool value = checkBoxFixedSpeed.Checked;
                    while (true)
                    {
                        bool updateDone = false;
                        for (int id = 1; id <= variableSpeedPumps; id++)
                        {
                            int pumpIndex = id - 1;
                            CheckBox c = fixedSpeedCheckBoxes[pumpIndex];
                            if (c.Checked != value)
                            {
                                c.Checked = checkBoxFixedSpeed.Checked;
                                updateDone = true;
                            }
                        }
                        if (updateDone)
                        {
                            break;
                        }
                        value = !value;
                        checkBoxFixedSpeed.Checked = value;
                    }
                    UpdateFixedSpeedEnabling();
                }
                finally
                {
                    preventUpdate--;
                }
            }
        }

        /// <summary>
        /// The per-pump boxes ask for an enabling refresh; the pump 1 box also triggers copying
        /// when curves are shared.
        /// </summary>
        private void checkBoxFixedSpeed1_CheckedChanged(object sender, EventArgs e)
        {
            HandleFixedSpeedChange(1, true);
        }

        private void checkBoxFixedSpeed2_CheckedChanged(object sender, EventArgs e)
        {
            HandleFixedSpeedChange(2, true);
        }

        private void checkBoxFixedSpeed3_CheckedChanged(object sender, EventArgs e)
        {
            HandleFixedSpeedChange(3, true);
        }

        private void checkBoxFixedSpeed4_CheckedChanged(object sender, EventArgs e)
        {
            HandleFixedSpeedChange(4, true);
        }

        /// <summary>
        /// Only pump 1's speed has a handler, since it is the source copied to other pumps under
        /// shared curves.
        /// </summary>
        private void numericUpDownFixedSpeed1_ValueChanged(object sender, EventArgs e)
        {
            HandleFixedSpeedChange(1, false);
        }

        /// <summary>
        /// Sets or clears the LevelOverride flag in the settings to match the box.
        /// </summary>
        private void checkBoxFixedLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                if (checkBoxFixedLevel.Checked)
                {
                    configuration.dSettings.flags |= GeneralFlags.LevelOverride;
                }
                else
                {
                    configuration.dSettings.flags &= ~GeneralFlags.LevelOverride;
                }
                UpdateFixedLevelEnabling();
            }
        }

        /// <summary>
        /// Sets or clears the PressureOverride flag in the settings to match the box.
        /// </summary>
        private void checkBoxFixedPressure_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                if (checkBoxFixedPressure.Checked)
                {
                    configuration.dSettings.flags |= GeneralFlags.PressureOverride;
                }
                else
                {
                    configuration.dSettings.flags &= ~GeneralFlags.PressureOverride;
                }
                UpdateFixedPressureEnabling();
            }
        }

        /// <summary>
        /// Stores the fixed level in base length units as a float; ignored while code is loading
        /// values.
        /// </summary>
        private void numericUpDownFixedLevel_ValueChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                configuration.dSettings.levelOverrideValue = (float) configuration.UnitManager.LengthUnitConverter.ConvertFrom((double)numericUpDownFixedLevel.Value);
            }
        }

        /// <summary>
        /// Stores the fixed pressure in base pressure units as a float; ignored while code is
        /// loading values.
        /// </summary>
        private void numericUpDownFixedPressure_ValueChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                configuration.dSettings.pressureOverrideValue = (float)configuration.UnitManager.PressureUnitConverter.ConvertFrom((double)numericUpDownFixedPressure.Value);
            }
        }

        /// <summary>
        /// Skips the page when the product has no pumps or the flow algorithm is not pump curves.
        /// </summary>
        private void PumpCurveSelection_PreActivate(object sender, CancelEventArgs e)
        {
            if (configuration.SelectedProduct.ElectricityAndPumpInfo.Pumps == 0 || configuration.VolucalcConfiguration.MainAlgorithm != FlowAlgorithm.PumpCurves)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Toggling the impeller override refreshes which impeller controls are editable.
        /// </summary>
        private void checkBoxImpellerSize_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                UpdateImpellerSizesEnabling();
            }
        }

        /// <summary>
        /// Toggling the calibration override refreshes which calibration controls are editable.
        /// </summary>
        private void checkBoxCalibration_CheckedChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                UpdateCalibrationsEnabling();
            }
        }

        /// <summary>
        /// Only pump 1's impeller and calibration have handlers; their values are copied to the
        /// other pumps when curves are shared.
        /// </summary>
        private void numericUpDownImpellerSize1_ValueChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                SynchronizeImpellerSizes();    
            }
        }

        private void numericUpDownCalibration1_ValueChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                SynchronizeCalibrations();
            }
        }

        /// <summary>
        /// Unsubscribes from the unit manager, whose event delegates would otherwise keep
        /// referencing this page, then disposes the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (configuration != null)
                {
                    configuration.UnitManager.OnUnitChanged -= UnitManager_OnUnitChanged;
                    configuration.UnitManager.OnUnitChanging -= UnitManager_OnUnitChanging;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, lays out and wires the controls; several designer values are replaced at run
        /// time: the fixed speed maximum by PostInit, the impeller maximum and decimals by
        /// UpdateImpellerSizesUnit, the level ranges by LoadLevelOptions and the pressure maximum
        /// by LoadPressureOptions, while calibration keeps its 80 to 125 percent range.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PumpCurveSelection));
            this.backgroundWorkerLoadCurves = new System.ComponentModel.BackgroundWorker();
            this.groupBoxLevelOptions = new System.Windows.Forms.GroupBox();
            this.labelHeadAdjustment = new System.Windows.Forms.Label();
            this.labelLevelAdjustment = new System.Windows.Forms.Label();
            this.labelLevelAdjustmentUnit = new System.Windows.Forms.Label();
            this.labelFixedLevelUnit = new System.Windows.Forms.Label();
            this.labelHeadAdjustmentUnit = new System.Windows.Forms.Label();
            this.numericUpDownLevelAdjustment = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.checkBoxFixedLevel = new System.Windows.Forms.CheckBox();
            this.numericUpDownFixedLevel = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownHeadAdjustment = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.groupBoxOutputPressure = new System.Windows.Forms.GroupBox();
            this.labelFixedPressureUnit = new System.Windows.Forms.Label();
            this.checkBoxFixedPressure = new System.Windows.Forms.CheckBox();
            this.numericUpDownFixedPressure = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.comboBoxPumpCurve1 = new System.Windows.Forms.ComboBox();
            this.comboBoxPumpCurve2 = new System.Windows.Forms.ComboBox();
            this.comboBoxPumpCurve3 = new System.Windows.Forms.ComboBox();
            this.comboBoxPumpCurve4 = new System.Windows.Forms.ComboBox();
            this.labelPumpCurve1 = new System.Windows.Forms.Label();
            this.labelPumpCurve2 = new System.Windows.Forms.Label();
            this.labelPumpCurve3 = new System.Windows.Forms.Label();
            this.labelPumpCurve4 = new System.Windows.Forms.Label();
            this.linkLabelCreatePumpCurve1 = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.linkLabelCreatePumpCurve2 = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.linkLabelCreatePumpCurve3 = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.linkLabelCreatePumpCurve4 = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.linkLabelManagePumpCurves = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.checkBoxSameCurves = new System.Windows.Forms.CheckBox();
            this.numericUpDownFixedSpeed1 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownCalibration1 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownImpellerSize1 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownFixedSpeed2 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownCalibration2 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownImpellerSize2 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownFixedSpeed3 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownCalibration3 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownImpellerSize3 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownFixedSpeed4 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownCalibration4 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownImpellerSize4 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.checkBoxFixedSpeed1 = new System.Windows.Forms.CheckBox();
            this.checkBoxFixedSpeed2 = new System.Windows.Forms.CheckBox();
            this.checkBoxFixedSpeed3 = new System.Windows.Forms.CheckBox();
            this.checkBoxFixedSpeed4 = new System.Windows.Forms.CheckBox();
            this.groupBoxPumpCurves = new System.Windows.Forms.GroupBox();
            this.labelImpellerSizeUnit = new System.Windows.Forms.Label();
            this.labelFixedSpeedUnit = new System.Windows.Forms.Label();
            this.labelCalibrationUnit = new System.Windows.Forms.Label();
            this.checkBoxCalibration = new System.Windows.Forms.CheckBox();
            this.checkBoxFixedSpeed = new System.Windows.Forms.CheckBox();
            this.checkBoxImpellerSize = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxLevelOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelAdjustment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeadAdjustment)).BeginInit();
            this.groupBoxOutputPressure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedSpeed1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalibration1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedSpeed2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalibration2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedSpeed3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalibration3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedSpeed4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalibration4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize4)).BeginInit();
            this.groupBoxPumpCurves.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // backgroundWorkerLoadCurves
            // 
            this.backgroundWorkerLoadCurves.WorkerReportsProgress = true;
            this.backgroundWorkerLoadCurves.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLoadCurves_DoWork);
            this.backgroundWorkerLoadCurves.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerLoadCurves_ProgressChanged);
            this.backgroundWorkerLoadCurves.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLoadCurves_RunWorkerCompleted);
            // 
            // groupBoxLevelOptions
            // 
            this.groupBoxLevelOptions.Controls.Add(this.labelHeadAdjustment);
            this.groupBoxLevelOptions.Controls.Add(this.labelLevelAdjustment);
            this.groupBoxLevelOptions.Controls.Add(this.labelLevelAdjustmentUnit);
            this.groupBoxLevelOptions.Controls.Add(this.labelFixedLevelUnit);
            this.groupBoxLevelOptions.Controls.Add(this.labelHeadAdjustmentUnit);
            this.groupBoxLevelOptions.Controls.Add(this.numericUpDownLevelAdjustment);
            this.groupBoxLevelOptions.Controls.Add(this.checkBoxFixedLevel);
            this.groupBoxLevelOptions.Controls.Add(this.numericUpDownFixedLevel);
            this.groupBoxLevelOptions.Controls.Add(this.numericUpDownHeadAdjustment);
            resources.ApplyResources(this.groupBoxLevelOptions, "groupBoxLevelOptions");
            this.groupBoxLevelOptions.Name = "groupBoxLevelOptions";
            this.groupBoxLevelOptions.TabStop = false;
            // 
            // labelHeadAdjustment
            // 
            resources.ApplyResources(this.labelHeadAdjustment, "labelHeadAdjustment");
            this.labelHeadAdjustment.Name = "labelHeadAdjustment";
            this.toolTip.SetToolTip(this.labelHeadAdjustment, resources.GetString("labelHeadAdjustment.ToolTip"));
            // 
            // labelLevelAdjustment
            // 
            resources.ApplyResources(this.labelLevelAdjustment, "labelLevelAdjustment");
            this.labelLevelAdjustment.Name = "labelLevelAdjustment";
            this.toolTip.SetToolTip(this.labelLevelAdjustment, resources.GetString("labelLevelAdjustment.ToolTip"));
            // 
            // labelLevelAdjustmentUnit
            // 
            resources.ApplyResources(this.labelLevelAdjustmentUnit, "labelLevelAdjustmentUnit");
            this.labelLevelAdjustmentUnit.Name = "labelLevelAdjustmentUnit";
            // 
            // labelFixedLevelUnit
            // 
            resources.ApplyResources(this.labelFixedLevelUnit, "labelFixedLevelUnit");
            this.labelFixedLevelUnit.Name = "labelFixedLevelUnit";
            // 
            // labelHeadAdjustmentUnit
            // 
            resources.ApplyResources(this.labelHeadAdjustmentUnit, "labelHeadAdjustmentUnit");
            this.labelHeadAdjustmentUnit.Name = "labelHeadAdjustmentUnit";
            // 
            // numericUpDownLevelAdjustment
            // 
            this.numericUpDownLevelAdjustment.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDownLevelAdjustment, "numericUpDownLevelAdjustment");
            this.numericUpDownLevelAdjustment.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownLevelAdjustment.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericUpDownLevelAdjustment.Name = "numericUpDownLevelAdjustment";
            // 
            // checkBoxFixedLevel
            // 
            resources.ApplyResources(this.checkBoxFixedLevel, "checkBoxFixedLevel");
            this.checkBoxFixedLevel.Name = "checkBoxFixedLevel";
            this.toolTip.SetToolTip(this.checkBoxFixedLevel, resources.GetString("checkBoxFixedLevel.ToolTip"));
            this.checkBoxFixedLevel.UseVisualStyleBackColor = true;
            this.checkBoxFixedLevel.CheckedChanged += new System.EventHandler(this.checkBoxFixedLevel_CheckedChanged);
            // 
            // numericUpDownFixedLevel
            // 
            this.numericUpDownFixedLevel.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDownFixedLevel, "numericUpDownFixedLevel");
            this.numericUpDownFixedLevel.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownFixedLevel.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericUpDownFixedLevel.Name = "numericUpDownFixedLevel";
            this.numericUpDownFixedLevel.ValueChanged += new System.EventHandler(this.numericUpDownFixedLevel_ValueChanged);
            // 
            // numericUpDownHeadAdjustment
            // 
            this.numericUpDownHeadAdjustment.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDownHeadAdjustment, "numericUpDownHeadAdjustment");
            this.numericUpDownHeadAdjustment.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownHeadAdjustment.Name = "numericUpDownHeadAdjustment";
            // 
            // groupBoxOutputPressure
            // 
            resources.ApplyResources(this.groupBoxOutputPressure, "groupBoxOutputPressure");
            this.groupBoxOutputPressure.Controls.Add(this.labelFixedPressureUnit);
            this.groupBoxOutputPressure.Controls.Add(this.checkBoxFixedPressure);
            this.groupBoxOutputPressure.Controls.Add(this.numericUpDownFixedPressure);
            this.groupBoxOutputPressure.Name = "groupBoxOutputPressure";
            this.groupBoxOutputPressure.TabStop = false;
            // 
            // labelFixedPressureUnit
            // 
            resources.ApplyResources(this.labelFixedPressureUnit, "labelFixedPressureUnit");
            this.labelFixedPressureUnit.Name = "labelFixedPressureUnit";
            // 
            // checkBoxFixedPressure
            // 
            resources.ApplyResources(this.checkBoxFixedPressure, "checkBoxFixedPressure");
            this.checkBoxFixedPressure.Name = "checkBoxFixedPressure";
            this.toolTip.SetToolTip(this.checkBoxFixedPressure, resources.GetString("checkBoxFixedPressure.ToolTip"));
            this.checkBoxFixedPressure.UseVisualStyleBackColor = true;
            this.checkBoxFixedPressure.CheckedChanged += new System.EventHandler(this.checkBoxFixedPressure_CheckedChanged);
            // 
            // numericUpDownFixedPressure
            // 
            this.numericUpDownFixedPressure.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDownFixedPressure, "numericUpDownFixedPressure");
            this.numericUpDownFixedPressure.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownFixedPressure.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.numericUpDownFixedPressure.Name = "numericUpDownFixedPressure";
            this.numericUpDownFixedPressure.ValueChanged += new System.EventHandler(this.numericUpDownFixedPressure_ValueChanged);
            // 
            // comboBoxPumpCurve1
            // 
            this.comboBoxPumpCurve1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPumpCurve1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPumpCurve1, "comboBoxPumpCurve1");
            this.comboBoxPumpCurve1.Name = "comboBoxPumpCurve1";
            this.comboBoxPumpCurve1.Sorted = true;
            this.comboBoxPumpCurve1.SelectedIndexChanged += new System.EventHandler(this.comboBoxPumpCurve1_SelectedIndexChanged);
            // 
            // comboBoxPumpCurve2
            // 
            this.comboBoxPumpCurve2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPumpCurve2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPumpCurve2, "comboBoxPumpCurve2");
            this.comboBoxPumpCurve2.Name = "comboBoxPumpCurve2";
            this.comboBoxPumpCurve2.Sorted = true;
            this.comboBoxPumpCurve2.SelectedIndexChanged += new System.EventHandler(this.comboBoxPumpCurve2_SelectedIndexChanged);
            // 
            // comboBoxPumpCurve3
            // 
            this.comboBoxPumpCurve3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPumpCurve3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPumpCurve3, "comboBoxPumpCurve3");
            this.comboBoxPumpCurve3.Name = "comboBoxPumpCurve3";
            this.comboBoxPumpCurve3.Sorted = true;
            this.comboBoxPumpCurve3.SelectedIndexChanged += new System.EventHandler(this.comboBoxPumpCurve3_SelectedIndexChanged);
            // 
            // comboBoxPumpCurve4
            // 
            this.comboBoxPumpCurve4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPumpCurve4.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPumpCurve4, "comboBoxPumpCurve4");
            this.comboBoxPumpCurve4.Name = "comboBoxPumpCurve4";
            this.comboBoxPumpCurve4.Sorted = true;
            this.comboBoxPumpCurve4.SelectedIndexChanged += new System.EventHandler(this.comboBoxPumpCurve4_SelectedIndexChanged);
            // 
            // labelPumpCurve1
            // 
            resources.ApplyResources(this.labelPumpCurve1, "labelPumpCurve1");
            this.labelPumpCurve1.Name = "labelPumpCurve1";
            // 
            // labelPumpCurve2
            // 
            resources.ApplyResources(this.labelPumpCurve2, "labelPumpCurve2");
            this.labelPumpCurve2.Name = "labelPumpCurve2";
            // 
            // labelPumpCurve3
            // 
            resources.ApplyResources(this.labelPumpCurve3, "labelPumpCurve3");
            this.labelPumpCurve3.Name = "labelPumpCurve3";
            // 
            // labelPumpCurve4
            // 
            resources.ApplyResources(this.labelPumpCurve4, "labelPumpCurve4");
            this.labelPumpCurve4.Name = "labelPumpCurve4";
            // 
            // linkLabelCreatePumpCurve1
            // 
            resources.ApplyResources(this.linkLabelCreatePumpCurve1, "linkLabelCreatePumpCurve1");
            this.linkLabelCreatePumpCurve1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelCreatePumpCurve1.Name = "linkLabelCreatePumpCurve1";
            this.linkLabelCreatePumpCurve1.TabStop = true;
            this.linkLabelCreatePumpCurve1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreatePumpCurve1_LinkClicked);
            // 
            // linkLabelCreatePumpCurve2
            // 
            resources.ApplyResources(this.linkLabelCreatePumpCurve2, "linkLabelCreatePumpCurve2");
            this.linkLabelCreatePumpCurve2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelCreatePumpCurve2.Name = "linkLabelCreatePumpCurve2";
            this.linkLabelCreatePumpCurve2.TabStop = true;
            this.linkLabelCreatePumpCurve2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreatePumpCurve2_LinkClicked);
            // 
            // linkLabelCreatePumpCurve3
            // 
            resources.ApplyResources(this.linkLabelCreatePumpCurve3, "linkLabelCreatePumpCurve3");
            this.linkLabelCreatePumpCurve3.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelCreatePumpCurve3.Name = "linkLabelCreatePumpCurve3";
            this.linkLabelCreatePumpCurve3.TabStop = true;
            this.linkLabelCreatePumpCurve3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreatePumpCurve3_LinkClicked);
            // 
            // linkLabelCreatePumpCurve4
            // 
            resources.ApplyResources(this.linkLabelCreatePumpCurve4, "linkLabelCreatePumpCurve4");
            this.linkLabelCreatePumpCurve4.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelCreatePumpCurve4.Name = "linkLabelCreatePumpCurve4";
            this.linkLabelCreatePumpCurve4.TabStop = true;
            this.linkLabelCreatePumpCurve4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreatePumpCurve4_LinkClicked);
            // 
            // linkLabelManagePumpCurves
            // 
            resources.ApplyResources(this.linkLabelManagePumpCurves, "linkLabelManagePumpCurves");
            this.linkLabelManagePumpCurves.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelManagePumpCurves.Name = "linkLabelManagePumpCurves";
            this.linkLabelManagePumpCurves.TabStop = true;
            this.linkLabelManagePumpCurves.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelManagePumpCurves_LinkClicked);
            // 
            // checkBoxSameCurves
            // 
            resources.ApplyResources(this.checkBoxSameCurves, "checkBoxSameCurves");
            this.checkBoxSameCurves.Checked = true;
            this.checkBoxSameCurves.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSameCurves.Name = "checkBoxSameCurves";
            this.checkBoxSameCurves.UseVisualStyleBackColor = true;
            this.checkBoxSameCurves.CheckedChanged += new System.EventHandler(this.checkBoxSameCurves_CheckedChanged);
            // 
            // numericUpDownFixedSpeed1
            // 
            this.numericUpDownFixedSpeed1.DecimalPlaces = 1;
            this.numericUpDownFixedSpeed1.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownFixedSpeed1, "numericUpDownFixedSpeed1");
            this.numericUpDownFixedSpeed1.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDownFixedSpeed1.Name = "numericUpDownFixedSpeed1";
            this.numericUpDownFixedSpeed1.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownFixedSpeed1.ValueChanged += new System.EventHandler(this.numericUpDownFixedSpeed1_ValueChanged);
            // 
            // numericUpDownCalibration1
            // 
            this.numericUpDownCalibration1.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownCalibration1, "numericUpDownCalibration1");
            this.numericUpDownCalibration1.Maximum = new decimal(new int[] {
            125,
            0,
            0,
            0});
            this.numericUpDownCalibration1.Minimum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericUpDownCalibration1.Name = "numericUpDownCalibration1";
            this.numericUpDownCalibration1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownCalibration1.ValueChanged += new System.EventHandler(this.numericUpDownCalibration1_ValueChanged);
            // 
            // numericUpDownImpellerSize1
            // 
            this.numericUpDownImpellerSize1.DecimalPlaces = 2;
            this.numericUpDownImpellerSize1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownImpellerSize1, "numericUpDownImpellerSize1");
            this.numericUpDownImpellerSize1.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownImpellerSize1.Name = "numericUpDownImpellerSize1";
            this.numericUpDownImpellerSize1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownImpellerSize1.ValueChanged += new System.EventHandler(this.numericUpDownImpellerSize1_ValueChanged);
            // 
            // numericUpDownFixedSpeed2
            // 
            this.numericUpDownFixedSpeed2.DecimalPlaces = 1;
            this.numericUpDownFixedSpeed2.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownFixedSpeed2, "numericUpDownFixedSpeed2");
            this.numericUpDownFixedSpeed2.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDownFixedSpeed2.Name = "numericUpDownFixedSpeed2";
            this.numericUpDownFixedSpeed2.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // numericUpDownCalibration2
            // 
            this.numericUpDownCalibration2.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownCalibration2, "numericUpDownCalibration2");
            this.numericUpDownCalibration2.Maximum = new decimal(new int[] {
            125,
            0,
            0,
            0});
            this.numericUpDownCalibration2.Minimum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericUpDownCalibration2.Name = "numericUpDownCalibration2";
            this.numericUpDownCalibration2.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numericUpDownImpellerSize2
            // 
            this.numericUpDownImpellerSize2.DecimalPlaces = 2;
            this.numericUpDownImpellerSize2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownImpellerSize2, "numericUpDownImpellerSize2");
            this.numericUpDownImpellerSize2.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownImpellerSize2.Name = "numericUpDownImpellerSize2";
            this.numericUpDownImpellerSize2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownFixedSpeed3
            // 
            this.numericUpDownFixedSpeed3.DecimalPlaces = 1;
            this.numericUpDownFixedSpeed3.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownFixedSpeed3, "numericUpDownFixedSpeed3");
            this.numericUpDownFixedSpeed3.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDownFixedSpeed3.Name = "numericUpDownFixedSpeed3";
            this.numericUpDownFixedSpeed3.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // numericUpDownCalibration3
            // 
            this.numericUpDownCalibration3.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownCalibration3, "numericUpDownCalibration3");
            this.numericUpDownCalibration3.Maximum = new decimal(new int[] {
            125,
            0,
            0,
            0});
            this.numericUpDownCalibration3.Minimum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericUpDownCalibration3.Name = "numericUpDownCalibration3";
            this.numericUpDownCalibration3.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numericUpDownImpellerSize3
            // 
            this.numericUpDownImpellerSize3.DecimalPlaces = 2;
            this.numericUpDownImpellerSize3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownImpellerSize3, "numericUpDownImpellerSize3");
            this.numericUpDownImpellerSize3.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownImpellerSize3.Name = "numericUpDownImpellerSize3";
            this.numericUpDownImpellerSize3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownFixedSpeed4
            // 
            this.numericUpDownFixedSpeed4.DecimalPlaces = 1;
            this.numericUpDownFixedSpeed4.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownFixedSpeed4, "numericUpDownFixedSpeed4");
            this.numericUpDownFixedSpeed4.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDownFixedSpeed4.Name = "numericUpDownFixedSpeed4";
            this.numericUpDownFixedSpeed4.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // numericUpDownCalibration4
            // 
            this.numericUpDownCalibration4.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownCalibration4, "numericUpDownCalibration4");
            this.numericUpDownCalibration4.Maximum = new decimal(new int[] {
            125,
            0,
            0,
            0});
            this.numericUpDownCalibration4.Minimum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericUpDownCalibration4.Name = "numericUpDownCalibration4";
            this.numericUpDownCalibration4.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numericUpDownImpellerSize4
            // 
            this.numericUpDownImpellerSize4.DecimalPlaces = 2;
            this.numericUpDownImpellerSize4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownImpellerSize4, "numericUpDownImpellerSize4");
            this.numericUpDownImpellerSize4.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownImpellerSize4.Name = "numericUpDownImpellerSize4";
            this.numericUpDownImpellerSize4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBoxFixedSpeed1
            // 
            resources.ApplyResources(this.checkBoxFixedSpeed1, "checkBoxFixedSpeed1");
            this.checkBoxFixedSpeed1.Name = "checkBoxFixedSpeed1";
            this.checkBoxFixedSpeed1.UseVisualStyleBackColor = true;
            this.checkBoxFixedSpeed1.CheckedChanged += new System.EventHandler(this.checkBoxFixedSpeed1_CheckedChanged);
            // 
            // checkBoxFixedSpeed2
            // 
            resources.ApplyResources(this.checkBoxFixedSpeed2, "checkBoxFixedSpeed2");
            this.checkBoxFixedSpeed2.Name = "checkBoxFixedSpeed2";
            this.checkBoxFixedSpeed2.UseVisualStyleBackColor = true;
            this.checkBoxFixedSpeed2.CheckedChanged += new System.EventHandler(this.checkBoxFixedSpeed2_CheckedChanged);
            // 
            // checkBoxFixedSpeed3
            // 
            resources.ApplyResources(this.checkBoxFixedSpeed3, "checkBoxFixedSpeed3");
            this.checkBoxFixedSpeed3.Name = "checkBoxFixedSpeed3";
            this.checkBoxFixedSpeed3.UseVisualStyleBackColor = true;
            this.checkBoxFixedSpeed3.CheckedChanged += new System.EventHandler(this.checkBoxFixedSpeed3_CheckedChanged);
            // 
            // checkBoxFixedSpeed4
            // 
            resources.ApplyResources(this.checkBoxFixedSpeed4, "checkBoxFixedSpeed4");
            this.checkBoxFixedSpeed4.Name = "checkBoxFixedSpeed4";
            this.checkBoxFixedSpeed4.UseVisualStyleBackColor = true;
            this.checkBoxFixedSpeed4.CheckedChanged += new System.EventHandler(this.checkBoxFixedSpeed4_CheckedChanged);
            // 
            // groupBoxPumpCurves
            // 
            resources.ApplyResources(this.groupBoxPumpCurves, "groupBoxPumpCurves");
            this.groupBoxPumpCurves.Controls.Add(this.labelImpellerSizeUnit);
            this.groupBoxPumpCurves.Controls.Add(this.labelFixedSpeedUnit);
            this.groupBoxPumpCurves.Controls.Add(this.labelCalibrationUnit);
            this.groupBoxPumpCurves.Controls.Add(this.checkBoxFixedSpeed4);
            this.groupBoxPumpCurves.Controls.Add(this.checkBoxFixedSpeed3);
            this.groupBoxPumpCurves.Controls.Add(this.checkBoxFixedSpeed2);
            this.groupBoxPumpCurves.Controls.Add(this.checkBoxFixedSpeed1);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownImpellerSize4);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownCalibration4);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownFixedSpeed4);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownImpellerSize3);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownCalibration3);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownFixedSpeed3);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownImpellerSize2);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownCalibration2);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownFixedSpeed2);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownImpellerSize1);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownCalibration1);
            this.groupBoxPumpCurves.Controls.Add(this.numericUpDownFixedSpeed1);
            this.groupBoxPumpCurves.Controls.Add(this.checkBoxCalibration);
            this.groupBoxPumpCurves.Controls.Add(this.checkBoxFixedSpeed);
            this.groupBoxPumpCurves.Controls.Add(this.checkBoxImpellerSize);
            this.groupBoxPumpCurves.Controls.Add(this.checkBoxSameCurves);
            this.groupBoxPumpCurves.Controls.Add(this.linkLabelManagePumpCurves);
            this.groupBoxPumpCurves.Controls.Add(this.linkLabelCreatePumpCurve4);
            this.groupBoxPumpCurves.Controls.Add(this.linkLabelCreatePumpCurve3);
            this.groupBoxPumpCurves.Controls.Add(this.linkLabelCreatePumpCurve2);
            this.groupBoxPumpCurves.Controls.Add(this.linkLabelCreatePumpCurve1);
            this.groupBoxPumpCurves.Controls.Add(this.labelPumpCurve4);
            this.groupBoxPumpCurves.Controls.Add(this.labelPumpCurve3);
            this.groupBoxPumpCurves.Controls.Add(this.labelPumpCurve2);
            this.groupBoxPumpCurves.Controls.Add(this.labelPumpCurve1);
            this.groupBoxPumpCurves.Controls.Add(this.comboBoxPumpCurve4);
            this.groupBoxPumpCurves.Controls.Add(this.comboBoxPumpCurve3);
            this.groupBoxPumpCurves.Controls.Add(this.comboBoxPumpCurve2);
            this.groupBoxPumpCurves.Controls.Add(this.comboBoxPumpCurve1);
            this.groupBoxPumpCurves.Name = "groupBoxPumpCurves";
            this.groupBoxPumpCurves.TabStop = false;
            // 
            // labelImpellerSizeUnit
            // 
            resources.ApplyResources(this.labelImpellerSizeUnit, "labelImpellerSizeUnit");
            this.labelImpellerSizeUnit.Name = "labelImpellerSizeUnit";
            // 
            // labelFixedSpeedUnit
            // 
            resources.ApplyResources(this.labelFixedSpeedUnit, "labelFixedSpeedUnit");
            this.labelFixedSpeedUnit.Name = "labelFixedSpeedUnit";
            // 
            // labelCalibrationUnit
            // 
            resources.ApplyResources(this.labelCalibrationUnit, "labelCalibrationUnit");
            this.labelCalibrationUnit.Name = "labelCalibrationUnit";
            // 
            // checkBoxCalibration
            // 
            resources.ApplyResources(this.checkBoxCalibration, "checkBoxCalibration");
            this.checkBoxCalibration.Name = "checkBoxCalibration";
            this.checkBoxCalibration.UseVisualStyleBackColor = true;
            this.checkBoxCalibration.CheckedChanged += new System.EventHandler(this.checkBoxCalibration_CheckedChanged);
            // 
            // checkBoxFixedSpeed
            // 
            resources.ApplyResources(this.checkBoxFixedSpeed, "checkBoxFixedSpeed");
            this.checkBoxFixedSpeed.Name = "checkBoxFixedSpeed";
            this.checkBoxFixedSpeed.UseVisualStyleBackColor = true;
            this.checkBoxFixedSpeed.CheckedChanged += new System.EventHandler(this.checkBoxFixedSpeed_CheckedChanged);
            // 
            // checkBoxImpellerSize
            // 
            resources.ApplyResources(this.checkBoxImpellerSize, "checkBoxImpellerSize");
            this.checkBoxImpellerSize.Name = "checkBoxImpellerSize";
            this.checkBoxImpellerSize.UseVisualStyleBackColor = true;
            this.checkBoxImpellerSize.CheckedChanged += new System.EventHandler(this.checkBoxImpellerSize_CheckedChanged);
            // 
            // PumpCurveSelection
            // 
            this.Controls.Add(this.groupBoxOutputPressure);
            this.Controls.Add(this.groupBoxLevelOptions);
            this.Controls.Add(this.groupBoxPumpCurves);
            this.MinimumSize = new System.Drawing.Size(540, 280);
            this.Name = "PumpCurveSelection";
            resources.ApplyResources(this, "$this");
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.PumpCurveSelection_PreActivate);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.PumpCurveSelection_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.PumpCurveSelection_WizardNext);
            this.Leave += new System.EventHandler(this.PumpCurveSelection_Leave);
            this.Controls.SetChildIndex(this.groupBoxPumpCurves, 0);
            this.Controls.SetChildIndex(this.groupBoxLevelOptions, 0);
            this.Controls.SetChildIndex(this.groupBoxOutputPressure, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.groupBoxLevelOptions.ResumeLayout(false);
            this.groupBoxLevelOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelAdjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeadAdjustment)).EndInit();
            this.groupBoxOutputPressure.ResumeLayout(false);
            this.groupBoxOutputPressure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedSpeed1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalibration1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedSpeed2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalibration2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedSpeed3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalibration3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedSpeed4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalibration4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize4)).EndInit();
            this.groupBoxPumpCurves.ResumeLayout(false);
            this.groupBoxPumpCurves.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
