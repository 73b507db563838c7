using System.Linq;
using System.Resources;
using System.Threading;
using System.Globalization;
using Infragistics.Shared;
using System.Collections;

namespace BriraRa.Common.Controls
{
    /// <summary>
    /// This class include the SetCustomizedInfragisticsStrings
    /// which will fix what Infragistics is not doing: setting
    /// the ResourceCustomizer to the value of the current culture
    /// </summary>
    public static class InfragisticsResourceCustomizerHelper
    {
        /// <summary>
        /// Sets up the Infragistics ResourceCustomizer from a given resource manager.
        /// </summary>
        /// <param name="resourceCustomizer">The Infragistics ResourceCustomizer</param>
        /// <param name="resourceManager">A filled resource manager</param>
        /// <remarks>
        /// Since Infragistics doesn't bother to read the culture-specific 
        /// resource files, we have to it ourselves.
        /// </remarks>
        public static void SetCustomizedInfragisticsStrings(ResourceCustomizer resourceCustomizer, ResourceManager resourceManager)
        {
            // get customized string and replace in current ResourceCustomizer
            // the keys are the Infragistics keys (GridSizing, GridBandsSizing...) and can be used directly here
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            IDictionaryEnumerator enumResource = resourceManager.GetResourceSet(culture, true, true).GetEnumerator();
            while (enumResource.MoveNext())
            {
                string key = enumResource.Key.ToString();   // kind of "words" - one of infragistics keys
                string value = enumResource.Value.ToString();   // the translated text
                resourceCustomizer.SetCustomizedString(key, value);
            }
        }
    }
}
