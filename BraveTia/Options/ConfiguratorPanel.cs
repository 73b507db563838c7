/*
 * Mirrors the configurator settings object into the panel's check boxes and validation radio
 * buttons on Load, then writes them back in DoApplyChanges. A counter, preventUpdate, is raised
 * while loading, so the controls' change handlers do not mark the panel modified and do not redo
 * enabling. Two check boxes are enabled only while their parent page box is checked. Applying
 * fails unless one validation mode resolves to a value. The connection link reconnects and then
 * refreshes the server and user labels.
 */
using BriraRa.Common.Context;
using BriraRa.Project.Configuration;
using System;
using System.Windows.Forms;
using BriraRa.MileTec.Client.Models;
using BriraRa.MileTec.Client;
using BriraRa.BraveTia.Configurator;

namespace BriraRa.BraveTia.Options
{
    /// <summary>Panel 'flex tree' para la configuración de las opciones de configurador.</summary>
    public partial class ConfiguratorPanel : Common.Options.BaseOptionsPanel
    {
        #region Constructor

        /// <summary>Constructor.</summary>
        public ConfiguratorPanel()
        {
            // The server label's initial text is captured after InitializeComponent applies
            // resources, and before UpdateConnectionInfo can overwrite it. It becomes the
            // placeholder shown for an empty server or user.
            InitializeComponent();
            if (!this.DesignMode)
                this.emptyName = this.labelServerValue.Text;
        }

        #endregion

        #region Métodos Protegidos

        /// <summary>
        /// Settings are written only when the base apply succeeds. This can still return false if
        /// no validation mode resolves, in which case the panel is brought into view and a message
        /// is shown.
        /// </summary>
        protected override bool DoApplyChanges(BriraRa.Common.Options.EnsurePanelVisibleDelegate ensureVisible)
        {
            bool ret = base.DoApplyChanges(ensureVisible);

            if (ret)
            {
                ConfiguratorSettings config = ConfiguratorSettings.Default;

                config.ExtraAnalogFunctions = checkBoxExtraAnalogFunctions.Checked;

                // The three-state box packs two flags. Checked sets both flags, Indeterminate sets
                // only CommonDigitalFunctions, and Unchecked clears both. LoadFromSettings uses
                // the inverse mapping.
                switch (this.checkBoxExtraDigitalFunctions.CheckState)
                {
                    case CheckState.Checked:
                        config.ExtraDigitalFunctions = true;
                        config.CommonDigitalFunctions = true;
                        break;
                    case CheckState.Indeterminate:
                        config.ExtraDigitalFunctions = false;
                        config.CommonDigitalFunctions = true;
                        break;
                    case CheckState.Unchecked:
                        config.ExtraDigitalFunctions = false;
                        config.CommonDigitalFunctions = false;
                        break;
                }
                
                config.GenericFunctions = checkBoxGenericFunctions.Checked;
                config.ManualOutputFunctions = checkBoxManualOutputFunctions.Checked;
                config.MeasuredFunctions = checkBoxMeasuredFunctions.Checked;

                config.AlarmsPage = checkBoxAlarmsPage.Checked;
                config.PredefinedAlarms = this.checkBoxPredefinedAlarms.Checked;
                config.CommunicationPage = checkBoxCommunicationPage.Checked;
                config.DisplayConfigurationPage = checkBoxDisplayConfiguration.Checked;
                config.ExternalBatteryPage = checkBoxExternalBatteryPage.Checked;
                config.ExternalBatteryAdvancedOptions = this.checkBoxAdvancedBatteryOptions.Checked;
                config.ReportsPage = checkBoxReportsPage.Checked;
                config.ObsoleteSensors = checkBoxObsoleteSensors.Checked;
                config.ConfigureWellDimensionsForMermaid = this.checkBoxConfigureWellDimensions.Checked;

                // This stays null when no radio button is checked, or when Log is checked but the
                // Debug command group is disabled. Either case falls through to the error branch.
                DeviceConfigurationValidationMode? dcvmode = null;

                if (radioButtonValidationDefault.Checked)
                {
                    dcvmode = DeviceConfigurationValidationMode.Default;
                }
				else if (radioButtonValidationConfirm.Checked)
				{
                    dcvmode = DeviceConfigurationValidationMode.Confirm;
				}
				else if (radioButtonValidationLog.Checked)
				{
                    // Log is accepted only while the Debug command group is enabled. Otherwise
                    // dcvmode stays null and the apply is rejected.
                    if(this.LogOptionEnabled)
					    dcvmode = DeviceConfigurationValidationMode.Log;
				}
				else if (radioButtonValidationStrict.Checked)
				{
                    dcvmode = DeviceConfigurationValidationMode.Strict;
				}

                if (dcvmode.HasValue)
                {
                    config.ValidationMode = dcvmode.Value;
                }
                else
                {
                    // ensureVisible is invoked before the message box, so the dialog points at
                    // this panel. The settings assigned above keep their new values; only
                    // ValidationMode is left unchanged.
                    ensureVisible.Invoke(this);
                    MessageBox.Show(this.ParentForm, TelveTiaResources.MustSelectValidationMode, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// This is re-queried from the application context on each read, so enabling and validation
        /// reflect the current command state.
        /// </summary>
        private bool LogOptionEnabled
        {
            get { return FormAppBase.ApplicationContext.IsCommandEnabled(Common.Commands.CommandGroups.Debug); }
        }

        #endregion

        /// <summary>
        /// Setting Checked and CheckState here raises the change handlers. The caller raises
        /// preventUpdate so these programmatic changes do not count as edits. Because the handlers
        /// also skip enabling while preventUpdate is nonzero, UpdateEnabling runs once at the end.
        /// </summary>
        private void LoadFromSettings()
        {
            ConfiguratorSettings config = ConfiguratorSettings.Default;

            checkBoxExtraAnalogFunctions.Checked = config.ExtraAnalogFunctions;

            // If ExtraDigitalFunctions is false and CommonDigitalFunctions is true, the box shows
            // Indeterminate. If ExtraDigitalFunctions is true, the box shows Checked whatever
            // CommonDigitalFunctions holds.
            checkBoxExtraDigitalFunctions.CheckState = config.ExtraDigitalFunctions ? CheckState.Checked : (config.CommonDigitalFunctions ? CheckState.Indeterminate : CheckState.Unchecked);

            checkBoxGenericFunctions.Checked = config.GenericFunctions;
            checkBoxManualOutputFunctions.Checked = config.ManualOutputFunctions;
            checkBoxMeasuredFunctions.Checked = config.MeasuredFunctions;

            checkBoxAlarmsPage.Checked = config.AlarmsPage;
            checkBoxPredefinedAlarms.Checked = config.PredefinedAlarms;
            checkBoxCommunicationPage.Checked = config.CommunicationPage;
            checkBoxDisplayConfiguration.Checked = config.DisplayConfigurationPage;
            checkBoxExternalBatteryPage.Checked = config.ExternalBatteryPage;
            this.checkBoxAdvancedBatteryOptions.Checked = config.ExternalBatteryAdvancedOptions;
            checkBoxReportsPage.Checked = config.ReportsPage;
            checkBoxObsoleteSensors.Checked = config.ObsoleteSensors;
            checkBoxConfigureWellDimensions.Checked = config.ConfigureWellDimensionsForMermaid;

            // A mode outside these four cases leaves every radio button as it was. With none
            // checked, applying fails until the user picks one.
            switch (config.ValidationMode)
            {
                case DeviceConfigurationValidationMode.Default:
                    radioButtonValidationDefault.Checked = true;
                    break;
                case DeviceConfigurationValidationMode.Confirm:
                    radioButtonValidationConfirm.Checked = true;
                    break;
                case DeviceConfigurationValidationMode.Log:
                    radioButtonValidationLog.Checked = true;
                    break;
                case DeviceConfigurationValidationMode.Strict:
                    radioButtonValidationStrict.Checked = true;
                    break;
            }

            // The connection labels are read from the connection settings, not from the
            // configurator settings.
            this.UpdateConnectionInfo();

            this.UpdateEnabling();
        }

        /// <summary>
        /// Changes count as user edits only when no load is in progress, that is, when the counter
        /// is zero.
        /// </summary>
        private void SetModifiedIfNotUpdating()
        {
            if (preventUpdate == 0)
                SetModified();
        }

        /// <summary>
        /// Connection info is rebuilt from settings on each call. A null or empty server or user is
        /// shown as the placeholder captured in the constructor.
        /// </summary>
        private void UpdateConnectionInfo()
        {
            MileTecConnectionInfo connectionInfo = MileTecConnectionInfo.CreateFromSettings();
            this.labelServerValue.Text = string.IsNullOrEmpty(connectionInfo.ServerAddress) ? emptyName : connectionInfo.ServerAddress;
            this.labelUserValue.Text = string.IsNullOrEmpty(connectionInfo.User) ? emptyName : connectionInfo.User;
        }

        private void UpdateEnabling()
        {
            // A Log mode loaded from settings stays checked even when this disables the button.
            // DoApplyChanges then treats it as no selection.
            this.radioButtonValidationLog.Enabled = this.LogOptionEnabled;
            this.UpdateAdvancedBatteryOptionsEnabling();
            this.UpdatePredefinedAlarmsEnabling();
        }

        private void UpdateAdvancedBatteryOptionsEnabling()
        {
            // Only the enabled state follows the parent box. The child's checked value is kept and
            // is still saved.
            this.checkBoxAdvancedBatteryOptions.Enabled = this.checkBoxExternalBatteryPage.Checked;
        }

        private void UpdatePredefinedAlarmsEnabling()
        {
            // As with the battery option, disabling keeps the child's checked value, which
            // DoApplyChanges still saves.
            this.checkBoxPredefinedAlarms.Enabled = this.checkBoxAlarmsPage.Checked;
        }

        #region Eventos

        private void ConfiguratorPanel_Load(object sender, EventArgs e)
        {
            // The finally block restores the counter even if loading throws, so later user edits
            // are still tracked.
            preventUpdate++;
            try
            {
                LoadFromSettings();
            }
            finally
            {
                preventUpdate--;
            }
        }

        private void checkBoxGenericFunctions_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        private void checkBoxMeasuredFunctions_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        private void checkBoxExtraAnalogFunctions_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        private void checkBoxExtraDigitalFunctions_CheckStateChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        private void checkBoxManualOutputFunctions_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        private void checkBoxDisplayConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        /// <summary>
        /// The enabling update is skipped during load because LoadFromSettings calls UpdateEnabling
        /// once all values are set.
        /// </summary>
        private void checkBoxAlarmsPage_CheckedChanged(object sender, EventArgs e)
        {
            this.SetModifiedIfNotUpdating();
            if (this.preventUpdate == 0)
            {
                UpdatePredefinedAlarmsEnabling();
            }
        }

        /// <summary>
        /// Same pattern as the alarms page: this marks the panel modified and, outside of loading,
        /// re-enables the dependent option.
        /// </summary>
        private void checkBoxExternalBatteryPage_CheckedChanged(object sender, EventArgs e)
        {
            this.SetModifiedIfNotUpdating();
            if (preventUpdate == 0)
            {
                this.UpdateAdvancedBatteryOptionsEnabling();
            }
        }

        private void checkBoxCommunicationPage_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        private void checkBoxReportsPage_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        private void checkBoxObsoleteSensors_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

		/// <summary>
		/// Switching radio buttons in the same group raises CheckedChanged on both the old and the
		/// new button. Each one marks the panel modified.
		/// </summary>
		private void radioButtonValidationStrict_CheckedChanged(object sender, EventArgs e)
		{
			SetModifiedIfNotUpdating();
		}

		private void radioButtonValidationConfirm_CheckedChanged(object sender, EventArgs e)
		{
			SetModifiedIfNotUpdating();
		}

		private void radioButtonValidationLog_CheckedChanged(object sender, EventArgs e)
		{
			SetModifiedIfNotUpdating();
		}

		private void radioButtonValidationDefault_CheckedChanged(object sender, EventArgs e)
		{
			SetModifiedIfNotUpdating();
		}

        private void checkBoxAdvancedBatteryOptions_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        private void checkBoxConfigureWellDimensions_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        private void checkBoxPredefinedAlarms_CheckedChanged(object sender, EventArgs e)
        {
            SetModifiedIfNotUpdating();
        }

        private void linkLabelMileTec_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The helper is disposed after connecting. The labels are refreshed inside the using
            // block, so any new settings written by Connect are shown.
            using (Helper hlp = new Helper())
            {
                hlp.Connect(this.ParentForm, false, true);
                this.UpdateConnectionInfo();
            }
        }

        #endregion

        /// <summary>
        /// This is a nesting counter rather than a flag, so overlapping increments and decrements
        /// stay balanced. Zero means user edits are tracked.
        /// </summary>
        private int preventUpdate;
        /// <summary>
        /// This is read-only after construction. It holds the placeholder text taken from the
        /// server label.
        /// </summary>
        private readonly string emptyName;
    }
}
