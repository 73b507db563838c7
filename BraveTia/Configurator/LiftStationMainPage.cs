/*
 * Wizard page on which the user picks the station's main flow algorithm and sets up pumps and
 * electricity through two child panels. Each algorithm's radio button has a RadioButtonInfo entry
 * that decides, from the pump counts and the product, whether the button is enabled, and whether
 * the uses-specified-capacities check box is forced or left to the user. SetActive loads
 * everything from the shared DeviceConfiguration, WizardNext runs the checks, and Leave writes the
 * algorithm, its option and the Modbus settings back. The preventUpdate counter keeps
 * CheckedChanged handlers from acting while the page itself changes controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.Common.Commands;
using BriraRa.Common.Context;
using BriraRa.Common.WinForms;
using BriraRa.DevicesConfigurator.TelveTia.Wizard;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using Wizard.UI;

namespace BriraRa.BraveTia.Configurator
{
    public partial class LiftStationMainPage : InternalWizardPage
    {

        #region "Fields"
        readonly DeviceConfiguration configuration;

        /// <summary>
        /// One row of the rules for an algorithm: the pump kinds it accepts, whether it needs any
        /// pump, and usesPumpsCapacities, where true or false forces the capacities check box to
        /// that value and null lets the user choose.
        /// </summary>
        private class RadioButtonInfo
        { 
            public RadioButton radioButton;
            public FlowAlgorithm algorithm;
            public bool validForFixedSpeed;
            public bool validForVariableSpeed;
            public bool requiresPumps;
            public bool? usesPumpsCapacities;
        }

        /// <summary>
        /// Built by PostInit, so it stays null when the page is made in design mode.
        /// </summary>
        RadioButtonInfo[] radioButtonsInfo;

        /// <summary>
        /// The user's last choice in the capacities check box, restored when switching back to an
        /// algorithm with options; null means there is nothing to restore. Cleared after each
        /// commit.
        /// </summary>
        bool? lastUsesSpecifiedPumpsCapacities;

        /// <summary>
        /// A counter rather than a flag, so a nested update (SetActive reaching
        /// UpdateFlowAlgorithmOptions through LoadFromContext) does not lift the suppression early.
        /// </summary>
        int preventUpdate; 
        #endregion

        public LiftStationMainPage(IWizardConfigurationModel model)
        {
            InitializeComponent();
            this.configuration = model.Configuration;
            if  (!DesignMode)  {
                PostInit();
            }
        }

        private RadioButtonInfo[] CreateRadioButtonsInfo()
        {
            return new[] {
                new RadioButtonInfo {
                    // Each algorithm appears once in this table, so FindRadioButtonInfo's first
                    // match is the only one.
                    algorithm = FlowAlgorithm.CombinationsFlow,
                    radioButton = this.radioButtonCombinationFlows,
                    validForFixedSpeed = true,
                    validForVariableSpeed = false,
                    requiresPumps = true,
                    usesPumpsCapacities = true
                },
                new RadioButtonInfo {
                    algorithm = FlowAlgorithm.External,
                    radioButton = this.radioButtonExternalFlow,
                    validForFixedSpeed = true,
                    validForVariableSpeed = true,
                    requiresPumps = false,
                    usesPumpsCapacities = false
                },
                new RadioButtonInfo {
                    algorithm = FlowAlgorithm.None,
                    radioButton = this.radioButtonNone,
                    validForFixedSpeed = true,
                    validForVariableSpeed = true,
                    requiresPumps = false,
                    usesPumpsCapacities = false
                },
                new RadioButtonInfo {
                    algorithm = FlowAlgorithm.PumpCurves,
                    radioButton = this.radioButtonPumpsCurves,
                    validForFixedSpeed = true,
                    validForVariableSpeed = true,
                    requiresPumps = true,
                    usesPumpsCapacities = false
                },
               new RadioButtonInfo {
                    algorithm = FlowAlgorithm.Volumetric,
                    radioButton = this.radioButtonVolumetricFlow,
                    validForFixedSpeed = true,
                    validForVariableSpeed = false,
                    requiresPumps = true,
                    usesPumpsCapacities = null
                },
                new RadioButtonInfo {
                    algorithm = FlowAlgorithm.VolumetricWithLevel,
                    radioButton = this.radioButtonVolumetricWithLevel,
                    validForFixedSpeed = true,
                    validForVariableSpeed = false,
                    requiresPumps = true,
                    usesPumpsCapacities = null
                }
            }; 
        }

        private RadioButtonInfo FindRadioButtonInfo(FlowAlgorithm algorithm)
        {
            foreach (RadioButtonInfo info in radioButtonsInfo)  {
                if  (info.algorithm == algorithm)  {
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        /// A checked but disabled button counts as no selection, so ValidateAlgorithm refuses it
        /// and Leave keeps the stored MainAlgorithm.
        /// </summary>
        private FlowAlgorithm? FindSelectedAlgorithm()
        {
            foreach (RadioButtonInfo info in radioButtonsInfo)  {
                if  (info.radioButton.Checked)  {
                    if  (!info.radioButton.Enabled)  {
                        break;
                    }

                    return info.algorithm;
                }
            }

            return null;
        }

        private void LoadFromContext()
        {
            AbstractDevicesFeatures product = configuration.SelectedProduct;
            VolucalcConfiguration volucalcConfiguration = configuration.VolucalcConfiguration;

            // Pumps are loaded first because UpdateAvailableAlgorithms reads the pump counts from
            // pumpsPanel, and the button to check is chosen only after the buttons are enabled or
            // disabled.
            pumpsPanel.LoadFromContext(configuration);

            UpdateAvailableAlgorithms();
            // A missing VolucalcConfiguration selects None.
            SelectAlgorithm(product, volucalcConfiguration?.MainAlgorithm ?? FlowAlgorithm.None);

            electricityPanel.LoadFromContext(configuration);

            UpdateFlowAlgorithmOptions(true);
        }

        private void CommitAlgorithmOptions()
        {
            FlowAlgorithmOptions options = configuration.VolucalcConfiguration.AlgorithmOptions;

            bool allOptionsVisible = true;
            
            // Only the UsesSpecifiedCapacities bit changes; other option bits keep their stored
            // values. The bit is set only when the box is enabled, so an algorithm that forces the
            // box checked, such as CombinationsFlow, still gets the bit cleared.
            if (checkBoxUsesSpecifiedPumpsCapacities.Enabled && checkBoxUsesSpecifiedPumpsCapacities.Checked)  {
                options |= FlowAlgorithmOptions.UsesSpecifiedCapacities;
                allOptionsVisible = false;
            }
            
            if (allOptionsVisible) {
                options &= ~FlowAlgorithmOptions.UsesSpecifiedCapacities;
            }

            configuration.VolucalcConfiguration.AlgorithmOptions = options;
            lastUsesSpecifiedPumpsCapacities = null;
        }

        private void PostInit()
        {
            radioButtonsInfo = CreateRadioButtonsInfo();
        }

        private void SelectAlgorithm(AbstractDevicesFeatures product, FlowAlgorithm algorithmToSelect)
        {
            // Tries the requested algorithm, then the product's default, at most twice; if neither
            // has an enabled button, nothing is checked here and the previous state stays.
            if  (!product.IsFlowAlgorithmSupported(algorithmToSelect))  {
                algorithmToSelect = product.DefaultFlowAlgorithm;
            }

            for (;;)  {
                RadioButtonInfo radioButtonInfo= FindRadioButtonInfo(algorithmToSelect);
                if  (radioButtonInfo != null  &&  radioButtonInfo.radioButton.Enabled)  {
                    radioButtonInfo.radioButton.Checked = true;
                    break;
                }

                if  (algorithmToSelect == product.DefaultFlowAlgorithm) {
                    break;
                }

                algorithmToSelect = product.DefaultFlowAlgorithm;
            }
        }

        private void UpdateAvailableAlgorithms()
        {
            AbstractDevicesFeatures product = configuration.SelectedProduct;
            int totalPumps = this.pumpsPanel.TotalPumps;
            int totalVariableSpeedPumps = this.pumpsPanel.ActualVariableSpeedPumps;
            // Fixed-speed pumps are the total less the variable-speed pumps the panel reports as
            // actual.
            int totalFixedSpeedPumps = totalPumps - totalVariableSpeedPumps;

            foreach (RadioButtonInfo info in radioButtonsInfo) {
                bool enabled = true;
                // The first rule that fails disables the button. Example: 3 pumps with 1 variable
                // speed gives 2 fixed and 1 variable, so CombinationsFlow, Volumetric and
                // VolumetricWithLevel are disabled as not valid for variable speed, while
                // External, None and PumpCurves stay enabled if the product supports them.
                if (info.requiresPumps  &&  totalPumps == 0) {
                    enabled = false;
                }
                else if  (!info.validForFixedSpeed  &&  totalFixedSpeedPumps > 0)  {
                    enabled = false;
                } 
                else if (!info.validForVariableSpeed && totalVariableSpeedPumps > 0) {
                    enabled = false;
                } 
                else if (!product.IsFlowAlgorithmSupported(info.algorithm)) {
                    enabled = false;
                }

                info.radioButton.Enabled = enabled;
            }
        }

        private void UpdateElectricityPanel()
        {
            // A missing current measure mode is passed as the enum's default value.
            electricityPanel.SetPumps(this.pumpsPanel.TotalPumps, this.pumpsPanel.VariableSpeedPumps, 
                                      this.pumpsPanel.PumpCurrentMeasureMode ?? default(PumpMeasureMode), this.pumpsPanel.WattNodeMeasureMode);
        }

        private void UpdateFlowAlgorithmOptions(bool loading = false)
        {
            // Raised so the check box's CheckedChanged, fired by setting Checked below, does not
            // overwrite the remembered user choice.
            this.preventUpdate++;
            try {
                bool visible = false;

                FlowAlgorithm? algorithm = FindSelectedAlgorithm();
                // With no usable selection, the entry for default(FlowAlgorithm) decides the
                // options.
                RadioButtonInfo info = FindRadioButtonInfo(algorithm ?? default(FlowAlgorithm));
                bool hasOptions = info.usesPumpsCapacities == null;
                checkBoxUsesSpecifiedPumpsCapacities.Enabled = hasOptions;
                if  (hasOptions) {
                    visible = true;

                    // On load the remembered choice comes from the stored option bit; afterwards
                    // it is what the user last ticked.
                    if  (loading)  {
                        lastUsesSpecifiedPumpsCapacities = configuration.VolucalcConfiguration.HasAlgorithmOption(FlowAlgorithmOptions.UsesSpecifiedCapacities);
                    }

                    if (lastUsesSpecifiedPumpsCapacities != null)  {
                        checkBoxUsesSpecifiedPumpsCapacities.Checked = lastUsesSpecifiedPumpsCapacities.Value;
                    }
                } else {
                    // A forced value: the disabled box shows the algorithm's fixed use of pump
                    // capacities.
                    checkBoxUsesSpecifiedPumpsCapacities.Checked = info.usesPumpsCapacities.Value;
                }

                groupBoxExtraOptions.Enabled = visible;
            } finally {
                preventUpdate--;
            }
        }

        #region "Validations"
        private bool ValidateAlgorithm()
        {
            if  (FindSelectedAlgorithm() == null)  {
                MessageBox.Show(ParentForm, TelveTiaResources.MustSelectFlowAlgorithm, Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private bool ValidatePumpsCurrent()
        {
            int totalPumps = this.pumpsPanel.TotalPumps;
            int actualVariableSpeedPumps = this.pumpsPanel.ActualVariableSpeedPumps;
            PumpMeasureMode? measureMode = this.pumpsPanel.PumpCurrentMeasureMode;

            // No measure mode is an error only with variable-speed pumps; otherwise it is treated
            // as None.
            if  (measureMode == null)  {
                if  (actualVariableSpeedPumps > 0)  {
                    MessageBox.Show(ParentForm, TelveTiaResources.MustSelectCurrentMeasureMode, Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                measureMode = PumpMeasureMode.None;
            }

            // Confirmation is asked only for exactly 4 pumps with a measure mode set and a mix of
            // variable- and fixed-speed pumps, e.g. 4 pumps with 2 variable; Cancel keeps the user
            // on the page.
            if  (totalPumps == 4  &&  (measureMode != PumpMeasureMode.None)  &&  actualVariableSpeedPumps > 0  &&
                 actualVariableSpeedPumps != totalPumps)  
            {
                if  (MessageBox.Show(this.ParentForm, TelveTiaResources.ConfirmPartialConsumption, Application.ProductName, 
                                     MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) 
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region "Events"
        private void LiftStationMainPage_SetActive(object sender, CancelEventArgs e)
        {
            // Suppressing updates while loading stops the radio buttons' CheckedChanged from
            // running UpdateFlowAlgorithmOptions before LoadFromContext calls it with loading set,
            // which reads the stored option.
            this.preventUpdate ++;
            try {
                BannerImage = configuration.BannerImage;
                LoadFromContext();
            } finally {
                this.preventUpdate --;
            }
        }

        private void LiftStationMainPage_Leave(object sender, EventArgs e)
        {
            // The algorithm and its option are written only for a usable selection; otherwise the
            // stored ones stay.
            FlowAlgorithm? algorithm = FindSelectedAlgorithm();
            if  (algorithm != null)  {
                configuration.VolucalcConfiguration.MainAlgorithm = algorithm.Value;
                CommitAlgorithmOptions();
            }
            
            // Both panels write into one clone, which replaces the stored Modbus settings only
            // after both are done.
            ModbusConfiguration modbusConfiguration = configuration.ModbusConfiguration.Clone();
            electricityPanel.SaveToContext(configuration, this.pumpsPanel.WattNodeMeasureMode, modbusConfiguration);
            pumpsPanel.SaveToContext(configuration, modbusConfiguration);
            configuration.ModbusConfiguration = modbusConfiguration;
        }

        private void LiftStationMainPage_WizardNext(object sender, WizardPageEventArgs e)
        {
            // Checks run in this order and stop at the first failure, so later checks do not run.
            if  (!ValidatePumpsCurrent()  ||  !ValidateAlgorithm()  ||  !electricityPanel.ValidateConfiguration(true)) {
                e.Cancel = true;
                return;
            }

        }

        private void pumpsPanel_PumpCountChanged(object sender, EventArgs e)
        {
            // Pump changes re-evaluate which buttons are enabled; a checked button that becomes
            // disabled then reads as no selection.
            UpdateAvailableAlgorithms();
            UpdateElectricityPanel();
        }

        private void pumpsPanel_PumpsCurrentModeChanged(object sender, EventArgs e)
        {
            UpdateElectricityPanel();
        }

        /// <summary>
        /// Each radio button handler updates the options only for user changes, not while the page
        /// loads or updates itself.
        /// </summary>
        private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
        {
            if (this.preventUpdate == 0) {
                UpdateFlowAlgorithmOptions();
            }
        }

        private void radioButtonExternalFlow_CheckedChanged(object sender, EventArgs e)
        {
            if  (this.preventUpdate == 0)  {
                UpdateFlowAlgorithmOptions();
            }
        }

        private void radioButtonCombinationFlows_CheckedChanged(object sender, EventArgs e)
        {
            if  (this.preventUpdate == 0)  {
                UpdateFlowAlgorithmOptions();
            }
        }

        private void radioButtonPumpsCurves_CheckedChanged(object sender, EventArgs e)
        {
            if  (this.preventUpdate == 0)  {
                UpdateFlowAlgorithmOptions();
            }
        }

        private void radioButtonVolumetricFlow_CheckedChanged(object sender, EventArgs e)
        {
            if  (this.preventUpdate == 0)  {
                UpdateFlowAlgorithmOptions();
            }
        }

        private void radioButtonVolumetricWithLevel_CheckedChanged(object sender, EventArgs e)
        {
            if  (this.preventUpdate == 0)  {
                UpdateFlowAlgorithmOptions();
            }
        }

        private void checkBoxUsesSpecifiedPumpsCapacities_CheckedChanged(object sender, EventArgs e)
        {
            if  (this.preventUpdate == 0)  {
                // Only user clicks are remembered, not values the page sets itself.
                this.lastUsesSpecifiedPumpsCapacities = this.checkBoxUsesSpecifiedPumpsCapacities.Checked;
            }
        }

        #endregion

    }
}
