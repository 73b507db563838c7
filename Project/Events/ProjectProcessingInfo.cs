using BriraRa.Common.Utilities;
using BriraRa.Project.General;
using ProjectContext = BriraRa.Project.Context.IProjectContext;
using System;
using System.Text;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Provides additional project processing configuration options and
    /// encapsulates information that may be accumulated after decoding
    /// the events of a project. This information includes the project
    /// time range, the 'last good' event, etc.
    /// </summary>
    public class ProjectProcessingInfo {
        /// <summary>
        /// Processing options information.
        /// </summary>
        private readonly ProjectProcessingOptions processingOptions;

        /// <summary>
        /// The minimum of all valid event times.
        /// </summary>
        private long minHundredths = long.MaxValue;

        /// <summary>
        /// The maximum of all valid event times.
        /// </summary>
        private long maxHundredths = 0;

        /// <summary>
        /// An invalid event was found while processing the events file.
        /// </summary>
        private bool badMLDataHeader = false;

        /// <summary>
        /// The event processing operation was cancelled.
        /// </summary>
        private bool cancelled;

        /// <summary>
        /// The time of the last 'good' event in the events file.
        /// </summary>
        /// <remarks>
        /// Represented in hundredths, it is not a DateTime to avoid the extra
        /// allocation.
        /// </remarks>
        private long lastGoodEventHundredths;

        /// <summary>
        /// The time zone found on the first device configuration.
        /// </summary>
        private TimeZoneInfo lastKnownTimeZone;

        /// <summary>
        /// 'True' if multiple time zones were found in the events file.
        /// </summary>
        private bool multipleTimeZones = false;

        private readonly bool includeInvalidEventsTime;
        private readonly bool includeOldEventsInTimeRange;
        private readonly bool includePossiblyWorkingDeviceEvents;

        private ProjectProcessingInfo(
            DateTime? projectStartTime,
            DateTime? projectEndTime,
            ProjectProcessingOptions processingOptions) {

            this.ProjectStartTime = projectStartTime;
            this.ProjectEndTime = projectEndTime;
            this.processingOptions = processingOptions;

            this.includeInvalidEventsTime = processingOptions.IncludeInvalidEventsTime;
            this.includeOldEventsInTimeRange = processingOptions.IncludeOldEventsInTimeRange;
            this.includePossiblyWorkingDeviceEvents = processingOptions.IncludePossiblyWorkingDeviceEvents;
            this.EfficiencyCorrectionFactor = double.NaN;
        }

        /// <summary>
        /// Gets a value indicating whether an invalid event was found while
        /// processing the events file.
        /// </summary>
        public bool BadMLDataHeader {
            get { return badMLDataHeader; }
        }

        /// <summary>
        /// Gets a value indicating whether event processing was cancelled.
        /// </summary>
        public bool Cancelled {
            get { return cancelled; }
        }

        /// <summary>
        /// Newly create project processing information instance.
        /// </summary>
        public static ProjectProcessingInfo Create(ProjectContext projectContext, ProjectProcessingOptions processingOptions)
        {
            DateTime? projectStartTime = null;
            DateTime? projectEndTime = null;
            if (projectContext != null && projectContext.Setup != null) {
                FindProjectPeriod setupVisitor = new FindProjectPeriod();
                projectContext.Setup.Accept(setupVisitor);
                projectStartTime = setupVisitor.StartTime;
                projectEndTime = setupVisitor.EndTime;
            }
            return new ProjectProcessingInfo(projectStartTime, projectEndTime, processingOptions);
        }

        /// <summary>
        /// Gets the efficiency correction factor extracted from the last processed
        /// <see cref="BriraRa.Project.Events.Decoder.VolucalcConfigHelper">volcalc
        /// configuration</see>.
        /// </summary>
        /// <remarks>
        /// This factor is computed as described in SMC 2713 section 2.1.20 and
        /// must be multiplied by the efficiency of the electrical motor in
        /// percentage to obtain the efficiency of the volume measurement.
        /// </remarks>
        public double EfficiencyCorrectionFactor {
            get;
            private set;
        }

        /// <summary>
        /// Gets the time of the last 'good' event: the one in which the device
        /// clock was 'crystal-stable' and that is not past any invalid event
        /// detected while reading the events file. This may be a problem for
        /// very old devices, when there was no crystal and the clock was kept
        /// using the digital controller. Return null if no events were processed.
        /// </summary>
        public DateTime? LastGoodEventTime {
            get {
                return lastGoodEventHundredths == 0 ? (DateTime?)null : TimeConverter.FromHundredths(lastGoodEventHundredths);
            }
        }

        /// <summary>
        /// Gets the most recent time zone found while processing events.
        /// </summary>
        public TimeZoneInfo LastKnownTimeZone {
            get { return lastKnownTimeZone; }
        }

        /// <summary>
        /// Gets the maximum project time found while processing events but
        /// ignoring invalid event times.
        /// </summary>
        /// <remarks>
        /// The project range is not necessarily <c>[MinTime, MaxTime]</c>, but
        /// instead <c>[MinTime, MaxTime-1]</c>, as an event with exactly
        /// <c>MaxTime</c> is the first event of the following project.
        /// </remarks>
        public long MaxHundredths {
            get { return maxHundredths; }
        }

        /// <summary>
        /// Gets the minimum project time found while processing events but
        /// ignoring invalid event times.
        /// </summary>
        /// <remarks>
        /// The project range is not necessarily <c>[MinTime, MaxTime]</c>, but
        /// instead <c>[MinTime, MaxTime-1]</c>, as an event with exactly
        /// <c>MaxTime</c> is the first event of the following project.
        /// </remarks>
        public long MinHundredths {
            get { return minHundredths; }
        }

        /// <summary>
        /// Gets a value indicating whether multiple time zones were found while
        /// processing events.
        /// </summary>
        public bool MultipleTimeZones {
            get { return multipleTimeZones; }
        }

        /// <summary>
        /// Gets the project processing options originally used to build this
        /// processing information.
        /// </summary>
        public ProjectProcessingOptions ProcessingOptions {
            get { return processingOptions; }
        }

        /// <summary>
        /// Gets the project start time extracted from the project setup.
        /// </summary>
        public DateTime? ProjectStartTime {
            get;
            private set;
        }

        /// <summary>
        /// Gets the project end time extracted from the project setup.
        /// </summary>
        public DateTime? ProjectEndTime {
            get;
            private set;
        }

        internal void ProcessConfiguration(BriraRa.Project.Configuration.DeviceConfiguration configuration) {
            TimeZoneInfo zone = configuration.RegionalConfiguration.CurrentTimeZone;
            if (lastKnownTimeZone != null && !zone.HasSameRules(lastKnownTimeZone)) {
                multipleTimeZones = true;
            }
            lastKnownTimeZone = zone;
            if (configuration.VolucalcConfiguration != null) {
                if (configuration.VolucalcConfiguration.PhaseCount == 3) {
                    EfficiencyCorrectionFactor = configuration.VolucalcConfiguration.IsWyeVoltage ?
                        Math.Sqrt(1.0 / 3.0) : Math.Sqrt(3);
                }
                else if (configuration.VolucalcConfiguration.PhaseCount == 2 &&
                    !configuration.VolucalcConfiguration.IsWyeVoltage) {
                    EfficiencyCorrectionFactor = 2;
                }
                else {
                    EfficiencyCorrectionFactor = 1;
                }
            }
            else {
                EfficiencyCorrectionFactor = double.NaN;
            }
        }

        /// <summary>
        /// Process the events file.
        /// </summary>
        internal void ProcessEvent(CurrentEventInfo currentEvent) {
            BriraRa.Project.Events.Decoder.BaseHelper helper = currentEvent.Helper;
            if (helper.HasValidEventTime
                && (includePossiblyWorkingDeviceEvents || helper.IsWorkingDeviceEvent())) {

                long time = currentEvent.TimeAsHundredths;

                bool useEventTime;
                if (helper.IsOldEvent) {
                    useEventTime = includeOldEventsInTimeRange;
                }
                else {
                    lastGoodEventHundredths = time;
                    useEventTime = true;
                }

                if (useEventTime) {
                    if (time < minHundredths) {
                        minHundredths = time;
                    }
                    if (time > maxHundredths) {
                        maxHundredths = time;
                    }
                }
            }
        }

        /// <summary>
        /// Marks state as 'Cancelled'.
        /// </summary>
        internal void SetCancelled() {
            cancelled = true;
        }

        /// <summary>
        /// Marks state as 'BadMLDataHeader'.
        /// </summary>
        internal void SetBadMLDataHeader() {
            badMLDataHeader = true;
        }
    }
}
