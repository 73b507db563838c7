/*
 * Edits the well geometry, an optional well depth and the input pipe settings of the shared device
 * configuration as one wizard page. WellDimensionsPage_Load takes the length converter and
 * subscribes to unit and command events, and PreDispose removes those subscriptions. SetActive
 * fills the method combo and copies configuration values into the controls, converting lengths to
 * the display unit. Every way of leaving the page, and every unit change, goes through
 * ValidateAndCommit, which writes the controls back into the model and, when asked to validate,
 * checks the geometry and pipe data with message boxes. The preventUpdate counter mutes control
 * change handlers while code fills the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using BriraRa.Common.Context;
using BriraRa.Common.Units.Converters;
using BriraRa.Controls.Station;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using BriraRa.Project.LiftStation;
using BriraRa.Project.VolumetricFlow;
using BriraRa.Project.Sensors;
using Wizard.UI;
using BriraRa.Common.WinForms;
using BriraRa.Common.Commands;

using BriraRa.Common;
using BriraRa.Project;

namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
    /// <summary>
    /// Wizard page whose wizard events (PreActivate, SetActive, Next, Back, Finish, PreChangePage)
    /// are wired in InitializeComponent.
    /// </summary>
    public class WellDimensionsPage : InternalWizardPage
    {
        /// <summary>
        /// Shared model object that this page reads and writes directly, so committed values land
        /// in the model even when a later check fails.
        /// </summary>
        private readonly DeviceConfiguration configuration;
        /// <summary>
        /// Stays null until WellDimensionsPage_Load runs, so every load, save and unit-label method
        /// needs Load to have happened first.
        /// </summary>
        private LengthUnitConverter lengthConverter;

        /// <summary>
        /// Nesting counter, not a bool, so nested guarded sections stay muted. SetActive raises it
        /// to 1, the SelectedInputPipeVolumeMethod setter raises it to 2, and the setter's finally
        /// returns it to 1, so handlers are still muted until SetActive ends.
        /// </summary>
        private int preventUpdate = 0;
        /// <summary>
        /// Set after a validating commit succeeds; later validating commits then skip the geometry
        /// and pipe checks until PreChangePage clears it or a non-validating commit resets it.
        /// </summary>
        private bool pageValidated;

        /// <summary>
        /// Only builds the controls and captures the configuration; the converter and the event
        /// subscriptions wait for Load.
        /// </summary>
        public WellDimensionsPage(IWizardConfigurationModel model)
        {
            InitializeComponent();

            this.configuration = model.Configuration;
        }

        /// <summary>
        /// Clears the combo first so that repeated activations don't pile up duplicates. Clearing
        /// also drops the selection, so SelectedInputPipeVolumeMethod reads None until
        /// LoadInputPipeInfo selects an item again.
        /// </summary>
        private void FillInputPipeMethodCombo()
        {
            this.comboBoxVolumeMethod.Items.Clear();

            Array values = Enum.GetValues(typeof(InputPipeVolumeMethod));

            InputPipeMethodComboInfo[] items = new InputPipeMethodComboInfo[values.Length];
            int i = 0;
            foreach (InputPipeVolumeMethod method in values)
            {
                items[i] = new InputPipeMethodComboInfo(method);
                i++;
            }
            this.comboBoxVolumeMethod.Items.AddRange(items);
        }
        /// <summary>
        /// Returns null when the control is disabled or its text is blank, so a disabled field
        /// erases the stored value on save. Otherwise it converts the shown value back through the
        /// converter, or returns it raw when no converter is given, as for the slope.
        /// </summary>
        private double? GetControlValueIfEnabled(NumericUpDown numericUpDown, IUnitConverter unitConverter)
        {
            double? value = null;

            if (numericUpDown.Enabled && !string.IsNullOrEmpty(numericUpDown.Text))
            {
                double controlValue = (double)numericUpDown.Value;
                value = (unitConverter != null) ? unitConverter.ConvertFrom(controlValue) : controlValue;
            }
            return value;
        }

        /// <summary>
        /// Only the checkbox decides: unchecked stores null (no depth), checked stores the
        /// converted box value whether or not the box is enabled.
        /// </summary>
        private double? GetWellDepthInMetersFromControls()
        {
            double? value = null;

            if (checkBoxWellDepth.Checked)
            {
                value = lengthConverter.ConvertFrom((double)numericUpDownWellDepth.Value);
            }

            return value;
        }
        /// <summary>
        /// Geometry changes only need the preview picture refreshed.
        /// </summary>
        private void HandleGeometryChanged()
        {
            UpdatePicture();
        }
        /// <summary>
        /// Lazily creates an InputPipeInfo and attaches it to the configuration, so even a read
        /// mutates the model; never returns null.
        /// </summary>
        private InputPipeInfo InputPipeInfo
        {
            get
            {
                InputPipeInfo info = configuration.VolucalcConfiguration.InputPipeInfo;
                if (info == null)
                {
                    info = InputPipeInfo.Create();
                    configuration.VolucalcConfiguration.InputPipeInfo = info;
                }
                return info;
            }
        }
        /// <summary>
        /// True only for Volumetric and VolumetricWithLevel; both page visibility and geometry
        /// validation use this test.
        /// </summary>
        private static bool IsPageUsedFor(FlowAlgorithm algorithm)
        {
            return (algorithm == FlowAlgorithm.VolumetricWithLevel) || (algorithm == FlowAlgorithm.Volumetric);
        }
        /// <summary>
        /// The method is selected through the property setter so the combo handler stays muted. The
        /// bottom radio is chosen when the InputBottomHeight flag is set, and the center radio
        /// otherwise. Diameter, height and slope have no checkbox, so a null value blanks their
        /// text, while the max-height checkbox tracks whether that value exists.
        /// </summary>
        private void LoadInputPipeInfo()
        {
            InputPipeInfo info = this.InputPipeInfo;
            this.SelectedInputPipeVolumeMethod = info.VolumeMethod;

            if (info.HasOption(InputPipeOptions.InputBottomHeight))
                radioButtonPipeBottom.Checked = true;
            else
                radioButtonPipeCenter.Checked = true;

            UpdateControls(null, numericUpDownDiameter, info.Diameter, lengthConverter);
            UpdateControls(null, numericUpDownHeight, info.Height, lengthConverter);
            UpdateControls(checkBoxMaxHeight, numericUpDownMaxHeight, info.MaxFormulaHeight, lengthConverter);
            UpdateControls(null, numericUpDownSlope, info.Slope, null);
        }
        /// <summary>
        /// Hands the model's WellDimensions object to the geometry control, then loads the depth
        /// and the pipe info from the same configuration.
        /// </summary>
        private void LoadSettings()
        {
            VolucalcConfiguration volucalcInfo = configuration.VolucalcConfiguration;

            this.wellGeometryControl.CurrentData = volucalcInfo.WellDimensions;
            LoadWellDepth(volucalcInfo.WellDepth);
            LoadInputPipeInfo();
        }
        /// <summary>
        /// A null depth unchecks the box and zeroes the value. Enabling and unit labels are
        /// refreshed here directly because the checkbox handler is muted during guarded loads.
        /// </summary>
        private void LoadWellDepth(double? wellDepth)
        {
            checkBoxWellDepth.Checked = wellDepth.HasValue;
            if (wellDepth.HasValue)
                this.numericUpDownWellDepth.SetValueRestrictedToRange(lengthConverter.ConvertTo(wellDepth.Value));
            else
                this.numericUpDownWellDepth.Value = 0.0m;

            UpdateWellDepthEnabling();
            UpdateWellDepthUnits();
        }
        /// <summary>
        /// Reads None when nothing is selected, for example right after the combo was refilled.
        /// </summary>
        private InputPipeVolumeMethod SelectedInputPipeVolumeMethod
        {
            get
            {
                InputPipeMethodComboInfo comboInfo = this.comboBoxVolumeMethod.SelectedItem as InputPipeMethodComboInfo;
                if (comboInfo == null)
                    return InputPipeVolumeMethod.None;

                return comboInfo.Method;
            }
            set
            {
                // Muting SelectedIndexChanged keeps enabling from being recomputed mid-load; if no
                // item matches the value, the previous selection stays.
                this.preventUpdate++;
                try
                {
                    foreach (object item in this.comboBoxVolumeMethod.Items)
                    {
                        InputPipeMethodComboInfo comboInfo = item as InputPipeMethodComboInfo;
                        if (comboInfo == null)
                            continue;

                        if (comboInfo.Method == value)
                        {
                            this.comboBoxVolumeMethod.SelectedItem = item;
                            break;
                        }
                    }
                }
                finally
                {
                    this.preventUpdate--;
                }
            }
        }
        /// <summary>
        /// Zero pumps always hides the page. Otherwise it shows when the Mermaid setting is on or
        /// the main algorithm is volumetric. For example, 2 pumps, setting off and a non-volumetric
        /// algorithm give false.
        /// </summary>
        private bool ShouldDisplayPage()
        {
            bool shouldDisplay = true;
            if (configuration.SelectedProduct.ElectricityAndPumpInfo.Pumps == 0)
            {
                shouldDisplay = false;
            }
            else if (!BriraRa.Project.Configuration.ConfiguratorSettings.Default.ConfigureWellDimensionsForMermaid &&
                !IsPageUsedFor(configuration.VolucalcConfiguration.MainAlgorithm))
            {
                shouldDisplay = false;
            }

            return shouldDisplay;
        }
        /// <summary>
        /// Re-read on every call; the pipe section is tied to whether the PowerUserMode command is
        /// enabled.
        /// </summary>
        private bool SupportInputPipeInfo
        {
            get { return FormAppBase.ApplicationContext.IsCommandEnabled(CommandGroups.PowerUserMode); }
        }
        /// <summary>
        /// Commits without validation before the unit switches, so control values are converted
        /// back with the unit they were entered in.
        /// </summary>
        private void UnitManager_OnUnitChanging(object sender, EventArgs e)
        {
            ValidateAndCommit(false);
        }
        /// <summary>
        /// After the switch, reloads from the model so the controls show values and labels in the
        /// new unit, with handlers muted.
        /// </summary>
        private void UnitManager_OnUnitChanged(object sender, EventArgs e)
        {
            this.preventUpdate++;
            try
            {
                LoadSettings();
                UpdatePipeControlsUnits();
            }
            finally
            {
                this.preventUpdate--;
            }
        }
        /// <summary>
        /// With no checkbox, a null value blanks the text; with a checkbox, null only unchecks it
        /// and leaves the old number. Non-null values are converted to the display unit before
        /// being set through SetValueRestrictedToRange.
        /// </summary>
        private void UpdateControls(CheckBox checkBox, NumericUpDown numericUpDown, double? value, IUnitConverter unitConverter)
        {
            bool hasValue = value.HasValue;

            if (checkBox != null)
            {
                checkBox.Checked = hasValue;
            }
            if (hasValue)
            {
                double value2 = (unitConverter != null) ? unitConverter.ConvertTo(value.Value) : value.Value;
                numericUpDown.SetValueRestrictedToRange(value2);
            }
            else if (checkBox == null)
            {
                numericUpDown.Text = string.Empty;
            }
        }
        /// <summary>
        /// Takes the preview image for the geometry currently selected in the geometry control.
        /// </summary>
        private void UpdatePicture()
        {
            this.picWellGeometry.Image = wellGeometryControl.GetCurrentGeometryPicture();
        }
        /// <summary>
        /// InclinedPipeFormula and IncludedInVolumes turn on all three flags, UnknownPipeVolume
        /// only enableSlope, and None none of them.
        /// </summary>
        private void UpdatePipeControlsEnabling()
        {
            bool enableMaxHeight = false;
            bool enableDiameter = false;
            bool enableSlope = false;
            switch (this.SelectedInputPipeVolumeMethod)
            {
                case InputPipeVolumeMethod.InclinedPipeFormula:
                    enableMaxHeight = enableDiameter = enableSlope = true;
                    break;
                case InputPipeVolumeMethod.IncludedInVolumes:
                    enableMaxHeight = enableDiameter = enableSlope = true;
                    break;
                case InputPipeVolumeMethod.UnknownPipeVolume:
                    enableSlope = true;
                    break;
                case InputPipeVolumeMethod.None:
                    break;
            }

            // The "measured at" label and radios follow enableSlope.
            bool enableMeasureAt = enableSlope;

            this.labelMeasuredAt.Enabled = enableMeasureAt;
            this.radioButtonPipeBottom.Enabled = enableMeasureAt;
            this.radioButtonPipeCenter.Enabled = enableMeasureAt;

            // Diameter and height rows follow enableSlope, and the slope row follows
            // enableDiameter. So with UnknownPipeVolume, diameter, height and the radios are
            // editable and the slope row is not.
            UpdateRelatedControlsEnabling(this.labelDiameter, this.numericUpDownDiameter, this.labelDiameterUnit, enableSlope);
            UpdateRelatedControlsEnabling(this.labelHeight, this.numericUpDownHeight, this.labelHeightUnit, enableSlope);
            // The max-height checkbox is clickable when the flag is on, but its value box is
            // editable only while the checkbox is also checked.
            UpdateRelatedControlsEnabling(this.checkBoxMaxHeight, this.numericUpDownMaxHeight, this.labelMaxHeightUnit, enableMaxHeight);
            UpdateRelatedControlsEnabling(this.labelSlope, this.numericUpDownSlope, null, enableDiameter);
        }
        /// <summary>
        /// Only the labels change; numeric values are converted by the reload that follows a unit
        /// change.
        /// </summary>
        private void UpdatePipeControlsUnits()
        {
            string unitSymbol = lengthConverter.UnitSymbol;
            labelDiameterUnit.Text = unitSymbol;
            labelHeightUnit.Text = unitSymbol;
            labelMaxHeightUnit.Text = unitSymbol;
        }
        /// <summary>
        /// Hidden and disabled together, so GetControlValueIfEnabled reads nothing from an
        /// invisible group.
        /// </summary>
        private void UpdatePipeControlsVisibility()
        {
            bool supportInputPipeInfo = SupportInputPipeInfo;
            this.groupBoxInputPipe.Visible = supportInputPipeInfo;
            this.groupBoxInputPipe.Enabled = supportInputPipeInfo;
        }
        /// <summary>
        /// For rows headed by a checkbox. With enable true and the box unchecked, the checkbox is
        /// clickable but the value box is disabled, so saving stores null for that field.
        /// </summary>
        private void UpdateRelatedControlsEnabling(CheckBox checkBox, NumericUpDown numericUpDown, Label labelUnit, bool enable)
        {
            bool controlValid = enable && checkBox.Checked;

            if (checkBox != null)
                checkBox.Enabled = enable;
            numericUpDown.Enabled = controlValid;
            if (labelUnit != null)
                labelUnit.Enabled = controlValid;
        }
        /// <summary>
        /// For rows headed by a label: the label, value box and optional unit label all take the
        /// flag.
        /// </summary>
        private void UpdateRelatedControlsEnabling(Label labelMain, NumericUpDown numericUpDown, Label labelUnit, bool enable)
        {
            labelMain.Enabled = enable;
            numericUpDown.Enabled = enable;
            if (labelUnit != null)
                labelUnit.Enabled = enable;
        }
        /// <summary>
        /// Depth controls follow the checkbox alone, independent of the pipe method.
        /// </summary>
        private void UpdateWellDepthEnabling()
        {
            bool enable = checkBoxWellDepth.Checked;

            this.numericUpDownWellDepth.Enabled = enable;
            labelWellDepthUnit.Enabled = enable;
            labelWellDepthInfo.Enabled = enable;
        }
        private void UpdateWellDepthUnits()
        {
            labelWellDepthUnit.Text = lengthConverter.UnitSymbol;
        }
        /// <summary>
        /// Always writes WellDimensions.Enabled and WellDepth, even when validate is false. A false
        /// result makes the calling wizard handlers cancel the navigation.
        /// </summary>
        private bool ValidateAndCommit(bool validate)
        {
            bool result = true;

            VolucalcConfiguration volucalcInfo = configuration.VolucalcConfiguration;

            // Hack: since the Volucalc configuration is displayed in a wizard page outside of the volumetric flow page group, we must 
            // set the Enabled flag everytime we leave the page...
            volucalcInfo.WellDimensions.Enabled = ShouldDisplayPage();

            volucalcInfo.WellDepth = GetWellDepthInMetersFromControls();

            // Skipped when an earlier validating commit on this page already passed.
            if (validate && !this.pageValidated)
            {
                bool usingFormulaAlgorithm = IsPageUsedFor(volucalcInfo.MainAlgorithm);
                bool algorithmUsesDimensionA = this.wellGeometryControl.CurrentData.GeometryUsesDimensionA;
                WellGeometryType selectedGeometry = this.wellGeometryControl.CurrentData.Geometry;

                switch (selectedGeometry)
                {
                    // Volume-between-levels is refused for level-based setups.
                    case WellGeometryType.VolumeBetweenLevels:
                        result = ValidateGeometryVolumeBetweenLevels();
                        break;

                    // The Formulas geometry only asks for confirmation.
                    case WellGeometryType.Formulas:
                        result = ValidateGeometryOther(usingFormulaAlgorithm);
                        break;
                    default:

                        // Volumetric algorithms only need the required dimensions filled; other
                        // algorithms commit the geometry control's pending edits.
                        result = (usingFormulaAlgorithm) ?
                            this.wellGeometryControl.ValidateRequiredDimensionsFilled() :
                            this.wellGeometryControl.ValidateAndCommitPendingChanges();
                        break;
                }
            }

            // Short-circuits: when geometry validation fails, pipe info is neither saved nor
            // checked on this call.
            result = (result && ValidateAndSavePipeInfo(validate && !this.pageValidated));

            // Any non-validating call clears the flag, because the result is ANDed with validate.
            this.pageValidated = result && validate;

            return result;
        }
        /// <summary>
        /// Without power-user mode it only resets an existing method to None and accepts, leaving
        /// the other stored pipe values untouched.
        /// </summary>
        private bool ValidateAndSavePipeInfo(bool validate)
        {
            if (!this.SupportInputPipeInfo)
            {
                if (this.configuration.VolucalcConfiguration.InputPipeInfo != null)
                {
                    this.configuration.VolucalcConfiguration.InputPipeInfo.VolumeMethod = InputPipeVolumeMethod.None;
                }
                return true;
            }

            //Save information to the configuration object
            InputPipeInfo info = this.InputPipeInfo;
            info.VolumeMethod = this.SelectedInputPipeVolumeMethod;
            // Options are rebuilt from scratch, so only the bottom-height flag can survive a save.
            info.Options = InputPipeOptions.None;
            if (this.radioButtonPipeBottom.Checked)
                info.Options |= InputPipeOptions.InputBottomHeight;

            // Fields disabled by the current method are saved as null, which clears any earlier
            // values.
            info.Diameter = GetControlValueIfEnabled(this.numericUpDownDiameter, this.lengthConverter);
            info.Height = GetControlValueIfEnabled(this.numericUpDownHeight, this.lengthConverter);
            info.MaxFormulaHeight = GetControlValueIfEnabled(this.numericUpDownMaxHeight, this.lengthConverter);
            info.Slope = GetControlValueIfEnabled(this.numericUpDownSlope, null);

            bool result = true;
            if (validate)
            {
                bool shouldHaveHeight = false;
                bool shouldHaveDiameter = false;
                bool shouldHaveSlope = false;

                // Sets which fields the chosen method requires; methods not listed here require
                // none by themselves.
                switch (info.VolumeMethod)
                {
                    case InputPipeVolumeMethod.InclinedPipeFormula:
                        shouldHaveHeight = shouldHaveDiameter = shouldHaveSlope = true;
                        break;
                    case InputPipeVolumeMethod.UnknownPipeVolume:
                        shouldHaveHeight = true;
                        break;
                    case InputPipeVolumeMethod.None:
                        break;
                }
                string validationMessage = null;

                // A max formula height is compared against the pipe position below, so it always
                // requires a height.
                if (info.MaxFormulaHeight != null)
                    shouldHaveHeight = true;

                bool diameterFixedAtBottom = info.HasOption(InputPipeOptions.InputBottomHeight);

                // print warning if bottom of input pipe is above MaxHeight variable
                if (result && shouldHaveHeight)
                {
                    // Checks run height, then diameter, then slope; each needs result still true,
                    // so only the first missing field sets the message and takes focus.
                    if (info.Height == null)
                    {
                        validationMessage = VolumetricFlowResources.MustSpecifyInputPipePosition;

                        result = false;
                        this.numericUpDownHeight.Focus();
                    }
                    else if (shouldHaveDiameter == false && diameterFixedAtBottom == false)
                    {
                        // Diameter was not indicated, we assump is 0 and height indicates the pipe bottom
                        // Use the same logic as in VolumeCalc (requirement 3.4.6.3)
                        shouldHaveDiameter = true;
                    }
                }

                // Also reached when the diameter was made required above for center-measured
                // pipes.
                if (result && shouldHaveDiameter)
                {
                    if (info.Diameter == null)
                    {
                        validationMessage = VolumetricFlowResources.MustSpecifyInputPipeDiameter;

                        result = false;
                        this.numericUpDownDiameter.Focus();
                    }
                }

                if (result && shouldHaveSlope)
                {
                    if (info.Slope == null)
                    {
                        validationMessage = VolumetricFlowResources.MustSpecifyInputPipeSlope;

                        result = false;
                        this.numericUpDownSlope.Focus();
                    }
                }

                // Here Height is known to exist because MaxFormulaHeight forced it, and with
                // center measurement Diameter was forced too.
                if (result && (info.MaxFormulaHeight != null))
                {
                    // At this point, the values that have been validated are not NULL
                    double height = info.Height.Value;
                    double? slope = info.Slope;
                    double maxHeight = info.MaxFormulaHeight.Value;

                    // pipe bottom position above MaxHeight?
                    double heightBottomPipe = height;

                    // Check if the height is measured for the bottom or central
                    if (!diameterFixedAtBottom)
                    {
                        // Check the pipe max height above pipe bottom 
                        // "heightBottomPipe" then contains the pipe bottom position
                        double slopeValue = slope.GetValueOrDefault();
                        // Vertical extent of a pipe section tilted by the slope; a null slope
                        // counts as 0. Example: diameter 0.4 and slope 0.75 give a factor of 1.25
                        // and an extent of 0.5, so a center height of 1.0 puts the bottom at 0.75.
                        double heightFactor = Math.Sqrt(1.0 + slopeValue * slopeValue);
                        double totalPipeHeight = info.Diameter.Value * heightFactor;

                        heightBottomPipe -= 0.5 * totalPipeHeight;
                    }

                    // Continuing the example, a max height of 0.7 is below 0.75 and raises the
                    // warning.
                    if (maxHeight < heightBottomPipe)
                    {
                        // No is the default button; only Yes keeps the entries, and any other
                        // answer fails validation.
                        DialogResult resultMsgBox = MessageBox.Show(this.ParentForm, VolumetricFlowResources.WarningMaxHeightAboveBottom, Application.ProductName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                        switch (resultMsgBox)
                        {
                            case DialogResult.Yes:
                                break;
                            case DialogResult.No:
                                result = false;
                                break;
                            default:
                                result = false;
                                break;
                        }
                    }
                }

                // Shown once after all checks, and only for a missing field; the max-height
                // warning has its own dialog.
                if (validationMessage != null)
                    MessageBox.Show(this.ParentForm, validationMessage, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return result;
        }
        /// <summary>
        /// Does nothing unless the Mermaid setting is on. If the page is also needed by a
        /// volumetric algorithm, only Yes continues. Otherwise Yes keeps the geometry, No continues
        /// but disables WellDimensions (overriding what ValidateAndCommit just set), and Cancel,
        /// the default, fails.
        /// </summary>
        private bool ValidateGeometryOther(bool pageUsedOtherwise)
        {
            bool result = true;

            // only implemented with mermaid
            if (BriraRa.Project.Configuration.ConfiguratorSettings.Default.ConfigureWellDimensionsForMermaid)
            {
                DialogResult dialogResult;
                if (pageUsedOtherwise)
                {
                    dialogResult = MessageBox.Show(this.ParentForm, TelveTiaResources.ConfirmOtherGeometryWithMermaid, Application.ProductName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                    //If user doesnt want to configure another geometry for mermaid then return false
                    if (dialogResult != DialogResult.Yes)
                    {
                        result=false;
                    }
                }
                else
                {
                    dialogResult = MessageBox.Show(this.ParentForm, TelveTiaResources.ConfirmOtherGeometryForMermaidOnly, Application.ProductName,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);

                    switch (dialogResult)
                    {
                        case DialogResult.Yes:
                            break;

                        case DialogResult.Cancel:
                            result = false;
                            break;

                        case DialogResult.No:
                            configuration.VolucalcConfiguration.WellDimensions.Enabled = false;
                            break;

                        default:                            
                            result = false;
                            break;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Refused when the main algorithm is VolumetricWithLevel or the product uses the
        /// LevelAutoCalibrate sensor; focus goes back to the geometry selector.
        /// </summary>
        private bool ValidateGeometryVolumeBetweenLevels()
        {
            bool result = true;

            if ((configuration.VolucalcConfiguration.MainAlgorithm == FlowAlgorithm.VolumetricWithLevel) ||
                (configuration.SelectedProduct.IsUsingSensor(SensorCode.LevelAutoCalibrate)))
            {
                MessageBox.Show(this.ParentForm, TelveTiaResources.CannotUseVolumeGeometry, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                wellGeometryControl.SetFocusOnGeometry();

                result = false;
            }

            return result;
        }
        /// <summary>
        /// Cancelling PreActivate makes the wizard skip this page.
        /// </summary>
        private void WellDimensionsPage_PreActivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ShouldDisplayPage())
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// The combo must be filled before LoadSettings so the method setter can find its item, and
        /// enabling runs after loading so it sees the loaded selection and checkbox states.
        /// </summary>
        private void WellDimensionsPage_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.BannerImage = configuration.BannerImage;

            this.preventUpdate++;
            try
            {
                FillInputPipeMethodCombo();

                LoadSettings();
                HandleGeometryChanged();
                UpdatePipeControlsEnabling();
                UpdatePipeControlsUnits();
                UpdatePipeControlsVisibility();
            }
            finally
            {
                this.preventUpdate--;
            }
        }
        /// <summary>
        /// Commits without validation and ignores the result, so going back is never blocked.
        /// </summary>
        private void WellDimensionsPage_WizardBack(object sender, WizardPageEventArgs e)
        {
            ValidateAndCommit(false);
        }
        /// <summary>
        /// Next is cancelled when validation or a confirmation dialog fails.
        /// </summary>
        private void WellDimensionsPage_WizardNext(object sender, WizardPageEventArgs e)
        {
            if (!ValidateAndCommit(true))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Finish uses the same validating commit as Next.
        /// </summary>
        private void WellDimensionsPage_WizardFinish(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ValidateAndCommit(true))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Not guarded by preventUpdate, so the picture also refreshes during loads.
        /// </summary>
        private void wellGeometryControl_SelectedGeometryChanged(object sender, EventArgs e)
        {
            HandleGeometryChanged();
        }

        /// <summary>
        /// Subscriptions made here are removed in PreDispose; the converter field is only taken
        /// here.
        /// </summary>
        private void WellDimensionsPage_Load(object sender, EventArgs e)
        {
            this.lengthConverter = configuration.UnitManager.LengthUnitConverter;
            configuration.UnitManager.OnUnitChanged += UnitManager_OnUnitChanged;
            configuration.UnitManager.OnUnitChanging += UnitManager_OnUnitChanging;

            FormAppBase.ApplicationContext.CommandsChanged += ApplicationContext_CommandsChanged;
        }
        /// <summary>
        /// Only toggles the group's visibility; stored values are not reloaded.
        /// </summary>
        private void ApplicationContext_CommandsChanged(object sender, EventArgs e)
        {
            UpdatePipeControlsVisibility();
        }

        /// <summary>
        /// Guarded so programmatic changes during loads don't recompute enabling.
        /// </summary>
        private void checkBoxWellDepth_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                UpdateWellDepthEnabling();
            }
        }
        private void checkBoxHeight_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                UpdatePipeControlsEnabling();
            }
        }

        private void checkBoxDiameter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                UpdatePipeControlsEnabling();
            }
        }

        private void checkBoxSlope_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                UpdatePipeControlsEnabling();
            }
        }
        /// <summary>
        /// Checking or unchecking max height switches its value box via UpdatePipeControlsEnabling.
        /// </summary>
        private void checkBoxMaxHeight_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                UpdatePipeControlsEnabling();
            }
        }
        /// <summary>
        /// Changing the method recomputes which pipe fields are editable, but only for user
        /// changes.
        /// </summary>
        private void comboBoxVolumeMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                UpdatePipeControlsEnabling();
            }
        }

        /// <summary>
        /// Clearing pageValidated first makes every validating page change re-run all checks; with
        /// e.Validate false it only commits.
        /// </summary>
        private void WellDimensionsPage_PreChangePage(object sender, WizardPreChangePageArgs e)
        {
            this.pageValidated = false;
            if (!ValidateAndCommit(e.Validate))
            {
                e.Cancel = true;
            }
        }

        private void wellGeometryControl_Load(object sender, EventArgs e)
        {

        }
        #region IDisposable Members
        /// <summary>
        /// The unit manager and the application context can outlive the page, so their handlers
        /// must be removed, or they would keep calling into a disposed page.
        /// </summary>
        private void PreDispose()
        {
            configuration.UnitManager.OnUnitChanged -= UnitManager_OnUnitChanged;
            configuration.UnitManager.OnUnitChanging -= UnitManager_OnUnitChanging;
            FormAppBase.ApplicationContext.CommandsChanged -= ApplicationContext_CommandsChanged;
        }
        /// <summary>
        /// Unsubscribes before disposing the designer components, and only when disposing from
        /// code.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PreDispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Controls and Layout
        private System.ComponentModel.IContainer components;
        private BriraRa.Controls.Station.WellGeometryControl wellGeometryControl;
        private System.Windows.Forms.PictureBox picWellGeometry;
        private System.Windows.Forms.GroupBox groupBoxInputPipe;
        private NumericUpDownWithNumPad numericUpDownSlope;
        private NumericUpDownWithNumPad numericUpDownDiameter;
        private NumericUpDownWithNumPad numericUpDownHeight;
        private System.Windows.Forms.Label labelWellDepthInfo;
        private System.Windows.Forms.Label labelWellDepthUnit;
        private NumericUpDownWithNumPad numericUpDownWellDepth;
        private System.Windows.Forms.CheckBox checkBoxWellDepth;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.RadioButton radioButtonPipeCenter;
        private System.Windows.Forms.RadioButton radioButtonPipeBottom;
        private System.Windows.Forms.Label labelMaxHeightUnit;
        private System.Windows.Forms.Label labelDiameterUnit;
        private System.Windows.Forms.Label labelHeightUnit;
        private System.Windows.Forms.CheckBox checkBoxMaxHeight;
        private NumericUpDownWithNumPad numericUpDownMaxHeight;
        private System.Windows.Forms.ComboBox comboBoxVolumeMethod;
        private System.Windows.Forms.Label labelVolumeMethod;
        private System.Windows.Forms.GroupBox groupBoxGeometry;
        private System.Windows.Forms.Label labelMeasuredAt;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMeasure;
        private System.Windows.Forms.Label labelSlope;
        private System.Windows.Forms.Label labelDiameter;
        private System.Windows.Forms.Label labelHeight;
        /// <summary>
        /// Creates and lays out all controls, sets the numeric ranges and wires every wizard and
        /// control event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WellDimensionsPage));
            this.wellGeometryControl = new BriraRa.Controls.Station.WellGeometryControl();
            this.picWellGeometry = new System.Windows.Forms.PictureBox();
            this.groupBoxInputPipe = new System.Windows.Forms.GroupBox();
            this.labelSlope = new System.Windows.Forms.Label();
            this.labelDiameter = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.flowLayoutPanelMeasure = new System.Windows.Forms.FlowLayoutPanel();
            this.labelMeasuredAt = new System.Windows.Forms.Label();
            this.radioButtonPipeBottom = new System.Windows.Forms.RadioButton();
            this.radioButtonPipeCenter = new System.Windows.Forms.RadioButton();
            this.labelVolumeMethod = new System.Windows.Forms.Label();
            this.comboBoxVolumeMethod = new System.Windows.Forms.ComboBox();
            this.labelMaxHeightUnit = new System.Windows.Forms.Label();
            this.labelDiameterUnit = new System.Windows.Forms.Label();
            this.labelHeightUnit = new System.Windows.Forms.Label();
            this.checkBoxMaxHeight = new System.Windows.Forms.CheckBox();
            this.numericUpDownSlope = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownMaxHeight = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownDiameter = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownHeight = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelWellDepthInfo = new System.Windows.Forms.Label();
            this.labelWellDepthUnit = new System.Windows.Forms.Label();
            this.numericUpDownWellDepth = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.checkBoxWellDepth = new System.Windows.Forms.CheckBox();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.groupBoxGeometry = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.picWellGeometry)).BeginInit();
            this.groupBoxInputPipe.SuspendLayout();
            this.flowLayoutPanelMeasure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSlope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWellDepth)).BeginInit();
            this.groupBoxGeneral.SuspendLayout();
            this.groupBoxGeometry.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // wellGeometryControl
            // 
            resources.ApplyResources(this.wellGeometryControl, "wellGeometryControl");
            this.wellGeometryControl.AllowsGeometryOther = true;
            this.wellGeometryControl.CreationMode = false;
            this.wellGeometryControl.CurrentData = null;
            this.wellGeometryControl.Name = "wellGeometryControl";
            this.wellGeometryControl.SelectedGeometryChanged += new System.EventHandler(this.wellGeometryControl_SelectedGeometryChanged);
            this.wellGeometryControl.Load += new System.EventHandler(this.wellGeometryControl_Load);
            // 
            // picWellGeometry
            // 
            resources.ApplyResources(this.picWellGeometry, "picWellGeometry");
            this.picWellGeometry.Name = "picWellGeometry";
            this.picWellGeometry.TabStop = false;
            // 
            // groupBoxInputPipe
            // 
            resources.ApplyResources(this.groupBoxInputPipe, "groupBoxInputPipe");
            this.groupBoxInputPipe.Controls.Add(this.labelSlope);
            this.groupBoxInputPipe.Controls.Add(this.labelDiameter);
            this.groupBoxInputPipe.Controls.Add(this.labelHeight);
            this.groupBoxInputPipe.Controls.Add(this.flowLayoutPanelMeasure);
            this.groupBoxInputPipe.Controls.Add(this.labelVolumeMethod);
            this.groupBoxInputPipe.Controls.Add(this.comboBoxVolumeMethod);
            this.groupBoxInputPipe.Controls.Add(this.labelMaxHeightUnit);
            this.groupBoxInputPipe.Controls.Add(this.labelDiameterUnit);
            this.groupBoxInputPipe.Controls.Add(this.labelHeightUnit);
            this.groupBoxInputPipe.Controls.Add(this.checkBoxMaxHeight);
            this.groupBoxInputPipe.Controls.Add(this.numericUpDownSlope);
            this.groupBoxInputPipe.Controls.Add(this.numericUpDownMaxHeight);
            this.groupBoxInputPipe.Controls.Add(this.numericUpDownDiameter);
            this.groupBoxInputPipe.Controls.Add(this.numericUpDownHeight);
            this.groupBoxInputPipe.Name = "groupBoxInputPipe";
            this.groupBoxInputPipe.TabStop = false;
            // 
            // labelSlope
            // 
            resources.ApplyResources(this.labelSlope, "labelSlope");
            this.labelSlope.Name = "labelSlope";
            // 
            // labelDiameter
            // 
            resources.ApplyResources(this.labelDiameter, "labelDiameter");
            this.labelDiameter.Name = "labelDiameter";
            // 
            // labelHeight
            // 
            resources.ApplyResources(this.labelHeight, "labelHeight");
            this.labelHeight.Name = "labelHeight";
            // 
            // flowLayoutPanelMeasure
            // 
            resources.ApplyResources(this.flowLayoutPanelMeasure, "flowLayoutPanelMeasure");
            this.flowLayoutPanelMeasure.Controls.Add(this.labelMeasuredAt);
            this.flowLayoutPanelMeasure.Controls.Add(this.radioButtonPipeBottom);
            this.flowLayoutPanelMeasure.Controls.Add(this.radioButtonPipeCenter);
            this.flowLayoutPanelMeasure.Name = "flowLayoutPanelMeasure";
            // 
            // labelMeasuredAt
            // 
            resources.ApplyResources(this.labelMeasuredAt, "labelMeasuredAt");
            this.labelMeasuredAt.Name = "labelMeasuredAt";
            // 
            // radioButtonPipeBottom
            // 
            resources.ApplyResources(this.radioButtonPipeBottom, "radioButtonPipeBottom");
            this.radioButtonPipeBottom.Name = "radioButtonPipeBottom";
            this.radioButtonPipeBottom.TabStop = true;
            this.radioButtonPipeBottom.UseVisualStyleBackColor = true;
            // 
            // radioButtonPipeCenter
            // 
            resources.ApplyResources(this.radioButtonPipeCenter, "radioButtonPipeCenter");
            this.radioButtonPipeCenter.Name = "radioButtonPipeCenter";
            this.radioButtonPipeCenter.TabStop = true;
            this.radioButtonPipeCenter.UseVisualStyleBackColor = true;
            // 
            // labelVolumeMethod
            // 
            resources.ApplyResources(this.labelVolumeMethod, "labelVolumeMethod");
            this.labelVolumeMethod.Name = "labelVolumeMethod";
            // 
            // comboBoxVolumeMethod
            // 
            resources.ApplyResources(this.comboBoxVolumeMethod, "comboBoxVolumeMethod");
            this.comboBoxVolumeMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVolumeMethod.FormattingEnabled = true;
            this.comboBoxVolumeMethod.Name = "comboBoxVolumeMethod";
            this.comboBoxVolumeMethod.SelectedIndexChanged += new System.EventHandler(this.comboBoxVolumeMethod_SelectedIndexChanged);
            // 
            // labelMaxHeightUnit
            // 
            resources.ApplyResources(this.labelMaxHeightUnit, "labelMaxHeightUnit");
            this.labelMaxHeightUnit.Name = "labelMaxHeightUnit";
            // 
            // labelDiameterUnit
            // 
            resources.ApplyResources(this.labelDiameterUnit, "labelDiameterUnit");
            this.labelDiameterUnit.Name = "labelDiameterUnit";
            // 
            // labelHeightUnit
            // 
            resources.ApplyResources(this.labelHeightUnit, "labelHeightUnit");
            this.labelHeightUnit.Name = "labelHeightUnit";
            // 
            // checkBoxMaxHeight
            // 
            resources.ApplyResources(this.checkBoxMaxHeight, "checkBoxMaxHeight");
            this.checkBoxMaxHeight.Name = "checkBoxMaxHeight";
            this.checkBoxMaxHeight.UseVisualStyleBackColor = true;
            this.checkBoxMaxHeight.CheckedChanged += new System.EventHandler(this.checkBoxMaxHeight_CheckedChanged);
            // 
            // numericUpDownSlope
            // 
            resources.ApplyResources(this.numericUpDownSlope, "numericUpDownSlope");
            this.numericUpDownSlope.DecimalPlaces = 3;
            this.numericUpDownSlope.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownSlope.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSlope.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownSlope.Name = "numericUpDownSlope";
            this.numericUpDownSlope.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // numericUpDownMaxHeight
            // 
            resources.ApplyResources(this.numericUpDownMaxHeight, "numericUpDownMaxHeight");
            this.numericUpDownMaxHeight.DecimalPlaces = 3;
            this.numericUpDownMaxHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownMaxHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownMaxHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownMaxHeight.Name = "numericUpDownMaxHeight";
            this.numericUpDownMaxHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // numericUpDownDiameter
            // 
            resources.ApplyResources(this.numericUpDownDiameter, "numericUpDownDiameter");
            this.numericUpDownDiameter.DecimalPlaces = 3;
            this.numericUpDownDiameter.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownDiameter.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownDiameter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownDiameter.Name = "numericUpDownDiameter";
            this.numericUpDownDiameter.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // numericUpDownHeight
            // 
            resources.ApplyResources(this.numericUpDownHeight, "numericUpDownHeight");
            this.numericUpDownHeight.DecimalPlaces = 3;
            this.numericUpDownHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownHeight.Name = "numericUpDownHeight";
            this.numericUpDownHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            // 
            // labelWellDepthInfo
            // 
            resources.ApplyResources(this.labelWellDepthInfo, "labelWellDepthInfo");
            this.labelWellDepthInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelWellDepthInfo.Name = "labelWellDepthInfo";
            // 
            // labelWellDepthUnit
            // 
            resources.ApplyResources(this.labelWellDepthUnit, "labelWellDepthUnit");
            this.labelWellDepthUnit.Name = "labelWellDepthUnit";
            // 
            // numericUpDownWellDepth
            // 
            resources.ApplyResources(this.numericUpDownWellDepth, "numericUpDownWellDepth");
            this.numericUpDownWellDepth.DecimalPlaces = 3;
            this.numericUpDownWellDepth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownWellDepth.Name = "numericUpDownWellDepth";
            // 
            // checkBoxWellDepth
            // 
            resources.ApplyResources(this.checkBoxWellDepth, "checkBoxWellDepth");
            this.checkBoxWellDepth.Name = "checkBoxWellDepth";
            this.checkBoxWellDepth.UseVisualStyleBackColor = true;
            this.checkBoxWellDepth.CheckedChanged += new System.EventHandler(this.checkBoxWellDepth_CheckedChanged);
            // 
            // groupBoxGeneral
            // 
            resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
            this.groupBoxGeneral.Controls.Add(this.labelWellDepthInfo);
            this.groupBoxGeneral.Controls.Add(this.checkBoxWellDepth);
            this.groupBoxGeneral.Controls.Add(this.labelWellDepthUnit);
            this.groupBoxGeneral.Controls.Add(this.numericUpDownWellDepth);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.TabStop = false;
            // 
            // groupBoxGeometry
            // 
            resources.ApplyResources(this.groupBoxGeometry, "groupBoxGeometry");
            this.groupBoxGeometry.Controls.Add(this.wellGeometryControl);
            this.groupBoxGeometry.Controls.Add(this.picWellGeometry);
            this.groupBoxGeometry.Name = "groupBoxGeometry";
            this.groupBoxGeometry.TabStop = false;
            // 
            // WellDimensionsPage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxGeometry);
            this.Controls.Add(this.groupBoxGeneral);
            this.Controls.Add(this.groupBoxInputPipe);
            this.Name = "WellDimensionsPage";
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.WellDimensionsPage_PreActivate);
            this.PreChangePage += new System.EventHandler<Wizard.UI.WizardPreChangePageArgs>(this.WellDimensionsPage_PreChangePage);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.WellDimensionsPage_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.WellDimensionsPage_WizardNext);
            this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.WellDimensionsPage_WizardBack);
            this.WizardFinish += new System.ComponentModel.CancelEventHandler(this.WellDimensionsPage_WizardFinish);
            this.Load += new System.EventHandler(this.WellDimensionsPage_Load);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.groupBoxInputPipe, 0);
            this.Controls.SetChildIndex(this.groupBoxGeneral, 0);
            this.Controls.SetChildIndex(this.groupBoxGeometry, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picWellGeometry)).EndInit();
            this.groupBoxInputPipe.ResumeLayout(false);
            this.groupBoxInputPipe.PerformLayout();
            this.flowLayoutPanelMeasure.ResumeLayout(false);
            this.flowLayoutPanelMeasure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSlope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWellDepth)).EndInit();
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.groupBoxGeometry.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Combo item that carries an InputPipeVolumeMethod and shows the resource string named
        /// after the enum value, which ComboBox displays through ToString.
        /// </summary>
        private class InputPipeMethodComboInfo
        {
            private InputPipeVolumeMethod method;
            private string name;

            public InputPipeMethodComboInfo(InputPipeVolumeMethod method)
            {
                this.method = method;
            }
            public InputPipeVolumeMethod Method
            {
                get { return this.method; }
            }
            public string Name
            {
                get
                {
                    if (this.name == null)
                    {
                        // Looked up on first use and cached; a missing resource leaves name null,
                        // so the lookup is retried on every later call.
                        this.name = InputPipeVolumeMethodResource.ResourceManager.GetString(method.ToString());
                    }
                    return this.name;
                }
            }
            public override string ToString()
            {
                return this.Name;
            }
        }

    }
}
