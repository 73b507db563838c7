/*
 * Edits one sensor IO's settings through a CustomSensorModel. The constructor builds the model,
 * fills the measure-type and hardware-IO combo boxes, then sets the calibration radio buttons and
 * hosts the matching calibration panel inside panelCalibration. Radio buttons write the chosen
 * calibration type into the model, and UpdateSelectedCalibrationTypeFromModel then replaces the
 * hosted panel. Combo selections and UnitManager unit events are pushed to the model or forwarded
 * to the current panel; the unit events are subscribed on Load and removed on Dispose. OK
 * validates the hardware IO choice and the panel before committing the model to the configuration.
 */
namespace BriraRa.BraveTia.Configurator.CustomSensors
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using BriraRa.Common;
    using BriraRa.Common.Context;
    using BriraRa.Common.Units;
    using BriraRa.Common.Units.Converters;
    using BriraRa.Project.Configuration;
    using BriraRa.Project.Functions;
    using BriraRa.Project.Hardware;
    using BriraRa.Project.Sensors;

    /// <summary>
    /// Dialog to configure a Sensor.
    /// </summary>
    public partial class CustomSensor : Form
    {
        /// <summary>
        /// Created only outside design mode; every later method dereferences it without a check.
        /// </summary>
        private readonly CustomSensorModel model; // Not Null
        /// <summary>
        /// Receives measure, hardware IO and unit notifications, and is replaced each time
        /// UpdateSelectedCalibrationTypeFromModel runs.
        /// </summary>
        private BaseCalibrationPanel currentPanel;  // null if none panel is displayed
        /// <summary>
        /// A counter rather than a flag, so nested guards work: UpdateControlsFromSettings raises
        /// it to 1 and the inner UpdateSelectedCalibrationTypeFromModel raises it to 2. Radio
        /// handlers stay silent until both finally blocks bring it back to 0.
        /// </summary>
        private int preventUpdate;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomSensor"/> class.
        /// </summary>
        /// <param name="context">The device configuration.</param>
        /// <param name="deviceIOFunction">The device IO function.</param>
        /// <param name="sensorIOInfo">Info for the sensor IO.</param>
        public CustomSensor(DeviceConfiguration context, DeviceIOFunction deviceIOFunction, SensorIOInfo sensorIOInfo)
        {
            // Must run first, because the fill methods below add items to the combo boxes it
            // creates.
            this.InitializeComponent();

            if (!this.DesignMode)
            {
                this.model = new CustomSensorModel(context, deviceIOFunction, sensorIOInfo);
                // Combos are filled before UpdateControlsFromSettings, which reads
                // comboBoxHardwareIO.Items.Count to enable radio buttons. Setting SelectedItem
                // while filling raises the SelectedIndexChanged handlers, which write the current
                // values into the model; currentPanel is still null, so nothing is forwarded.
                this.FillMeasureTypesCombo();
                this.FillHardwareIOCombo();
                this.UpdateControlsFromSettings();
            }
        }

        /// <summary>
        /// Returns true as soon as one IO type's input range is of the given measure type; the
        /// minimum and maximum are read but ignored, and an empty set gives false.
        /// </summary>
        private static bool ContainsMeasureType(SortedSet<HardwareIOType> ioTypes, MeasureType measureType)
        {
            foreach (HardwareIOType type in ioTypes)
            {
                double minimum, maximum;
                MeasureType inputMeasureType;
                HardwareIOTypeHelper.GetInputRange(type, out minimum, out maximum, out inputMeasureType);

                if (inputMeasureType == measureType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lists every available IO type in the set's sorted order and preselects the one equal to
        /// CurrentIOType; if none matches, the combo keeps no selection.
        /// </summary>
        private void FillHardwareIOCombo()
        {
            object objectToSelect = null;

            SensorIOInfo sensorIOInfo = this.model.SensorIOInfo;
            HardwareIOType currentIoType = sensorIOInfo.CurrentIOType;

            HardwareIOInfo[] itemsToAdd = new HardwareIOInfo[sensorIOInfo.AvailableIOTypes.Count];

            int index = 0;
            foreach (HardwareIOType ioType in sensorIOInfo.AvailableIOTypes)
            {
                HardwareIOInfo hardwareIoInfo = HardwareIOInfo.GetHardwareIOInfo(ioType);
                itemsToAdd[index] = hardwareIoInfo;
                ++index;

                if (ioType == currentIoType)
                {
                    objectToSelect = hardwareIoInfo;
                }
            }

            // Items are added before SelectedItem is set, because SelectedItem can only select an
            // item already in the list.
            this.comboBoxHardwareIO.Items.AddRange(itemsToAdd);
            this.comboBoxHardwareIO.SelectedItem = objectToSelect;
            // With zero or one item there is nothing to choose, so the combo is disabled.
            this.comboBoxHardwareIO.Enabled = this.comboBoxHardwareIO.Items.Count > 1;
        }

        /// <summary>
        /// Builds one MeasureInfo per supported measure type, named by the UnitManager. Because the
        /// combo is Sorted, the entries appear in order of their ToString name, not in enumeration
        /// order.
        /// </summary>
        private void FillMeasureTypesCombo()
        {
            List<MeasureInfo> itemsToAdd = new List<MeasureInfo>();
            object selected = null;
            SensorIOInfo sensorIOInfo = this.model.SensorIOInfo;
            UnitManager unitManager = this.model.Configuration.UnitManager;

            foreach (MeasureType measureType in sensorIOInfo.Info.SupportedMeasureTypes)
            {
                string measureName = unitManager.GetMeasureName(measureType);

                MeasureInfo measureInfo = new MeasureInfo(measureType, measureName);

                if (measureType == sensorIOInfo.CurrentMeasureType)
                {
                    selected = measureInfo;
                }

                itemsToAdd.Add(measureInfo);
            }

            this.comboBoxDataType.Items.AddRange(itemsToAdd.ToArray());
            this.comboBoxDataType.SelectedItem = selected;
            this.comboBoxDataType.Enabled = this.comboBoxDataType.Items.Count > 1;
        }

        /// <summary>
        /// True only while the sensor range option is checked.
        /// </summary>
        private bool IsCalibrationDoneNow
        {
            get
            {
                return this.radioButtonSensorRange.Checked;
            }
        }

        /// <summary>
        /// Needs both conditions. For example, if an available IO reads SmallCurrent but the
        /// sensor's supported hardware IOs include none that do, the result is false.
        /// </summary>
        private bool IsCurrentThroughResistorSupportedForThisIO
        {
            get
            {
                SortedSet<HardwareIOType> availableIOTypes = this.model.SensorIOInfo.AvailableIOTypes;
                SortedSet<HardwareIOType> supportedHardwareIos = this.model.SensorIOInfo.Info.SupportedHardwareIOs;

                // Search if supports current
                bool hasCurrentInputHardwareIO = ContainsMeasureType(availableIOTypes, MeasureType.SmallCurrent);                    

                // Search if sensor supports drive[Current]
                bool hardwareSupportsDriveCurrent = ContainsMeasureType(supportedHardwareIos,
                    MeasureType.SmallCurrent);

                return hasCurrentInputHardwareIO && hardwareSupportsDriveCurrent;
            }
        }

        /// <summary>
        /// Precondition: an item is selected, otherwise the cast result is null and reading Code
        /// throws.
        /// </summary>
        private HardwareIOType GetSelectedHardwareIOType()
        {
            return ((HardwareIOInfo)this.comboBoxHardwareIO.SelectedItem).Code;
        }

        private MeasureType GetSelectedMeasureType()
        {
            return ((MeasureInfo)this.comboBoxDataType.SelectedItem).MeasureType;
        }

        /// <summary>
        /// Selects the first item with that measure type; with no match, the selection is left as
        /// it was.
        /// </summary>
        private void SetSelectedMeasureType(MeasureType measureType)
        {
            foreach (MeasureInfo item in this.comboBoxDataType.Items)
            {
                if (item.MeasureType == measureType)
                {
                    this.comboBoxDataType.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets which calibration options can be picked, then shows the model's current
        /// calibration.
        /// </summary>
        private void UpdateControlsFromSettings()
        {
            // some methods inside this method, involving setting the checkboxes etc, try to alter things but are prevented from it

            ++this.preventUpdate;

            try
            {
                bool canDoFieldCalibration = this.model.SensorIOInfo.Info.HasConfigurableFieldCalibrate;
                this.radioButtonField.Enabled = canDoFieldCalibration;

                this.radioButtonCurrentThroughResistor.Enabled = this.IsCurrentThroughResistorSupportedForThisIO;

                // Chained assignment: both buttons are enabled only when at least one hardware IO
                // is listed.
                this.radioButtonMeasured.Enabled = this.radioButtonSensorRange.Enabled = this.comboBoxHardwareIO.Items.Count > 0;

                this.UpdateSelectedCalibrationTypeFromModel();
            }
            finally
            {
                --this.preventUpdate;
            }
        }

        /// <summary>
        /// The radio button for the model's calibration is checked even when it is disabled, but a
        /// specific panel is built only when that button is enabled. For example,
        /// CurrentThroughResistor with no SmallCurrent input checks that button yet shows
        /// UnsupportedCalibrationPanel. NotSet checks nothing and also shows
        /// UnsupportedCalibrationPanel.
        /// </summary>
        private void UpdateSelectedCalibrationTypeFromModel()
        {
            CustomSensorModel.CalibrationType currentCalibration = this.model.Calibration;

            BaseCalibrationPanel panelToDisplay = null;

            // Without this, setting Checked below would raise a radio handler that calls back into
            // this method.
            ++this.preventUpdate;

            try
            {
                switch (currentCalibration)
                {
                    case CustomSensorModel.CalibrationType.CurrentThroughResistor:
                        this.radioButtonCurrentThroughResistor.Checked = true;
                        if (this.radioButtonCurrentThroughResistor.Enabled)
                        {
                            panelToDisplay = new CurrentThroughResistorCalibrationPanel(this.model);
                        }

                        break;

                    case CustomSensorModel.CalibrationType.FieldCalibration:
                        this.radioButtonField.Checked = true;
                        if (this.radioButtonField.Enabled)
                        {
                            panelToDisplay = new FieldCalibrationPanel(this.model);
                        }

                        break;

                    case CustomSensorModel.CalibrationType.SensorRange:
                        this.radioButtonSensorRange.Checked = true;
                        if (this.radioButtonSensorRange.Enabled)
                        {
                            panelToDisplay = new SensorRangePanel(this.model);
                        }

                        break;

                    case CustomSensorModel.CalibrationType.TwoPointsCalibration:
                        this.radioButtonMeasured.Checked = true;
                        if (this.radioButtonMeasured.Enabled)
                        {
                            panelToDisplay = new TwoPointsCalibrationPanel(this.model);
                        }

                        break;

                    case CustomSensorModel.CalibrationType.NotSet:
                    default:
                        break;
                }

                // The old panel is asked to commit without validation (its result ignored) before
                // it is removed and disposed, so the new panel's LoadFromModel sees whatever the
                // old one wrote.
                if (this.currentPanel != null)
                {
                    this.currentPanel.ValidateAndCommit(false);
                    this.panelCalibration.Controls.Remove(this.currentPanel);
                    this.currentPanel.Dispose();
                    this.currentPanel = null;
                }

                if (panelToDisplay == null)
                {
                    panelToDisplay = new UnsupportedCalibrationPanel(this.model);
                }

                // The new panel loads its values before docking and being added to the host.
                panelToDisplay.LoadFromModel();
                panelToDisplay.Dock = DockStyle.Fill;

                this.panelCalibration.Controls.Add(panelToDisplay);
                this.currentPanel = panelToDisplay;
            }
            finally
            {
                --this.preventUpdate;
            }
        }

        /// <summary>
        /// Returns false and keeps the dialog open when no hardware IO is selected or the panel
        /// rejects its input; the model is committed only after both checks pass.
        /// </summary>
        private bool ValidateAndSaveChangesToContext()
        {
            if (this.comboBoxHardwareIO.SelectedItem == null)
            {
                // A disabled control cannot take focus, so focus is only moved when the combo is
                // enabled.
                if (this.comboBoxHardwareIO.Enabled)
                {
                    this.comboBoxHardwareIO.Focus();
                }

                MessageBox.Show(
                    this.ParentForm,
                    TelveTiaResources.WarningMustSelectHardwareInputType,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return false;
            }

            if (this.currentPanel != null)
            {
                // Unlike the panel swap, this commit validates, and a false result stops the save.
                if (!this.currentPanel.ValidateAndCommit(true))
                {
                    return false;
                }
            }

            // Save to context
            this.model.CommitToConfiguration();

            return true;
        }

        /// <summary>
        /// buttonOK has no DialogResult of its own, so the dialog closes only when this sets OK
        /// after a successful save.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.ValidateAndSaveChangesToContext())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The model gets the new measure first, so the panel reads the updated value in
        /// HandleMeasureTypeChanged.
        /// </summary>
        private void comboBoxDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.model.SelectedMeasure = this.GetSelectedMeasureType();

            if (this.currentPanel != null)
            {
                this.currentPanel.HandleMeasureTypeChanged();
            }
        }

        private void linkLabelOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Open Options dialog and display the Units page
            FormAppBase.ApplicationContext.DisplaysToolsOptions(this, "Units");
        }

        /// <summary>
        /// Subscribed here and removed in PreDispose, so the form is registered with the
        /// UnitManager only between Load and Dispose.
        /// </summary>
        private void CustomSensor_Load(object sender, EventArgs e)
        {
            UnitManager unitManager = this.model.Configuration.UnitManager;
            unitManager.OnUnitChanged += this.UnitManager_OnUnitChanged;
            unitManager.OnUnitChanging += this.UnitManager_OnUnitChanging;
        }

        private void UnitManager_OnUnitChanged(object sender, EventArgs e)
        {
            if (this.currentPanel != null)
            {
                this.currentPanel.HandleUnitChanged();
            }
        }

        private void UnitManager_OnUnitChanging(object sender, EventArgs e)
        {
            if (this.currentPanel != null)
            {
                this.currentPanel.HandleUnitChanging();
            }
        }

        /// <summary>
        /// The as cast yields null when nothing is selected, and the model then receives null.
        /// </summary>
        private void comboBoxHardwareIO_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.model.SelectedHardwareIO = this.comboBoxHardwareIO.SelectedItem as HardwareIOInfo;

            if (this.currentPanel != null)
            {
                this.currentPanel.HandleHardwareIOChanged();
            }
        }

        /// <summary>
        /// CheckedChanged fires both for the button being cleared and the one being set; the
        /// Checked test keeps only the newly set one, so each switch updates the model once.
        /// </summary>
        private void radioButtonSensorRange_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0 && this.radioButtonSensorRange.Checked)
            {
                this.model.Calibration = CustomSensorModel.CalibrationType.SensorRange;
                this.UpdateSelectedCalibrationTypeFromModel();
            }
        }

        private void radioButtonField_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0 && this.radioButtonField.Checked)
            {
                this.model.Calibration = CustomSensorModel.CalibrationType.FieldCalibration;
                this.UpdateSelectedCalibrationTypeFromModel();
            }
        }

        private void radioButtonMeasured_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0 && this.radioButtonMeasured.Checked)
            {
                this.model.Calibration = CustomSensorModel.CalibrationType.TwoPointsCalibration;
                this.UpdateSelectedCalibrationTypeFromModel();
            }
        }

        private void radioButtonCurrentThroughResistor_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0 && this.radioButtonCurrentThroughResistor.Checked)
            {
                this.model.Calibration = CustomSensorModel.CalibrationType.CurrentThroughResistor;
                this.UpdateSelectedCalibrationTypeFromModel();
            }
        }

        /// <summary>
        /// Detaches the handlers so the UnitManager stops calling this form and its disposed panel.
        /// </summary>
        private void PreDispose()
        {
            UnitManager unitManager = this.model.Configuration.UnitManager;
            unitManager.OnUnitChanged -= this.UnitManager_OnUnitChanged;
            unitManager.OnUnitChanging -= this.UnitManager_OnUnitChanging;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">true if called from Dispose, 
        /// false if called from the Finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed and components disposed only on the explicit Dispose path.
            if (disposing)
            {
                this.PreDispose();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }       
    }
}
