namespace Wizard.UI
{
    /// <summary>
    /// Represents a method used to handle events that occur when navigating a <see cref="Wizard"/>.
    /// </summary>
    public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);
}
