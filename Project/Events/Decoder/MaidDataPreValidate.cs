/*
 * Checks a stream of decoded datalogger events and processing notifications for inconsistencies,
 * and collects what it finds as bit flags in a Problems value. The decoder calls the callback
 * methods in stream order. Most ValraVex event handlers pass through ValidateEvent, which checks
 * the event time against the header time, the previous event and fixed bounds, then checks the
 * options in the event's description. Handlers for other event families and for project-processing
 * steps raise their own flags. Every finding goes through AddProblem, which asks ShouldAddProblem
 * first and then notifies ProblemAction. Fields such as the header time, last event time, pending
 * large step, end-of-month time and header-found flags carry state from one callback to the next,
 * so callback order matters. CreateInfo then packages the flags, the unknown event codes and the
 * largest back-on-track step, and GetProblemsLevel ranks any flag set.
 */
using System;
using System.Collections.Generic;
using BriraRa.Project.Device;
using BriraRa.Project.Configuration;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Location;

namespace BriraRa.Project.Events.Decoder {

/// <summary>
/// One instance holds the state of one decoding run. Flags only accumulate, apart from the two
/// preset header flags that later events can clear, so use a new instance for each run.
/// </summary>
public class MaidDataPreValidate : ApplyCallback, AnalogCallback, DiagnosticCallback, DigitalCallback, IProjectProcessingCallback, ValraVexCallback, MiscellaneousCallback, MotorReadingCallback, ProcessingCallback, TimeCallback, WaveCallback {

    /// <summary>
    /// Each member is a distinct single bit, so several can be combined in one value. Whether a
    /// flag counts as critical, minor or regular is decided by the criticalProblems and
    /// minorProblems constants further down, not by its position here.
    /// </summary>
    [Flags]
    public enum Problems : long {
        None = 0,
        InvalidEndOfMonthFound = 1 << 0,
        InvalidFirstEventTime = 1 << 1,
        InvalidHeaderTimeFound = 1 << 2,
        MissingHeaderConfigurationData = 1 << 3,
        MissingHeaderTime = 1 << 4,
        MissingTimeChangeFound = 1 << 5,
        UnexpectedEventsDataType = 1 << 6,
        UnexpectedMermaidEvent = 1 << 7,
        UnexpectedProcessingEvent = 1 << 8,
        UnknownBlocksFound = 1 << 9,
        TimeTooOld = 1 << 10,
        TimeTooRecent = 1 << 11,
        TimeTooRecentCritical = 1 << 12,
        OldEventInFuture = 1 << 13,
        LargeTimeChange = 1 << 14,
        MonthChangeOffset = 1 << 15,
        InfiniteValueFound = 1 << 16,
        MissingBackOnTrack = 1 << 17,
        InvalidHeaderTimeHundredthsFound = 1 << 18,
        InvalidEventInHeader = 1 << 19,
        InvalidOldEvent = 1 << 20,
        InvalidRealTimeEvent = 1 << 21,
        ObsoleteEvent = 1 << 22,
        LegacyOldEvent = 1 << 23,
        MultipleMaidHeaders = 1 << 24,
        MonthChangeTimeMismatch = 1 << 25,
        InvalidMonthChange = 1 << 26,
        FirstEventTimeOffset = 1 << 27,
        UnknownEvent = 1 << 28,
        InvalidData = 1 << 29,
        MissingPage = 1 << 30,
        /// <summary>
        /// From bit 31 on, the shift is done on a long. On an int, 1 &lt;&lt; 31 is negative and
        /// would sign-extend into every upper bit when widened to long.
        /// </summary>
        PartialEvent = 1L << 31,
        LargeBackOnTrackTimeStep = 1L << 32,
        IncorrectEfficiency = 1L << 33,
        WrongConfigurationBlock = 1L << 34,
        DuplicateCombinationInfoTime = 1L << 35,
        UnorderedCombinationInfoTime = 1L << 36,
        ValidationException = 1L << 37,
        MultipleConfigurationReasons = 1L << 38,
        OverlappingConfigurationData = 1L << 39,
        ConfigurationBlockAlreadyCompleted = 1L << 40,
        ObsoleteConfigurationEndOfData = 1L << 41
    }

    /// <summary>
    /// Describes one reported flag and where it was found. AddProblem builds it and hands it to
    /// ProblemAction. When only a time was known, the second constructor runs and Helper stays
    /// null.
    /// </summary>
    public class ProblemDetail {
        private readonly Problems code;
        private readonly BaseHelper helper;
        private readonly DateTime? time;

        public ProblemDetail(BaseHelper helper, Problems problem) {
            this.code = problem;
            this.helper = helper;
            // The time is read from the helper when the detail is created, so it stays the time of
            // the event that raised the problem.
            this.time = helper.Time;
        }

        public ProblemDetail(DateTime? time, Problems problem) {
            this.code = problem;
            this.time = time;
        }

        public Problems Code {
            get { return this.code; }
        }

        public BaseHelper Helper {
            get { return this.helper; }
        }

        /// <summary>
        /// Computed from the flag on each read through the static ranking; for example, a detail
        /// for MissingPage reports Information.
        /// </summary>
        public ProblemsLevel Level {
            get { return MaidDataPreValidate.GetProblemsLevel(this.Code); }
        }

        public DateTime? Time {
            get { return this.time; }
        }
    }

    /// <summary>
    /// Read-only summary returned by CreateInfo. The ExpandableObjectConverter lets a property grid
    /// expand it into its properties.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Info {
        private readonly Problems allProblems;
        private readonly TimeSpan largeBackOnTrackStep;
        private readonly IEnumerable<ValraVexEvent> unknownEvents;

        internal Info(Problems problems, IEnumerable<ValraVexEvent> unknownEvents, TimeSpan largeBackOnTrackStep) {
            this.allProblems = problems;
            this.largeBackOnTrackStep = largeBackOnTrackStep;
            // The unknown-event set is created lazily, so it is null when no unknown event was
            // met. An empty array is used then so UnknownEvents is never null.
            if (unknownEvents != null) {
                this.unknownEvents = unknownEvents;
            } else {
                this.unknownEvents = new ValraVexEvent[0];
            }
        }

        public Problems AllProblems {
            get { return this.allProblems; }
        }

        /// <summary>
        /// Yields each defined single flag that is set in AllProblems, in the order Enum.GetValues
        /// returns them. None is skipped because None &amp; x always equals None and would
        /// otherwise always be yielded. Set bits that match no member are not yielded.
        /// </summary>
        public IEnumerable<Problems> EnumerateProblems() {
            foreach (Problems problem in Enum.GetValues(typeof(Problems))) {
                if ((long) problem == 0) {
                    continue;
                }
                if ((problem & (this.AllProblems)) == problem) {
                    yield return problem;
                }
            }
            yield break;
        }

        /// <summary>
        /// Uses the same mask as the criticalProblems constant; change both lists together.
        /// </summary>
        public bool HasCriticalProblems {
            get { return (this.AllProblems & (Problems.InvalidHeaderTimeFound | Problems.MissingHeaderConfigurationData | Problems.UnexpectedEventsDataType | Problems.TimeTooRecentCritical | Problems.WrongConfigurationBlock | Problems.ValidationException)) != 0; }
        }

        public bool HasMinorProblems {
            get { return (this.AllProblems & (Problems.InvalidEndOfMonthFound | Problems.MonthChangeOffset | Problems.MissingBackOnTrack | Problems.ObsoleteEvent | Problems.LegacyOldEvent | Problems.FirstEventTimeOffset | Problems.MissingPage | Problems.LargeBackOnTrackTimeStep | Problems.IncorrectEfficiency | Problems.DuplicateCombinationInfoTime | Problems.UnorderedCombinationInfoTime | Problems.ObsoleteConfigurationEndOfData)) != 0; }
        }

        /// <summary>
        /// True only if every bit of test is set, so a combined value needs all of its flags.
        /// HasProblem(None) is always true.
        /// </summary>
        public bool HasProblem(Problems test) {
            return (test & (this.AllProblems)) == test;
        }

        /// <summary>
        /// Regular means any set bit outside the critical and minor masks, including bits with no
        /// named member.
        /// </summary>
        public bool HasRegularProblems {
            get { return (this.AllProblems & ((Problems)~(Problems)(criticalProblems|minorProblems))) != 0; }
        }

        public TimeSpan LargeBackOnTrackStep {
            get { return this.largeBackOnTrackStep; }
        }

        public IEnumerable<ValraVexEvent> UnknownEvents {
            get { return this.unknownEvents; }
        }
    }

    /// <summary>
    /// Ordered from least to most severe. ShouldAddProblem relies on this order when it compares
    /// levels with &lt;.
    /// </summary>
    public enum ProblemsLevel {
        None,
        Information,
        Error,
        CriticalError
    }

    /// <summary>
    /// The two flags that HandleEventsDataTypeChange presets when ValraVex data starts. The header
    /// event and the device settings block clear them later.
    /// </summary>
    private const Problems assumedProblems = (Problems.MissingHeaderConfigurationData | Problems.MissingHeaderTime);
    private const Problems criticalProblems = (Problems.InvalidHeaderTimeFound | Problems.MissingHeaderConfigurationData | Problems.UnexpectedEventsDataType | Problems.TimeTooRecentCritical | Problems.WrongConfigurationBlock | Problems.ValidationException);
    private const Problems minorProblems = (Problems.InvalidEndOfMonthFound | Problems.MonthChangeOffset | Problems.MissingBackOnTrack | Problems.ObsoleteEvent | Problems.LegacyOldEvent | Problems.FirstEventTimeOffset | Problems.MissingPage | Problems.LargeBackOnTrackTimeStep | Problems.IncorrectEfficiency | Problems.DuplicateCombinationInfoTime | Problems.UnorderedCombinationInfoTime | Problems.ObsoleteConfigurationEndOfData);
    /// <summary>
    /// The complement of the critical and minor masks over all 64 bits. Every other flag, for
    /// example InvalidData or LargeTimeChange, is regular.
    /// </summary>
    private const Problems regularProblems = ((Problems)~(Problems)(criticalProblems|minorProblems));
    /// <summary>
    /// 248 seconds (4 min 8 s). A back-on-track event that comes later than this after the previous
    /// real-time event counts as a large step.
    /// </summary>
    private readonly TimeSpan maxEventTimeDiff = new TimeSpan(0, 0, 248);
    /// <summary>
    /// Time changes of more than one hour, in either direction, are flagged.
    /// </summary>
    private readonly TimeSpan maxValidTimeChangeSpan = new TimeSpan(1, 0, 0);
    /// <summary>
    /// These bounds are fixed when the instance is built. Event times more than a year after
    /// construction are critical, times more than 1.5 days after are only too recent, and times
    /// before minValidTime are too old.
    /// </summary>
    private readonly DateTime maxCriticalErrorTime;
    private readonly DateTime maxValidTime;
    private readonly DateTime minValidTime = new DateTime(2000, 1, 1);
    private readonly ConfigurationChangeValidator configurationChangeValidator;
    private CombinationInfoTimeValidator combinationInfoTimeValidator;
    /// <summary>
    /// Initial time of the latest header event. It is the reference for header-page event times and
    /// for the first data event.
    /// </summary>
    private DateTime? headerTime;
    /// <summary>
    /// Time of the last valid real-time event. It is null after invalid times, boots and reported
    /// large steps, and while null no back-on-track gap is measured.
    /// </summary>
    private DateTime? lastEventTime;
    private Problems problems;
    /// <summary>
    /// Latest real-time event time seen so far, starting at DateTime.MinValue. Old events later
    /// than it are flagged.
    /// </summary>
    private DateTime maxFoundTime;
    /// <summary>
    /// Set by a month-completed event, compared with the next header's initial time, then cleared.
    /// </summary>
    private DateTime? lastEndOfMonth;
    /// <summary>
    /// Time zone taken from the first device configuration of a split file. When it is set,
    /// end-of-month times are checked in local time instead of UTC.
    /// </summary>
    private System.TimeZoneInfo lastFileTimeZone;
    private SortedSet<ValraVexEvent> unknownEventCodes;
    /// <summary>
    /// Largest back-on-track gap above maxEventTimeDiff; reported through Info.
    /// </summary>
    private TimeSpan largestBOTStep;
    /// <summary>
    /// Null until the first non-header-page event after a header time has been checked. It is never
    /// reset afterwards, so that check runs once per instance.
    /// </summary>
    private bool? validFirstEventTime;
    /// <summary>
    /// Set by BeginIgnoreEvents and EndIgnoreEvents. Any value other than InProject lets
    /// ShouldAddProblem drop non-critical problems.
    /// </summary>
    private EventTiming timing;
    private readonly bool allowsOnlyValraVexData;
    private readonly bool decodeConfigurations;
    private readonly bool fullProjectProcessingValidation;
    private readonly bool minimalValidationOutsideProject;
    /// <summary>
    /// False unless a non-ValraVex data type arrives while allowsOnlyValraVexData is off. While it
    /// is false, every handler that calls SetUnexpectedMermaidEvent raises a flag.
    /// </summary>
    private bool allowsMervalraVexEvents;
    /// <summary>
    /// Makes sure the assumed header problems are preset only on the first ValraVex data type
    /// change.
    /// </summary>
    private bool maidAssumedProblemsSet;
    /// <summary>
    /// True until the first device configuration change, whatever that change's time.
    /// </summary>
    private bool firstFileConfig;
    /// <summary>
    /// A second header while this is true raises MultipleMaidHeaders. It is cleared by a monthly
    /// file change, or by the first page after a month completed.
    /// </summary>
    private bool maidHeaderFound;
    /// <summary>
    /// Set after a back-on-track event with a large gap. The next validated event reports it as
    /// LargeBackOnTrackTimeStep; if no event follows, the end of device decoding reports
    /// LargeTimeChange.
    /// </summary>
    private bool pendingLargeStep;
    /// <summary>
    /// Set when a month completes, so that PreProcessPage clears maidHeaderFound at the next page.
    /// </summary>
    private bool resetMaidHeaderFoundOnNextPage;
    /// <summary>
    /// Taken from the header's FileSplit option. It enables the local-midnight check on the first
    /// device configuration.
    /// </summary>
    private bool splittedFile;

    /// <summary>
    /// fullProjectProcessingValidation reports every unexpected processing callback, not only the
    /// forced ones. allowsOnlyValraVexData turns other data types into a critical problem.
    /// decodeConfigurations is passed on in BeginProjectProcessing. minimalValidationOutsideProject
    /// keeps only critical problems while events are outside the project.
    /// </summary>
    public MaidDataPreValidate(bool fullProjectProcessingValidation = true, bool allowsOnlyValraVexData = true, bool decodeConfigurations = false, bool minimalValidationOutsideProject = true) {
        this.InitSupportedInterfaces();
        this.problems = Problems.None;
        this.allowsOnlyValraVexData = allowsOnlyValraVexData;
        this.decodeConfigurations = decodeConfigurations;
        this.fullProjectProcessingValidation = fullProjectProcessingValidation;
        this.minimalValidationOutsideProject = minimalValidationOutsideProject;
        // Both limits come from the UTC clock at construction and do not move while the instance
        // is used. Event times are compared against them as UTC.
        this.maxValidTime = DateTime.UtcNow.AddDays(1.5);
        this.maxCriticalErrorTime = DateTime.UtcNow.AddYears(1);
        this.firstFileConfig = true;
        this.configurationChangeValidator = new ConfigurationChangeValidator();
    }

    /// <summary>
    /// Records a finding made outside this class, with no time or helper. It still passes through
    /// ShouldAddProblem.
    /// </summary>
    public void AddExternalProblem(Problems externalProblem) {
        this.AddProblem (externalProblem);
    }

    /// <summary>
    /// AllProblems is a snapshot of the flags at this call. The unknown-event set and the largest
    /// step are passed as they are at this moment.
    /// </summary>
    public Info CreateInfo() {
        return new Info(this.problems, this.unknownEventCodes, this.largestBOTStep);
    }

    /// <summary>
    /// Ranks by the most severe bit present: critical beats regular, and regular beats minor. For
    /// example, MissingPage | InvalidData gives Error because InvalidData is regular, MissingPage
    /// alone gives Information, and None gives None.
    /// </summary>
    public static ProblemsLevel GetProblemsLevel(Problems testProblems) {
        if ((testProblems & criticalProblems) == 0) {
            if ((testProblems & regularProblems) == 0) {
                if ((testProblems & minorProblems) == 0) {
                    return ProblemsLevel.None;
                }
                return ProblemsLevel.Information;
            }
            return ProblemsLevel.Error;
        }
        return ProblemsLevel.CriticalError;
    }

    public new ProjectProcessingInfo ProcessingInfo {
        get { return base.ProcessingInfo; }
        set { base.ProcessingInfo = value; }
    }

    /// <summary>
    /// Called once for each problem that ShouldAddProblem lets through, with its time and, when
    /// known, its helper. A flag that is already set is reported again each time it recurs.
    /// </summary>
    public Action<ProblemDetail> ProblemAction { get; set; }

    /// <summary>
    /// The specific actions below run even when ShouldAddProblem has dropped the matching flag,
    /// because the helper methods call them after AddProblem whatever its outcome.
    /// </summary>
    public Action<BaseHelper> MissingTimeChangeFoundAction { get; set; }

    public Action UnexpectedEventsDataTypeAction { get; set; }

    public Action<BaseHelper> UnexpectedMermaidEventAction { get; set; }

    public Action UnexpectedProcessingEventAction { get; set; }

    public Action<DateTime?> UnknownBlocksFoundAction { get; set; }

    #region AnalogCallback implements

    /// <summary>
    /// Events of this family are not expected in ValraVex data. Each of these handlers only raises
    /// UnexpectedMermaidEvent, and only while such events are not allowed.
    /// </summary>
    public void HandleCapacitorCharge(CapacitorChargeHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleAnalogReadingCurrentOld(AnalogReadingCurrentOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleAnalogReadingCurrent(AnalogReadingCurrentHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleAnalogReadingTensionOld(AnalogReadingTensionOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleAnalogReadingTension(AnalogReadingTensionHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleBackBattPowerVoltOld(BackBattPowerVoltOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleBackBattPowerVolt(BackBattPowerVoltHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleBattPowerVoltOld(BattPowerVoltOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleBattPowerVolt(BattPowerVoltHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleTemperatureOld(TemperatureOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleTemperature(TemperatureHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    /// <summary>
    /// The value check runs after the shared time and option checks. Only infinities are flagged;
    /// NaN passes.
    /// </summary>
    public void HandleMaidAnalogEvent(MaidAnalogEventHelper helper) {
        this.ValidateEvent(helper);
        if (Double.IsInfinity(helper.GetValue())) {
            this.AddProblem(helper, Problems.InfiniteValueFound);
        }
    }

    public void HandleMaidExtendedAnalogEvent(MaidExtendedAnalogEventHelper helper) {
        this.ValidateEvent(helper);
        if (Double.IsInfinity(helper.GetValue())) {
            this.AddProblem(helper, Problems.InfiniteValueFound);
        }
    }

    #endregion

    #region DiagnosticCallback implements

    public void HandleSoftwareUpgrade(SoftwareUpgradeHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleVolontaryReset(VolontaryResetHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleBoot(BootHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleBootLoaderRequested(BootLoaderRequestedHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleShutdownStatus(ShutdownStatusHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleAssertionFailed(AssertionFailedHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleResetInformation(ResetInformationHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleCapacitorInitialState(CapacitorInitialStateHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleClockInformation(ClockInformationHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleSavedSettingsDump(SavedSettingsDumpHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleSoftwareInformation(SoftwareInformationHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleDebug1(Debug1Helper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleDebug2(Debug2Helper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleDebug3(Debug3Helper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleDebug4(Debug4Helper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    #endregion

    #region DigitalCallback implements

    public void HandleEndOfPageFill(EndOfPageFillHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleUselessFill(UselessFillHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleACPowerOff(ACPowerOffHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleACPowerOn(ACPowerOnHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePowerAntennaOff(PowerAntennaOffHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePowerAntennaOn(PowerAntennaOnHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleHighLevelStart(HighLevelStartHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleHighLevelStop(HighLevelStopHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleSumpPumpStart(SumpPumpStartHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleSumpPumpStop(SumpPumpStopHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleIntrusionStart(IntrusionStartHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleIntrusionStop(IntrusionStopHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleComRS232Detected(ComRS232DetectedHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleComInfraredDetected(ComInfraredDetectedHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump1Detect(Pump1DetectHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump2Detect(Pump2DetectHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump3Detect(Pump3DetectHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleChargeSwitchOn(ChargeSwitchOnHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleChargeSwitchOff(ChargeSwitchOffHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump1Off(Pump1OffHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump2Off(Pump2OffHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump3Off(Pump3OffHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleComRS232Deconnect(ComRS232DeconnectHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleComInfraredDeconnect(ComInfraredDeconnectHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleBatteryRemoved(BatteryRemovedHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleBatteryReplaced(BatteryReplacedHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    #endregion

    #region IProjectProcessingCallback interface

    public void AdjustPagesRange(ref uint firstPageSerial, ref uint lastPageSerial) {
    }

    /// <summary>
    /// Events that follow, until EndIgnoreEvents, are outside the project, so ShouldAddProblem may
    /// drop their non-critical problems.
    /// </summary>
    public void BeginIgnoreEvents(EventTiming timing) {
        this.timing = timing;
    }

    /// <summary>
    /// Installation, layout, location, sensor and missing-data callbacks are reported only under
    /// full project processing validation. Conflicts, defaults and device restarts pass force and
    /// are always reported.
    /// </summary>
    public void BeginInstallationProcessing(BeginInstallationProcessingArgs helper) {
        this.SetUnexpectedProcessingEvent(false);
    }

    public void BeginMaidDataPartialProcessing(DateTime time) {
    }

    public void BeginProjectProcessing(BeginProjectProcessingArgs args) {
        // Tells the processor whether to decode device configuration blocks, as chosen in the
        // constructor.
        args.DecodeMaidConfigurationBlocks = this.decodeConfigurations;
    }

    public void DeviceProcessingRestarted(uint deviceId) {
        this.SetUnexpectedProcessingEvent(true);
    }

    public void EndIgnoreEvents() {
        this.timing = EventTiming.InProject;
    }

    public void EndInstallationProcessing(EndInstallationProcessingArgs helper) {
        this.SetUnexpectedProcessingEvent(false);
    }

    public void EndMaidDataPartialProcessing(DateTime time) {
    }

    public void EndProjectProcessing() {
    }

    public void HandleDefaultStation() {
        this.SetUnexpectedProcessingEvent(true);
    }

    public void HandleDefaultLayout() {
        this.SetUnexpectedProcessingEvent(true);
    }

    public void HandleDeviceChange(DateTime? time, DataloggerDeviceSetup dataloggerDeviceSetup) {
    }

    /// <summary>
    /// Only the first configuration change of the instance is examined, and only when the header
    /// marked the file as split. Its time zone is kept, and its time must be exactly local
    /// midnight. For example, 23:00 UTC in a zone one hour ahead is 00:00 local and passes, while
    /// 22:30 UTC would be 23:30 local and raise MonthChangeOffset.
    /// </summary>
    public void HandleDeviceConfigurationChange(DateTime?time, DeviceConfiguration configuration, ref bool generateLegacySetup) {
        if (time != null) {
            if (this.splittedFile) {
                if (this.firstFileConfig) {
                    this.lastFileTimeZone = configuration.RegionalConfiguration.CurrentTimeZone;
                    if ((System.TimeZoneInfo.ConvertTimeFromUtc((DateTime)time, this.lastFileTimeZone).TimeOfDay.Ticks) != 0) {
                        this.AddProblem(time, Problems.MonthChangeOffset);
                    }
                }
            }
        }
        // Cleared even when the time is null or the file is not split, so no later configuration
        // is ever checked.
        this.firstFileConfig = false;
    }

    /// <summary>
    /// A large back-on-track step still pending at the end of a device's data had no following
    /// event to report it, so it is reported here as LargeTimeChange and gap tracking restarts.
    /// </summary>
    public void HandleDeviceDataDecodingDone(DateTime time, uint device) {
        if (this.pendingLargeStep == true) {
            this.AddProblem(time, Problems.LargeTimeChange);
            this.pendingLargeStep = false;
            this.lastEventTime = null;
        }
    }

    public void HandleDeviceDataDecodingEmpty(uint device) {
    }

    public void HandleDeviceDataDecodingStarted(DateTime time, uint device) {
    }

    public void HandleDeviceDataDecodingStopped(DateTime time, uint device) {
    }

    /// <summary>
    /// ValraVex data presets the two header problems once; the header event and the device settings
    /// block are expected to clear them. They are OR'd in directly, bypassing ShouldAddProblem and
    /// ProblemAction. Any other data type is either flagged as critical or allowed, depending on
    /// allowsOnlyValraVexData.
    /// </summary>
    public void HandleEventsDataTypeChange(EventsData.EventsDataType dataType) {
        if (dataType == EventsData.EventsDataType.ValraVex) {
            this.allowsMervalraVexEvents = false;
            if (this.maidAssumedProblemsSet == false) {
                this.problems |= Problems.MissingHeaderConfigurationData | Problems.MissingHeaderTime;
                this.maidAssumedProblemsSet = true;
            }
        } else {
            if (this.allowsOnlyValraVexData) {
                this.allowsMervalraVexEvents = false;
                this.SetUnexpectedEventsDataType();
            } else {
                this.allowsMervalraVexEvents = true;
            }
        }
    }

    public void HandleInstallationChange(InstallationChangeArgs args) {
        this.SetUnexpectedProcessingEvent(false);
    }

    public void HandleInstallationConflict(InstallationProjectSetup installation) {
        this.SetUnexpectedProcessingEvent(true);
    }

    public void HandleLayoutChange(DateTime? time, StationLayoutSetup layout) {
        this.SetUnexpectedProcessingEvent(false);
    }

    public void HandleLayoutConflict(StationLayoutSetup layout) {
        this.SetUnexpectedProcessingEvent(true);
    }


    public void HandleLocationChange(DateTime? time, LocationInformation location) {
        this.SetUnexpectedProcessingEvent(false);
    }

    /// <summary>
    /// Each monthly file may carry its own header without raising MultipleMaidHeaders.
    /// </summary>
    public void HandleMonthlyFileChange(int fileId) {
        this.maidHeaderFound = false;
        this.resetMaidHeaderFoundOnNextPage = false;
    }

    public void HandleSensorsChange(DateTime? time, Sensors.DataloggerSensorsSetup dataloggerSensorsSetup) {
        this.SetUnexpectedProcessingEvent(false);
    }

    public void HandleMissingDataForInstallation(InstallationProjectSetup installation, DateTime? fromTime, DateTime? toTime, MissingDataPosition position) {
        this.SetUnexpectedProcessingEvent(false);
    }

    public void HandleUnknownConfigurationBlocksFound(DateTime? time) {
        this.SetUnknownBlockFound(time);
    }

    public void PostProcessPage(EventsData.EventsDataPage page) {
    }

    public void PreHandleInstallationConflict(InstallationProjectSetup installation) {
        this.SetUnexpectedProcessingEvent(true);
    }

    public void PreHandleLayoutConflict(StationLayoutSetup layout) {
        this.SetUnexpectedProcessingEvent(true);
    }

    /// <summary>
    /// Completes the reset requested by DoHandleMonthCompleted. A header on the page after a month
    /// ends is then not counted as a second header.
    /// </summary>
    public void PreProcessPage(EventsData.EventsDataPage page) {
        if (this.resetMaidHeaderFoundOnNextPage) {
            this.maidHeaderFound = false;
            this.resetMaidHeaderFoundOnNextPage = false;
        }
    }

    public void ProcessingCancelledByUser() {
    }

    #endregion

    #region ValraVexCallback implements

    public void HandleMaidAlarm(MaidAlarmEventHelper helper) {
        this.ValidateEvent(helper);
    }

    /// <summary>
    /// The gap is measured before ValidateEvent, because ValidateEventTime replaces lastEventTime
    /// with this event's time. Example: a previous event at 10:00:00 and this one at 10:05:00 give
    /// 300 s, which is more than 248 s, so the gap is flagged and may become the new
    /// largestBOTStep. Times not after the previous one are ignored.
    /// </summary>
    public void HandleMaidBackOnTrack(MaidBackOnTrackHelper helper) {
        bool hasReportedLargeTimeStep = false;
        if ((this.lastEventTime != null) && (helper.Time > (DateTime)this.lastEventTime)) {
            TimeSpan spanFromLastEvent = helper.Time - (DateTime)this.lastEventTime;
            if (spanFromLastEvent > this.maxEventTimeDiff) {
                hasReportedLargeTimeStep = true;
                if (spanFromLastEvent > this.largestBOTStep) {
                    this.largestBOTStep = spanFromLastEvent;
                }
            }
        }
        this.ValidateEvent(helper);
        // Set only after ValidateEvent, so this event's own validation does not consume the flag.
        // The next validated event reports it.
        if (hasReportedLargeTimeStep) {
            this.pendingLargeStep = true;
        }
    }

    public void HandleMaidCellularSignal(MaidCellularSignalHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidCombinationInfo(MaidCombinationInfoHelper helper) {
        this.ValidateEvent(helper);
        if (Single.IsInfinity(helper.GetValue())) {
            this.AddProblem(helper, Problems.InfiniteValueFound);
        }
        // Only an efficiency correction factor that is both present and in use is flagged.
        if ((helper.HasEfficiencyCorrectionFactor) && (helper.IsUsingEfficiencyCorrectionFactor)) {
            this.AddProblem(helper, Problems.IncorrectEfficiency);
        }
        // Created lazily on the first combination info event. HandleTimeChangeAfter forwards time
        // changes to it only once it exists.
        if (this.combinationInfoTimeValidator == null) {
            this.combinationInfoTimeValidator = new CombinationInfoTimeValidator();
        }
        Problems problem;
        if (this.combinationInfoTimeValidator.FindProblems(helper, out problem)) {
            this.AddProblem(helper, problem);
        }
    }

    public void HandleMaidCommunicationStatus(MaidCommunicationStatusHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidConfiguration(MaidConfigurationHelper helper) {
        this.ValidateEvent(helper);
        Problems problem;
        // When the configuration change validator rejects the event, the problem it returns
        // through the out parameter is recorded.
        if (this.configurationChangeValidator.Validate(helper, out problem) == false) {
            this.AddProblem(helper, problem);
        }
    }

    public void HandleMaidConfigurationData(MaidConfigurationDataHelper helper) {
        // A device settings block written from offset 0, at time zero or at the header time,
        // clears the preset MissingHeaderConfigurationData.
        if (helper.GetBlockId() == BLOCK_ID.Device_Settings) {
            if (helper.GetModifiedDataOffset() == 0) {
                if ((helper.TimeAsHundredths == 0) || (helper.CurrentEventInfo.IsHeaderTime == true)) {
                    this.problems &= ~Problems.MissingHeaderConfigurationData;
                }
            }
        }
        // When the modified range starts at 0 and holds at least 2 bytes, the first two payload
        // bytes must equal the block id. BitConverter reads them in the machine's byte order.
        if ((helper.GetModifiedDataOffset() == 0) && (helper.GetModifiedDataSize() >= 2)) {
            byte[] rawData = helper.CurrentEventInfo.RawData;
            int offset = helper.GetConfigurationRawDataOffset();
            if (BitConverter.ToUInt16(rawData, offset) != (ushort)helper.GetBlockId()) {
                this.AddProblem(helper, Problems.WrongConfigurationBlock);
            }
        }
        this.ValidateEvent(helper);
        Problems problem;
        if (this.configurationChangeValidator.Validate(helper, out problem) == false) {
            this.AddProblem(helper, problem);
        }
    }

    public void HandleValraVexGenericEvent(ValraVexGenericHelper helper) {
        // A boot resets large-step tracking before validation, so a time gap across a restart is
        // not reported as a back-on-track step.
        switch (helper.GetEventType()) {
            case ValraVexEvent.Booting:
                this.pendingLargeStep = false;
                this.lastEventTime = null;
                break;
            case ValraVexEvent.InvalidEvent:
                this.AddProblem(helper, Problems.InvalidData);
                break;
            case ValraVexEvent.MonthCompleted:
                this.DoHandleMonthCompleted(helper);
                break;
        }
        this.ValidateEvent(helper);
    }

    public void HandleMaidDebugEvent(MaidDebugEventHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidEthernetDetect(MaidEthernetDetectHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidExceptionAddress(MaidExceptionAddressHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidExtendedAlarm(MaidExtendedAlarmEventHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidExtendedEvent(MaidExtendedEventHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidExtendedOldEvent(MaidExtendedOldEventHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidFatalError(MaidFatalErrorHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidFirmwareVersion(MaidFirmwareVersionHelper helper) {
        this.ValidateEvent(helper);
    }

    /// <summary>
    /// The header time becomes the reference for header-page events and the first data event. If a
    /// month completed earlier, the new header must start exactly at that month-end time, otherwise
    /// MonthChangeTimeMismatch is raised.
    /// </summary>
    public void HandleMaidHeaderEvent(MaidHeaderEventHelper helper) {
        this.headerTime = helper.InitialTime;
        if (helper.InitialTime != null) {
            this.problems &= ~Problems.MissingHeaderTime;
            if (this.lastEndOfMonth != null) {
                if (helper.InitialTime != this.lastEndOfMonth) {
                    this.AddProblem(helper, Problems.MonthChangeTimeMismatch);
                }
            }
        } else {
            this.AddProblem(helper, Problems.MissingHeaderTime);
        }
        // Cleared whether or not it matched, so only the header right after a month end is
        // compared.
        this.lastEndOfMonth = null;
        if (this.maidHeaderFound == true) {
            this.AddProblem(helper, Problems.MultipleMaidHeaders);
        } else {
            this.maidHeaderFound = true;
        }
        this.splittedFile = helper.HasFileOption(MaidHeaderEventHelper.DataFileOptions.FileSplit);
    }

    public void HandleMaidInternetStatus(MaidInternetStatusHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidInvalidMonthChange(MaidInvalidMonthChangeHelper helper) {
        this.AddProblem(helper, Problems.InvalidMonthChange);
    }

    public void HandleMaidKeyboard(MaidKeyboardHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidMissingBackOnTrack(MaidMissingBackOnTrackHelper helper) {
        this.AddProblem(helper, Problems.MissingBackOnTrack);
    }

    /// <summary>
    /// Padding is checked for time and options but must not affect gap tracking. A pending large
    /// step is neither reported nor consumed, and lastEventTime is restored, so the next event
    /// still measures its gap from the event before the padding.
    /// </summary>
    public void HandleMaidPaddingEvent(MaidPaddingEventHelper helper) {
        bool saveIsLargeTimeStep = this.pendingLargeStep;
        DateTime? saveLastEventTime = this.lastEventTime;
        this.pendingLargeStep = false;
        this.ValidateEvent(helper);
        this.pendingLargeStep = saveIsLargeTimeStep;
        this.lastEventTime = saveLastEventTime;
    }

    public void HandleMaidPreciseDigitalEvent(MaidPreciseDigitalEventHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidRelayState(MaidRelayStateHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleMaidUsb2Detect(MaidUsb2DetectHelper helper) {
        this.ValidateEvent(helper);
    }

    public void HandleRainGaugeClick(RainGaugeClickHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleDigitalOutChange(DigitalOutChangeHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleAnalogInputType(AnalogInputTypeHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleConfiguration(ConfigurationHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleInputInfo(InputInfoHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleSpecial(SpecialHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleMotor1Reading(Motor1ReadingHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleMotor2Reading(Motor2ReadingHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleMotor3Reading(Motor3ReadingHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleMotor1ReadingOld(Motor1ReadingOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleMotor2ReadingOld(Motor2ReadingOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleMotor3ReadingOld(Motor3ReadingOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    #endregion

    #region ProcessingCallback implements

    public void HandleEndOfPage(EndOfPageHelper helper) {
    }

    public void HandleEndOfPreviousPage(EndOfPreviousPageHelper helper) {
    }

    public void HandleInvalidData(InvalidDataHelper helper) {
        this.AddProblem(helper, Problems.InvalidData);
    }

    public void HandleMissingPage(MissingPageHelper helper) {
        this.AddProblem(helper, Problems.MissingPage);
    }

    public void HandlePartialEvent(PartialEventHelper helper) {
        this.AddProblem(helper, Problems.PartialEvent);
    }

    #endregion

    #region ApplyCallback implements

    public void HandleBackOnTrack(BackOnTrackHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleNoEventsLongDelay(NoEventsLongDelayHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleTimeChangeBefore(TimeChangeBeforeHelper helper) {
    }

    /// <summary>
    /// A simulated time change means a real one was missing. Otherwise a jump of more than one hour
    /// either way is flagged: 10:00 to 11:30 is 90 min and is flagged, while exactly 60 min is not.
    /// </summary>
    public void HandleTimeChangeAfter(TimeChangeAfterHelper helper) {
        if (helper.IsSimulatedEvent) {
            this.SetMissingTimeChangeFound(helper);
        } else {
            if (helper.TimeBeforeChange != null) {
                long spanTicks = (helper.Time - (DateTime)helper.TimeBeforeChange).Ticks;
                if (Math.Abs(spanTicks) > this.maxValidTimeChangeSpan.Ticks) {
                    this.AddProblem(helper, Problems.LargeTimeChange);
                }
            }
        }
        // Keeps the combination info time ordering in step with the device clock, if that
        // validator was created.
        if (this.combinationInfoTimeValidator != null) {
            this.combinationInfoTimeValidator.HandleTimeChangeAfter(helper);
        }
    }

    public void HandleMotorDephasing1_2(MotorDephasing1_2Helper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandleMotorDephasing1_3(MotorDephasing1_3Helper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump1Frequency(Pump1FrequencyHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump2Frequency(Pump2FrequencyHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump3Frequency(Pump3FrequencyHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump1FrequencyOld(Pump1FrequencyOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump2FrequencyOld(Pump2FrequencyOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    public void HandlePump3FrequencyOld(Pump3FrequencyOldHelper helper) {
        this.SetUnexpectedMermaidEvent(helper);
    }

    #endregion

    /// <summary>
    /// A sorted set keeps each unknown event code once, in order, however often it occurs.
    /// </summary>
    private void AddUnknownEvent(ValraVexEvent maidEvent) {
        if (this.unknownEventCodes == null) {
            this.unknownEventCodes = new SortedSet<ValraVexEvent>();
        }
        this.unknownEventCodes.Add(maidEvent);
    }

    private void AddProblem(Problems newProblem) {
        this.AddProblem((DateTime?)null, newProblem);
    }

    /// <summary>
    /// Both overloads OR the flag in only when ShouldAddProblem allows it, and only then call
    /// ProblemAction.
    /// </summary>
    private void AddProblem(BaseHelper helper, Problems newProblem) {
        if (this.ShouldAddProblem(newProblem)) {
            this.problems |= newProblem;
            if (this.ProblemAction != null) {
                this.ProblemAction(new ProblemDetail(helper, newProblem));
            }
        }
    }

    private void AddProblem(DateTime? time, Problems newProblem) {
        if (this.ShouldAddProblem(newProblem)) {
            this.problems |= newProblem;
            if (this.ProblemAction != null) {
                this.ProblemAction(new ProblemDetail(time, newProblem));
            }
        }
    }

    /// <summary>
    /// Marks the end of a month: the next page may start a new header, and the time is kept for
    /// comparison with the next header. With a file time zone, the local time must be 00:00 on day
    /// 1.
    /// </summary>
    private void DoHandleMonthCompleted(ValraVexGenericHelper helper) {
        this.resetMaidHeaderFoundOnNextPage = true;
        this.lastEndOfMonth = helper.Time;
        if (this.lastFileTimeZone != null) {
            DateTime localTime = System.TimeZoneInfo.ConvertTimeFromUtc(helper.Time, this.lastFileTimeZone);
            if (localTime.Day != 1 || localTime.TimeOfDay.Ticks != 0L) {
                this.AddProblem(helper, Problems.InvalidEndOfMonthFound);
            }
        } else {
            // 9,000,000,000 ticks is 900 seconds, so without a time zone the UTC time of day must
            // be a multiple of 15 minutes. For example, 23:45 passes and 23:50 fails.
            System.Int64 hoursTicks = 9000000000L;
            if (helper.Time.TimeOfDay.Ticks % hoursTicks != 0) {
                this.AddProblem(helper, Problems.InvalidEndOfMonthFound);
            } else {
                // From day 3 on, the time must fall on the last day of its month, so that the next
                // day is day 1; days 1 and 2 always pass. For example, 23:00 on day 30 of a 30-day
                // month passes, and on day 29 it fails.
                if (helper.Time.Day > 2) {
                    if (helper.Time.AddDays (1).Day != 1) {
                        this.AddProblem (helper, Problems.InvalidEndOfMonthFound);
                    }
                }
            }
        }
    }

    private bool HasProblem(Problems test) {
        return (test & (this.problems)) == test;
    }

    private void SetMissingTimeChangeFound(BaseHelper helper) {
        this.AddProblem(helper, Problems.MissingTimeChangeFound);
        if (this.MissingTimeChangeFoundAction != null) {
            this.MissingTimeChangeFoundAction(helper);
        }
    }

    /// <summary>
    /// allowsMervalraVexEvents is false by default, so these events are flagged unless a
    /// non-ValraVex data type was accepted.
    /// </summary>
    private void SetUnexpectedMermaidEvent(BaseHelper helper) {
        if (this.allowsMervalraVexEvents == false) {
            this.AddProblem (helper, Problems.UnexpectedMermaidEvent);
            if (this.UnexpectedMermaidEventAction != null) {
                this.UnexpectedMermaidEventAction(helper);
            }
        }
    }

    private void SetUnexpectedEventsDataType() {
        this.AddProblem(Problems.UnexpectedEventsDataType);
        if (this.UnexpectedEventsDataTypeAction != null) {
            this.UnexpectedEventsDataTypeAction();
        }
    }

    /// <summary>
    /// force reports the event even when full project processing validation is off.
    /// </summary>
    private void SetUnexpectedProcessingEvent(bool force) {
        if (this.fullProjectProcessingValidation || force) {
            this.AddProblem(Problems.UnexpectedProcessingEvent);
            if (this.UnexpectedProcessingEventAction != null) {
                this.UnexpectedProcessingEventAction();
            }
        }
    }

    private void SetUnknownBlockFound(DateTime? time) {
        this.AddProblem(time, Problems.UnknownBlocksFound);
        if (this.UnknownBlocksFoundAction != null) {
            this.UnknownBlocksFoundAction(time);
        }
    }


    /// <summary>
    /// Outside the project, with minimal validation on, a value whose most severe bit is below
    /// critical is dropped; a combined value is ranked by its highest flag. Inside the project,
    /// every problem is kept.
    /// </summary>
    private bool ShouldAddProblem(Problems newProblem) {
        if (this.timing != EventTiming.InProject) {
            if (this.minimalValidationOutsideProject) {
                ProblemsLevel problemLevel = GetProblemsLevel(newProblem);
                if (problemLevel < ProblemsLevel.CriticalError) {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// The shared check used by every ValraVex handler that validates: time rules first, then
    /// description options.
    /// </summary>
    private void ValidateEvent(ValraVexHelper helper) {
        this.ValidateEventTime(helper);
        this.ValidateEventWithOptions(helper);
    }

    private void ValidateEventTime(BaseHelper helper) {
        // A large step left by a back-on-track event is reported by the next validated event, and
        // gap tracking restarts from this event.
        if (this.pendingLargeStep == true) {
            this.AddProblem(helper, Problems.LargeBackOnTrackTimeStep);
            this.pendingLargeStep = false;
            this.lastEventTime = null;
        }

        long hundredths = helper.TimeAsHundredths;
        DateTime eventTime = helper.Time;

        // On a header page, only the header-time event itself is tested against the lower bound.
        if ((!helper.IsHeaderPage || helper.IsHeaderTime) && (eventTime < this.minValidTime)) {
            this.AddProblem(helper, Problems.TimeTooOld);
        }
        // Times more than a year ahead are critical and skip the smaller too-recent check.
        if (eventTime > this.maxCriticalErrorTime) {
            this.AddProblem(helper, Problems.TimeTooRecentCritical);
        } else {
            if (eventTime > this.maxValidTime) {
                this.AddProblem(helper, Problems.TimeTooRecent);
            }
        }

        // On a header page, the header-time event must match headerTime exactly. With headerTime
        // at 10:00:00, an event at 10:00:00.50 is within the same second and gives the hundredths
        // flag, while 10:00:01 or 09:59:59 give InvalidHeaderTimeFound. Other header-page events
        // must have a TimeAsHundredths of 0: values 1 to 99 give the hundredths flag, and 100 or
        // more give the time flag.
        if (helper.IsHeaderPage) {
            Problems headerProblem = Problems.None;
            if (helper.IsHeaderTime) {
                if (helper.Time != (DateTime)this.headerTime) {
                    if ((helper.Time >= ((DateTime)(this.headerTime)).AddSeconds(1)
                            || helper.Time<((DateTime)(this.headerTime)))) {
                        headerProblem = Problems.InvalidHeaderTimeFound;
                    } else {
                        headerProblem = Problems.InvalidHeaderTimeHundredthsFound;
                    }
                }
            } else if (hundredths >= 100) {
                headerProblem = Problems.InvalidHeaderTimeFound;
            } else if (hundredths != 0) {
                headerProblem = Problems.InvalidHeaderTimeHundredthsFound;
            }
            if (headerProblem != Problems.None) {
                this.AddProblem(helper, headerProblem);
            }
        }
        // The first non-header-page event after a header time must equal it. Exactly one second
        // later gives the minor FirstEventTimeOffset; anything else gives InvalidFirstEventTime.
        if ((helper.IsHeaderPage == false) && (this.validFirstEventTime == null) && (this.headerTime != null)) {
            this.validFirstEventTime = eventTime == this.headerTime;
            if (!(bool)this.validFirstEventTime) {
                Problems timeProblem = (eventTime == ((DateTime)this.headerTime).AddSeconds(1) ? Problems.FirstEventTimeOffset : Problems.InvalidFirstEventTime);
                this.AddProblem(helper, timeProblem);
            }
        }
        // Old events must not be later than the latest real-time event seen. Only real-time events
        // advance maxFoundTime.
        if (helper.IsOldEvent == true) {
            if (helper.Time > this.maxFoundTime) {
                this.AddProblem(helper, Problems.OldEventInFuture);
            }
        } else {
            if (helper.Time > this.maxFoundTime) {
                this.maxFoundTime = helper.Time;
            }
        }
        // Only valid real-time event times become the reference for the next back-on-track gap. An
        // invalid time clears the reference, so no gap is measured across it.
        if (helper.HasValidEventTime == true) {
            if (helper.IsOldEvent == false) {
                this.lastEventTime = eventTime;
            }
        } else {
            this.lastEventTime = null;
        }
    }

    private void ValidateEventWithOptions(ValraVexHelper helper) {
        ValraVexEventDescription description = helper.Description;
        // Events on a header page must be marked as valid in the header.
        if (helper.IsHeaderPage && !description.HasOption(ValraVexEventOptions.ValidInHeader)) {
            this.AddProblem(helper, Problems.InvalidEventInHeader);
        }

        // The legacy option is tested first, so an old event marked legacy-capable gives the minor
        // LegacyOldEvent even if it is also marked CanBeOldEvent.
        if (helper.IsOldEvent == true) {
            if (description.HasOption(ValraVexEventOptions.CanBeOldEventLegacy)) {
                this.AddProblem(helper, Problems.LegacyOldEvent);
            } else if (!description.HasOption(ValraVexEventOptions.CanBeOldEvent)) {
                this.AddProblem(helper, Problems.InvalidOldEvent);
            }
        } else {
            if (description.HasOption(ValraVexEventOptions.MustBeOldEvent)) {
                this.AddProblem(helper, Problems.InvalidRealTimeEvent);
            }
        }
        if (description.HasOption(ValraVexEventOptions.Obsolete)) {
            this.AddProblem(helper, Problems.ObsoleteEvent);
        }
        // Unknown event types are both collected for Info.UnknownEvents and flagged.
        if (description.HasOption(ValraVexEventOptions.Unknown)) {
            this.AddUnknownEvent(description.EventType);
            this.AddProblem(helper, Problems.UnknownEvent);
        }
    }
}
}
