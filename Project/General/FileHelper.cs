/*
 * Checks that a file name is not blank and contains none of the characters held in one shared
 * constant, which is also exposed so callers can show or reuse the same list.
 */
using System;

namespace BriraRa.Project.General
{
    public static class FileHelper
    {
        private const string invalidFileNameCharacters = "\\/:*?\"<>|";

        public static string InvalidFileNameCharacters
        {
            get
            {
                return invalidFileNameCharacters;
            }
        }

        public static bool IsValidFileName(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return false;

            // IndexOfAny returns -1 only when no listed character occurs, so a single match
            // anywhere rejects the name.
            if (fileName.IndexOfAny(invalidFileNameCharacters.ToCharArray()) != -1)
                return false;

            return true;
        }
    }
}
