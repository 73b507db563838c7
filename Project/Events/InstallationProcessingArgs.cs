using BriraRa.Project.Configuration;
using BriraRa.Project.Events.Processing;
using BriraRa.Project.Installation;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Handed to <see cref="IProjectProcessingCallback.BeginInstallationProcessing"/>: the
    /// installation whose events follow.
    /// </summary>
    public class BeginInstallationProcessingArgs {
        internal BeginInstallationProcessingArgs(InstallationProcessInfo info, bool restoreState) {
            this.Installation = info.SubProject;
            this.DeviceConfiguration = info.DeviceConfiguration;
            this.RestoreState = restoreState;
        }

        /// <summary>
        /// Gets the configuration read from the events that started this installation
        /// (null when the installation comes from the project setup).
        /// </summary>
        public DeviceConfiguration DeviceConfiguration { get; private set; }

        public InstallationProjectSetup Installation { get; private set; }

        /// <summary>
        /// Gets whether the decoding resumes a device already decoded for another installation.
        /// </summary>
        public bool RestoreState { get; private set; }
    }

    /// <summary>
    /// Handed to <see cref="IProjectProcessingCallback.EndInstallationProcessing"/>: the
    /// installation whose events are done.
    /// </summary>
    public class EndInstallationProcessingArgs {
        internal EndInstallationProcessingArgs(InstallationProcessInfo info, bool restoreState) {
            this.Installation = info.SubProject;
            this.RestoreState = restoreState;
        }

        public InstallationProjectSetup Installation { get; private set; }

        /// <summary>
        /// Gets whether the device's decoding will be resumed for a later installation.
        /// </summary>
        public bool RestoreState { get; private set; }
    }
}
