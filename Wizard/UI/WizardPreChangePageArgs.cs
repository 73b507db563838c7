using System.ComponentModel;

namespace Wizard.UI
{
    /// <summary>
    /// Arguments of <see cref="WizardPage.PreChangePage"/>, raised on the current page before it is left.
    /// Validate is true when moving forward (the page's input must be checked) and false when moving
    /// back; setting Cancel keeps the wizard on the current page.
    /// </summary>
    public class WizardPreChangePageArgs : CancelEventArgs
    {
        private readonly bool validate;

        public WizardPreChangePageArgs(bool validate)
        {
            this.validate = validate;
        }

        public bool Validate
        {
            get { return this.validate; }
        }
    }
}
