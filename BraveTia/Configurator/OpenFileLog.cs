/*
 * Wizard page that shows the configuration validation log and decides, before it is activated,
 * whether it appears at all. PreActivate builds the text into logText, and SetActive then copies
 * it into the read-only text box, so the two handlers must run in that order. When the
 * configuration has fatal errors, the page is always shown, falling back to a generic message, and
 * only Back is enabled. Otherwise, the page shows only when either checked command group is
 * enabled and the log is not blank.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.BraveTia.Models;

namespace BriraRa.BraveTia.Configurator
{
    public partial class OpenFileLog : Wizard.UI.InternalWizardPage
    {
        private readonly Project.Configuration.DeviceConfiguration configuration;

        private string logText;

        public OpenFileLog(IWizardConfigurationModel model)
        {
            InitializeComponent();

            configuration = model.Configuration;
        }

        private void OpenFileLog_PreActivate(object sender, CancelEventArgs e)
        {

            bool hasSystemDesigner =
                Common.Context.FormAppBase.ApplicationContext.IsCommandEnabled(Common.Commands.CommandGroups.
                                                                                   SystemDesigner)
                || Common.Context.FormAppBase.ApplicationContext.IsCommandEnabled(Common.Commands.CommandGroups.
                                                                                      ValraVex);

            if (configuration.HasFatalErrors)
            {
                logText = configuration.ValidationCallback.GetLog();
                if(string.IsNullOrWhiteSpace(logText))
                {
                    logText = "Unknown fatal error";
                }
            }
            else if (hasSystemDesigner)
            {
                logText = configuration.ValidationCallback.GetLog();
                if(string.IsNullOrWhiteSpace(logText))
                {
                    // There is nothing to report, so the page is skipped even when a command group
                    // is enabled.
                    e.Cancel = true;
                }
            }
            else
            {
                logText = null;
                e.Cancel = true;
            }
        }

        private void OpenFileLog_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BannerImage = configuration.BannerImage;
            textBoxLog.Text = logText;

            var buttons = Wizard.UI.WizardButtons.Back;
            if (!configuration.HasFatalErrors)
            {
                buttons |= Wizard.UI.WizardButtons.Next;
            }
            SetWizardButtons(buttons);

        }
    }
}
