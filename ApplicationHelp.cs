using System.Windows.Forms;
using BriraRa.Common.Context;

namespace BriraRa
{
	/// <summary>
	/// Contains information on the help file to use for the application and provides functions for displaying help.
	/// </summary>
	public class ApplicationHelp
	{
        #region Properties
        public static string FileName
        {
            get
            {
                AppContextBase context = FormAppBase.ApplicationContext;
                if (context == null)
                {
                    return null;
                }
                return context.HelpFileName;
            }
        }
        #endregion
        #region File management
        /// <summary>
        /// Returns the component for the currently active control and displays help for it if one is found.
        /// If no active control is selected or it does not have help defined, <paramref name="form"/> will be checked,
        /// then <paramref name="form"/>'s parents untill a control with help defined is found.
        /// </summary>
        /// <returns>True if a control with help defined was found, else False.</returns>
        public static bool ShowActiveControlHelp(Form form, HelpProvider helpProvider)
        {
            Control component = form.ActiveControl;

            if (component == null)
            {
                component = form;
            }

            while (component != null)
            {
                if (helpProvider.GetShowHelp(component))
                {
                    HelpNavigator helpNavigator = helpProvider.GetHelpNavigator(component);
                    string helpKeyword = helpProvider.GetHelpKeyword(component);

                    if (!(helpNavigator == HelpNavigator.AssociateIndex && string.IsNullOrEmpty(helpKeyword)))
                    {
                        Help.ShowHelp(component, helpProvider.HelpNamespace, helpNavigator, helpKeyword);
                        return true;
                    }
                }
                
                component = component.Parent;
            }

            return false;
        }
        #endregion
	}
}
