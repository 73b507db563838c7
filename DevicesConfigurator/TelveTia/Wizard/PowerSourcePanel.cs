/*
 * Lets the user pick one power source for the selected product and writes it back to the
 * configuration. LoadFromContext reads the product's supported set, enables only the radio buttons
 * that have a supported variant, and restores the stored choice. After that, the change handlers
 * of the radio buttons and the lithium check box keep powerSource in step with the controls. For
 * the two choices that come in a standard and a lithium form, UpdateLithiumPowerSourceState picks
 * the variant and enables the check box only when both forms are supported. ValidatePowerSource
 * rejects a missing or unsupported choice, and SaveToContext never writes None.
 */
using BriraRa.BraveTia.Configurator;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;
using System;
using System.Windows.Forms;

namespace BriraRa.DevicesConfigurator.TelveTia.Wizard
{
    public partial class PowerSourcePanel : UserControl
    {
        /// <summary>
        /// The current choice; None means nothing is selected.
        /// </summary>
        PowerSources powerSource;
        /// <summary>
        /// The product's supported flags; None means the product offers no choice, so selection is
        /// cleared and validation always passes.
        /// </summary>
        PowerSources supportedPowerSource;

        public PowerSourcePanel()
        {
            InitializeComponent();
        }

        public void LoadFromContext(DeviceConfiguration context)
        {
            AbstractDevicesFeatures products = context.SelectedProduct;

            // This must be set before SelectRadioButton runs, because its branches and the lithium
            // logic read it.
            supportedPowerSource = products.SupportedPowerSources;
            SelectRadioButton(products.SelectedPowerSource);
            UpdatePowerSourcesEnabling();
        }

        public void SaveToContext(DeviceConfiguration context)
        {
            if (powerSource != PowerSources.None)
            {
                context.SelectedProduct.SelectedPowerSource = powerSource;
            }
        }

        public bool ValidatePowerSource()
        {
            if (supportedPowerSource == PowerSources.None)
            {
                return true;
            }

            // A restored choice that falls outside the supported set also fails here, not only a
            // missing one.
            if (powerSource == PowerSources.None || !SupportPowerSources(powerSource))
            {
                MessageBox.Show(ParentForm, TelveTiaResources.MustSelectPowerSource,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // With AutoCheck on, focusing a radio button from code can check it; turning it
                // off around Focus moves focus to the first option without selecting it.
                radioButtonACAdapter.AutoCheck = false;
                radioButtonACAdapter.Focus();
                radioButtonACAdapter.AutoCheck = true;
                return false;
            }

            return true;
        }

        private void SelectRadioButton(PowerSources? newPowerSource)
        {
            // The box is disabled first, and only UpdateLithiumPowerSourceState enables it again;
            // the end of this method clears any tick left on a disabled box.
            checkBoxLithiumBattery.Enabled = false;

            if (newPowerSource != null && supportedPowerSource != PowerSources.None)
            {
                powerSource = newPowerSource.Value;

                switch (powerSource)
                {
                    case PowerSources.ACAdaptor:
                        // Setting Checked raises that button's CheckedChanged handler, which also
                        // updates powerSource.
                        radioButtonACAdapter.Checked = true;
                        break;

                    case PowerSources.ACWithBatteryBackup:
                        radioButtonACWithBatteryBackup.Checked = true;
                        UpdateLithiumPowerSourceState(PowerSources.ACWithBatteryBackup, PowerSources.ACWithLithiumBatteryBackup);
                        break;

                    case PowerSources.ACWithLithiumBatteryBackup:
                        // The lithium cases tick the box before falling through, so
                        // UpdateLithiumPowerSourceState reads isLithium as true and keeps the
                        // lithium variant when both forms are offered.
                        checkBoxLithiumBattery.Checked = true;
                        goto case PowerSources.ACWithBatteryBackup;

                    case PowerSources.ExternalBattery:
                        radioButtonExternalBatteries.Checked = true;
                        UpdateLithiumPowerSourceState(PowerSources.ExternalBattery, PowerSources.ExternalLithiumBattery);
                        break;

                    case PowerSources.ExternalLithiumBattery:
                        checkBoxLithiumBattery.Checked = true;
                        goto case PowerSources.ExternalBattery;

                    case PowerSources.InternalBatteries:
                        radioButtonInternalBatteries.Checked = true;
                        break;
                }
            }
            else
            {
                // A null stored source, or a product with no choices, leaves every option
                // unchecked.
                radioButtonACAdapter.Checked = false;
                radioButtonACWithBatteryBackup.Checked = false;
                radioButtonExternalBatteries.Checked = false;
                radioButtonInternalBatteries.Checked = false;

                powerSource = PowerSources.None;
            }

            if (!checkBoxLithiumBattery.Enabled)
            {
                checkBoxLithiumBattery.Checked = false;
            }
        }

        private bool SupportPowerSources(PowerSources source)
        {
            // This is a bitwise subset test: it is true only when every flag set in source is also
            // set in supportedPowerSource.
            return (source & supportedPowerSource) == source;
        }

        private void UpdateLithiumPowerSourceState(PowerSources standardSource, PowerSources lithiumSource)
        {
            bool isLithium = checkBoxLithiumBattery.Checked;
            bool supportLithium = SupportPowerSources(lithiumSource);
            bool supportStandard = SupportPowerSources(standardSource);

            bool updateCheck = false;

            // Example: only the lithium form is supported and the box is unticked, so powerSource
            // becomes lithiumSource and updateCheck is true. Ticking the box raises its handler,
            // which runs this method again with isLithium true and updateCheck false. The box then
            // ends up disabled.
            if (supportLithium && supportStandard)
            {
                // A choice is offered to the user
                powerSource = isLithium ? lithiumSource : standardSource;
            }
            else if (supportLithium)
            {
                // Only lithium
                powerSource = lithiumSource;
                updateCheck = !isLithium;
            }
            else
            {
                // Only standard
                powerSource = standardSource;
                updateCheck = isLithium;
            }

            if (updateCheck)
            {
                checkBoxLithiumBattery.Checked = !isLithium;
            }

            // The box stays usable only when the user has a real choice between the standard and
            // lithium forms.
            checkBoxLithiumBattery.Enabled = supportLithium && supportStandard;
        }

        private void UpdatePowerSourcesEnabling()
        {
            radioButtonACAdapter.Enabled = SupportPowerSources(PowerSources.ACAdaptor);

            // A radio button is enabled when either its standard form or its lithium form is
            // supported.
            radioButtonACWithBatteryBackup.Enabled = SupportPowerSources(PowerSources.ACWithBatteryBackup) ||
                SupportPowerSources(PowerSources.ACWithLithiumBatteryBackup);

            radioButtonExternalBatteries.Enabled = SupportPowerSources(PowerSources.ExternalBattery) ||
                SupportPowerSources(PowerSources.ExternalLithiumBattery);

            radioButtonInternalBatteries.Enabled = SupportPowerSources(PowerSources.InternalBatteries);
        }

        private void radioButtonACAdapter_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonACAdapter.Checked)
            {
                powerSource = PowerSources.ACAdaptor;

                // This option has no lithium form, so the box is disabled; its handler ignores it
                // while this option is selected.
                checkBoxLithiumBattery.Enabled = false;
            }
        }

        private void radioButtonExternalBatteries_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonExternalBatteries.Checked)
            {
                UpdateLithiumPowerSourceState(PowerSources.ExternalBattery, PowerSources.ExternalLithiumBattery);
            }
        }

        private void radioButtonInternalBatteries_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonInternalBatteries.Checked)
            {
                powerSource = PowerSources.InternalBatteries;

                checkBoxLithiumBattery.Enabled = false;
            }
        }

        private void radioButtonACWithBatteryBackup_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonACWithBatteryBackup.Checked)
            {
                UpdateLithiumPowerSourceState(PowerSources.ACWithBatteryBackup, PowerSources.ACWithLithiumBatteryBackup);
            }
        }

        private void checkBoxLithiumBattery_CheckedChanged(object sender, EventArgs e)
        {
            // The lithium logic is reapplied only for the two options that have a lithium form.
            if (radioButtonACWithBatteryBackup.Checked)
            {
                UpdateLithiumPowerSourceState(PowerSources.ACWithBatteryBackup, PowerSources.ACWithLithiumBatteryBackup);
            }
            else if (radioButtonExternalBatteries.Checked)
            {
                UpdateLithiumPowerSourceState(PowerSources.ExternalBattery,
                    PowerSources.ExternalLithiumBattery);
            }
        }
    }
}
