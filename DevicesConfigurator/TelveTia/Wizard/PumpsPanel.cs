/*
 * Edits a device's pump setup: the total pump count, how many pumps run at variable speed, and two
 * measurement options, reading variable-speed current (per pump or global) and using power modules
 * (per pump or global). LoadFromContext fills the controls from a DeviceConfiguration, and
 * SaveToContext writes the power mode and pump count into a ModbusConfiguration. A change of pump
 * count or speed type runs a fixed chain: rebuild the speed-type list, then power-mode
 * availability, then current-mode availability, then group enabling, then raise PumpCountChanged.
 * The user's choices are kept in the lastUser* fields and survive while constraints override them
 * through the forced* fields.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common;
using BriraRa.Common.Commands;
using BriraRa.Common.Context;
using BriraRa.Project;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using BriraRa.BraveTia.Configurator;

namespace BriraRa.DevicesConfigurator.TelveTia.Wizard
{
    public partial class PumpsPanel : UserControl
    {
        /// <summary>
        /// Nesting counter rather than a flag: while it is above zero, every control event handler
        /// ignores its event, so code can set controls without that being recorded as a user
        /// choice, and nested calls (SetPumpsCurrentEnabling inside LoadFromContext) do not
        /// re-enable handlers early.
        /// </summary>
        private int preventUpdate = 0;
        /// <summary>
        /// A mode imposed by the current constraints; when set it overrides the user's choice in
        /// PumpCurrentMeasureMode and WattNodeMeasureMode, and it is cleared when the user picks a
        /// mode or the constraints allow the user's choice again.
        /// </summary>
        private PumpMeasureMode? forcedCurrentMode = null;
        private PumpMeasureMode? forcedPowerMode = null;

        /// <summary>
        /// Compared with the new count in UpdateSpeedTypeComboValues; starting at -1 makes the
        /// first call rebuild the list.
        /// </summary>
        private int lastMaxVariablePumpCount = -1;
        /// <summary>
        /// The selected PumpSpeedItem count: 0, an explicit count, or int.MaxValue, which
        /// ActualVariableSpeedPumps clips to TotalPumps; null when the combo had no selection.
        /// </summary>
        private int? lastUserVariableSpeed = null;
        /// <summary>
        /// The lastUser* fields hold the mode as last chosen or loaded, None included; the
        /// lastActiveUser* fields hold the last non-None mode, so re-checking the matching check
        /// box restores it instead of picking a default.
        /// </summary>
        private PumpMeasureMode? lastActiveUserCurrentMode = null;
        private PumpMeasureMode? lastUserCurrentMode = null;
        private PumpMeasureMode lastActiveUserPowerMode = PumpMeasureMode.PerPump;
        private PumpMeasureMode lastUserPowerMode = PumpMeasureMode.None;

        /// <summary>
        /// Set by SetPumpsCurrentEnabling when either current mode is allowed, and read by
        /// UpdateMeasurementOptionsEnabling.
        /// </summary>
        private bool canReadVarialeSpeedCurrent = false;
        private bool supportPowerModules = false;

        /// <summary>
        /// Taken from the product in SetPumps; when false the speed-type list only offers the item
        /// with count 0.
        /// </summary>
        private bool variableSpeedEnabled = false;

        public PumpsPanel()
        {
            InitializeComponent();
        }

        public event EventHandler PumpCountChanged;
        public event EventHandler PumpsCurrentModeChanged;

        /// <summary>
        /// Example: with 3 pumps and the int.MaxValue item selected this gives 3; with a stored
        /// count of 3 and the pump count lowered to 2 it gives 2.
        /// </summary>
        public int ActualVariableSpeedPumps
        {
            get
            {
                // By usage, the variable speed pumps should no be superior to the actual pumps number.
                return Math.Min(this.TotalPumps, this.VariableSpeedPumps);
            }
        }

        /// <summary>
        /// Runs entirely under preventUpdate, so the control values it sets are taken as loaded
        /// state and not as user edits.
        /// </summary>
        public void LoadFromContext(DeviceConfiguration configuration)
        {
            var product = configuration.SelectedProduct;
            var info = product.ElectricityAndPumpInfo;
            var version = configuration.VolucalcConfiguration;

            preventUpdate++;
            try
            {
                supportPowerModules = product.SupportFeatures(DeviceFeatures.PowerModules);
                SetPumps(info.Pumps, info.VariableSpeedPumps, product.MaxPumps,
                    product.SupportFeatures(DeviceFeatures.VariableSpeedMotors),
                    info.VariableSpeedPumpsCurrent,
                    true);

                // Power settings must be loaded before UpdateAvailablePumpsCurrentModes, because
                // current-mode availability reads WattNodeMeasureMode.
                LoadPowerModulesConfiguration(configuration.ModbusConfiguration);
                UpdatePowerModulesEnabling();
                UpdateAvailablePumpsCurrentModes();
                UpdateMeasurementOptionsEnabling();
            }
            finally
            {
                preventUpdate--;
            }
        }

        public PumpMeasureMode? PumpCurrentMeasureMode
        {
            // Null when no current mode was chosen, and none was loaded because the configuration
            // had no variable-speed pumps.
            get { return (forcedCurrentMode != null) ? forcedCurrentMode : lastUserCurrentMode; }
        }

        internal void SaveToContext(DeviceConfiguration configuration,
            ModbusConfiguration targetModbusConfiguration)
        {
            CommitPowerModulesConfiguration(configuration, targetModbusConfiguration);
        }

        /// <summary>
        /// Mirrors a mode onto the check box and radio buttons; None only unchecks the box and
        /// leaves the radios as they are. Returns false for any other enum value so that callers
        /// can fall back to a forced mode. Outside preventUpdate these assignments fire the
        /// handlers and are recorded as user choices.
        /// </summary>
        public bool UpdateControlsForCurrentMode(PumpMeasureMode newMode)
        {
            var handled = true;
            switch (newMode)
            {
                case PumpMeasureMode.Global:
                    checkBoxReadVarialeSpeedCurrent.Checked = true;
                    radioButtonCurrentGlobal.Checked = true;
                    break;
                case PumpMeasureMode.None:
                    checkBoxReadVarialeSpeedCurrent.Checked = false;
                    break;
                case PumpMeasureMode.PerPump:
                    checkBoxReadVarialeSpeedCurrent.Checked = true;
                    radioButtonCurrentPerPump.Checked = true;
                    break;
                default:
                    handled = false;
                    break;
            }
            return handled;
        }

        public int TotalPumps
        {
            get
            {
                return (int)numericUpDownPumps.Value;
            }
        }

        public int VariableSpeedPumps
        {
            get
            {
                return lastUserVariableSpeed ?? 0;
            }
        }

        public PumpMeasureMode WattNodeMeasureMode
        {
            get
            {
                // The forced mode, if any, wins over the user's choice.
                return (forcedPowerMode ?? lastUserPowerMode);
            }
        }

        private bool CanUsePowerModules
        {
            // Power modules need both product support and at least one pump.
            get { return supportPowerModules && this.TotalPumps > 0; }
        }

        /// <summary>
        /// With power measurement off the stored pump count is 0; otherwise it is TotalPumps, e.g.
        /// PerPump with 3 pumps stores 3.
        /// </summary>
        private void CommitPowerModulesConfiguration(DeviceConfiguration configuration,
            ModbusConfiguration targetModbusConfiguration)
        {
            targetModbusConfiguration.PowerMeasureMode = WattNodeMeasureMode;
            if (targetModbusConfiguration.PowerMeasureMode != PumpMeasureMode.None)
            {
                targetModbusConfiguration.PumpCount = TotalPumps;
            }
            else
            {
                targetModbusConfiguration.PumpCount = 0;
            }
        }

        /// <summary>
        /// Combo box entry: the ComboBox shows ToString, i.e. Name, and VariableSpeedPumps carries
        /// the count that becomes lastUserVariableSpeed.
        /// </summary>
        private class PumpSpeedItem
        {
            public PumpSpeedItem(int variableSpeedPumps, string name)
            {
                this.Name = name;
                this.VariableSpeedPumps = variableSpeedPumps;
            }

            public int VariableSpeedPumps { get; private set; }
            public string Name { get; private set; }

            public override string ToString()
            {
                return Name;
            }
        }

        #region event listener

        /// <summary>
        /// Only user-driven changes get through the preventUpdate test. A null mode comes from
        /// checking the current box before any active mode exists; the re-evaluation that follows
        /// then forces a default. Clearing forcedCurrentMode first lets the new choice win when it
        /// is allowed.
        /// </summary>
        private void HandleCurrentModeChanged(PumpMeasureMode? newMode)
        {
            if (preventUpdate == 0)
            {
                lastUserCurrentMode = newMode;
                if ((newMode != null) && (newMode != PumpMeasureMode.None))
                {
                    lastActiveUserCurrentMode = newMode;
                }
                forcedCurrentMode = null;
                UpdateAvailablePumpsCurrentModes();
                if (PumpsCurrentModeChanged != null)
                {
                    PumpsCurrentModeChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Power choices change which current modes are allowed, so power availability is
        /// re-evaluated before current availability, in that order.
        /// </summary>
        private void HandlePowerModeChanged(PumpMeasureMode newMode)
        {
            if (preventUpdate == 0)
            {
                lastUserPowerMode = newMode;
                if (newMode != PumpMeasureMode.None)
                {
                    lastActiveUserPowerMode = newMode;
                }
                forcedPowerMode = null;
                UpdateAvailablePumpsPowerModes();
                UpdateAvailablePumpsCurrentModes();

                if (PumpCountChanged != null)
                {
                    PumpCountChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        /// <summary>
        /// Called under preventUpdate, so the check box and radio assignments here do not reach
        /// HandlePowerModeChanged. The check box and radios follow UsePowerModules and
        /// SinglePowerModule, independently of PowerMeasureMode.
        /// </summary>
        private void LoadPowerModulesConfiguration(ModbusConfiguration modbusConfiguration)
        {
            lastUserPowerMode = modbusConfiguration.PowerMeasureMode;
            if (lastUserPowerMode != PumpMeasureMode.None)
            {
                lastActiveUserPowerMode = lastUserPowerMode;
            }
            checkBoxPowerModules.Checked = modbusConfiguration.UsePowerModules;
            if (modbusConfiguration.SinglePowerModule)
            {
                radioButtonPowerModuleGlobal.Checked = true;
            }
            else
            {
                radioButtonPowerModulePerPump.Checked = true;
            }
        }

        private int? SelectedVariableSpeed
        {
            get
            {
                var selectedFixed = comboBoxVariableSpeedType.SelectedItem as PumpSpeedItem;
                return selectedFixed != null ? selectedFixed.VariableSpeedPumps : (int?)null;
            }
        }

        /// <summary>
        /// Pushes loaded or product values into the controls and rebuilds the speed-type list from
        /// them.
        /// </summary>
        private void SetPumps(int totalPumps, int variablePumps, int maxPumps,
            bool supportVariableSpeed, PumpMeasureMode currentMode,
            bool initializeFocus = false)
        {
            bool enabled = (maxPumps > 0);

            variableSpeedEnabled = supportVariableSpeed;

            // Bounds are set before Value so the new value is compared against the product's range
            // and not the previous one.
            numericUpDownPumps.Minimum = 0;
            numericUpDownPumps.Maximum = maxPumps;
            numericUpDownPumps.Value = totalPumps;
            numericUpDownPumps.Enabled = enabled;

            lastUserVariableSpeed = variablePumps;
            // A loaded current mode is only adopted when the configuration has variable-speed
            // pumps; otherwise the previous choice is kept.
            if (variablePumps > 0)
            {
                lastUserCurrentMode = currentMode;
                if (currentMode != PumpMeasureMode.None)
                {
                    lastActiveUserCurrentMode = currentMode;
                }
            }

            // Must run after the numeric value and variableSpeedEnabled are set, since it reads
            // both.
            this.UpdateSpeedTypeComboValues();
            if (initializeFocus)
            {
                numericUpDownPumps.Focus();
            }
        }

        /// <summary>
        /// Applies which current modes are allowed. It keeps the user's mode when it is still
        /// allowed, and otherwise forces PerPump, then Global. All control changes happen under
        /// preventUpdate so they are not recorded as user choices.
        /// </summary>
        private void SetPumpsCurrentEnabling(bool enablePerPump, bool enableGlobal)
        {
            preventUpdate++;
            try
            {
                bool wouldBeReadingSpeed = checkBoxReadVarialeSpeedCurrent.Checked;
                // The radios are only selectable when both modes are allowed and the box was
                // checked on entry; with a single allowed mode there is nothing to choose.
                bool enableModeSelection = enablePerPump && enableGlobal && wouldBeReadingSpeed;

                radioButtonCurrentPerPump.Enabled = enableModeSelection;
                radioButtonCurrentGlobal.Enabled = enableModeSelection;

                canReadVarialeSpeedCurrent = enablePerPump || enableGlobal;
                if (canReadVarialeSpeedCurrent)
                {
                    groupBoxMeasurementOptions.Enabled = true;
                    // Example: the user chose Global but enableGlobal is false, so updatingMode is
                    // false and PerPump is forced if it is allowed. A stored None counts as still
                    // allowed and just unchecks the box.
                    bool updatingMode = (lastUserCurrentMode != null)
                        && !((lastUserCurrentMode == PumpMeasureMode.PerPump) && !enablePerPump)
                        && !((lastUserCurrentMode == PumpMeasureMode.Global) && !enableGlobal);
                    if (updatingMode)
                    {
                        if (UpdateControlsForCurrentMode(lastUserCurrentMode.Value))
                        {
                            forcedCurrentMode = null;
                        }
                        else
                        {
                            updatingMode = false;
                        }
                    }
                    if (!updatingMode)
                    {
                        forcedCurrentMode = enablePerPump ? PumpMeasureMode.PerPump
                            : enableGlobal ? PumpMeasureMode.Global : PumpMeasureMode.None;
                        // Seeds the active mode so that a later check of the box restores the
                        // forced mode and not null.
                        if (lastActiveUserCurrentMode == null)
                        {
                            lastActiveUserCurrentMode = forcedCurrentMode;
                        }
                        this.UpdateControlsForCurrentMode(forcedCurrentMode.Value);
                    }
                }
                else
                {
                    // Nothing can be read, so every control is cleared and None is forced, while
                    // lastUserCurrentMode is kept for when modes become available again.
                    checkBoxReadVarialeSpeedCurrent.Checked = false;
                    radioButtonCurrentPerPump.Checked = false;
                    radioButtonCurrentGlobal.Checked = false;
                    forcedCurrentMode = PumpMeasureMode.None;
                }
                checkBoxReadVarialeSpeedCurrent.Enabled = canReadVarialeSpeedCurrent;
            }
            finally
            {
                preventUpdate--;
            }
        }

        private void UpdateAvailablePumpsCurrentModes()
        {
            int variableSpeedPumps = ActualVariableSpeedPumps;
            int totalPumps = TotalPumps;
            int fixedSpeedPumps = totalPumps - variableSpeedPumps;

            // Example: 3 pumps with 1 variable gives 2 fixed; 2 + 2·1 = 4, so per-pump is allowed,
            // and 4 − 3 = 1, so global is allowed. With 4 pumps and 1 variable, 3 + 2 = 5 and 4 −
            // 4 = 0, so neither is allowed.
            var enablePerPump = (variableSpeedPumps >= 1) && (fixedSpeedPumps + 2 * variableSpeedPumps <= 4);
            var enableGlobal = (variableSpeedPumps >= 1) && ((4 - totalPumps) >= 1);

            // Global power measurement rules out global current, and per-pump power measurement
            // rules out both current modes.
            switch (WattNodeMeasureMode)
            {
                case PumpMeasureMode.Global:
                    enableGlobal = false;
                    break;
                case PumpMeasureMode.PerPump:
                    enablePerPump = enableGlobal = false;
                    break;
            }
            SetPumpsCurrentEnabling(enablePerPump, enableGlobal);
        }

        /// <summary>
        /// Re-applies the user's power mode to the controls under the current constraints, forcing
        /// PerPump or None when it cannot be honoured. lastUserPowerMode itself is never changed
        /// here, so raising the pump count again restores the user's choice.
        /// </summary>
        private void UpdateAvailablePumpsPowerModes()
        {
            preventUpdate++;
            try
            {
                forcedPowerMode = null;

                bool disablePowerModules = false;
                if (lastUserPowerMode == PumpMeasureMode.None)
                {
                    disablePowerModules = true; // wasn't enabled
                }
                else if (CanUsePowerModules)
                {
                    groupBoxMeasurementOptions.Enabled = true;
                    // The box is checked before UpdatePowerModulesEnabling, which enables the
                    // radios from its checked state.
                    checkBoxPowerModules.Checked = true; // default is to keep checked
                    UpdatePowerModulesEnabling();
                    switch (lastUserPowerMode)
                    {
                        case PumpMeasureMode.PerPump:
                            {
                                radioButtonPowerModulePerPump.Checked = true;
                            }
                            break;
                        case PumpMeasureMode.Global:
                            {
                                if (radioButtonPowerModuleGlobal.Enabled)
                                {
                                    radioButtonPowerModuleGlobal.Checked = true;
                                }
                                else
                                {
                                    // Global is only enabled under Premium with at least 2 pumps;
                                    // otherwise per pump is forced and shown.
                                    forcedPowerMode = PumpMeasureMode.PerPump;
                                    radioButtonPowerModulePerPump.Checked = true;
                                }
                            }
                            break;
                        default:
                            disablePowerModules = true;
                            break;
                    }
                }
                else
                {
                    // actually, nothing to do since no power can be checked ...
                    disablePowerModules = true;
                }

                if (disablePowerModules)
                {
                    // None is forced only when the user wanted power measurement; if the user
                    // chose None there is nothing to override.
                    if (lastUserPowerMode != PumpMeasureMode.None)
                    {
                        forcedPowerMode = PumpMeasureMode.None;
                    }
                    checkBoxPowerModules.Checked = false;
                    radioButtonPowerModulePerPump.Checked = false;
                    radioButtonPowerModuleGlobal.Checked = false;
                    UpdatePowerModulesEnabling();
                }
            }
            finally
            {
                preventUpdate--;
            }
        }

        private void UpdateMeasurementOptionsEnabling()
        {
            // Runs after the other updates, which may set the group enabled; this makes the final
            // decision, e.g. 0 pumps always disables it.
            groupBoxMeasurementOptions.Enabled = (this.TotalPumps > 0) &&
                (supportPowerModules || canReadVarialeSpeedCurrent);
        }

        /// <summary>
        /// When power modules cannot be used, only the check box is disabled; the radios keep their
        /// previous enabled state.
        /// </summary>
        private void UpdatePowerModulesEnabling()
        {
            bool canUsePowerModules = CanUsePowerModules;
            
            checkBoxPowerModules.Enabled = canUsePowerModules;
            if (canUsePowerModules)
            {
                groupBoxMeasurementOptions.Enabled = true;
                bool limitChoices = checkBoxPowerModules.Checked;
                // Global power measurement needs the Premium command group enabled, the box
                // checked and more than one pump.
                bool allowGlobalWmConfiguration = FormAppBase.ApplicationContext.IsCommandEnabled(CommandGroups.Premium)
                    && checkBoxPowerModules.Checked && (TotalPumps > 1);
                radioButtonPowerModulePerPump.Enabled = limitChoices;
                radioButtonPowerModuleGlobal.Enabled = allowGlobalWmConfiguration;
            }
        }

        /// <summary>
        /// Picks the item matching the user's stored count, falling back to the int.MaxValue item
        /// when that count no longer fits.
        /// </summary>
        private void UpdateSpeedTypeComboSelection(int newMaxVariablePumpCount)
        {
            int selectedVariableSpeed = 0;

            if (variableSpeedEnabled)
            {
                // Example: the user chose 2 and the pump count drops to 2; since 2 >= 2 and the
                // list only goes up to newMax − 1 = 1, the int.MaxValue item is selected.
                if ((lastUserVariableSpeed == null)
                    || ((lastUserVariableSpeed.Value != 0)
                        && (lastUserVariableSpeed.Value >= newMaxVariablePumpCount)))
                {
                    selectedVariableSpeed = int.MaxValue;
                }
                else
                {
                    selectedVariableSpeed = lastUserVariableSpeed.Value;
                }
            }

            for (int i = 0; i != comboBoxVariableSpeedType.Items.Count; i++)
            {
                PumpSpeedItem item = comboBoxVariableSpeedType.Items[i] as PumpSpeedItem;
                if ((item != null) && (item.VariableSpeedPumps == selectedVariableSpeed))
                {
                    // The selection is made under preventUpdate so the combo handler does not
                    // overwrite lastUserVariableSpeed with the fallback. If no item matches, the
                    // list stays without a selection.
                    try
                    {
                        preventUpdate++;
                        comboBoxVariableSpeedType.SelectedIndex = i;
                    }
                    finally
                    {
                        preventUpdate--;
                    }
                    break;
                }
            }
        }

        private void UpdateSpeedTypeComboValues()
        {
            // The list depends on the pump count; without variable-speed support the count is
            // treated as 0, leaving only the item with count 0.
            int newMaxVariablePumpCount = (int)numericUpDownPumps.Value;

            if (!variableSpeedEnabled)
            {
                // variable speed pumps are not supported by the product.
                newMaxVariablePumpCount = 0;
            }

            if (newMaxVariablePumpCount != lastMaxVariablePumpCount)
            {
                comboBoxVariableSpeedType.Items.Clear();
                // Example: 4 pumps gives items int.MaxValue, 0, 1, 2 and 3; 1 pump gives
                // int.MaxValue and 0, because explicit counts stop below the pump count.
                if ((newMaxVariablePumpCount >= 0) && variableSpeedEnabled)
                {
                    comboBoxVariableSpeedType.Items.Add(
                        new PumpSpeedItem(int.MaxValue, TelveTiaResources.PumpTypeVariableSpeed));
                }
                if (newMaxVariablePumpCount >= 0)
                {
                    comboBoxVariableSpeedType.Items.Add(
                        new PumpSpeedItem(0, TelveTiaResources.PumpTypeFixedSpeed));
                }
                if (newMaxVariablePumpCount > 1)
                {
                    comboBoxVariableSpeedType.Items.Add(
                        new PumpSpeedItem(1, TelveTiaResources.PumpTypeSingleVariableSpeed));
                }
                for (int i = 2; i < newMaxVariablePumpCount; i++)
                {
                    comboBoxVariableSpeedType.Items.Add(
                        new PumpSpeedItem(i, String.Format(
                            TelveTiaResources.PumpTypeVariableSpeedFormat, i)));
                }
                UpdateSpeedTypeComboSelection(newMaxVariablePumpCount);
                // Enabled only when there are pumps and at least two items to choose from.
                comboBoxVariableSpeedType.Enabled =
                    (newMaxVariablePumpCount > 0) && (comboBoxVariableSpeedType.Items.Count >= 2);
            }
        }

        #region event handler

        /// <summary>
        /// The order matters: the list is rebuilt first, power availability feeds current
        /// availability, and group enabling comes last to override the earlier steps.
        /// </summary>
        private void numericUpDownPumps_ValueChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                UpdateSpeedTypeComboValues();
                UpdateAvailablePumpsPowerModes();
                UpdateAvailablePumpsCurrentModes();
                UpdateMeasurementOptionsEnabling();

                if (PumpCountChanged != null)
                {
                    PumpCountChanged(this, EventArgs.Empty);
                }
            }
        }

        private void comboBoxVariableSpeedType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (preventUpdate == 0)
            {
                // A user pick stores the item's count, which later rebuilds try to reselect.
                lastUserVariableSpeed = this.SelectedVariableSpeed;

                UpdateAvailablePumpsPowerModes();
                UpdateAvailablePumpsCurrentModes();
                UpdateMeasurementOptionsEnabling();

                if (PumpCountChanged != null)
                {
                    PumpCountChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Subscribed on Load and unsubscribed in PreDispose, called from Dispose.
        /// </summary>
        private void PumpsPanel_Load(object sender, EventArgs e)
        {
            FormAppBase.ApplicationContext.CommandsChanged += ApplicationContext_CommandsChanged;
        }

        /// <summary>
        /// Premium availability decides whether global power measurement is allowed, so the whole
        /// availability chain is re-run. There is no preventUpdate test here.
        /// </summary>
        private void ApplicationContext_CommandsChanged(object sender, EventArgs e)
        {
            UpdateAvailablePumpsPowerModes();
            UpdateAvailablePumpsCurrentModes();
            UpdateMeasurementOptionsEnabling();
            if (PumpCountChanged != null)
            {
                PumpCountChanged(this, EventArgs.Empty);
            }
        }

        private void checkBoxReadVarialeSpeedCurrent_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box reactivates the last active mode, which may still be null;
            // unchecking it records None.
            HandleCurrentModeChanged(checkBoxReadVarialeSpeedCurrent.Checked
                ? lastActiveUserCurrentMode : PumpMeasureMode.None);
        }

        private void radioButtonCurrentPerPump_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the radio being unchecked; only the checked one
            // reports, so each switch is recorded once.
            if (radioButtonCurrentPerPump.Checked)
            {
                HandleCurrentModeChanged(PumpMeasureMode.PerPump); // check mode
            }
        }

        private void radioButtonCurrentGlobal_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCurrentGlobal.Checked)
            {
                HandleCurrentModeChanged(PumpMeasureMode.Global); // check mode
            }
        }

        private void checkBoxPowerModules_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box restores the last active power mode, PerPump by default; unchecking
            // it records None.
            HandlePowerModeChanged(checkBoxPowerModules.Checked ? lastActiveUserPowerMode : PumpMeasureMode.None);
        }

        private void radioButtonPowerModulePerPump_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPowerModulePerPump.Checked)
            {
                HandlePowerModeChanged(PumpMeasureMode.PerPump); // check mode
            }
        }

        private void radioButtonPowerModuleGlobal_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPowerModuleGlobal.Checked)
            {
                HandlePowerModeChanged(PumpMeasureMode.Global); // check mode
            }
        }

        #endregion

        private void PreDispose()
        {
            FormAppBase.ApplicationContext.CommandsChanged -= ApplicationContext_CommandsChanged;
        }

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
    }
}
