using System;
using BriraRa.Project.Events.Processing;
using BriraRa.Project.Installation;
using BriraRa.Project.Location;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Handed to <see cref="IProjectProcessingCallback.HandleInstallationChange"/>: an installation
    /// starts (with what changed from the one before), the last one ends, or a hole without
    /// installation lies between two of them.
    /// </summary>
    public class InstallationChangeArgs {
        internal InstallationChangeArgs(InstallationProcessInfo info, LocationProjectSetup stationProjectSetup,
                                        bool stationChanged, bool layoutChanged, bool deviceChanged, bool sensorsChanged,
                                        bool firstInstallation) {
            this.Installation = info.SubProject;
            this.Time = info.EffectiveStartTime;
            this.StationProjectSetup = stationProjectSetup;
            this.IsStationChanged = stationChanged;
            this.IsLayoutChanged = layoutChanged;
            this.IsDeviceChanged = deviceChanged;
            this.IsSensorsChanged = sensorsChanged;
            this.IsFirstInstallation = firstInstallation;
        }

        private InstallationChangeArgs(DateTime time, DateTime? nextInstallationTime) {
            this.Time = time;
            this.NextInstallationTime = nextInstallationTime;
        }

        /// <summary>
        /// The last installation ends at this time.
        /// </summary>
        public static InstallationChangeArgs CreateFinalChange(DateTime time) {
            return new InstallationChangeArgs(time, null);
        }

        /// <summary>
        /// An installation ends at <paramref name="start"/> and the next one starts at <paramref name="end"/>.
        /// </summary>
        public static InstallationChangeArgs CreateHole(DateTime start, DateTime end) {
            return new InstallationChangeArgs(start, end);
        }

        /// <summary>
        /// Gets the installation that starts (null when none starts at this time).
        /// </summary>
        public InstallationProjectSetup Installation { get; private set; }

        public bool IsDeviceChanged { get; private set; }

        public bool IsFirstInstallation { get; private set; }

        public bool IsLayoutChanged { get; private set; }

        public bool IsSensorsChanged { get; private set; }

        public bool IsStationChanged { get; private set; }

        /// <summary>
        /// Gets, for a hole, the time when the next installation starts.
        /// </summary>
        public DateTime? NextInstallationTime { get; private set; }

        /// <summary>
        /// Gets the station project generated from the events (null when it comes from the project setup).
        /// </summary>
        public LocationProjectSetup StationProjectSetup { get; private set; }

        /// <summary>
        /// Gets when this change happens.
        /// </summary>
        public DateTime? Time { get; private set; }
    }
}
