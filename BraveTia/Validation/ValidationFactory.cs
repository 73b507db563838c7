/*
 * Picks the configuration validator that matches the validation mode in the user settings and
 * whether a window is available to own prompts.
 */
using System.Windows.Forms;
using BriraRa.Common.Commands;
using BriraRa.Common.Context;
using BriraRa.Project.Configuration;

namespace BriraRa.BraveTia.Validation
{
    public static class ValidationFactory
    {
        public static IDeviceConfigurationValidation CreateFromSettings(IWin32Window owner)
        {
            // Stays true only for Confirm and for unlisted modes; the other two modes clear it
            // when they fall back for lack of an owner.
            bool allowsCancelOpening = true;

            // Without an owner no message box can be shown, so the prompting modes fall through to
            // the strict validator.
            switch (ConfiguratorSettings.Default.ValidationMode)
            {
                case DeviceConfigurationValidationMode.Confirm:
                    if (owner != null)
                    {
                        return new ConfirmDeviceConfiguration(owner, true);
                    }
                    break;

                case DeviceConfigurationValidationMode.WithUserConfirmationNotAllowCancelOpening:
                    if (owner != null)
                    {
                        return new ConfirmDeviceConfiguration(owner, false);
                    }
                    allowsCancelOpening = false;
                    break;

                case DeviceConfigurationValidationMode.Log:
                    // The text log is used only when the Debug command group is enabled. Otherwise
                    // Log behaves like the mode that does not allow cancelling.
                    bool packageEnabled = FormAppBase.ApplicationContext.IsCommandEnabled(CommandGroups.Debug);
                    if (packageEnabled)
                        return new LogDeviceConfiguration();
                    if (owner != null)
                    {
                        return new ConfirmDeviceConfiguration(owner, false);
                    }
                    allowsCancelOpening = false;
                    break;
            }

            // default validation
            return new StrictDeviceConfigurationValidation(allowsCancelOpening);
        }
    }
}
