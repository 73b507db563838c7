/*
 * Wizard page that lets the user set a level sensor's zero level, flow depth and distance, plus an
 * optional overflow level and fast reading threshold, and stores them in the open channel flow
 * settings. The zero level, flow depth and distance are linked. Editing one of them recomputes
 * another through UpdateZeroLevel, UpdateDistance and UpdateFlowDepth, which work on the last*
 * fields and write to the controls through SetValue. A preventUpdate counter, shared by all
 * handlers, stops programmatic writes from re-entering the ValueChanged handlers. Settings are
 * loaded on activation and on a unit change, and saved on Back, on Next and before a unit change;
 * Next also runs confirmation checks that can block navigation.
 */
namespace BriraRa.DevicesConfigurator
{
    using BriraRa.Common.Units.Converters;
    using BriraRa.Common.WinForms;
    using BriraRa.BraveTia.Configurator.OpenChannelFlow;
    using BriraRa.Project.Configuration;
    using BriraRa.Project.Functions;
    using BriraRa.Project.Hardware;
    using BriraRa.Project.Products;
    using BriraRa.Project.Sensors;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using Wizard.UI;
    using WinForms = BriraRa.Common.WinForms;
    using BriraRa.BraveTia.Configurator;
    using BriraRa.BraveTia.Models;

    /// <summary>
    /// Activation of this page is cancelled when the selected product has no IO with the Level
    /// function (see PreActivate). Otherwise its controls edit copies held in the last* fields, in
    /// display units, until ValidateAndSaveToSettings converts them back to stored units.
    /// </summary>
    public class LevelSetup : InternalWizardPage
    {
        /// <summary>
        /// Shared configuration. Its dSettings.openChannelFlowSettings is passed by ref to load and
        /// save, so writes land directly in the configuration.
        /// </summary>
        private readonly DeviceConfiguration configuration;
        /// <summary>
        /// A nesting counter rather than a flag, so nested guarded sections (SetValue inside
        /// LoadSettings, for instance) re-enable the ValueChanged handlers only once the outermost
        /// section exits. Every guarded handler does nothing while the counter is above zero.
        /// </summary>
        private int preventUpdate;
        /// <summary>
        /// Working values in display units. They can run ahead of the controls: while the user
        /// types (force false), derived values are computed here without being written to the
        /// controls.
        /// </summary>
        private decimal lastDistance;
        private decimal lastFlowDepth;
        private decimal lastOverflowLevel;
        private decimal lastVirtualLevel;
        /// <summary>
        /// Default threshold margin as a fraction of the overflow level: an overflow of 2.5 gives a
        /// margin of 0.25.
        /// </summary>
        private readonly static decimal thresholdRatioToOverflow = 0.1m;
        /// <summary>
        /// The last field that had its text selected. LoadSettings reselects it after a reload,
        /// such as after a unit change, and then clears it.
        /// </summary>
        private NumericUpDown upDownToSelectTextOnLoad = null;
        /// <summary>
        /// Sensor of the first IO found with the Level function; null when there is none.
        /// </summary>
        private SensorIOInfo levelSensor = null;
        /// <summary>
        /// When set, the level group is disabled, stored offsets are not loaded and the overflow
        /// range check on Next is skipped.
        /// </summary>
        private bool fieldCalibrate;
        private bool hasLevelSensor;
        /// <summary>
        /// Set once the user commits an edit to a linked value, or when a stored direction is
        /// restored. When true, saving records the current sensor direction in
        /// LastReversedLevelSensor even without validation.
        /// </summary>
        private bool updateDirection;
        /// <summary>
        /// Flips the signs in the zero level, distance and flow depth formulas.
        /// </summary>
        private bool reversed;
        /// <summary>
        /// True once the user changes the threshold margin or the configuration says a margin was
        /// set. It stops AdjustThreshold from overwriting the margin with the default.
        /// </summary>
        private bool thresholdSetByUser;

        public LevelSetup(IWizardConfigurationModel model)
        {
            this.configuration = model.Configuration;
            this.InitializeComponent();
        }

        /// <summary>
        /// Writes the default margin, ten percent of the overflow level floored at zero (an
        /// overflow of -1 gives 0), unless the user chose a margin. The write is guarded so the
        /// margin's ValueChanged handler does not mark it as user set.
        /// </summary>
        private void AdjustThreshold()
        {
            if (!this.thresholdSetByUser)
            {
                ++this.preventUpdate;
                try
                {
                    this.numericUpDownThresholdMargin.Value = Math.Max(0m, this.lastOverflowLevel * thresholdRatioToOverflow);
                }
                finally
                {
                    --this.preventUpdate;
                }
            }
        }

        /// <summary>
        /// Checking the box refreshes the default margin from the current overflow level before the
        /// dependent controls are enabled and the preview is redrawn.
        /// </summary>
        private void checkBoxFastReadingThreshold_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                if (this.checkBoxFastReadingThreshold.Checked)
                    this.AdjustThreshold();
                this.UpdateOverflowLevelEnabling();
                this.UpdateLevelsPreview();
            }
        }

        /// <summary>
        /// Stores the overflow flag in the settings at once, unlike the other values, which wait
        /// for ValidateAndSaveToSettings.
        /// </summary>
        private void checkBoxOverflow_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                this.updateDirection = true;
                this.configuration.dSettings.openChannelFlowSettings.AnalogOverflow = this.checkBoxOverflow.Checked;
                this.UpdateOverflowLevelEnabling();
                this.UpdateLevelsPreview();
            }
        }

        /// <summary>
        /// force is true from ValueChanged, so controls are written, and false from typing, so only
        /// the last* fields change. A changed distance keeps flow depth and moves the zero level;
        /// if the zero level clamps, flow depth gives way instead.
        /// </summary>
        private void HandleDistanceChange(bool force)
        {
            if (force)
            {
                this.updateDirection = true;
            }
            this.UpdateZeroLevel(true, force);
            this.UpdateLevelsPreview();
        }

        /// <summary>
        /// A changed flow depth keeps distance and moves the zero level; if the zero level clamps,
        /// distance gives way instead.
        /// </summary>
        private void HandleFlowDepthChange(bool force)
        {
            if (force)
            {
                this.updateDirection = true;
            }
            this.UpdateZeroLevel(false, force);
            this.UpdateLevelsPreview();
        }

        /// <summary>
        /// Live preview while typing. It acts only when the text parses, lies within the control's
        /// range and differs from mainValue, which is a ref to the edited control's last* field.
        /// The other three last* fields are first refreshed from their controls' committed values.
        /// The new number is then stored, updateAction recomputes the derived values with force
        /// false, and each control is colored by whether its shown value still matches its computed
        /// one.
        /// </summary>
        private void HandleKeyUp(NumericUpDown numericUpDown, ref decimal mainValue, Action updateAction)
        {
            decimal num;
            if (decimal.TryParse(numericUpDown.Text, out num) && (num >= numericUpDown.Minimum) && (num <= numericUpDown.Maximum) && (num != mainValue))
            {
                if (!object.ReferenceEquals(numericUpDown, this.numericUpDownDistance))
                {
                    this.lastDistance = this.numericUpDownDistance.Value;
                }
                if (!object.ReferenceEquals(numericUpDown, this.numericUpDownFlowDepth))
                {
                    this.lastFlowDepth = this.numericUpDownFlowDepth.Value;
                }
                if (!object.ReferenceEquals(numericUpDown, this.numericUpDownOverflowLevel))
                {
                    this.lastOverflowLevel = this.numericUpDownOverflowLevel.Value;
                }
                if (!object.ReferenceEquals(numericUpDown, this.numericUpDownVirtualLevel))
                {
                    this.lastVirtualLevel = this.numericUpDownVirtualLevel.Value;
                }
                mainValue = num;
                updateAction();
                // The control being typed in always counts as matching. Other controls whose
                // computed value changed keep the mismatch color until Validating resets them.
                this.PostKeyUpAdjustUpDownState(this.numericUpDownDistance, this.lastDistance, numericUpDown);
                this.PostKeyUpAdjustUpDownState(this.numericUpDownFlowDepth, this.lastFlowDepth, numericUpDown);
                this.PostKeyUpAdjustUpDownState(this.numericUpDownOverflowLevel, this.lastOverflowLevel, numericUpDown);
                this.PostKeyUpAdjustUpDownState(this.numericUpDownVirtualLevel, this.lastVirtualLevel, numericUpDown);
            }
        }

        /// <summary>
        /// Overflow has no linked level values, so a change only refreshes the default threshold
        /// margin and the preview.
        /// </summary>
        private void HandleOverflowChange(bool force)
        {
            if (force)
            {
                this.updateDirection = true;
            }
            this.AdjustThreshold();
            this.UpdateLevelsPreview();
        }

        /// <summary>
        /// A changed zero level keeps flow depth and recomputes distance. If distance clamps, flow
        /// depth is recomputed from the clamped distance.
        /// </summary>
        private void HandleZeroLevelChange(bool force)
        {
            if (force)
            {
                this.updateDirection = true;
            }
            this.UpdateDistance(force);
            this.UpdateLevelsPreview();
        }

        /// <summary>
        /// Only the first IO with the Level function counts. All flags are reset first, so a
        /// product without such an IO leaves hasLevelSensor false and levelSensor null.
        /// </summary>
        private void InitializeHasLevelSensor()
        {
            this.levelSensor = null;
            this.hasLevelSensor = this.reversed = this.fieldCalibrate = false;
            foreach (AbstractDeviceIO io in this.configuration.SelectedProduct.ActualDeviceIOs)
            {
                if (io.CurrentFunctionCode == FunctionCode.Level)
                {
                    this.levelSensor = io.CurrentFunction.CurrentSensor;
                    this.hasLevelSensor = true;
                    this.reversed = this.levelSensor.IsReverseDirection;
                    this.fieldCalibrate = this.levelSensor.FieldCalibrate;
                    return;
                }
            }
        }

        /// <summary>
        /// The unit change handlers added here are removed in Dispose.
        /// </summary>
        private void LevelSetup_Load(object sender, EventArgs e)
        {
            this.configuration.UnitManager.OnUnitChanged += UnitManager_OnUnitChanged;
            this.configuration.UnitManager.OnUnitChanging += UnitManager_OnUnitChanging;
        }

        /// <summary>
        /// Without a level sensor, the flow settings are cleared and activation of this page is
        /// cancelled.
        /// </summary>
        private void LevelSetup_PreActivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.InitializeHasLevelSensor();
            if (!this.hasLevelSensor)
            {
                this.configuration.dSettings.openChannelFlowSettings.ClearFlowSettings();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Loading runs under the guard, so setting controls neither triggers the linked
        /// recomputation nor marks the threshold as user set.
        /// </summary>
        private void LevelSetup_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.DesignMode) return;
            ++this.preventUpdate;
            try
            {
                // Load SetupWizard banner image
                this.BannerImage = configuration.BannerImage;

                this.LoadSettings(ref configuration.dSettings.openChannelFlowSettings);
                this.UpdateOverflowLevelEnabling();
            }
            finally
            {
                --this.preventUpdate;
            }
        }

        /// <summary>
        /// Going back saves without validation, so no dialogs appear and navigation is never
        /// blocked.
        /// </summary>
        private void LevelSetup_WizardBack(object sender, WizardPageEventArgs e)
        {
            this.ValidateAndSaveToSettings(ref configuration.dSettings.openChannelFlowSettings, false);
        }

        /// <summary>
        /// Next saves and validates. A failed check or a No answer cancels navigation, but the
        /// values have already been written to the settings.
        /// </summary>
        private void LevelSetup_WizardNext(object sender, WizardPageEventArgs e)
        {
            if (!this.ValidateAndSaveToSettings(ref configuration.dSettings.openChannelFlowSettings, true))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Fills the controls from stored settings, converted to display units with ConvertTo. res1
        /// means the linked level values must be zeroed (no sensor, or a field calibrated one);
        /// res2 means overflow and threshold must be zeroed (no sensor). Callers hold
        /// preventUpdate, so the assignments below do not run the change handlers' logic.
        /// </summary>
        private void LoadSettings(ref OpenChannelFlowSettings openChannelFlowSettings)
        {
            this.levelsPreview.SetUnitManager(this.configuration.UnitManager);
            this.UpdateUnitsLabels();
            bool supportLevelSettings = this.configuration.SelectedProduct.SupportFeatures(DeviceFeatures.OpenChannelFlow);
            this.labelZeroLevel.Enabled = hasLevelSensor;
            this.numericUpDownVirtualLevel.Enabled = hasLevelSensor;
            this.labelZeroLevelUnit.Enabled = hasLevelSensor;
            this.checkBoxOverflow.Enabled = hasLevelSensor;
            this.numericUpDownOverflowLevel.Enabled = hasLevelSensor;
            this.labelOverflowLevelUnit.Enabled = hasLevelSensor;

            bool res1 = true;
            bool res2 = !this.hasLevelSensor;
            if (this.hasLevelSensor)
            {
                LengthUnitConverter converter = this.configuration.UnitManager.LengthUnitConverter;
                if (!this.fieldCalibrate)
                {
                    res1 = false;
                    double level, maxLevel = this.levelSensor.MaxValue;
                    bool? lastReversedSensor = this.configuration.LastReversedLevelSensor;
                    // This compares a bool with a bool?, so a null LastReversedLevelSensor never
                    // matches. The stored offset is therefore used only when it was saved for the
                    // same sensor direction. The sign undoes the one applied on save: a
                    // non-reversed offset of -1.5 gives a zero level of 1.5.
                    if (this.reversed == lastReversedSensor)
                    {
                        level = this.reversed ? openChannelFlowSettings.levelOffset : -openChannelFlowSettings.levelOffset;
                        this.updateDirection = true;
                    }
                    else
                    {
                        // The direction changed or was never saved. The default zero level is the
                        // sensor's MaxValue when reversed, else 0, and the stored direction is
                        // dropped; updateDirection false keeps a Back without edits from recording
                        // it again.
                        level = this.reversed ? maxLevel : 0;
                        this.configuration.LastReversedLevelSensor = null;
                        this.updateDirection = false;
                    }
                    this.numericUpDownVirtualLevel.SetValueRestrictedToRange(converter.ConvertTo(level));
                    this.lastVirtualLevel = this.numericUpDownVirtualLevel.Value;
                    this.numericUpDownFlowDepth.SetValueRestrictedToRange(converter.ConvertTo(openChannelFlowSettings.waterDepth));
                    this.lastFlowDepth = this.numericUpDownFlowDepth.Value;
                    // Distance is derived from the loaded zero level and flow depth and written to
                    // its control.
                    this.UpdateDistance(true);
                }
                // Overflow is loaded even for a field calibrated sensor. The chained assignment
                // keeps lastOverflowLevel equal to the control's value for AdjustThreshold below.
                this.numericUpDownOverflowLevel.Value = this.lastOverflowLevel = (decimal)converter.ConvertTo(openChannelFlowSettings.overflowLevel);
                this.checkBoxOverflow.Checked = openChannelFlowSettings.AnalogOverflow;
                this.numericUpDownVirtualLevel.Select(0, this.numericUpDownVirtualLevel.Text.Length);
                double? thresholdMargin = this.configuration.ExternalBatteryConfiguration.ThresholdMargin;
                // A null stored margin means the fast reading threshold is off. A margin flagged
                // as set is shown as stored, or as 0 if it is null; otherwise the default derived
                // from the overflow level is used.
                this.checkBoxFastReadingThreshold.Checked = thresholdMargin != null;
                this.thresholdSetByUser = this.configuration.ExternalBatteryConfiguration.IsThresholdSet;
                if (this.thresholdSetByUser)
                {
                    this.numericUpDownThresholdMargin.Value = (decimal)converter.ConvertTo(thresholdMargin.GetValueOrDefault());
                }
                else
                {
                    this.AdjustThreshold();
                }
            }
            if (res1)
            {
                this.numericUpDownVirtualLevel.Value = 0;
                this.numericUpDownFlowDepth.Value = 0;
                this.numericUpDownDistance.Value = 0;
                this.lastDistance = this.lastFlowDepth = this.lastVirtualLevel = 0.0m;
            }
            if (res2)
            {
                this.numericUpDownOverflowLevel.Value = 0;
                this.checkBoxOverflow.Checked = false;
                this.numericUpDownThresholdMargin.Value = 0;
                this.checkBoxFastReadingThreshold.Checked = false;
                this.lastOverflowLevel = 0.0m;
            }
            // Linked level values are editable only with a sensor that is not field calibrated,
            // while the overflow settings need only a sensor.
            this.groupBoxLevels.Enabled = this.hasLevelSensor && !this.fieldCalibrate;
            this.groupBoxOtherMeasures.Enabled = this.hasLevelSensor;
            this.UpdateOverflowLevelEnabling();
            this.UpdateLevelsPreview();

            // Restores the text selection of the field that had focus before a reload.
            if (this.upDownToSelectTextOnLoad != null)
            {
                this.SelectAllText(this.upDownToSelectTextOnLoad);
                this.upDownToSelectTextOnLoad = null;
            }
        }

        private void numericUpDownDistance_Enter(object sender, EventArgs e)
        {
            this.SelectAllText(this.numericUpDownDistance);
        }

        /// <summary>
        /// Typing only previews the change through HandleKeyUp. The committed update, with force
        /// true, comes through the control's ValueChanged.
        /// </summary>
        private void numericUpDownDistance_KeyUp(object sender, KeyEventArgs e)
        {
            this.HandleKeyUp(this.numericUpDownDistance, ref this.lastDistance, () => this.HandleDistanceChange(false));
        }

        /// <summary>
        /// Committed change: the last value is taken from the control, then the linked values are
        /// recomputed and written with force true.
        /// </summary>
        private void numericUpDownDistance_ValueChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                this.lastDistance = this.numericUpDownDistance.Value;
                this.HandleDistanceChange(true);
            }
        }

        /// <summary>
        /// Leaving the field restores the normal text color on all four controls used by the typing
        /// preview and refreshes the default margin.
        /// </summary>
        private void numericUpDownDistance_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.ResetUpDownsState();
        }

        private void numericUpDownFlowDepth_Enter(object sender, EventArgs e)
        {
            this.SelectAllText(this.numericUpDownFlowDepth);
        }

        private void numericUpDownFlowDepth_KeyUp(object sender, KeyEventArgs e)
        {
            this.HandleKeyUp(this.numericUpDownFlowDepth, ref this.lastFlowDepth, () => this.HandleFlowDepthChange(false));
        }

        private void numericUpDownFlowDepth_ValueChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                this.lastFlowDepth = this.numericUpDownFlowDepth.Value;
                this.HandleFlowDepthChange(true);
            }
        }

        private void numericUpDownFlowDepth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.ResetUpDownsState();
        }

        private void numericUpDownOverflowLevel_Enter(object sender, EventArgs e)
        {
            this.SelectAllText(this.numericUpDownOverflowLevel);
        }

        private void numericUpDownOverflowLevel_KeyUp(object sender, KeyEventArgs e)
        {
            this.HandleKeyUp(this.numericUpDownOverflowLevel, ref this.lastOverflowLevel, () => this.HandleOverflowChange(false));
        }

        private void numericUpDownOverflowLevel_ValueChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                this.lastOverflowLevel = this.numericUpDownOverflowLevel.Value;
                this.HandleOverflowChange(true);
            }
        }

        private void numericUpDownOverflowLevel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.ResetUpDownsState();
        }

        private void numericUpDownThresholdMargin_Enter(object sender, EventArgs e)
        {
            this.SelectAllText(this.numericUpDownThresholdMargin);
        }

        /// <summary>
        /// Any committed change outside a guarded write counts as a user choice, so AdjustThreshold
        /// stops replacing the margin.
        /// </summary>
        private void numericUpDownThresholdMargin_ValueChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                this.thresholdSetByUser = true;
                this.UpdateOverflowLevelEnabling();
                this.UpdateLevelsPreview();
            }
        }

        private void numericUpDownVirtualLevel_Enter(object sender, EventArgs e)
        {
            this.SelectAllText(this.numericUpDownVirtualLevel);
        }

        private void numericUpDownVirtualLevel_KeyUp(object sender, KeyEventArgs e)
        {
            this.HandleKeyUp(this.numericUpDownVirtualLevel, ref this.lastVirtualLevel, () => this.HandleZeroLevelChange(false));
        }

        private void numericUpDownVirtualLevel_ValueChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                this.lastVirtualLevel = this.numericUpDownVirtualLevel.Value;
                this.HandleZeroLevelChange(true);
            }
        }

        private void numericUpDownVirtualLevel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.ResetUpDownsState();
        }

        /// <summary>
        /// Values count as matching when they differ by at most about half a unit in the last shown
        /// decimal. With 3 decimal places the tolerance is 0.0005001, so a shown 1.234 matches a
        /// computed 1.2344 but not 1.2346.
        /// </summary>
        private void PostKeyUpAdjustUpDownState(NumericUpDown upDown, decimal expectedValue, NumericUpDown source)
        {
            bool matches;
            if (object.ReferenceEquals(upDown, source) || (upDown.Value == expectedValue))
            {
                matches = true;
            }
            else
            {
                double diff = (double)Math.Abs(upDown.Value - expectedValue), range = Math.Pow(10, -upDown.DecimalPlaces) * 0.5001;
                matches = diff <= range;
            }
            SetUpDownState(upDown, matches);
        }

        /// <summary>
        /// Uses the normal control text color for a current value and the Window system color
        /// otherwise.
        /// </summary>
        private static void SetUpDownState(NumericUpDown upDown, bool currentValueDisplayed)
        {
            upDown.ForeColor = currentValueDisplayed ? SystemColors.ControlText : SystemColors.Window;
        }

        /// <summary>
        /// Called from each field's Validating handler.
        /// </summary>
        private void ResetUpDownsState()
        {
            SetUpDownState(this.numericUpDownDistance, true);
            SetUpDownState(this.numericUpDownFlowDepth, true);
            SetUpDownState(this.numericUpDownOverflowLevel, true);
            SetUpDownState(this.numericUpDownVirtualLevel, true);
            this.AdjustThreshold();
        }

        /// <summary>
        /// Records the field so LoadSettings can reselect its text after a reload.
        /// </summary>
        private void SelectAllText(NumericUpDown upDown)
        {
            this.upDownToSelectTextOnLoad = upDown;
            upDown.Select(0, upDown.Text.Length);
        }

        /// <summary>
        /// Clamps newValue to the control's Minimum..Maximum and returns false when clamping
        /// happened, with adjustedValue set to the bound. The control is written only when force is
        /// true, under the guard, so its ValueChanged handler ignores the write. Example: with
        /// Maximum 100000, a newValue of 100004 gives adjustedValue 100000 and a result of false.
        /// </summary>
        private bool SetValue(NumericUpDown upDown, decimal newValue, bool force, out decimal adjustedValue)
        {
            ++this.preventUpdate;
            try
            {
                if (newValue > upDown.Maximum)
                {
                    if (force)
                    {
                        upDown.Value = upDown.Maximum;
                    }
                    adjustedValue = upDown.Maximum;
                    return false;
                }
                if (newValue < upDown.Minimum)
                {
                    if (force)
                    {
                        upDown.Value = upDown.Minimum;
                    }
                    adjustedValue = upDown.Minimum;
                    return false;
                }
                if (force)
                {
                    upDown.Value = newValue;
                }
                adjustedValue = newValue;
                return true;
            }
            finally
            {
                --this.preventUpdate;
            }
        }

        /// <summary>
        /// distance = zero level + flow depth, or zero level - flow depth when reversed: a zero
        /// level of 2 and flow depth of 3 give 5, or -1 when reversed. If distance clamps, flow
        /// depth is recomputed from the clamped distance so the three values stay consistent.
        /// </summary>
        private void UpdateDistance(bool force)
        {
            decimal multiplier = this.reversed ? -1 : 1;
            decimal calcDistance = this.lastVirtualLevel + multiplier * this.lastFlowDepth;
            if (!this.SetValue(this.numericUpDownDistance, calcDistance, force, out this.lastDistance))
            {
                this.UpdateFlowDepth(force);
            }
        }

        /// <summary>
        /// Inverse of UpdateDistance: flow depth = distance - zero level, negated when reversed.
        /// Its own clamp result is not acted on, which ends the chain.
        /// </summary>
        private void UpdateFlowDepth(bool force)
        {
            decimal multiplier = this.reversed ? -1 : 1;
            decimal calcFlowDepth = multiplier * (this.lastDistance - this.lastVirtualLevel);
            this.SetValue(this.numericUpDownFlowDepth, calcFlowDepth, force, out this.lastFlowDepth);
        }

        /// <summary>
        /// The preview is updated between Suspend and Resume so the separate Set calls give one
        /// update. Values go back to stored units with ConvertFrom, and the threshold is passed
        /// only when both checkboxes are checked.
        /// </summary>
        private void UpdateLevelsPreview()
        {
            if (this.hasLevelSensor)
            {
                this.levelsPreview.SuspendUpdatePreview();
                try
                {
                    this.levelsPreview.SetSensorRange(
                        this.levelSensor.CurrentIOInfo.MinNominalReading.Value,
                        this.levelSensor.CurrentIOInfo.MaxNominalReading.Value,
                        this.levelSensor.CurrentIOInfo.ReadingUnitSymbol,
                        this.levelSensor.MinValue, this.levelSensor.MaxValue,
                        this.levelSensor.IsReverseDirection);

                    LengthUnitConverter converter = this.configuration.UnitManager.LengthUnitConverter;
                    this.levelsPreview.SetZeroLevel(
                        converter.ConvertFrom((double)this.lastVirtualLevel),
                        converter.ConvertFrom((double)this.lastFlowDepth),
                        converter.ConvertFrom((double)this.lastDistance));
                    if (this.checkBoxOverflow.Checked)
                    {
                        double overflow = converter.ConvertFrom((double)this.lastOverflowLevel);
                        double? threshold = null;
                        if (this.checkBoxFastReadingThreshold.Checked)
                            threshold = converter.ConvertFrom((double)this.numericUpDownThresholdMargin.Value);
                        this.levelsPreview.SetOverflowLevel(overflow, threshold);
                    }
                    else
                    {
                        this.levelsPreview.ClearOverflowLevel();
                    }
                }
                finally
                {
                    this.levelsPreview.ResumeUpdatePreview();
                }
            }
            this.levelsPreview.Visible = this.hasLevelSensor;
        }

        /// <summary>
        /// The overflow level and the fast threshold checkbox need the overflow checkbox to be both
        /// enabled and checked. The margin controls also need the fast threshold checkbox to be
        /// checked.
        /// </summary>
        private void UpdateOverflowLevelEnabling()
        {
            bool overflowLevelEnabled = this.checkBoxOverflow.Enabled && this.checkBoxOverflow.Checked;
            this.numericUpDownOverflowLevel.Enabled = overflowLevelEnabled;
            this.labelOverflowLevelUnit.Enabled = overflowLevelEnabled;
            this.checkBoxFastReadingThreshold.Enabled = overflowLevelEnabled;
            bool thresholdEnabled = overflowLevelEnabled && this.checkBoxFastReadingThreshold.Checked;
            this.numericUpDownThresholdMargin.Enabled = thresholdEnabled;
            this.labelThresholdMarginUnit.Enabled = thresholdEnabled;
            this.labelFastThresholdInfo.Enabled = thresholdEnabled;
        }

        /// <summary>
        /// All five unit labels show the same length unit symbol.
        /// </summary>
        private void UpdateUnitsLabels()
        {
            string sym = this.configuration.GetMeasureUnitSymbol(MeasureType.Length);
            this.labelZeroLevelUnit.Text = sym;
            this.labelFlowDepthUnit.Text = sym;
            this.labelDistanceUnit.Text = sym;
            this.labelOverflowLevelUnit.Text = sym;
            this.labelThresholdMarginUnit.Text = sym;
        }

        /// <summary>
        /// zero level = distance - flow depth, or distance + flow depth when reversed: a distance
        /// of 5 and flow depth of 3 give 2, or 8 when reversed. On clamping, updatingDistance
        /// decides which of the other two values gives way: flow depth after a distance edit,
        /// distance after a flow depth edit.
        /// </summary>
        private void UpdateZeroLevel(bool updatingDistance, bool force)
        {
            decimal calcZeroLevel = this.reversed ? this.lastDistance + this.lastFlowDepth : this.lastDistance - this.lastFlowDepth;
            if (!this.SetValue(this.numericUpDownVirtualLevel, calcZeroLevel, force, out this.lastVirtualLevel))
            {
                if (updatingDistance)
                {
                    this.UpdateFlowDepth(force);
                }
                else
                {
                    this.UpdateDistance(force);
                }
            }
        }

        /// <summary>
        /// Reloads with the new unit under the guard. This relies on OnUnitChanging having already
        /// saved the values in the old unit.
        /// </summary>
        private void UnitManager_OnUnitChanged(object sender, EventArgs e)
        {
            ++this.preventUpdate;
            try
            {
                this.LoadSettings(ref configuration.dSettings.openChannelFlowSettings);
            }
            finally
            {
                --this.preventUpdate;
            }
        }

        /// <summary>
        /// Saves the values in the old unit without validation, so OnUnitChanged can reload them
        /// converted.
        /// </summary>
        private void UnitManager_OnUnitChanging(object sender, EventArgs e)
        {
            ValidateAndSaveToSettings(ref configuration.dSettings.openChannelFlowSettings, false);
        }

        /// <summary>
        /// Always writes the level offset, water depth, overflow flag and overflow level in stored
        /// units. Only when validate is true does it then run checks that can show dialogs, and it
        /// returns false only when one of those checks fails. Because writing comes first, a failed
        /// Next still leaves the new values in the settings.
        /// </summary>
        private bool ValidateAndSaveToSettings(ref OpenChannelFlowSettings openChannelFlowSettings, bool validate)
        {
            bool success = true;
            LengthUnitConverter converter = this.configuration.UnitManager.LengthUnitConverter;
            double virtualLevel = converter.ConvertFrom((double)this.numericUpDownVirtualLevel.Value), negativeVirtualLevel = -virtualLevel;
            double? fastReadingThreshold = null;
            // The margin is written only on Next or once the user chose one, so a Back or a unit
            // change does not store an untouched default. It is stored only when its checkbox is
            // both checked and enabled, which requires overflow to be checked.
            if(validate || this.thresholdSetByUser)
            {
                if (this.checkBoxFastReadingThreshold.Checked && this.checkBoxFastReadingThreshold.Enabled)
                {
                    fastReadingThreshold = converter.ConvertFrom((double)this.numericUpDownThresholdMargin.Value);
                    this.configuration.ExternalBatteryConfiguration.ThresholdMargin = fastReadingThreshold;
                }
                else
                {
                    this.configuration.ExternalBatteryConfiguration.ThresholdMargin = null;
                }
            }
            // This sign convention is undone in LoadSettings: when not reversed, the negated zero
            // level is stored.
            openChannelFlowSettings.levelOffset = (float)(this.reversed ? virtualLevel : -virtualLevel);
            openChannelFlowSettings.waterDepth = (float)converter.ConvertFrom((double)this.numericUpDownFlowDepth.Value);
            openChannelFlowSettings.AnalogOverflow = this.checkBoxOverflow.Checked;
            if(validate || this.updateDirection)
            {
                this.configuration.LastReversedLevelSensor = this.reversed;
            }
            if (this.checkBoxOverflow.Checked)
            {
                openChannelFlowSettings.overflowLevel = (float)converter.ConvertFrom((double)this.numericUpDownOverflowLevel.Value);
            }
            else
            {
                openChannelFlowSettings.overflowLevel = 0;
            }
            
            // Products without the open channel flow feature have their flow settings cleared
            // after the write.
            if (!this.configuration.SelectedProduct.SupportFeatures(DeviceFeatures.OpenChannelFlow))
            {
                openChannelFlowSettings.ClearFlowSettings();
            }

            // With overflow on, its range is checked unless the sensor is field calibrated. With
            // overflow off, ValidateOverflowLevelRequired may ask for confirmation.
            // negativeVirtualLevel is passed for both sensor directions.
            if (success && validate)
            {
                if (this.checkBoxOverflow.Checked)
                {
                    if (!this.fieldCalibrate)
                    {
                        success = this.ValidateOverflowLevel(negativeVirtualLevel, openChannelFlowSettings.overflowLevel, fastReadingThreshold);
                    }
                }
                else
                {
                    success = this.ValidateOverflowLevelRequired();
                }
            }
            return success;
        }
        /// <summary>
        /// The expected level range is the sensor's MinValue..MaxValue shifted by levelOffset,
        /// negated when reversed, then put in order. Example: a sensor range of 0..5 with zero
        /// level 1, not reversed, gives -1..4. An overflow of 4.5, or exactly 4 since the upper
        /// bound is excluded, asks for confirmation, and No fails the check.
        /// </summary>
        private bool ValidateOverflowLevel(double levelOffset, double overflowLevel, double? fastReadingThreshold)
        {
            bool success = true;
            double minExpectedLevel = this.levelSensor.MinValue + levelOffset, maxExpectedLevel = this.levelSensor.MaxValue + levelOffset;
            if (this.reversed)
            {
                minExpectedLevel = -minExpectedLevel;
                maxExpectedLevel = -maxExpectedLevel;
            }
            double minLevel, maxLevel;
            if (minExpectedLevel < maxExpectedLevel)
            {
                minLevel = minExpectedLevel;
                maxLevel = maxExpectedLevel;
            }
            else
            {
                minLevel = maxExpectedLevel;
                maxLevel = minExpectedLevel;
            }
            DialogResult dr;
            if (overflowLevel < minLevel || overflowLevel >= maxLevel)
            {
                dr = MessageBox.Show(ParentForm, TelveTiaResources.ConfirmOverflowLevelOutsideSensorRange,
                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2);
                if ((dr == DialogResult.Cancel) || (dr == DialogResult.No))
                {
                    success = false;
                }
            }
            // The margin must fall between the overflow minus the top of the range and the
            // overflow minus the bottom, each floored at zero. With range -1..4 and overflow 3,
            // the allowed margin is 0..4, so a margin of 5 prompts with 4 as the bound.
            if (success && fastReadingThreshold != null)
            {
                string message = null;
                double adjustedFastReadingThreshold = 0;
                double minThreshold = Math.Max(0, overflowLevel - maxLevel);
                double maxThreshold = Math.Max(0, overflowLevel - minLevel);
                if (fastReadingThreshold < minThreshold)
                {
                    message = TelveTiaResources.ConfirmFastReadingThresholdTooSmall;
                    adjustedFastReadingThreshold = minThreshold;
                }
                else if (fastReadingThreshold > maxThreshold)
                {
                    message = TelveTiaResources.ConfirmFastReadingThresholdTooBig;
                    adjustedFastReadingThreshold = maxThreshold;
                }
                if (message != null)
                {
                    LengthUnitConverter converter = this.configuration.UnitManager.LengthUnitConverter;
                    double convertedFastReadingThreshold = converter.ConvertTo(adjustedFastReadingThreshold);
                    string unit = converter.UnitSymbol;
                    // The message gets the bound, converted to display units, and the unit symbol
                    // as format arguments 0 and 1.
                    string actualMessage = string.Format(message, convertedFastReadingThreshold, unit);
                    dr = MessageBox.Show(ParentForm, actualMessage, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    if ((dr == DialogResult.Cancel) || (dr == DialogResult.No))
                    {
                        success = false;
                    }
                }
            }
            return success;
        }
        /// <summary>
        /// Only the out value of CanUseLevelForChannelFlow is used. When it is true and
        /// FunctionCode.DigitalInPreventFlowComputation is available on the product, the user must
        /// confirm going on without an overflow level, and any answer but Yes fails.
        /// </summary>
        private bool ValidateOverflowLevelRequired()
        {
            bool success = true;
            bool canUseLevelForConditionalFlow;
            ChannelFlowPanel.CanUseLevelForChannelFlow(this.configuration, out canUseLevelForConditionalFlow);
            if(canUseLevelForConditionalFlow && this.configuration.SelectedProduct.IsFunctionAvailable(FunctionCode.DigitalInPreventFlowComputation))
            {
                DialogResult dr = MessageBox.Show(ParentForm, TelveTiaResources.ConfirmConditionalFlowWitoutOverflowLevel, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                switch(dr)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        success = false;
                        break;
                    default:
                        success = false;
                        break;
                }
            }
            return success;
        }
        #region IDisposable Members

        /// <summary>
        /// Removes the unit handlers added in LevelSetup_Load.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.configuration.UnitManager.OnUnitChanged -= this.UnitManager_OnUnitChanged;
                this.configuration.UnitManager.OnUnitChanging -= UnitManager_OnUnitChanging;
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Visual Studio generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelZeroLevel;
        private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownVirtualLevel;
        private System.Windows.Forms.Label labelZeroLevelUnit;
        private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownOverflowLevel;
        private System.Windows.Forms.Label labelOverflowLevelUnit;
        private System.Windows.Forms.CheckBox checkBoxOverflow;
        private System.Windows.Forms.GroupBox groupBoxLevels;
        private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownFlowDepth;
        private System.Windows.Forms.Label labelFlowDepth;
        private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownDistance;
        private System.Windows.Forms.Label labelDistance;
        private System.Windows.Forms.Label labelFlowDepthUnit;
        private System.Windows.Forms.Label labelDistanceUnit;
        private BriraRa.BraveTia.Configurator.LevelsPreview levelsPreview;
        private System.Windows.Forms.GroupBox groupBoxOtherMeasures;
        private System.Windows.Forms.Label labelAlternative;
        private System.Windows.Forms.Label labelMeasurePrompt;
        private System.Windows.Forms.ToolTip toolTip;
        private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownThresholdMargin;
        private System.Windows.Forms.Label labelThresholdMarginUnit;
        private System.Windows.Forms.CheckBox checkBoxFastReadingThreshold;
        private System.Windows.Forms.Label labelFastThresholdInfo;

        /// <summary>
        /// Each linked level field and the overflow field get ValueChanged, Enter, KeyUp and
        /// Validating handlers. The threshold margin gets only ValueChanged and Enter, so it takes
        /// no part in the typing preview. All numeric fields use 3 decimal places, which sets the
        /// tolerance used by PostKeyUpAdjustUpDownState.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LevelSetup));
            this.labelZeroLevel = new System.Windows.Forms.Label();
            this.numericUpDownVirtualLevel = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelZeroLevelUnit = new System.Windows.Forms.Label();
            this.numericUpDownOverflowLevel = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelOverflowLevelUnit = new System.Windows.Forms.Label();
            this.checkBoxOverflow = new System.Windows.Forms.CheckBox();
            this.groupBoxLevels = new System.Windows.Forms.GroupBox();
            this.labelAlternative = new System.Windows.Forms.Label();
            this.labelMeasurePrompt = new System.Windows.Forms.Label();
            this.numericUpDownFlowDepth = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelFlowDepth = new System.Windows.Forms.Label();
            this.numericUpDownDistance = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelFlowDepthUnit = new System.Windows.Forms.Label();
            this.labelDistance = new System.Windows.Forms.Label();
            this.labelDistanceUnit = new System.Windows.Forms.Label();
            this.levelsPreview = new BriraRa.BraveTia.Configurator.LevelsPreview();
            this.groupBoxOtherMeasures = new System.Windows.Forms.GroupBox();
            this.labelFastThresholdInfo = new System.Windows.Forms.Label();
            this.checkBoxFastReadingThreshold = new System.Windows.Forms.CheckBox();
            this.numericUpDownThresholdMargin = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelThresholdMarginUnit = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVirtualLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOverflowLevel)).BeginInit();
            this.groupBoxLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistance)).BeginInit();
            this.groupBoxOtherMeasures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThresholdMargin)).BeginInit();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // labelZeroLevel
            // 
            resources.ApplyResources(this.labelZeroLevel, "labelZeroLevel");
            this.labelZeroLevel.Name = "labelZeroLevel";
            this.toolTip.SetToolTip(this.labelZeroLevel, resources.GetString("labelZeroLevel.ToolTip"));
            // 
            // numericUpDownVirtualLevel
            // 
            this.numericUpDownVirtualLevel.DecimalPlaces = 3;
            this.numericUpDownVirtualLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownVirtualLevel, "numericUpDownVirtualLevel");
            this.numericUpDownVirtualLevel.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownVirtualLevel.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.numericUpDownVirtualLevel.Name = "numericUpDownVirtualLevel";
            this.numericUpDownVirtualLevel.SelectTextOnGotFocus = false;
            this.numericUpDownVirtualLevel.ValueChanged += new System.EventHandler(this.numericUpDownVirtualLevel_ValueChanged);
            this.numericUpDownVirtualLevel.Enter += new System.EventHandler(this.numericUpDownVirtualLevel_Enter);
            this.numericUpDownVirtualLevel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownVirtualLevel_KeyUp);
            this.numericUpDownVirtualLevel.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownVirtualLevel_Validating);
            // 
            // labelZeroLevelUnit
            // 
            resources.ApplyResources(this.labelZeroLevelUnit, "labelZeroLevelUnit");
            this.labelZeroLevelUnit.Name = "labelZeroLevelUnit";
            // 
            // numericUpDownOverflowLevel
            // 
            this.numericUpDownOverflowLevel.DecimalPlaces = 3;
            this.numericUpDownOverflowLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownOverflowLevel, "numericUpDownOverflowLevel");
            this.numericUpDownOverflowLevel.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownOverflowLevel.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.numericUpDownOverflowLevel.Name = "numericUpDownOverflowLevel";
            this.numericUpDownOverflowLevel.SelectTextOnGotFocus = false;
            this.numericUpDownOverflowLevel.ValueChanged += new System.EventHandler(this.numericUpDownOverflowLevel_ValueChanged);
            this.numericUpDownOverflowLevel.Enter += new System.EventHandler(this.numericUpDownOverflowLevel_Enter);
            this.numericUpDownOverflowLevel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownOverflowLevel_KeyUp);
            this.numericUpDownOverflowLevel.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownOverflowLevel_Validating);
            // 
            // labelOverflowLevelUnit
            // 
            resources.ApplyResources(this.labelOverflowLevelUnit, "labelOverflowLevelUnit");
            this.labelOverflowLevelUnit.Name = "labelOverflowLevelUnit";
            // 
            // checkBoxOverflow
            // 
            resources.ApplyResources(this.checkBoxOverflow, "checkBoxOverflow");
            this.checkBoxOverflow.Name = "checkBoxOverflow";
            this.toolTip.SetToolTip(this.checkBoxOverflow, resources.GetString("checkBoxOverflow.ToolTip"));
            this.checkBoxOverflow.UseVisualStyleBackColor = true;
            this.checkBoxOverflow.CheckedChanged += new System.EventHandler(this.checkBoxOverflow_CheckedChanged);
            // 
            // groupBoxLevels
            // 
            this.groupBoxLevels.Controls.Add(this.labelAlternative);
            this.groupBoxLevels.Controls.Add(this.labelMeasurePrompt);
            this.groupBoxLevels.Controls.Add(this.numericUpDownFlowDepth);
            this.groupBoxLevels.Controls.Add(this.labelFlowDepth);
            this.groupBoxLevels.Controls.Add(this.numericUpDownDistance);
            this.groupBoxLevels.Controls.Add(this.labelFlowDepthUnit);
            this.groupBoxLevels.Controls.Add(this.labelDistance);
            this.groupBoxLevels.Controls.Add(this.numericUpDownVirtualLevel);
            this.groupBoxLevels.Controls.Add(this.labelZeroLevel);
            this.groupBoxLevels.Controls.Add(this.labelZeroLevelUnit);
            this.groupBoxLevels.Controls.Add(this.labelDistanceUnit);
            resources.ApplyResources(this.groupBoxLevels, "groupBoxLevels");
            this.groupBoxLevels.Name = "groupBoxLevels";
            this.groupBoxLevels.TabStop = false;
            // 
            // labelAlternative
            // 
            resources.ApplyResources(this.labelAlternative, "labelAlternative");
            this.labelAlternative.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelAlternative.Name = "labelAlternative";
            // 
            // labelMeasurePrompt
            // 
            resources.ApplyResources(this.labelMeasurePrompt, "labelMeasurePrompt");
            this.labelMeasurePrompt.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelMeasurePrompt.Name = "labelMeasurePrompt";
            // 
            // numericUpDownFlowDepth
            // 
            this.numericUpDownFlowDepth.DecimalPlaces = 3;
            this.numericUpDownFlowDepth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownFlowDepth, "numericUpDownFlowDepth");
            this.numericUpDownFlowDepth.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownFlowDepth.Name = "numericUpDownFlowDepth";
            this.numericUpDownFlowDepth.SelectTextOnGotFocus = false;
            this.numericUpDownFlowDepth.ValueChanged += new System.EventHandler(this.numericUpDownFlowDepth_ValueChanged);
            this.numericUpDownFlowDepth.Enter += new System.EventHandler(this.numericUpDownFlowDepth_Enter);
            this.numericUpDownFlowDepth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownFlowDepth_KeyUp);
            this.numericUpDownFlowDepth.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownFlowDepth_Validating);
            // 
            // labelFlowDepth
            // 
            resources.ApplyResources(this.labelFlowDepth, "labelFlowDepth");
            this.labelFlowDepth.Name = "labelFlowDepth";
            this.toolTip.SetToolTip(this.labelFlowDepth, resources.GetString("labelFlowDepth.ToolTip"));
            // 
            // numericUpDownDistance
            // 
            this.numericUpDownDistance.DecimalPlaces = 3;
            this.numericUpDownDistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownDistance, "numericUpDownDistance");
            this.numericUpDownDistance.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownDistance.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.numericUpDownDistance.Name = "numericUpDownDistance";
            this.numericUpDownDistance.SelectTextOnGotFocus = false;
            this.numericUpDownDistance.ValueChanged += new System.EventHandler(this.numericUpDownDistance_ValueChanged);
            this.numericUpDownDistance.Enter += new System.EventHandler(this.numericUpDownDistance_Enter);
            this.numericUpDownDistance.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownDistance_KeyUp);
            this.numericUpDownDistance.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownDistance_Validating);
            // 
            // labelFlowDepthUnit
            // 
            resources.ApplyResources(this.labelFlowDepthUnit, "labelFlowDepthUnit");
            this.labelFlowDepthUnit.Name = "labelFlowDepthUnit";
            // 
            // labelDistance
            // 
            resources.ApplyResources(this.labelDistance, "labelDistance");
            this.labelDistance.Name = "labelDistance";
            this.toolTip.SetToolTip(this.labelDistance, resources.GetString("labelDistance.ToolTip"));
            // 
            // labelDistanceUnit
            // 
            resources.ApplyResources(this.labelDistanceUnit, "labelDistanceUnit");
            this.labelDistanceUnit.Name = "labelDistanceUnit";
            // 
            // levelsPreview
            // 
            resources.ApplyResources(this.levelsPreview, "levelsPreview");
            this.levelsPreview.Name = "levelsPreview";
            this.levelsPreview.TabStop = false;
            // 
            // groupBoxOtherMeasures
            // 
            this.groupBoxOtherMeasures.Controls.Add(this.labelFastThresholdInfo);
            this.groupBoxOtherMeasures.Controls.Add(this.checkBoxFastReadingThreshold);
            this.groupBoxOtherMeasures.Controls.Add(this.numericUpDownThresholdMargin);
            this.groupBoxOtherMeasures.Controls.Add(this.numericUpDownOverflowLevel);
            this.groupBoxOtherMeasures.Controls.Add(this.checkBoxOverflow);
            this.groupBoxOtherMeasures.Controls.Add(this.labelThresholdMarginUnit);
            this.groupBoxOtherMeasures.Controls.Add(this.labelOverflowLevelUnit);
            resources.ApplyResources(this.groupBoxOtherMeasures, "groupBoxOtherMeasures");
            this.groupBoxOtherMeasures.Name = "groupBoxOtherMeasures";
            this.groupBoxOtherMeasures.TabStop = false;
            // 
            // labelFastThresholdInfo
            // 
            resources.ApplyResources(this.labelFastThresholdInfo, "labelFastThresholdInfo");
            this.labelFastThresholdInfo.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelFastThresholdInfo.Name = "labelFastThresholdInfo";
            // 
            // checkBoxFastReadingThreshold
            // 
            resources.ApplyResources(this.checkBoxFastReadingThreshold, "checkBoxFastReadingThreshold");
            this.checkBoxFastReadingThreshold.Name = "checkBoxFastReadingThreshold";
            this.checkBoxFastReadingThreshold.UseVisualStyleBackColor = true;
            this.checkBoxFastReadingThreshold.CheckedChanged += new System.EventHandler(this.checkBoxFastReadingThreshold_CheckedChanged);
            // 
            // numericUpDownThresholdMargin
            // 
            this.numericUpDownThresholdMargin.DecimalPlaces = 3;
            this.numericUpDownThresholdMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownThresholdMargin, "numericUpDownThresholdMargin");
            this.numericUpDownThresholdMargin.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownThresholdMargin.Name = "numericUpDownThresholdMargin";
            this.numericUpDownThresholdMargin.SelectTextOnGotFocus = false;
            this.numericUpDownThresholdMargin.ValueChanged += new System.EventHandler(this.numericUpDownThresholdMargin_ValueChanged);
            this.numericUpDownThresholdMargin.Enter += new System.EventHandler(this.numericUpDownThresholdMargin_Enter);
            // 
            // labelThresholdMarginUnit
            // 
            resources.ApplyResources(this.labelThresholdMarginUnit, "labelThresholdMarginUnit");
            this.labelThresholdMarginUnit.Name = "labelThresholdMarginUnit";
            // 
            // LevelSetup
            // 
            this.Controls.Add(this.groupBoxOtherMeasures);
            this.Controls.Add(this.levelsPreview);
            this.Controls.Add(this.groupBoxLevels);
            this.Name = "LevelSetup";
            resources.ApplyResources(this, "$this");
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.LevelSetup_PreActivate);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.LevelSetup_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.LevelSetup_WizardNext);
            this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.LevelSetup_WizardBack);
            this.Load += new System.EventHandler(this.LevelSetup_Load);
            this.Controls.SetChildIndex(this.groupBoxLevels, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.levelsPreview, 0);
            this.Controls.SetChildIndex(this.groupBoxOtherMeasures, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVirtualLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOverflowLevel)).EndInit();
            this.groupBoxLevels.ResumeLayout(false);
            this.groupBoxLevels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDistance)).EndInit();
            this.groupBoxOtherMeasures.ResumeLayout(false);
            this.groupBoxOtherMeasures.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThresholdMargin)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
