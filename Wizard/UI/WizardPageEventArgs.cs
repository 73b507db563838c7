using System.ComponentModel;

namespace Wizard.UI
{
    /// <summary>
    /// Arguments of <see cref="WizardPage.WizardNext"/> and <see cref="WizardPage.WizardBack"/>:
    /// setting Cancel keeps the wizard on the current page.
    /// </summary>
    public class WizardPageEventArgs : CancelEventArgs
    {
    }
}
