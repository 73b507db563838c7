/*
 * Keeps pump-curve setups as XML files with a fixed extension in one directory, which the
 * constructor supplies. The manager holds a current setup and its list of speed-point curves.
 * SaveCurrentCurve writes both to a file named after the setup. LoadFromFile reads a file back as
 * sorted, cloned content, which SetCurrentFile can then adopt. GetFileNameFor is the one rule that
 * turns a name into a path, and saving, validation and the file-name members all rely on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.IO;
using BriraRa.Common;
using BriraRa.Common.Context;
using BriraRa.Common.Serialization;
using BriraRa.BraveTia.Configurator;
using BriraRa.Project.PumpCurves;

namespace BriraRa.DevicesConfigurator
{
    public class PumpCurvesManager
    {
        #region Constants and defaults

        private const string pumpCurveDirectory = @"Pump curves";
        private const string pumpCurveFileExtension = ".mlpcrv";

        /// <summary>
        /// Set once by the static constructor from the user data path and never changed afterwards.
        /// </summary>
        private static string defaultDirectory;
        #endregion

        #region Fields

        private string directory;
        private PumpCurveSetup currentSetup;
        /// <summary>
        /// Stays true until the CurrentSetup setter receives a different object. SetCurrentFile
        /// assigns the field directly, so it leaves this flag unchanged, and Reset sets it back to
        /// true.
        /// </summary>
        private bool isDefaultSetup = true;
        private List<PumpCurveSpeedPoints> currentCurves = new List<PumpCurveSpeedPoints>();

        #endregion Fields

        #region Constructors

        public PumpCurvesManager(string directory)
        {
            this.directory = directory;
        }

        #endregion Constructors

        #region Constructor

        /// <summary>
        /// Sets static fields one time.
        /// </summary>
        static PumpCurvesManager()
        {
            defaultDirectory = AppContextBase.Default.GetUserDataPath(pumpCurveDirectory, false);
        }

        #endregion Constructor

        #region Properties

        public static string ConfigurationDirectory
        {
            get
            {
                string folder = TelveTiaSettings.Default.LastConfigurationDirectory;
                // Falls back to the documents-based default when the stored folder is empty or no
                // longer exists on disk.
                if (string.IsNullOrEmpty(folder) || !System.IO.Directory.Exists(folder))
                    folder = DefaultConfigurationDirectory;
                return folder;
            }
            set { TelveTiaSettings.Default.LastConfigurationDirectory = value; }
        }

        public List<PumpCurveSpeedPoints> CurrentCurves
        {
            get
            {
                return currentCurves;
            }
            set
            {
                // The setter stores a copy of the given list, but the getter hands out the live
                // list, so callers can still change it in place.
                currentCurves = new List<PumpCurveSpeedPoints>(value);
            }
        }

        public string CurrentFileName
        {
            get
            {
                string fileName = null;
                // Unlike CurrentSetup, this does not create a setup on demand; it throws when
                // there is no setup or its name is rejected.
                if (currentSetup == null || (GetFileNameFor(currentSetup.Name, out fileName) == false))
                    throw new InvalidOperationException();

                return fileName;
            }
        }

        public PumpCurveSetup CurrentSetup
        {
            get
            {
                if (currentSetup == null)
                    currentSetup = new PumpCurveSetup();
                return currentSetup;
            }

            set
            {
                // Compares references, so assigning the object already held does not clear the
                // default flag.
                if (value != currentSetup)
                {
                    isDefaultSetup = false;
                    currentSetup = value;
                }
            }
        }

        public static string DefaultDirectory
        {
            get { return defaultDirectory; }
        }

        public static string DefaultMileTecServerPrefix
        {
            get { return "http://"; }
        }

        public string Directory
        {
            get { return directory; }
        }

        public static string FileExtension
        {
            get { return pumpCurveFileExtension; }
        }

        public bool IsDefaultSetup
        {
            get { return isDefaultSetup; }
        }

        #endregion Properties

        #region Methods

        public string GetCurveFileName(string curveName)
        {
            string curveFile;
            // The result of the check is ignored, so a rejected name yields null.
            GetFileNameFor(curveName, out curveFile);
            return curveFile;
        }

        public void LoadFromFile(string fileName, out PumpCurveFileContent content)
        {
           var loaded = XmlSerializationHelper<PumpCurveFileContent>.Load(fileName, true);
            // The setup name always comes from the file name, so "Main.mlpcrv" produces the name
            // "Main" whatever name the file itself contains.
            content = loaded.SortAndClone();
            content.Setup.Name = Path.GetFileNameWithoutExtension(fileName);
        }

        public void Reset()
        {
            currentCurves.Clear();
            currentSetup = null;
            isDefaultSetup = true;
        }

        public void SaveCurrentCurve()
        {
            string path;
            // Going through CurrentSetup creates a blank setup when none exists, so currentSetup
            // is non-null when the content is built below. A blank setup's name is then checked
            // like any other, and a rejected name throws.
            if (!GetFileNameFor(CurrentSetup.Name, out path))
                throw new InvalidOperationException();

            var content = new PumpCurveFileContent() { Curves = currentCurves, Setup = currentSetup };
            XmlSerializationHelper<PumpCurveFileContent>.Save(path, content);
        }

        public void SetCurrentFile(PumpCurveFileContent content)
        {
            currentSetup = content.Setup;
            currentCurves = content.Curves;
        }

        public bool ValidateName(string name)
        {
            string path;
            return ValidateName(name, out path);
        }

        public bool ValidateName(string name, out string fileName)
        {
            bool result = GetFileNameFor(name, out fileName);

            if (result)
            {
                try
                {
                    // The directory must exist before the probe file below can be created in it.
                    System.IO.Directory.CreateDirectory(directory);
                    if (!File.Exists(fileName))
                    {
                        // Creating and immediately deleting an empty file shows the name is
                        // accepted by the file system. An existing file passes without this probe,
                        // and any exception from the steps here makes the name invalid.
                        using (new FileStream(fileName, FileMode.CreateNew)) { }
                        File.Delete(fileName);
                    }
                }
                catch
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// <see cref="ConfigurationDirectory"/>.<para/>
        /// Returns a reference to the default configuration directory under
        /// the user's documents path.
        /// </summary>
        private static string DefaultConfigurationDirectory
        {
            get
            {
                return AppContextBase.Default
                    .GetUserDocumentPath(TelveTiaResources.ValraVexDirectory, true);
            }
        }

        #endregion Methods

        #region Helper Methods

        private bool GetFileNameFor(string name, out string fileName)
        {
            fileName = null;
            if (string.IsNullOrWhiteSpace(name))
                return false;
            // Rejects names that already carry the extension, so "A.mlpcrv" cannot become
            // "A.mlpcrv.mlpcrv".
            if (name.EndsWith(pumpCurveFileExtension, StringComparison.InvariantCultureIgnoreCase))
                return false;

            var testFileName = Path.Combine(directory, name + pumpCurveFileExtension);
            // Rejects names whose combined path leaves the managed directory. For example, "sub\A"
            // gives a parent of "directory\sub", which does not match.
            if (Path.GetDirectoryName(testFileName) != directory)
                return false;

            fileName = testFileName;
            return true;
        }

        #endregion Helper Methods
    }
}
