using System.IO;
using System.Windows.Forms;

namespace BriraRa.Common.WinForms
{
    /// <summary>
    /// Extensions to <see cref="FileDialog"/>.
    /// </summary>
    public static class FileDialogExtensions
    {
        /// <summary>
        /// Try to add a custom place to the <see cref="FileDialog.CustomPlaces"></see> collection if possible.
        /// </summary>
        /// <param name="dialog">The dialog on which to add it</param>
        /// <param name="place">The custom place to add to the collection</param>
        /// <param name="autoCreate">True to automatically create the directory if it does not exist</param>
        /// <returns>True if the place was added, false otherwise</returns>
        public static bool TryAddCustomPlace(this FileDialog dialog, string place, bool autoCreate = false)
        {
            if (string.IsNullOrWhiteSpace(place))
            {
                return false;
            }

            try
            {
                if (!Directory.Exists(place))
                {
                    if (autoCreate)
                    {
                        Directory.CreateDirectory(place);
                    }
                    else
                    {
                        return false;
                    }
                }

                if (Directory.Exists(place))
                {
                    dialog.CustomPlaces.Add(new FileDialogCustomPlace(place));
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
