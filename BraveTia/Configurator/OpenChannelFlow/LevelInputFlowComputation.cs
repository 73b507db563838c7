/*
 * The wizard page of the flow computed from the level input: a ChannelFlowPanel on the open channel
 * flow settings of the configuration. Next validates and saves them, Back saves them unchecked.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using Wizard.UI;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
    public class LevelInputFlowComputation : InternalWizardPage
    {
        private readonly DeviceConfiguration configuration;

        private ChannelFlowPanel channelFlowPanel;

        public LevelInputFlowComputation(IWizardConfigurationModel model)
        {
            InitializeComponent();
            this.configuration = model.Configuration;
            // Set after InitializeComponent, because the panel is only created there.
            this.channelFlowPanel.Context = this.configuration;
        }

        private void LevelInputFlowComputation_SetActive(object sender, CancelEventArgs e)
        {
            // In the designer there is no configuration to load.
            if (DesignMode)
                return;

            this.BannerImage = configuration.BannerImage;
            // Reloaded on each activation, so changes made on other pages since the last visit
            // show up.
            this.channelFlowPanel.LoadFromSettings(ref configuration.dSettings.openChannelFlowSettings);
        }

        private void LevelInputFlowComputation_WizardNext(object sender, WizardPageEventArgs e)
        {
            // Cancelling keeps the wizard on this page when validation fails or the user declines
            // to go on.
            if (!this.channelFlowPanel.ValidateAndSaveToSettings(ref configuration.dSettings.openChannelFlowSettings, true))
                e.Cancel = true;
        }

        private void LevelInputFlowComputation_WizardBack(object sender, WizardPageEventArgs e)
        {
            // The result is ignored, so going back is never blocked.
            this.channelFlowPanel.ValidateAndSaveToSettings(ref configuration.dSettings.openChannelFlowSettings, false);
        }

        private void InitializeComponent()
        {
            this.channelFlowPanel = new ChannelFlowPanel();
            this.SuspendLayout();
            // 
            // Banner
            // 
            this.Banner.Title = "Flow computation";
            this.Banner.Subtitle = "Choose how the flow is computed from the level.";
            // 
            // channelFlowPanel
            // 
            this.channelFlowPanel.Dock = DockStyle.Fill;
            this.channelFlowPanel.Name = "channelFlowPanel";
            // 
            // LevelInputFlowComputation
            // 
            this.Controls.Add(this.channelFlowPanel);
            this.Name = "LevelInputFlowComputation";
            this.Size = new System.Drawing.Size(497, 360);
            this.SetActive += new CancelEventHandler(this.LevelInputFlowComputation_SetActive);
            this.WizardNext += new WizardPageEventHandler(this.LevelInputFlowComputation_WizardNext);
            this.WizardBack += new WizardPageEventHandler(this.LevelInputFlowComputation_WizardBack);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.channelFlowPanel, 0);
            this.ResumeLayout(false);
        }
    }
}
