/*
 * Shows the device configuration's advanced technician options in a property grid as a wizard
 * page. PreActivate cancels the page unless the Debug command group is enabled and the main flow
 * algorithm is Volumetric or VolumetricWithLevel. SetActive fills in default options when none
 * exist and binds them to the grid. The context menu resets one property or swaps in a fresh
 * default set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.Common.Commands;
using BriraRa.Common.Context;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using BriraRa.Project.VolumetricFlow;
using Wizard.UI;

namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
    public partial class AdvancedTechnicianOptionsPage : InternalWizardPage
    {
        #region "Fields"
        readonly DeviceConfiguration configuration;
        #endregion

        public AdvancedTechnicianOptionsPage(IWizardConfigurationModel model)
        {
            InitializeComponent();
            this.configuration = model.Configuration;
        }

        private bool ShouldDisplayPage()
        {
            bool result = FormAppBase.ApplicationContext.IsCommandEnabled(CommandGroups.Debug);
            // The algorithm is checked only once the Debug commands are enabled; either check
            // failing hides the page.
            if  (result)  {
                FlowAlgorithm algorithm = configuration.VolucalcConfiguration.MainAlgorithm;
                if (algorithm != FlowAlgorithm.Volumetric && algorithm != FlowAlgorithm.VolumetricWithLevel)  {
                    result = false;
                }
            }

            return result;
        }

        #region "Events"
        private void AdvancedTechnicianOptionsPage_PreActivate(object sender, CancelEventArgs e)
        {
            if  (!ShouldDisplayPage())  {
                e.Cancel = true;
            }
        }

        private void AdvancedTechnicianOptionsPage_SetActive(object sender, CancelEventArgs e)
        {
            if  (DesignMode)  {
                return;
            }

            BannerImage = configuration.BannerImage;

            // Null options become defaults here, so the grid always has an object to edit.
            if  (configuration.TechnicianOptions == null)  {
                configuration.TechnicianOptions = AdvancedTechnicianOptions.CreateDefault();
            }

            propertyGridOptions.SelectedObject = configuration.TechnicianOptions;
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rows without a property descriptor, such as category headers, are skipped; Refresh
            // then shows the reset value.
            propertyGridOptions.SelectedGridItem.PropertyDescriptor?.ResetValue(propertyGridOptions.SelectedObject);
            propertyGridOptions.Refresh();
        }

        private void resetallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new object replaces the old one, so the grid must be rebound to it.
            configuration.TechnicianOptions = AdvancedTechnicianOptions.CreateDefault();
            propertyGridOptions.SelectedObject = configuration.TechnicianOptions;
        }
        #endregion
    }
}
