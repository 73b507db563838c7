/*
 * Loads electricity and pump settings from a DeviceConfiguration into numeric fields, checkboxes
 * and a combo box, decides which controls are enabled from the pump counts and measure modes, and
 * writes the edited values back. LoadFromContext fills the controls while the preventUpdate
 * counter is raised, then runs UpdatePhaseMinimum, UpdateElectricityControlsEnabling and
 * UpdateGreenhouseGasEnabling in that order. SetPumps lets the caller push new pump counts and
 * modes and reruns the same phase logic. The greenhouse gas value lives in lastGreenhouseGas and
 * is converted for display through the unit manager's converter, whose change events are hooked in
 * SetUnitManager and unhooked on Dispose. SaveToContext builds a fresh ElectricityAndPumpInfo for
 * the product and copies the control values into the volucalc configuration when one exists.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common.Units;
using BriraRa.BraveTia.Configurator;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using BriraRa.Common.Context;
using BriraRa.Common.Commands;
using BriraRa.Common.Units.Converters;
using System.ComponentModel;
using System.Drawing;
using BriraRa.Common.WinForms;

namespace BriraRa.DevicesConfigurator.TelveTia.Wizard
{
    /// <summary>
    /// Panel displayed by many wizards to setup the electricity measurement configuration.
    /// </summary>
    public class ElectricityPanel : UserControl
    {
        /// <summary>
        /// Format string taken from the unit label's initial text in PostInit;
        /// UpdateGreenhouseGasFromLastValue fills it with the converter's unit symbol.
        /// </summary>
        private string unitLabelFormat;
        private UnitManager unitManager;
        private int originalPhase;
        /// <summary>
        /// Counter rather than flag, so nested guarded sections (LoadFromContext calling
        /// UpdateElectricityControlsEnabling, which raises it again) restore correctly; while
        /// nonzero the checkbox handlers ignore changes.
        /// </summary>
        private int preventUpdate;
        private PumpMeasureMode wattNodeMeasureMode;
        /// <summary>
        /// Last all-phases choice made by the user, shown again when two or more phases are
        /// selected and restored after programmatic changes to the checkbox.
        /// </summary>
        private bool lastUserAllPhases;
        private bool variableSpeedEnabled;
        /// <summary>
        /// Stored in the unit that the converter's ConvertFrom produces; the control shows
        /// ConvertTo of it times 0.001, so with a converter that leaves values unchanged the
        /// default shows as 500.
        /// </summary>
        private double lastGreenhouseGas = 500000.0;

        /// <summary>
        /// Total pumps related to WattNodes configuration. -1 means don't know. 
        /// </summary>
        private int totalPumps = -1;

        /// <summary>
        /// Pumps for speed to WattNodes configuration.
        /// </summary>
        private int variableSpeedPumps = -1;

        /// <summary>
        /// Current pump measurement mode of variable speed pumps (usually WattNode Mode).
        /// </summary>
        private PumpMeasureMode variableSpeedPumpsCurrent = PumpMeasureMode.PerPump;

        /// <summary>
        /// Indicate that the phases can be selected
        /// </summary>
        private bool phasesEnabled = true;


        /// <summary>
        /// Default constructor
        /// </summary>
        public ElectricityPanel()
        {
            InitializeComponent();
            PostInit();
        }

        /// <summary>
        /// Load configuration from the given context.
        /// </summary>
        /// <param name="context">The context to read configuration.</param>
        public void LoadFromContext(DeviceConfiguration context)
        {
            // Raised so that setting the checkboxes below does not record a user choice or run the
            // greenhouse enabling handler.
            preventUpdate++;
            try
            {
                // Must come first: UpdateGreenhouseGasFromLastValue below needs the unit manager's
                // converter.
                SetUnitManager(context.UnitManager);

                var selectedProduct = context.SelectedProduct;
                ElectricityAndPumpInfo pumpsInfo = selectedProduct.ElectricityAndPumpInfo;
                int maxPumps = selectedProduct.MaxPumps;

                this.wattNodeMeasureMode = context.ModbusConfiguration.PowerMeasureMode;
                this.phasesEnabled = selectedProduct.SupportFeatures(DeviceFeatures.CurrentOrVoltageInputs);
                this.variableSpeedEnabled = selectedProduct.SupportFeatures(DeviceFeatures.VariableSpeedMotors);

                totalPumps = pumpsInfo.Pumps;

                // The designer sets Minimum to 1; lowering it to 0 before assigning the stored
                // phase count keeps a stored 0 from being rejected as out of range.
                numericUpDownPhases.Minimum = 0M;
                numericUpDownPhases.Maximum = 3M;

                var volucalcConfig = context.VolucalcConfiguration;
                if (volucalcConfig != null)
                {
                    numericUpDownVoltage.Value = (decimal)volucalcConfig.AverageVoltage;
                    numericUpDownCost.SetValueRestrictedToRange(volucalcConfig.CostPerkWh);
                    // The checkbox shows delta wiring, so it is the inverse of IsWyeVoltage.
                    checkBoxDelta.Checked = !volucalcConfig.IsWyeVoltage;
                    // A null character means no symbol was saved, so the selection is cleared
                    // instead of showing it.
                    if (volucalcConfig.MoneySymbol != '\0')
                    {
                        comboBoxMonetarySymbol.Text = volucalcConfig.MoneySymbol.ToString();
                    }
                    else
                    {
                        comboBoxMonetarySymbol.SelectedIndex = -1;
                    }
                    // Remembered so UpdatePhaseMinimum can restore this count if the field is 0
                    // when its minimum goes back to 1.
                    originalPhase = volucalcConfig.PhaseCount;
                    numericUpDownPhases.Value = volucalcConfig.PhaseCount;
                    numericUpDownPowerFactor.Value = (decimal)volucalcConfig.PowerFactor;
                    
                    
                    // A null value means greenhouse reporting is off; lastGreenhouseGas then keeps
                    // its previous value, so re-checking the box shows a sensible number.
                    checkBoxGreenhouseGas.Checked = volucalcConfig.GreenhouseGasPerkWh != null;
                    var unitConvert = context.UnitManager.GreenhouseGasUnitConverter;
                    if (volucalcConfig.GreenhouseGasPerkWh != null)
                    {
                        lastGreenhouseGas = volucalcConfig.GreenhouseGasPerkWh.Value;
                    }
                    UpdateGreenhouseGasFromLastValue();
                }
                else
                {
                    // Without a volucalc configuration, phases come from the product's pump info
                    // and voltage, cost and power factor keep their current control values.
                    originalPhase = pumpsInfo.Phases;
                    numericUpDownPhases.Value = pumpsInfo.Phases;
                    checkBoxGreenhouseGas.Checked = false;
                }

                lastUserAllPhases = pumpsInfo.AllPhases;
                variableSpeedPumps = pumpsInfo.VariableSpeedPumps;
                variableSpeedPumpsCurrent = pumpsInfo.VariableSpeedPumpsCurrent;
                // Minimum first, because it can change the phase value that the enabling logic
                // reads.
                UpdatePhaseMinimum();
                UpdateElectricityControlsEnabling();
                UpdateGreenhouseGasEnabling();
            }
            finally
            {
                // In finally so the guard is released even if loading throws.
                preventUpdate--;
            }
        }

        /// <summary>
        /// Save this panel settings to the context.
        /// </summary>
        /// <param name="context">The context to save the settings.</param>
        /// <param name="wattNodeMeasureMode">Mode to set in the context.</param>
        /// <param name="targetModbusConfiguration">If non null, the configuration to updates from pumps infos.</param>
        public void SaveToContext(DeviceConfiguration context, PumpMeasureMode wattNodeMeasureMode, ModbusConfiguration targetModbusConfiguration)
        {
            var currentProduct = context.SelectedProduct;

            // Pump counts come from the fields set by LoadFromContext or SetPumps; the WattNode
            // mode comes from the parameter, not from the field.
            ElectricityAndPumpInfo newPumpInfo = new ElectricityAndPumpInfo()
            {
                AllPhases = checkBoxMeasureAllPhases.Checked,
                Phases = (int)numericUpDownPhases.Value,
                Pumps = this.totalPumps,
                VariableSpeedPumps = this.variableSpeedPumps,
                VariableSpeedPumpsCurrent = this.variableSpeedPumpsCurrent,
                WattNodeMeasures = wattNodeMeasureMode
            };
            
            // Products without variable-speed motor support always save zero variable-speed pumps.
            if (!currentProduct.SupportFeatures(DeviceFeatures.VariableSpeedMotors))
            {
                newPumpInfo.VariableSpeedPumps = 0;
            }
            currentProduct.ElectricityAndPumpInfo = newPumpInfo;

            // The Modbus pump count is updated only when the caller supplies a configuration.
            if(targetModbusConfiguration != null)
            {
                targetModbusConfiguration.PumpCount = newPumpInfo.Pumps;
            }

            var volucalcConfig = context.VolucalcConfiguration;
            if (volucalcConfig != null)
            {
                volucalcConfig.AverageVoltage = (double)numericUpDownVoltage.Value;
                volucalcConfig.CostPerkWh = (double)numericUpDownCost.Value;
                volucalcConfig.IsWyeVoltage = !checkBoxDelta.Checked;
                // Only the first character of the combo text is kept; empty text saves a null
                // character, which LoadFromContext reads back as no symbol.
                volucalcConfig.MoneySymbol = !string.IsNullOrEmpty(comboBoxMonetarySymbol.Text) ? comboBoxMonetarySymbol.Text[0] : '\0';
                volucalcConfig.PhaseCount = newPumpInfo.Phases;
                volucalcConfig.PowerFactor = (double)numericUpDownPowerFactor.Value;

                volucalcConfig.TotalPumps = newPumpInfo.Pumps;

                if (checkBoxGreenhouseGas.Checked)
                {
                    // Converts the displayed value back before storing; if no unit manager is set,
                    // the previous lastGreenhouseGas is saved.
                    SaveGreenhouseGasToLastValue();
                    volucalcConfig.GreenhouseGasPerkWh = lastGreenhouseGas;
                }
                else
                {
                    // Null is what LoadFromContext treats as the greenhouse option being off.
                    volucalcConfig.GreenhouseGasPerkWh = null;
                }
            }
        }

        /// <summary>
        /// Put the initial user focus after controls was filled with initial values/
        /// </summary>
        public void SetInitialFocus()
        {
            this.numericUpDownPhases.Focus();
        }

        /// <summary>
        /// Update internal settings
        /// </summary>
        /// <param name="totalPumps">New total pumps value.</param>
        /// <param name="variableSpeedPumps"> New variable speed pumps value.</param>
        /// <param name="variableSpeedPumpsCurrent">New current measure mode of variable speed pumps.</param>
        /// <param name="wattNodeMeasureMode">Indicate the new WattNode measure mode.</param>
        public void SetPumps(int totalPumps, int variableSpeedPumps, PumpMeasureMode variableSpeedPumpsCurrent, PumpMeasureMode wattNodeMeasureMode)
        {
            // Only updates fields; the controls are refreshed by the two calls below, in the same
            // order as LoadFromContext.
            this.totalPumps = totalPumps;
            this.variableSpeedPumps = variableSpeedPumps;
            this.variableSpeedPumpsCurrent = variableSpeedPumpsCurrent;
            this.wattNodeMeasureMode = wattNodeMeasureMode;

            UpdatePhaseMinimum();
            UpdateElectricityControlsEnabling();
        }

        /// <summary>
        /// Validate this panel's user configuration.
        /// </summary>
        /// <returns><c>true</c> if the configuration is valid, otherwise <c>false</c>.</returns>
        public bool ValidateConfiguration(bool displayMessage = true)
        {
            bool result = true;

            // The confirmation appears only when messages are allowed, exactly two phases are set
            // and power user mode is off; answering No refocuses the phase field and fails
            // validation, Yes passes.
            if (displayMessage && 
                this.numericUpDownPhases.Value == 2 &&
                !FormAppBase.ApplicationContext.IsCommandEnabled(CommandGroups.PowerUserMode) &&
                MessageBox.Show(this.ParentForm, TelveTiaResources.ConfirmTwoPhaseSelection, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
            {
                this.numericUpDownPhases.Focus();
                result = false;
            }

            return result;
        }

        
        /// <summary>
        /// Execute code after the components was built in constructor and initialized (skipped in design mode).
        /// </summary>
        private void PostInit()
        {
            // In the designer the label text is not captured, so unitLabelFormat stays null there.
            if (DesignMode)
            {
                return;
            }

            // Captured before any update overwrites the label text with a formatted unit.
            unitLabelFormat = labelGreenhouseGasUnit.Text;
        }

        private void SaveGreenhouseGasToLastValue()
        {
            if (unitManager != null)
            {
                GreenhouseGasUnitConverter converter = unitManager.GreenhouseGasUnitConverter;
                // Inverse of UpdateGreenhouseGasFromLastValue: a displayed 0.5 becomes 500 and is
                // then passed to ConvertFrom.
                lastGreenhouseGas = converter.ConvertFrom((double)(numericUpDownGreenhouseGas.Value * 1000M));
            }
        }

        private void SetUnitManager(UnitManager newUnitManager)
        {
            // Same reference does nothing, so handlers are never attached twice; null is accepted
            // and only detaches the old manager.
            if (!ReferenceEquals(newUnitManager, unitManager))
            {
                var oldUnitManager = unitManager;
                unitManager = newUnitManager;

                if (oldUnitManager != null)
                {
                    oldUnitManager.OnUnitChanging -= unitManager_OnUnitChanging;
                    oldUnitManager.OnUnitChanged -= unitManager_OnUnitChanged;
                }

                if (unitManager != null)
                {
                    unitManager.OnUnitChanging += unitManager_OnUnitChanging;
                    unitManager.OnUnitChanged += unitManager_OnUnitChanged;
                }
            }
        }

        private void unitManager_OnUnitChanged(object sender, EventArgs e)
        {
            // Units changed, update UI
            UpdateGreenhouseGasFromLastValue();
        }

        /// <summary>
        /// Runs before the unit switch, capturing the displayed value in the old unit;
        /// OnUnitChanged then redisplays it in the new unit.
        /// </summary>
        private void unitManager_OnUnitChanging(object sender, EventArgs e)
        {
            SaveGreenhouseGasToLastValue();
        }

        private void UpdateElectricityControlsEnabling()
        {
            // Local copy: the field holds product support, while this value may be further
            // switched off by the pump count check below.
            bool phasesEnabled = this.phasesEnabled;
            bool measureAllPhasesEnabled = false;
            bool measureAllPhasesChecked = false;
            int phases = (int)numericUpDownPhases.Value;

            if (phasesEnabled)
            {
                // Example: 3 pumps, 1 variable speed gives 1; unknown counts of -1 give -1.
                int pumpsWithWattNodes = Math.Min(totalPumps, variableSpeedPumps);
                // Four or more such pumps with WattNode mode None disable phase selection.
                if (pumpsWithWattNodes >= 4 && wattNodeMeasureMode == PumpMeasureMode.None)
                {
                    phasesEnabled = false;
                }
                // With zero or unknown pumps the all-phases checkbox stays disabled and unchecked.
                if (totalPumps > 0)
                {
                    int variableSpeedPumpsEffective;
                    // PerPump counts each variable-speed pump, Global counts one, None or any
                    // other mode counts none.
                    switch (variableSpeedPumpsCurrent)
                    {
                        case PumpMeasureMode.PerPump:
                            variableSpeedPumpsEffective = pumpsWithWattNodes;
                            break;

                        case PumpMeasureMode.Global:
                            variableSpeedPumpsEffective = 1;
                            break;

                        default:
                        case PumpMeasureMode.None:
                            variableSpeedPumpsEffective = 0;
                            break;
                    }

                    // Example: 2 pumps, 0 variable speed, phases 2 gives excess 2 and total 0 + 2
                    // × 2 = 4, so the checkbox can be enabled; with 3 pumps, 1 variable speed
                    // PerPump, excess is 3 and total 7, so it cannot.
                    int excessPumpCount = totalPumps - pumpsWithWattNodes + variableSpeedPumpsEffective;
                    int totalWattNodes = pumpsWithWattNodes + (excessPumpCount * phases);

                    bool enableMultiPhaseCheckbox = 
                        wattNodeMeasureMode == PumpMeasureMode.None &&
                        excessPumpCount > 0 &&
                        totalWattNodes <= 4;

                    // Zero phases leaves it disabled and unchecked; one phase checks it without
                    // letting the user change it; more phases let the user choose and show their
                    // last choice.
                    switch (phases)
                    {
                        case 0:
                            break;

                        case 1:
                            measureAllPhasesChecked = enableMultiPhaseCheckbox;
                            break;

                        default:
                            measureAllPhasesEnabled = enableMultiPhaseCheckbox;
                            measureAllPhasesChecked = lastUserAllPhases;
                            break;
                    }
                }
            }

            numericUpDownPhases.Enabled = phasesEnabled;
            labelPhases.Enabled = phasesEnabled;
            checkBoxMeasureAllPhases.Enabled = measureAllPhasesEnabled;
            // Guarded so this programmatic check does not overwrite lastUserAllPhases.
            ++preventUpdate;
            try
            {
                checkBoxMeasureAllPhases.Checked = measureAllPhasesChecked;
            }
            finally
            {
                --preventUpdate;
            }

            // Voltage, power factor, cost and money symbol need at least one selectable phase; the
            // greenhouse controls are handled separately.
            bool electricityConfigEnabled = phasesEnabled && phases > 0;

            labelVoltage.Enabled = electricityConfigEnabled;
            numericUpDownVoltage.Enabled = electricityConfigEnabled;
            labelVoltageUnit.Enabled = electricityConfigEnabled;
            checkBoxDelta.Enabled = electricityConfigEnabled;
            labelPowerFactor.Enabled = electricityConfigEnabled;
            numericUpDownPowerFactor.Enabled = electricityConfigEnabled;
            labelCost.Enabled = electricityConfigEnabled;
            numericUpDownCost.Enabled = electricityConfigEnabled;
            comboBoxMonetarySymbol.Enabled = electricityConfigEnabled;
        }

        private void UpdateGreenhouseGasEnabling()
        {
            bool greenhouseEnabled = checkBoxGreenhouseGas.Checked;

            numericUpDownGreenhouseGas.Enabled = greenhouseEnabled;
            labelGreenhouseGasUnit.Enabled = greenhouseEnabled;
        }

        private void UpdateGreenhouseGasFromLastValue()
        {
            if (unitManager != null)
            {
                GreenhouseGasUnitConverter converter = unitManager.GreenhouseGasUnitConverter;
                // Clamped to the control's Minimum and Maximum because assigning an out-of-range
                // Value is rejected by NumericUpDown.
                decimal newGreenhouseGas = 0.001M * (decimal)converter.ConvertTo(lastGreenhouseGas);
                if (newGreenhouseGas < numericUpDownGreenhouseGas.Minimum)
                {
                    newGreenhouseGas = numericUpDownGreenhouseGas.Minimum;
                }
                else if (newGreenhouseGas > numericUpDownGreenhouseGas.Maximum)
                {
                    newGreenhouseGas = numericUpDownGreenhouseGas.Maximum;
                }
                numericUpDownGreenhouseGas.Value = newGreenhouseGas;
                labelGreenhouseGasUnit.Text = string.Format(unitLabelFormat, converter.UnitSymbol);
            }
        }

        private void UpdatePhaseMinimum()
        {
            // When every pump is variable speed (including both counts unknown, -1 ≥ -1), zero
            // phases is allowed.
            if (variableSpeedPumps >= this.totalPumps)
            {
                this.numericUpDownPhases.Minimum = 0;
            }
            else
            {
                // Restored before raising Minimum, since raising it above the value would move the
                // value to 1; if originalPhase is itself 0 that still happens.
                if (this.numericUpDownPhases.Value == 0)
                {
                    this.numericUpDownPhases.Value = this.originalPhase;
                }
                this.numericUpDownPhases.Minimum = 1;
            }
        }

        /// <summary>
        /// Also fires for programmatic changes, including those made during LoadFromContext.
        /// </summary>
        private void numericUpDownPhases_ValueChanged(object sender, EventArgs e)
        {
            UpdateElectricityControlsEnabling();
        }

        private void checkBoxMeasureAllPhases_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0)
            {
                // Only user-driven changes are remembered.
                this.lastUserAllPhases = this.checkBoxMeasureAllPhases.Checked;
            }
        }

        private void checkBoxGreenhouseGas_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while loading; LoadFromContext calls UpdateGreenhouseGasEnabling itself
            // afterwards.
            if (this.preventUpdate == 0)
            {
                UpdateGreenhouseGasEnabling();
            }
        }

        /// <summary>
        /// Class use to represent a item element in pumps speed sub system combobox.
        /// </summary>
        private class PumpSpeedItem
        {
            /// <summary>
            /// Get the number of variable speed pumps for this item.
            /// </summary>
            public int VariableSpeedPumps { get; private set; }

            /// <summary>
            /// Get item name (used in <see cref="ToString()"/> method.
            /// </summary>
            public string Name { get; private set; }

            /// <summary>
            /// Keeps the count with a display name; ToString returns the name so a ComboBox shows
            /// it.
            /// </summary>
            public PumpSpeedItem(int variableSpeedPumps, string name)
            {
                this.Name = name;
                this.VariableSpeedPumps = variableSpeedPumps;
            }

            /// <summary>
            /// Get the item name.
            /// </summary>
            /// <returns>The item name.</returns>
            public override string ToString()
            {
                return this.Name;
            }
        }

        /// <summary>
        /// Executes code that should occur immediately before <see cref="UserControl.Dispose"/> is called.
        /// The code should break reference relationships that might otherwise keep the control
        /// from being collected.
        /// </summary>
        private void PreDispose()
        {
            // Detaching the handlers keeps the unit manager from holding a reference to this
            // panel.
            SetUnitManager(null);
        }


        #region Visual Studio Designer Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are detached only on explicit disposal, not from the finalizer path.
                PreDispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, layout and the four monetary symbol items come from resources; the phase field
        /// starts at 1 within 1 to 3 until LoadFromContext widens it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElectricityPanel));
            this.groupBoxElectricity = new System.Windows.Forms.GroupBox();
            this.labelGreenhouseGasUnit = new System.Windows.Forms.Label();
            this.checkBoxGreenhouseGas = new System.Windows.Forms.CheckBox();
            this.checkBoxMeasureAllPhases = new System.Windows.Forms.CheckBox();
            this.comboBoxMonetarySymbol = new System.Windows.Forms.ComboBox();
            this.checkBoxDelta = new System.Windows.Forms.CheckBox();
            this.numericUpDownPhases = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelPhases = new System.Windows.Forms.Label();
            this.labelPowerFactor = new System.Windows.Forms.Label();
            this.labelCost = new System.Windows.Forms.Label();
            this.labelVoltageUnit = new System.Windows.Forms.Label();
            this.labelVoltage = new System.Windows.Forms.Label();
            this.numericUpDownGreenhouseGas = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownCost = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownPowerFactor = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownVoltage = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.groupBoxElectricity.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPhases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGreenhouseGas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVoltage)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxElectricity
            // 
            resources.ApplyResources(this.groupBoxElectricity, "groupBoxElectricity");
            this.groupBoxElectricity.Controls.Add(this.labelGreenhouseGasUnit);
            this.groupBoxElectricity.Controls.Add(this.checkBoxGreenhouseGas);
            this.groupBoxElectricity.Controls.Add(this.checkBoxMeasureAllPhases);
            this.groupBoxElectricity.Controls.Add(this.comboBoxMonetarySymbol);
            this.groupBoxElectricity.Controls.Add(this.checkBoxDelta);
            this.groupBoxElectricity.Controls.Add(this.numericUpDownPhases);
            this.groupBoxElectricity.Controls.Add(this.labelPhases);
            this.groupBoxElectricity.Controls.Add(this.labelPowerFactor);
            this.groupBoxElectricity.Controls.Add(this.labelCost);
            this.groupBoxElectricity.Controls.Add(this.labelVoltageUnit);
            this.groupBoxElectricity.Controls.Add(this.labelVoltage);
            this.groupBoxElectricity.Controls.Add(this.numericUpDownGreenhouseGas);
            this.groupBoxElectricity.Controls.Add(this.numericUpDownCost);
            this.groupBoxElectricity.Controls.Add(this.numericUpDownPowerFactor);
            this.groupBoxElectricity.Controls.Add(this.numericUpDownVoltage);
            this.groupBoxElectricity.Name = "groupBoxElectricity";
            this.groupBoxElectricity.TabStop = false;
            // 
            // labelGreenhouseGasUnit
            // 
            resources.ApplyResources(this.labelGreenhouseGasUnit, "labelGreenhouseGasUnit");
            this.labelGreenhouseGasUnit.Name = "labelGreenhouseGasUnit";
            // 
            // checkBoxGreenhouseGas
            // 
            resources.ApplyResources(this.checkBoxGreenhouseGas, "checkBoxGreenhouseGas");
            this.checkBoxGreenhouseGas.Name = "checkBoxGreenhouseGas";
            this.checkBoxGreenhouseGas.UseVisualStyleBackColor = true;
            this.checkBoxGreenhouseGas.CheckedChanged += new System.EventHandler(this.checkBoxGreenhouseGas_CheckedChanged);
            // 
            // checkBoxMeasureAllPhases
            // 
            resources.ApplyResources(this.checkBoxMeasureAllPhases, "checkBoxMeasureAllPhases");
            this.checkBoxMeasureAllPhases.Name = "checkBoxMeasureAllPhases";
            this.checkBoxMeasureAllPhases.UseVisualStyleBackColor = true;
            this.checkBoxMeasureAllPhases.CheckedChanged += new System.EventHandler(this.checkBoxMeasureAllPhases_CheckedChanged);
            // 
            // comboBoxMonetarySymbol
            // 
            resources.ApplyResources(this.comboBoxMonetarySymbol, "comboBoxMonetarySymbol");
            this.comboBoxMonetarySymbol.FormattingEnabled = true;
            this.comboBoxMonetarySymbol.Items.AddRange(new object[] {
            resources.GetString("comboBoxMonetarySymbol.Items"),
            resources.GetString("comboBoxMonetarySymbol.Items1"),
            resources.GetString("comboBoxMonetarySymbol.Items2"),
            resources.GetString("comboBoxMonetarySymbol.Items3")});
            this.comboBoxMonetarySymbol.Name = "comboBoxMonetarySymbol";
            // 
            // checkBoxDelta
            // 
            resources.ApplyResources(this.checkBoxDelta, "checkBoxDelta");
            this.checkBoxDelta.Name = "checkBoxDelta";
            this.checkBoxDelta.UseVisualStyleBackColor = true;
            // 
            // numericUpDownPhases
            // 
            resources.ApplyResources(this.numericUpDownPhases, "numericUpDownPhases");
            this.numericUpDownPhases.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownPhases.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPhases.Name = "numericUpDownPhases";
            this.numericUpDownPhases.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPhases.ValueChanged += new System.EventHandler(this.numericUpDownPhases_ValueChanged);
            // 
            // labelPhases
            // 
            resources.ApplyResources(this.labelPhases, "labelPhases");
            this.labelPhases.Name = "labelPhases";
            // 
            // labelPowerFactor
            // 
            resources.ApplyResources(this.labelPowerFactor, "labelPowerFactor");
            this.labelPowerFactor.Name = "labelPowerFactor";
            // 
            // labelCost
            // 
            resources.ApplyResources(this.labelCost, "labelCost");
            this.labelCost.Name = "labelCost";
            // 
            // labelVoltageUnit
            // 
            resources.ApplyResources(this.labelVoltageUnit, "labelVoltageUnit");
            this.labelVoltageUnit.Name = "labelVoltageUnit";
            // 
            // labelVoltage
            // 
            resources.ApplyResources(this.labelVoltage, "labelVoltage");
            this.labelVoltage.Name = "labelVoltage";
            // 
            // numericUpDownGreenhouseGas
            // 
            resources.ApplyResources(this.numericUpDownGreenhouseGas, "numericUpDownGreenhouseGas");
            this.numericUpDownGreenhouseGas.DecimalPlaces = 3;
            this.numericUpDownGreenhouseGas.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownGreenhouseGas.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownGreenhouseGas.Name = "numericUpDownGreenhouseGas";
            this.numericUpDownGreenhouseGas.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            // 
            // numericUpDownCost
            // 
            resources.ApplyResources(this.numericUpDownCost, "numericUpDownCost");
            this.numericUpDownCost.DecimalPlaces = 3;
            this.numericUpDownCost.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownCost.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownCost.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownCost.Name = "numericUpDownCost";
            this.numericUpDownCost.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // numericUpDownPowerFactor
            // 
            resources.ApplyResources(this.numericUpDownPowerFactor, "numericUpDownPowerFactor");
            this.numericUpDownPowerFactor.DecimalPlaces = 3;
            this.numericUpDownPowerFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownPowerFactor.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPowerFactor.Name = "numericUpDownPowerFactor";
            this.numericUpDownPowerFactor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownVoltage
            // 
            resources.ApplyResources(this.numericUpDownVoltage, "numericUpDownVoltage");
            this.numericUpDownVoltage.DecimalPlaces = 1;
            this.numericUpDownVoltage.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownVoltage.Name = "numericUpDownVoltage";
            this.numericUpDownVoltage.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            // 
            // ElectricityPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxElectricity);
            this.Name = "ElectricityPanel";
            this.groupBoxElectricity.ResumeLayout(false);
            this.groupBoxElectricity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPhases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGreenhouseGas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVoltage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Null unless the designer adds components; Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxElectricity;
        private NumericUpDownWithNumPad numericUpDownPhases;
        private System.Windows.Forms.Label labelPhases;
        private System.Windows.Forms.ComboBox comboBoxMonetarySymbol;
        private System.Windows.Forms.CheckBox checkBoxDelta;
        private System.Windows.Forms.Label labelPowerFactor;
        private System.Windows.Forms.Label labelCost;
        private System.Windows.Forms.Label labelVoltage;
        private NumericUpDownWithNumPad numericUpDownCost;
        private NumericUpDownWithNumPad numericUpDownPowerFactor;
        private NumericUpDownWithNumPad numericUpDownVoltage;
        private System.Windows.Forms.Label labelVoltageUnit;
        private System.Windows.Forms.CheckBox checkBoxMeasureAllPhases;
        private NumericUpDownWithNumPad numericUpDownGreenhouseGas;
        private System.Windows.Forms.Label labelGreenhouseGasUnit;
        private System.Windows.Forms.CheckBox checkBoxGreenhouseGas;
    }
}
