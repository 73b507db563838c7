using System;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Options of a project processing: which event times make the project
    /// time range, how old (late-logged) events are decoded, and which fixes
    /// are applied to the decoded data.
    /// </summary>
    public class ProjectProcessingOptions {
        public ProjectProcessingOptions() {
            this.FixCombinationInfoEfficiency = true;
            this.FixHeaderEventsTime = true;
        }

        /// <summary>
        /// Gets new options with the default values.
        /// </summary>
        public static ProjectProcessingOptions Default {
            get { return new ProjectProcessingOptions(); }
        }

        /// <summary>
        /// Old events found after the end of a data files project are decoded.
        /// </summary>
        public bool DecodeFinalOldEvents { get; set; }

        /// <summary>
        /// Extended old events are decoded at the time they report.
        /// </summary>
        public bool DecodeOldEvents { get; set; }

        /// <summary>
        /// Configuration blocks found in the events are decoded.
        /// </summary>
        public bool DecodeMaidConfigurationBlocks { get; set; }

        /// <summary>
        /// Obsolete efficiency codes of combination information are read as efficiencies.
        /// </summary>
        public bool FixCombinationInfoEfficiency { get; set; }

        /// <summary>
        /// The header event of a page gives its time to the events that follow it.
        /// </summary>
        public bool FixHeaderEventsTime { get; set; }

        public bool IncludeInvalidEventsTime { get; set; }

        public bool IncludeOldEventsInTimeRange { get; set; }

        public bool IncludePossiblyWorkingDeviceEvents { get; set; }

        /// <summary>
        /// Where the decoding reports its progress (null for no log).
        /// </summary>
        public Action<string> LogAction { get; set; }
    }
}
