using System;


using BriraRa.Project.Configuration;
using BriraRa.Project.EventsData;

namespace BriraRa.Project.Events.Decoder {
    /// <summary>
    /// Describes the timing of an event/condition.
    /// </summary>
    public enum EventTiming {
        BeforeProject = -1,
        InProject = 0,
        AfterProject = 1
    }

    /// <summary>
    /// Describes the options to handle an event.
    /// </summary>
    [Flags]
    public enum ValraVexEventOptions {
        None = 0,                 // Has no options.
        CanBeOldEvent = 0x0001,   // A regular event may appear as legacy.
        CanBeOldEventLegacy = 0x0002, // Can be treated as legacy depending on deviceVersion
        HasMeasure = 0x0004,      // Has a measure unit.
        IsGeneric = 0x0008,       // Generic event that applies to many devices (may have a different measure)
        IsPulse = 0x0010,         // An event generated when an input detected a switch state change.
        MultiPurpose = 0x0020,    // Purpose depends on projectContext (like: Overflow, Rainfall).
        MustBeOldEvent = 0x0040,  // Hard legacy event.
        Obsolete = 0x0080,        // Event is not generated anymore.
        PreciseTime = 0x0100,     // For missed events.
        RequiresIO = 0x0200,      // An event that requires a IO Setup to determine its role.
        Unknown = 0x0400,         // The status of the event is currently unknown.
        ValidInHeader = 0x0800,   // May be submitted in the Header.
        VariableSize = 0x1000,    // The event has variable length and should be handle differently.
    }

    /// <summary>
    /// Values of special event code for Mermaid devices.
    /// </summary>
    public enum SpecialEventCode : byte {
        Invalid,
        InitRtc,
        BootSettings,
        CurrentSettings,
        SaveSettings,
        ResetEventList
    }

    /// <summary>
    /// Interface to handle miscellaneous events on decoding.
    /// </summary>
    public interface MiscellaneousCallback {
        void HandleRainGaugeClick(RainGaugeClickHelper helper);
        void HandleDigitalOutChange(DigitalOutChangeHelper helper);
        void HandleAnalogInputType(AnalogInputTypeHelper helper);
        void HandleConfiguration(ConfigurationHelper helper);
        void HandleInputInfo(InputInfoHelper helper);
        void HandleSpecial(SpecialHelper helper);
    }

    /// <summary>
    /// Interface to handle motor reading and motor status events on decoding.
    /// </summary>
    public interface MotorReadingCallback {
        void HandleMotor1Reading(Motor1ReadingHelper helper);
        void HandleMotor2Reading(Motor2ReadingHelper helper);
        void HandleMotor3Reading(Motor3ReadingHelper helper);
        void HandleMotor1ReadingOld(Motor1ReadingOldHelper helper);
        void HandleMotor2ReadingOld(Motor2ReadingOldHelper helper);
        void HandleMotor3ReadingOld(Motor3ReadingOldHelper helper);
    }

    /// <summary>
    /// Interface to handle wave anomalies events on decoding.
    /// </summary>
    public interface WaveCallback {
        void HandleMotorDephasing1_2(MotorDephasing1_2Helper helper);
        void HandleMotorDephasing1_3(MotorDephasing1_3Helper helper);
        void HandlePump1Frequency(Pump1FrequencyHelper helper);
        void HandlePump2Frequency(Pump2FrequencyHelper helper);
        void HandlePump3Frequency(Pump3FrequencyHelper helper);
        void HandlePump1FrequencyOld(Pump1FrequencyOldHelper helper);
        void HandlePump2FrequencyOld(Pump2FrequencyOldHelper helper);
        void HandlePump3FrequencyOld(Pump3FrequencyOldHelper helper);
    }

    /// <summary>
    /// Interface to handle analog measurement events on decoding.
    /// </summary>
    public interface AnalogCallback {
        void HandleCapacitorCharge(CapacitorChargeHelper helper);
        void HandleAnalogReadingCurrentOld(AnalogReadingCurrentOldHelper helper);
        void HandleAnalogReadingCurrent(AnalogReadingCurrentHelper helper);
        void HandleAnalogReadingTensionOld(AnalogReadingTensionOldHelper helper);
        void HandleAnalogReadingTension(AnalogReadingTensionHelper helper);
        void HandleBackBattPowerVoltOld(BackBattPowerVoltOldHelper helper);
        void HandleBackBattPowerVolt(BackBattPowerVoltHelper helper);
        void HandleBattPowerVoltOld(BattPowerVoltOldHelper helper);
        void HandleBattPowerVolt(BattPowerVoltHelper helper);
        void HandleTemperatureOld(TemperatureOldHelper helper);
        void HandleTemperature(TemperatureHelper helper);
        void HandleMaidAnalogEvent(MaidAnalogEventHelper helper);
        void HandleMaidExtendedAnalogEvent(MaidExtendedAnalogEventHelper helper);
    }

    /// <summary>
    /// Interface to handle diagnostic and debug events on decoding.
    /// </summary>
    public interface DiagnosticCallback {
        void HandleSoftwareUpgrade(SoftwareUpgradeHelper helper);
        void HandleVolontaryReset(VolontaryResetHelper helper);
        void HandleBoot(BootHelper helper);
        void HandleBootLoaderRequested(BootLoaderRequestedHelper helper);
        void HandleShutdownStatus(ShutdownStatusHelper helper);
        void HandleAssertionFailed(AssertionFailedHelper helper);
        void HandleResetInformation(ResetInformationHelper helper);
        void HandleCapacitorInitialState(CapacitorInitialStateHelper helper);
        void HandleClockInformation(ClockInformationHelper helper);
        void HandleSavedSettingsDump(SavedSettingsDumpHelper helper);
        void HandleSoftwareInformation(SoftwareInformationHelper helper);
        void HandleDebug1(Debug1Helper helper);
        void HandleDebug2(Debug2Helper helper);
        void HandleDebug3(Debug3Helper helper);
        void HandleDebug4(Debug4Helper helper);
        void HandleEndOfPageFill(EndOfPageFillHelper helper);
        void HandleUselessFill(UselessFillHelper helper);
    }

    /// <summary>
    /// Interface to handle status events on decoding.
    /// </summary>
    public interface DigitalCallback {
        void HandleACPowerOff(ACPowerOffHelper helper);
        void HandleACPowerOn(ACPowerOnHelper helper);
        void HandlePowerAntennaOff(PowerAntennaOffHelper helper);
        void HandlePowerAntennaOn(PowerAntennaOnHelper helper);
        void HandleHighLevelStart(HighLevelStartHelper helper);
        void HandleHighLevelStop(HighLevelStopHelper helper);
        void HandleSumpPumpStart(SumpPumpStartHelper helper);
        void HandleSumpPumpStop(SumpPumpStopHelper helper);
        void HandleIntrusionStart(IntrusionStartHelper helper);
        void HandleIntrusionStop(IntrusionStopHelper helper);
        void HandleComRS232Detected(ComRS232DetectedHelper helper);
        void HandleComInfraredDetected(ComInfraredDetectedHelper helper);
        void HandlePump1Detect(Pump1DetectHelper helper);
        void HandlePump2Detect(Pump2DetectHelper helper);
        void HandlePump3Detect(Pump3DetectHelper helper);
        void HandleChargeSwitchOn(ChargeSwitchOnHelper helper);
        void HandleChargeSwitchOff(ChargeSwitchOffHelper helper);
        void HandlePump1Off(Pump1OffHelper helper);
        void HandlePump2Off(Pump2OffHelper helper);
        void HandlePump3Off(Pump3OffHelper helper);
        void HandleComRS232Deconnect(ComRS232DeconnectHelper helper);
        void HandleComInfraredDeconnect(ComInfraredDeconnectHelper helper);
        void HandleBatteryRemoved(BatteryRemovedHelper helper);
        void HandleBatteryReplaced(BatteryReplacedHelper helper);
    }

    /// <summary>
    /// Interface to process page events on decoding.
    /// </summary>
    public interface ProcessingCallback {
        void HandleEndOfPage(EndOfPageHelper helper);
        void HandleEndOfPreviousPage(EndOfPreviousPageHelper helper);
        void HandleInvalidData(InvalidDataHelper helper);
        void HandleMissingPage(MissingPageHelper helper);
        void HandlePartialEvent(PartialEventHelper helper);
    }

    /// <summary>
    /// Interface to handle time events on decoding.
    /// </summary>
    public interface TimeCallback {
        void HandleBackOnTrack(BackOnTrackHelper helper);
        void HandleNoEventsLongDelay(NoEventsLongDelayHelper helper);
        void HandleTimeChangeBefore(TimeChangeBeforeHelper helper);
        void HandleTimeChangeAfter(TimeChangeAfterHelper helper);
    }

    /// <summary>
    /// Interface to handle ValraVex generic events on decoding.
    /// </summary>
    /// <remarks>This interface is because these event functions must have legacy implementation for Mermaid and
    /// an actual implementation for MAID.</remarks>
    public interface ValraVexCallback {
        void HandleMaidAlarm(MaidAlarmEventHelper helper);
        void HandleMaidBackOnTrack(MaidBackOnTrackHelper helper);
        void HandleMaidCellularSignal(MaidCellularSignalHelper helper);
        void HandleMaidCombinationInfo(MaidCombinationInfoHelper helper);
        void HandleMaidCommunicationStatus(MaidCommunicationStatusHelper helper);
        void HandleMaidConfiguration(MaidConfigurationHelper helper);
        void HandleMaidConfigurationData(MaidConfigurationDataHelper helper);
        void HandleValraVexGenericEvent(ValraVexGenericHelper helper);
        void HandleMaidDebugEvent(MaidDebugEventHelper helper);
        void HandleMaidEthernetDetect(MaidEthernetDetectHelper helper);
        void HandleMaidExceptionAddress(MaidExceptionAddressHelper helper);
        void HandleMaidExtendedAlarm(MaidExtendedAlarmEventHelper helper);
        void HandleMaidExtendedEvent(MaidExtendedEventHelper helper);
        void HandleMaidExtendedOldEvent(MaidExtendedOldEventHelper helper);
        void HandleMaidFatalError(MaidFatalErrorHelper helper);
        void HandleMaidFirmwareVersion(MaidFirmwareVersionHelper helper);
        void HandleMaidHeaderEvent(MaidHeaderEventHelper helper);
        void HandleMaidInternetStatus(MaidInternetStatusHelper helper);
        void HandleMaidKeyboard(MaidKeyboardHelper helper);
        void HandleMaidInvalidMonthChange(MaidInvalidMonthChangeHelper helper);
        void HandleMaidMissingBackOnTrack(MaidMissingBackOnTrackHelper helper);
        void HandleMaidPaddingEvent(MaidPaddingEventHelper helper);
        void HandleMaidPreciseDigitalEvent(MaidPreciseDigitalEventHelper helper);
        void HandleMaidRelayState(MaidRelayStateHelper helper);
        void HandleMaidUsb2Detect(MaidUsb2DetectHelper helper);
    }
}
