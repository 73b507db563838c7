/*
 * Shows and edits a device's name, power source and Ethernet/modem choice, all held in the
 * DeviceConfiguration taken from the wizard model. On SetActive the controls are filled from that
 * configuration. On Leave the choices are written back: the name is trimmed, the Ethernet-disabled
 * flag is set or cleared, and the modem-control output is assigned or removed. On WizardNext the
 * page cancels the move forward when the name or the power source is not valid.
 */
using System;
using System.Windows.Forms;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Models;
using BriraRa.Project;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Products;
using BriraRa.Project.General;

namespace BriraRa.DevicesConfigurator
{
    public partial class GeneralInfo : Wizard.UI.InternalWizardPage
    {
        /// <summary>
        /// Taken once from the model; every load, save and validation step reads and writes through
        /// this reference.
        /// </summary>
        private readonly DeviceConfiguration configuration;

        #region Constructor

        public GeneralInfo(IWizardConfigurationModel model)
        {
            // Must run before anything else so that the controls exist when the handlers use them.
            InitializeComponent();

            this.configuration = model.Configuration;
        }

        #endregion

        #region Eventos del formulario

        private void GeneralInfo_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // In the designer the handler returns before touching the configuration.
            if (this.DesignMode)
                return;

            // Establecemos la imagen de la cabecera.
            this.BannerImage = configuration.BannerImage;

            LoadIdentificationFromSettings();
            powerSourcePanel.LoadFromContext(configuration);
            // The panel is loaded in every case but shown only when the product lists power
            // sources, so a value of 0 hides it.
            powerSourcePanel.Visible = configuration.SelectedProduct.SupportedPowerSources != 0;

            LoadEthernetOptionsFromSettings();

            // Focusing and selecting the whole name means typing replaces the proposed name.
            this.textBoxDeviceName.Focus();
            this.textBoxDeviceName.SelectAll();
        }

        /// <summary>
        /// Rejected on top of the file-name rules, and appended to the character list shown in the
        /// warning.
        /// </summary>
        const string extraInvalidCharsForDeviceName = "#";

        private void GeneralInfo_Leave(object sender, System.EventArgs e)
        {
            // The name is stored trimmed, while WizardNext checks the text as typed.
            configuration.DeviceName = this.textBoxDeviceName.Text.Trim();
            powerSourcePanel.SaveToContext(configuration);
            SaveEthernetOptionsToSettings();
        }

        /// <summary>
        /// Each check can set Cancel on its own, so a bad name and a bad power source are both
        /// reported before the page stays put.
        /// </summary>
        private void GeneralInfo_WizardNext(object sender, Wizard.UI.WizardPageEventArgs e)
        {
            var usingSerial = configuration.SelectedProduct.UseSerial;

            // Validate the device's name.
            if (!String.IsNullOrEmpty(this.textBoxDeviceName.Text) || !usingSerial)
            {
                // The name is checked unless it is empty on a product that uses a serial; an empty
                // name is accepted there, because loading already proposes the serial text.
                string deviceName = this.textBoxDeviceName.Text;

                // Comprobamos que el nombre esta informado con todos sus caracteres validos.
                bool deviceNameIsValid = FileHelper.IsValidFileName(deviceName) && deviceName.IndexOfAny(extraInvalidCharsForDeviceName.ToCharArray()) == -1;

                // Si el nombre no es valido, mostramos un error.
                if (deviceNameIsValid == false)
                {
                    string invalidCharacters = FileHelper.InvalidFileNameCharacters + extraInvalidCharsForDeviceName;
                    // Spaces separate the characters, so "<>" plus "#" is shown as "< > #".
                    string invalids = String.Join(" ", invalidCharacters.ToCharArray());
                    string error = String.Format(usingSerial
                        ? TelveTiaResources.WarningInvalidDeviceName : TelveTiaResources.WarningInvalidScadaConfigurationName, invalids);
                    MessageBox.Show(ParentForm, error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Cancelamos el avanzar de pagina.
                    e.Cancel = true;
                }
            }

            // Comprobamos que se ha seleccionado una alimentacion correcta.
            if (powerSourcePanel.ValidatePowerSource() == false)
                e.Cancel = true;
        }

        #endregion

        #region Ethernet

        /// <summary> Garantiza que el dispositivo tenga una E/S modem configurada </summary>
        private void EnsureHasModemControl()
        {
            // When the modem-control function is not available, the IO at the Relay3 position is
            // switched to it; otherwise the IOs are left as they are.
            if (configuration.SelectedProduct.IsFunctionAvailable(FunctionCode.DigitalOutModemControl) == false)
            {
                var position = IOSettingsPosition.From(IOSettingsZenviLia.Relay3);
                int index = position.Index;
                configuration.SelectedProduct.AllDeviceIOs[index].CurrentFunctionCode = FunctionCode.DigitalOutModemControl;
            }
        }

        /// <summary>
        /// Se eliminan de la configuracion el soporte de ioModem
        /// </summary>
        private void RemoveModemControl()
        {
            // Each IO using modem control goes back to its own default function, so no IO keeps
            // the modem role.
            foreach (var io in configuration.SelectedProduct.ActualDeviceIOs)
            {
                if (io.CurrentFunctionCode == FunctionCode.DigitalOutModemControl)
                    io.CurrentFunctionCode = io.DefaultFunction;
            }
        }

        /// <summary>
        /// The choice is first taken from the flag and the modem function, then corrected to what
        /// the product supports: no Ethernet forces None, and no modem support turns Cellular into
        /// Standard.
        /// </summary>
        private void LoadEthernetOptionsFromSettings()
        {
            // Hacemos comprobaciones para saber cual es la correcta.
            if ((configuration.dSettings.flags & GeneralFlags.EthernetCommDisabled) == GeneralFlags.EthernetCommDisabled)
            {
                radioButtonEthernetNone.Checked = true;     // La marcamos como caso NONE
            }
            else
            {
                if (configuration.SelectedProduct.IsFunctionAvailable(FunctionCode.DigitalOutModemControl))
                    this.radioButtonEthernetCellularModem.Checked = true;
                else
                    this.radioButtonEthernetStandard.Checked = true;
            }

            // Nos aseguramos que las opciones que no se pueden seleccionar esten deshabilitadas.
            bool ethernetSupported = configuration.SelectedProduct.SupportFeatures(DeviceFeatures.Ethernet);
            bool modemSupported = false;

            // Si tiene ethernet configuramos si son accesibles las opciones.
            if (ethernetSupported)
            {
                modemSupported = configuration.SelectedProduct.IsFunctionSupported(IOFunctionsList.GetFunction(FunctionCode.DigitalOutModemControl));
                if (!modemSupported && this.radioButtonEthernetCellularModem.Checked)
                    this.radioButtonEthernetStandard.Checked = true;
            }
            else
            {
                // Si no tiene marcamos siempre none.
                this.radioButtonEthernetNone.Checked = true;
            }

            // Habilitamos las secciones correspondientes.
            this.radioButtonEthernetStandard.Enabled = ethernetSupported;
            this.radioButtonEthernetCellularModem.Enabled = modemSupported;
            // The None option stays enabled in every case; without Ethernet the whole group is
            // hidden.
            this.groupBoxCommunications.Visible = ethernetSupported;
        }

        private void SaveEthernetOptionsToSettings()
        {
            bool useModem = false;

            // Only None sets the disabled flag; Standard and Cellular clear it, and only Cellular
            // keeps a modem-control IO.
            if (this.radioButtonEthernetNone.Checked)
            {
                this.configuration.dSettings.flags |= GeneralFlags.EthernetCommDisabled;
                useModem = false;
            }
            else
            {
                this.configuration.dSettings.flags &= ~GeneralFlags.EthernetCommDisabled;
                useModem = this.radioButtonEthernetCellularModem.Checked;
            }

            if (useModem)
                EnsureHasModemControl();
            else
                RemoveModemControl();
        }

        #endregion

        #region Identification

        private void LoadIdentificationFromSettings()
        {
            AbstractDevicesFeatures productFeatures = configuration.SelectedProduct;

            // Serial products show the serial text as the name when none is stored, together with
            // the product serial; other products show the stored name as it is.
            if (productFeatures.UseSerial)
            {
                this.textBoxDeviceName.Text = string.IsNullOrEmpty(configuration.DeviceName) ? configuration.SerialText : configuration.DeviceName;
                this.labelSerialNumberValue.Text = configuration.ProductSerialText;
            }
            else
            {
                this.textBoxDeviceName.Text = configuration.DeviceName;
            }

            labelSerialNumberTitle.Visible = labelSerialNumberValue.Visible = productFeatures.UseSerial;
        }

        #endregion
    }
}
