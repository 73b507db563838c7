namespace BriraRa.Project.Installation
{
    using BriraRa.Project.General;

    /// <summary>
    /// Describes any changes made to an InstallationSetup.
    /// </summary>
    public class InstallationSetupChanges : IAnyChanges
    {
        DataloggerInstallationSetup originalSetup;
        DataloggerInstallationSetup testSetup;
        bool? anyChanges;

        public InstallationSetupChanges(DataloggerInstallationSetup originalSetup, DataloggerInstallationSetup testSetup)
        {
            this.originalSetup = originalSetup;
            this.testSetup = testSetup;
        }

        public bool AnyChanges
        {
            get
            {
                if (!anyChanges.HasValue)
                {
                    if (testSetup == null)
                    {
                        // If the test setup is null, which it becomes when an installation is removed, then the
                        // only change possible is if the original setup was non-null (i.e. something existed).
                        anyChanges = originalSetup != null;
                    }
                    else
                    {
                        // Determine if the installation has been changed in any way.
                        anyChanges = !testSetup.Equals(originalSetup);
                    }
                }
                return anyChanges.Value;
            }
        }
    }
}
