using System;

namespace Wizard.UI
{
    /// <summary>
    /// Specifies identifiers to indicate which wizard buttons to display.
    /// </summary>
    [Flags()]
    public enum WizardButtons
    {
        /// <summary>
        /// No buttons
        /// </summary>
        None = 0x00,
        /// <summary>
        /// Identifies the Back button
        /// </summary>
        Back = 0x01,
        /// <summary>
        /// Identifies the Next button
        /// </summary>
        Next = 0x02,
        /// <summary>
        /// Identifies the Finish button
        /// </summary>
        Finish = 0x04
    }
}
