/*
 * Edits the Modbus power-module and TCP bridge settings of the shared device configuration as one
 * wizard page. When the page becomes active it fills each row's sensor and phase-mode lists,
 * selects the stored values, and enables rows by pump count and single-module mode. On Next it
 * validates the bridge address and cancels on failure; on Next or Leave it writes every row back
 * into a clone of the Modbus configuration and assigns that clone to the configuration. A
 * subscription to application command changes, made on Load and removed on Dispose, keeps
 * phase-mode enabling in step with power-user mode.
 */
#region

using BriraRa.Common;
using BriraRa.Common.Commands;
using BriraRa.Common.Context;
using BriraRa.Common.WinForms;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Controls;
using BriraRa.BraveTia.Models;
using BriraRa.Project;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using BriraRa.Project.Sensors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Wizard.UI;

#endregion

namespace BriraRa.DevicesConfigurator
{
    public partial class WattNodeSetup : InternalWizardPage
    {
        #region Private Fields

        /// <summary>
        /// Shared wizard state taken from the model; pages read and replace its ModbusConfiguration
        /// rather than keeping their own copy.
        /// </summary>
        private readonly DeviceConfiguration configuration;
        /// <summary>
        /// Row 0 of wattNodeControls is the master module; rows 1 to 4 are pumps, and the row index
        /// is passed straight to Get/SetPumpPowerModule.
        /// </summary>
        private const int masterPowerModuleIndex = 0;
        /// <summary>
        /// One entry per on-screen row, in master, pump 1 to pump 4 order, so loops can treat the
        /// five rows alike by index.
        /// </summary>
        private readonly WattNodeControls[] wattNodeControls;

        #endregion

        #region Public Constructors

        public WattNodeSetup(IWizardConfigurationModel model)
        {
            // Must run first so the designer fields exist before GetWattNodeControls copies
            // references to them.
            InitializeComponent();
            configuration = model.Configuration;
            wattNodeControls = GetWattNodeControls();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Re-evaluated on each read, so enabling follows the current power-user command state.
        /// </summary>
        private bool CanAdjustPhaseMode => FormAppBase.ApplicationContext.IsCommandEnabled(CommandGroups.PowerUserMode);

        #endregion

        #region Private Methods

        private void CommitModbusConfiguration()
        {
            // Both commit steps write into the clone and the result is assigned back in one step,
            // so the configuration property is set only after every row and the bridge settings
            // are in place.
            ModbusConfiguration value = configuration.ModbusConfiguration.Clone();
            CommitPowerModulesConfiguration(value);
            CommitTCPBridgeConfiguration(value);
            configuration.ModbusConfiguration = value;
        }

        private void CommitPowerModulesConfiguration(ModbusConfiguration targetConfiguration)
        {
            for (Int32 index = 0; index < wattNodeControls.Length; index++)
            {
                WattNodeControls controls = wattNodeControls[index];
                // Rows left disabled keep the default; only enabled rows overwrite size and phase
                // mode.
                WattNodeConfiguration wattNodeConfiguration = ModbusConfiguration.DefaultWattNodeConfiguration;
                if (controls.labelName.Enabled)
                {
                    // A predefined sensor gives its fixed range; the custom entry has no range, so
                    // the up-down value is used. Example: MLHACT250 selected gives 250 whatever
                    // the up-down shows.
                    var upDownValue = GetSelectedRange(controls) ?? GetCustomRange(controls);
                    wattNodeConfiguration.CurrentTransformerSize = upDownValue;
                    // Null when the phase-mode list is empty or nothing is selected.
                    wattNodeConfiguration.PhaseOffsetMode = GetSelectedPhaseMode(controls);
                }

                if (index == masterPowerModuleIndex)
                {
                    targetConfiguration.MasterPowerModule = wattNodeConfiguration;
                }
                else
                {
                    targetConfiguration.SetPumpPowerModule(index, wattNodeConfiguration);
                }
            }
        }

        private void CommitTCPBridgeConfiguration(ModbusConfiguration targetConfiguration)
        {
            // Products with the Serial485 feature let the user choose; others are always written
            // as SerialTCP, matching the checked, disabled box set at load.
            Boolean supportTcpBridge = configuration.SelectedProduct.SupportFeatures(DeviceFeatures.Serial485);
            targetConfiguration.ClientMode = !supportTcpBridge || checkBoxUsesTCPBridge.Checked ? ModbusClientMode.SerialTCP : ModbusClientMode.Serial485;
            // The address is stored even when the serial 485 mode is chosen.
            targetConfiguration.SerialTCPBridgeIP = ipAddressTCPBridge.IPAddress;
        }

        private WattNodeControls[] GetWattNodeControls()
        {
            return new[]
            {
                new WattNodeControls
                {
                    labelName = labelMaster,
                    comboSensors = comboBoxMaster,
                    upDownValue = numericUpDownMaster,
                    labelUnit = labelAmpsMaster,
                    comboPhaseMode = comboBoxPhaseModeMaster,
                    dipSwitches = textBoxDipSwitchesMaster
                },
                new WattNodeControls
                {
                    labelName = labelPump1,
                    comboSensors = comboBoxPump1,
                    upDownValue = numericUpDownPump1,
                    labelUnit = labelAmpsPump1,
                    comboPhaseMode = comboBoxPhaseMode1,
                    dipSwitches = textBoxtextBoxDipSwitchesPump1
                },
                new WattNodeControls
                {
                    labelName = labelPump2,
                    comboSensors = comboBoxPump2,
                    upDownValue = numericUpDownPump2,
                    labelUnit = labelAmpsPump2,
                    comboPhaseMode = comboBoxPhaseMode2,
                    dipSwitches = textBoxtextBoxDipSwitchesPump2
                },
                new WattNodeControls
                {
                    labelName = labelPump3,
                    comboSensors = comboBoxPump3,
                    upDownValue = numericUpDownPump3,
                    labelUnit = labelAmpsPump3,
                    comboPhaseMode = comboBoxPhaseMode3,
                    dipSwitches = textBoxtextBoxDipSwitchesPump3
                },
                new WattNodeControls
                {
                    labelName = labelPump4,
                    comboSensors = comboBoxPump4,
                    upDownValue = numericUpDownPump4,
                    labelUnit = labelAmpsPump4,
                    comboPhaseMode = comboBoxPhaseMode4,
                    dipSwitches = textBoxtextBoxDipSwitchesPump4
                },
            };
        }

        /// <summary>
        /// Despite its name, this fills every row's sensor list: three predefined transformers with
        /// fixed ranges plus a custom entry whose null range marks it as user-entered. The combos
        /// are Sorted, so display order follows the item text, not this array.
        /// </summary>
        private void FillPowerModulesPhaseModes()
        {
            var items = new ComboSensorItem[]
            {
                new ComboSensorItem("MLHACT25", 25),
                new ComboSensorItem("MLHACT100", 100),
                new ComboSensorItem("MLHACT250", 250),
                new ComboSensorItem(TelveTiaResources.StringCustomWattNodeSensor)
            };

            foreach (WattNodeControls controls in wattNodeControls)
            {
                controls.comboSensors.Items.Clear();
                controls.comboSensors.Items.AddRange(items);
            }
        }

        /// <summary>
        /// Despite its name, this fills the phase-mode lists from the product's phase count.
        /// Example: 3 phases with a configuration whose IsWyeVoltage is false gives three modes;
        /// with a null VolucalcConfiguration the comparison is false and only ThreePhase is added.
        /// Any other phase count leaves the lists empty.
        /// </summary>
        private void FillPowerModulesSensors()
        {
            List<ComboPhaseModeItem> items = new List<ComboPhaseModeItem>();
            ElectricityAndPumpInfo electricityInfo = configuration.SelectedProduct.ElectricityAndPumpInfo;
            Action<WattNodePhaseOffsetMode> addPhaseMode = mode => items.Add(new ComboPhaseModeItem(mode));
            switch (electricityInfo.Phases)
            {
                case 1:
                    // Add 0° phase offset for single phase installations
                    addPhaseMode(WattNodePhaseOffsetMode.SinglePhase);
                    break;
                case 2:
                    // Add 180° phase shift for 2 phase installations
                    addPhaseMode(WattNodePhaseOffsetMode.SinglePhaseThreeWire);
                    break;
                case 3:
                    // Add 120° and 240° phase shift for 3 phase installations
                    addPhaseMode(WattNodePhaseOffsetMode.ThreePhase);
                    if (configuration.VolucalcConfiguration?.IsWyeVoltage == false)
                    {
                        // If the voltage is Delta, it also adds 60° and 90° phase shifts
                        addPhaseMode(WattNodePhaseOffsetMode.ThreePhaseGroundedDelta);
                        addPhaseMode(WattNodePhaseOffsetMode.FourWireDelta);
                    }
                    break;
            }

            foreach (WattNodeControls controls in wattNodeControls)
            {
                controls.comboPhaseMode.Items.Clear();
                controls.comboPhaseMode.Items.AddRange(items.ToArray());
                // The first mode becomes the default, so a stored mode that is null or not in the
                // list leaves this selection in place.
                if (items.Count >= 1)
                {
                    controls.comboPhaseMode.SelectedItem = items[0];
                }
            }
        }

        /// <summary>
        /// The up-down is bounded to 1..6000 by the designer, which fits UInt16.
        /// </summary>
        private static UInt16 GetCustomRange(WattNodeControls controls)
        {
            return (UInt16)controls.upDownValue.Value;
        }

        private WattNodePhaseOffsetMode? GetSelectedPhaseMode(WattNodeControls controls)
        {
            return (controls.comboPhaseMode.SelectedItem as ComboPhaseModeItem)?.PhaseMode;
        }

        private static UInt16? GetSelectedRange(WattNodeControls controls)
        {
            return (controls.comboSensors.SelectedItem as ComboSensorItem)?.Range;
        }

        /// <summary>
        /// Order matters: lists must be filled before stored values can be selected, and enabling
        /// reads the resulting selections; the TCP checkbox is set before its dependent controls
        /// are enabled from it.
        /// </summary>
        private void LoadFromContext()
        {
            FillPowerModulesSensors();
            FillPowerModulesPhaseModes();

            LoadPowerModulesConfiguration();
            UpdatePowerModulesEnabling();
            LoadTCPBridgeConfiguration();
            UpdateTCPBridgeEnabling();
        }

        private void LoadPowerModulesConfiguration()
        {
            ModbusConfiguration modbusConfiguration = configuration.ModbusConfiguration;
            for (Int32 index = 0; index < wattNodeControls.Length; index++)
            {
                // Index 0 reads the master module; other indexes are passed unchanged as the pump
                // index.
                WattNodeConfiguration wattNodeConfiguration = index == masterPowerModuleIndex ? modbusConfiguration.MasterPowerModule : modbusConfiguration.GetPumpPowerModule(index);
                WattNodeControls controls = wattNodeControls[index];
                SelectCurrentTransformer(controls, wattNodeConfiguration.CurrentTransformerSize);
                SelectPhaseMode(controls, wattNodeConfiguration.PhaseOffsetMode);
            }
        }

        private void LoadTCPBridgeConfiguration()
        {
            Boolean supportTcpBridge = configuration.SelectedProduct.SupportFeatures(DeviceFeatures.Serial485);
            // Without the Serial485 feature the box is disabled and forced checked on the next
            // lines, so the bridge is always used.
            checkBoxUsesTCPBridge.Enabled = supportTcpBridge;

            ModbusConfiguration modbusConfiguration = configuration.ModbusConfiguration;
            checkBoxUsesTCPBridge.Checked = modbusConfiguration.ClientMode == ModbusClientMode.SerialTCP || !supportTcpBridge;
            ipAddressTCPBridge.IPAddress = modbusConfiguration.SerialTCPBridgeIP;
        }

        /// <summary>
        /// Selects the predefined sensor whose range equals the stored size, or the custom entry
        /// otherwise. Setting SelectedItem raises SelectedIndexChanged, which reruns range copying
        /// and enabling for all rows. Example: 100 selects MLHACT100 and disables the up-down; 500
        /// matches nothing, so the custom entry is selected and 500 goes to the up-down.
        /// </summary>
        private static void SelectCurrentTransformer(WattNodeControls controls, UInt16 value)
        {
            Boolean isCustom = true;
            Object firstValidData = null;
            ComboBox comboSensors = controls.comboSensors;
            foreach (Object item in comboSensors.Items)
            {
                // Every item is a ComboSensorItem, as filled by FillPowerModulesPhaseModes.
                ComboSensorItem info = item as ComboSensorItem;
                if (info.Range.HasValue)
                {
                    if (info.Range.Value == value)
                    {
                        isCustom = false;
                        comboSensors.SelectedItem = item;
                        break;
                    }
                }
                else
                {
                    // Remembers the item without a range, the custom entry, as the fallback
                    // selection.
                    firstValidData = item;
                }
            }

            if (isCustom)
            {
                comboSensors.SelectedItem = firstValidData;
                controls.upDownValue.SetValueRestrictedToRange((decimal)value);
            }

            controls.upDownValue.Enabled = isCustom;
            controls.labelUnit.Enabled = isCustom;
        }

        private static void SelectPhaseMode(WattNodeControls controls, WattNodePhaseOffsetMode? phaseOffsetMode)
        {
            // A null mode, or one not in the list, keeps the current selection.
            if (phaseOffsetMode.HasValue)
            {
                ComboBox comboBox = controls.comboPhaseMode;
                foreach (Object item in comboBox.Items)
                {
                    WattNodePhaseOffsetMode? value = (item as ComboPhaseModeItem)?.PhaseMode;
                    if (value == phaseOffsetMode.Value)
                    {
                        comboBox.SelectedItem = item;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Enables either the master row alone (single module) or pump rows 1 through PumpCount,
        /// never both. Example: PumpCount 2 enables rows 1 and 2 and disables the master and pumps
        /// 3 and 4. The up-down is enabled only for an enabled row showing the custom sensor; phase
        /// mode also needs power-user mode and more than one choice.
        /// </summary>
        private void UpdatePowerModulesEnabling()
        {
            ModbusConfiguration modbusConfiguration = configuration.ModbusConfiguration;
            Int32 firstEnabledIndex;
            Int32 lastEnabledIndex;
            // Disable pump power modules if the user
            // selected single power module configuration
            if (modbusConfiguration.SinglePowerModule)
            {
                firstEnabledIndex = lastEnabledIndex = masterPowerModuleIndex;
            }
            else
            {
                firstEnabledIndex = masterPowerModuleIndex + 1;
                lastEnabledIndex = modbusConfiguration.PumpCount;
            }

            Boolean canSelectPhaseMode = CanAdjustPhaseMode;
            for (Int32 index = 0; index < wattNodeControls.Length; index++)
            {
                Boolean enableSensor = index >= firstEnabledIndex && index <= lastEnabledIndex;
                WattNodeControls controls = wattNodeControls[index];
                Boolean enableCustomRange = enableSensor && GetSelectedRange(controls) == null;
                controls.labelName.Enabled = enableSensor;
                controls.comboSensors.Enabled = enableSensor;
                controls.dipSwitches.Enabled = enableSensor;
                controls.upDownValue.Enabled = enableCustomRange;
                controls.labelUnit.Enabled = enableCustomRange;
                controls.comboPhaseMode.Enabled = enableSensor && canSelectPhaseMode && controls.comboPhaseMode.Items.Count > 1;
            }
        }

        /// <summary>
        /// Copies a predefined sensor's fixed range into its up-down so the disabled field shows
        /// the value that will be committed.
        /// </summary>
        private void UpdatePredefinedSensorsRanges()
        {
            foreach (WattNodeControls controls in wattNodeControls)
            {
                UInt16? value = GetSelectedRange(controls);
                if (value.HasValue)
                {
                    controls.upDownValue.Value = value.Value;
                }
            }
        }

        private void UpdateTCPBridgeEnabling()
        {
            labelIPAddress.Enabled = checkBoxUsesTCPBridge.Checked;
            ipAddressTCPBridge.Enabled = checkBoxUsesTCPBridge.Checked;
        }

        /// <summary>
        /// Checks only when the bridge is in use or forced. Returns false with a warning when the
        /// box is unchecked or the address is rejected by IsValidTCPBridgeAddress, focusing the
        /// control to fix; when the control's own ValidateIPAddress fails, no warning box is shown
        /// from here.
        /// </summary>
        private Boolean ValidateTCPBridgeConfiguration()
        {
            Boolean supportTcpBridge = configuration.SelectedProduct.SupportFeatures(DeviceFeatures.Serial485);
            Boolean validConfiguration = true;

            // The validation runs when the target device doesn't let the user
            // choose the client mode, or when the TCP bridge is selected.
            if (!supportTcpBridge || checkBoxUsesTCPBridge.Checked)
            {
                Boolean showWarning = true;
                if (!checkBoxUsesTCPBridge.Checked)
                {
                    checkBoxUsesTCPBridge.Focus();
                    validConfiguration = false;
                }
                else if (!ipAddressTCPBridge.ValidateIPAddress())
                {
                    showWarning = false;
                    validConfiguration = false;
                }
                else if (!ModbusConfiguration.IsValidTCPBridgeAddress(ipAddressTCPBridge.IPAddress))
                {
                    ipAddressTCPBridge.Focus();
                    validConfiguration = false;
                }

                if (!validConfiguration && showWarning)
                {
                    MessageBox.Show(ParentForm, TelveTiaResources.WarningInvalidTCPBridgeAddres, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return validConfiguration;
        }

        private void GeneralInfo_SetActive(Object sender, CancelEventArgs e)
        {
            // The designer raises page events too; the shared configuration must not be read
            // there.
            if (DesignMode)
            {
                return;
            }

            BannerImage = configuration.BannerImage;
            LoadFromContext();
        }

        private void GeneralInfo_Leave(Object sender, EventArgs e)
        {
            // Commits without validation, so leaving by any route still stores the edits.
            CommitModbusConfiguration();
        }

        private void GeneralInfo_WizardNext(Object sender, WizardPageEventArgs e)
        {
            // Cancelling keeps the wizard on this page and skips the commit.
            if (!ValidateTCPBridgeConfiguration())
            {
                e.Cancel = true;
                return;
            }

            CommitModbusConfiguration();
        }

        private void checkBoxUsesTCPBridge_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateTCPBridgeEnabling();
        }

        /// <summary>
        /// Shared by all five sensor combos, so every row is refreshed whichever one changed.
        /// </summary>
        private void comboBoxSensor_SelectedIndexChanged(Object sender, EventArgs e)
        {
            UpdatePredefinedSensorsRanges();
            UpdatePowerModulesEnabling();
        }

        private void WattNodeSetup_PreActivate(Object sender, CancelEventArgs e)
        {
            // Cancelling PreActivate keeps this page from being shown when power modules are not
            // used.
            if (!configuration.ModbusConfiguration.UsePowerModules)
            {
                e.Cancel = true;
            }
        }

        private void WattNodeSetup_Load(Object sender, EventArgs e)
        {
            // Paired with PreDispose; without the unsubscribe the application context would keep
            // calling into a disposed page.
            FormAppBase.ApplicationContext.CommandsChanged += ApplicationContext_CommandsChanged;
        }

        private void ApplicationContext_CommandsChanged(Object sender, EventArgs e)
        {
            UpdatePowerModulesEnabling();
        }

        private void PreDispose()
        {
            FormAppBase.ApplicationContext.CommandsChanged -= ApplicationContext_CommandsChanged;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Removes the event subscription before disposing components and the base page.
        /// </summary>
        protected override void Dispose(Boolean disposing)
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

        #region Private Types

        /// <summary>
        /// Phase-mode list entry; the display text is looked up in resources by the enum member's
        /// name, and ToString supplies that text to the combo and its sorting.
        /// </summary>
        private class ComboPhaseModeItem
        {
            public ComboPhaseModeItem(WattNodePhaseOffsetMode phaseMode)
            {
                Name = PhaseOffsetModeResources.ResourceManager.GetString(phaseMode.ToString());
                PhaseMode = phaseMode;
            }

            public String Name { get; private set; }

            public WattNodePhaseOffsetMode PhaseMode { get; private set; }

            public override String ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Sensor list entry; a null Range marks the custom sensor whose size comes from the
        /// up-down.
        /// </summary>
        private class ComboSensorItem
        {
            public ComboSensorItem(String name, UInt16? range = null)
            {
                Name = name;
                Range = range;
            }

            public String Name { get; private set; }

            public UInt16? Range { get; private set; }

            public override String ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// The six controls of one module row, gathered so load, commit and enabling code can index
        /// rows uniformly.
        /// </summary>
        private struct WattNodeControls
        {
            public Label labelName;
            public ComboBox comboSensors;
            public NumericUpDown upDownValue;
            public Label labelUnit;
            public ComboBox comboPhaseMode;
            public TextBox dipSwitches;
        }

        #endregion
    }
}
