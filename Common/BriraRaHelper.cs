/*
 * The web addresses the wizard shows and opens: the main web site (from the common resources) and
 * the MileTec web site (from the wizard's settings, the common resources' address when unset).
 */
using System;
using System.Diagnostics;
using BriraRa.BraveTia.Configurator;

namespace BriraRa.Common
{
    public static class BriraRaHelper
    {
        /// <summary>
        /// The main web site's address as shown to the user: without its scheme or final slash.
        /// </summary>
        public static string MainSiteDisplayAddress
        {
            get
            {
                var uri = new Uri(Properties.Resources.MainWebSite);
                return (uri.Authority + uri.PathAndQuery).TrimEnd('/');
            }
        }

        public static Uri MileTecUri
        {
            get
            {
                string address = TelveTiaSettings.Default.MileTecWebSite;
                return new Uri(String.IsNullOrEmpty(address) ? Properties.Resources.MileTecWebSite : address);
            }
        }

        /// <summary>
        /// Opens the main web site in the user's browser.
        /// </summary>
        public static void BrowseMainWebSite()
        {
            Process.Start(Properties.Resources.MainWebSite);
        }
    }
}
