/*
 * Wizard page that edits the electricity settings through an embedded electricity panel bound to
 * the wizard model's shared device configuration. Every time the page becomes active, it refreshes
 * the banner and loads the panel from the configuration. Leaving the page writes the panel's
 * values back, passing no pump measure mode. Pressing Next is blocked while the panel's validation
 * fails.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using BriraRa.BraveTia.Models;

namespace BriraRa.BraveTia.Configurator
{
    public partial class ElectricityPage : Wizard.UI.InternalWizardPage
    {
        private readonly Project.Configuration.DeviceConfiguration configuration;

        public ElectricityPage(IWizardConfigurationModel model)
        {
            InitializeComponent();
            configuration = model.Configuration;
            if(!DesignMode)
                PostInit();
        }

        private void LoadFromContext()
        {
            electricityPanel.LoadFromContext(configuration);
        }

        private void PostInit()
        {
        }

        /// <summary>
        /// Update the UC with an empty pump setup.
        /// </summary>
        private void UpdateElectricityPanel()
        {
            electricityPanel.SetPumps(0, 0, Project.Products.PumpMeasureMode.None, Project.Products.PumpMeasureMode.None);
        }


        #region Eventhandler for Form
        /// <summary>
        /// Form became active.
        /// </summary>
        private void ElectricityPage_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BannerImage = configuration.BannerImage;
            // The panel is reloaded on every activation, so values changed on other pages that
            // share this configuration show up here.
            LoadFromContext();
            electricityPanel.SetInitialFocus();
        }

        private void ElectricityPage_Leave(object sender, EventArgs e)
        {
            electricityPanel.SaveToContext(configuration, Project.Products.PumpMeasureMode.None, null);
        }

        private void ElectricityPage_WizardNext(object sender, Wizard.UI.WizardPageEventArgs e)
        {
            // Check the values entered...
            if (!electricityPanel.ValidateConfiguration(true))
            {
                // Cancelling Next keeps the wizard on this page until the entered values pass
                // validation.
                e.Cancel = true;
            }
        }
        #endregion
    }
}
