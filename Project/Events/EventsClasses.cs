using System.Runtime.InteropServices;

using BriraRa.Project.Configuration;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Values Mermaid events.
    /// </summary>
    public enum MermaidEventType : ushort {
        BackOnTrack,
        ACPowerOff,
        ACPowerOn,
        BackBattPowerVolt,
        BattPowerVolt,
        Configuration,
        AnalogReadingCurrent,
        DigitalOutChange,
        InputInfo,
        PowerAntennaOff,
        PowerAntennaOn,
        AnalogReadingTension,
        Special,
        EndOfPageFill,
        HighLevelStart = 64,
        HighLevelStop,
        SumpPumpStart,
        SumpPumpStop,
        IntrusionStart,
        IntrusionStop,
        ComRS232Detected,
        ComInfraredDetected,
        SoftwareUpgrade,
        VolontaryReset,
        Pump1Detect,
        Pump2Detect,
        Pump3Detect,
        Boot,
        BootLoaderRequested,
        Temperature,
        ShutdownStatus,
        UselessFill,
        NoEventsLongDelay,
        AssertionFailed,
        MotorDephasing1_2,
        MotorDephasing1_3,
        ResetInformation,
        CapacitorInitialState,
        ClockInformation,
        SavedSettingsDump,
        AnalogInputType,
        CapacitorCharge,
        ChargeSwitchOn,
        ChargeSwitchOff,
        SoftwareInformation,
        RainGaugeClick,
        Pump1Off,
        Pump2Off,
        Pump3Off,
        ComRS232Deconnect,
        ComInfraredDeconnect,
        Pump1Frequency,
        Pump2Frequency,
        Pump3Frequency,
        Debug1,
        Debug2,
        Debug3,
        Debug4,
        BatteryRemoved,
        BatteryReplaced,
        TimeChangeBefore,
        TimeChangeAfter,
        IsPumpReadingMaskOld = 0x80,
        PumpReadingPumpMaskOld = 0xE0,
        Pump1ReadingOld = 0x80,
        Pump2ReadingOld = 0xA0,
        Pump3ReadingOld = 0xC0,
        InvalidPumpReadingOld = 0xE0,
        IsPumpReadingMask = 0xC0,
        PumpReadingPumpMask = 0xF0,
        Pump1Reading = 0x80,
        Pump2Reading = 0x90,
        Pump3Reading = 0xA0,
        InvalidPumpReading = 0xB0,
        InvalidEvent = 0x100,
        EndOfEvents,
        MissingPage,
        EmptyPage
    }


    /// <summary>
    /// Values of Mermaid analog input types.
    /// </summary>
    public enum MermaidAnalogInputType {
        Inactive,
        Voltage0To5V,
        Current4To20mA,
        Unknown = -1
    }

    /// <summary>
    /// Values of generic MAID events.
    /// </summary>
    public enum ValraVexEvent : byte {
        // Simple Events (single byte)
        InvalidEvent,
        OverflowStart,
        OverflowStop,
        RainGaugeClick_Obsolete,
        VolontaryReset,
        ShutDown,
        Booting,
        MonthCompleted,
        HighLevelStart,
        HighLevelStop,
        SumpPumpStart,
        SumpPumpStop,
        IntrusionStart,
        IntrusionStop,
        OverflowAnalogStart,
        OverflowAnalogStop,
        ExtraUserFlag5 = 31,

        // Precise Events (single byte)
        ACPower = 32
        ,
        Alarm_Obsolete,
        FatalError_Obsolete,
        MiscDigital,
        PulseInGeneric,
        DigitalInGeneric,
        PreventFlowComputation,
        AuxState4 = 63,

        // Precise Events (two bytes)
        RelayState = 64,
        DebugEvent,
        Alarm,
        CPU,
        CellularSignal,

        // Precise Events (four bytes)
        FirmwareVersion = 96,
        TimeChangeBefore,
        TimeChangeAfter,
        CommunicationStatus,
        RS232Detect,
        InfraredDetect,
        USB2Detect,
        USB3Detect,
        EthernetDetect,
        WiFiDetect,
        ZigBeeDetect,
        InternetStatus,
        Keyboard,
        FatalError,
        ExceptionAddress,
        Configuration,
        ExtendedFloatEvent,

        // Float Events
        RPM1 = 128,
        RPM2,
        RPM3,
        RPM4,
        RPM5,
        RPM6,
        MeasuredVolumeIn,
        MeasuredVolumeOut,
        GenericFlow,
        Inflow,
        DigitalOutVolumeIn,
        DigitalOutVolumeOut,
        AnalogOutFlow_Obsolete,
        AnalogRainClick,
        MeasuredOutflow,
        ComputedHead,
        Voltage1,
        Voltage2,
        Voltage3,
        Voltage4,
        Voltage5,
        Voltage6,
        Voltage7,
        Voltage8,
        VoltBatteryInternal,
        VoltBatteryExternal,
        VoltBattery3,
        PressurePumpInput,
        PressurePumpOutput,
        PressureTap,
        Level,
        Temperature,
        OutflowTotal,
        Outflow1,
        Outflow2,
        Outflow3,
        Outflow4,
        Outflow5,
        Outflow6,
        MeasuredVolumeGeneric,
        MasterFrequency,
        AnalogGeneric1,
        AnalogGeneric2,
        AnalogGeneric3,
        AnalogGeneric4,
        AnalogGeneric5,
        AnalogGeneric6,
        AnalogGeneric7,
        AnalogGeneric8,
        Pump1Frequency,
        Pump2Frequency,
        Pump3Frequency,
        Pump4Frequency,
        Pump5Frequency,
        Pump6Frequency,
        MeasuredFlowGeneric,
        MeasuredInflow,
        CurrentP1Ph1,
        CurrentP1Ph2,
        CurrentP1Ph3,
        CurrentP2Ph1,
        CurrentP2Ph2,
        CurrentP2Ph3,
        CurrentP3Ph1,
        CurrentP3Ph2,
        CurrentP3Ph3,
        CurrentP4Ph1,
        CurrentP4Ph2,
        CurrentP4Ph3,
        CurrentP5Ph1,
        CurrentP5Ph2,
        CurrentP5Ph3,
        CurrentP6Ph1,
        CurrentP6Ph2,
        CurrentP6Ph3,
        CurrentMasterPh1,
        CurrentMasterPh2,
        CurrentMasterPh3,
        AnalogOutInflow_Obsolete,
        DigitalOutGenericVolume,
        AnalogOutOverflow_Obsolete,
        AnalogOutCurrent,
        CurrentP1WhenWattNodeMaster,
        CurrentP2WhenWattNodeMaster,
        CurrentP3WhenWattNodeMaster,
        CurrentP4WhenWattNodeMaster,
        PowerFactorP2Ph2_Obsolete,
        PowerFactorP2Ph3_Obsolete,
        PowerRMSP1Ph1_Obsolete,
        PowerRMSP1Ph2_Obsolete,
        PowerRMSP1Ph3_Obsolete,
        PowerRMSP2Ph1_Obsolete,
        PowerRMSP2Ph2_Obsolete,
        PowerRMSP2Ph3_Obsolete,
        AUXTemp3 = 223,

        // Variable events
        ExtendedEvent = 224,
        ConfigurationData,
        ExtendedAlarm,
        ExtendedOldEvent,
        CombinationInfo,
        StartLog = 247,

        // Special Events
        Delay248s = 248,
        BackOnTrack,
        Padding,
        HeaderPage,
        ExtendedFunction = 255
    }

    /// <summary>
    /// Values of extended events with a float value.
    /// </summary>
    public enum MaidExtendedAnalogEvent : ushort {
        InvalidEvent,

        PowerFactorP1Ph1 = 256,
        PowerFactorP1Ph2,
        PowerFactorP1Ph3,
        PowerFactorP2Ph1,
        PowerFactorP2Ph2,
        PowerFactorP2Ph3,
        PowerFactorP3Ph1,
        PowerFactorP3Ph2,
        PowerFactorP3Ph3,
        PowerFactorP4Ph1,
        PowerFactorP4Ph2,
        PowerFactorP4Ph3,
        PowerFactorP5Ph1,
        PowerFactorP5Ph2,
        PowerFactorP5Ph3,
        PowerFactorP6Ph1,
        PowerFactorP6Ph2,
        PowerFactorP6Ph3,
        PowerFactorMasterPh1,
        PowerFactorMasterPh2,
        PowerFactorMasterPh3,

        PowerP1Ph1 = 280,
        PowerP1Ph2,
        PowerP1Ph3,
        PowerP2Ph1,
        PowerP2Ph2,
        PowerP2Ph3,
        PowerP3Ph1,
        PowerP3Ph2,
        PowerP3Ph3,
        PowerP4Ph1,
        PowerP4Ph2,
        PowerP4Ph3,
        PowerP5Ph1,
        PowerP5Ph2,
        PowerP5Ph3,
        PowerP6Ph1,
        PowerP6Ph2,
        PowerP6Ph3,
        PowerMasterPh1,
        PowerMasterPh2,
        PowerMasterPh3,

        VoltageP1Ph1 = 304,
        VoltageP1Ph2,
        VoltageP1Ph3,
        VoltageP2Ph1,
        VoltageP2Ph2,
        VoltageP2Ph3,
        VoltageP3Ph1,
        VoltageP3Ph2,
        VoltageP3Ph3,
        VoltageP4Ph1,
        VoltageP4Ph2,
        VoltageP4Ph3,
        VoltageP5Ph1,
        VoltageP5Ph2,
        VoltageP5Ph3,
        VoltageP6Ph1,
        VoltageP6Ph2,
        VoltageP6Ph3,
        VoltageMasterPh1,
        VoltageMasterPh2,
        VoltageMasterPh3,

        Count
    }

    /// <summary>
    /// Constants for event ranges.
    /// </summary>
    public static class ValraVexEventRanges {
        /// <summary>
        /// Values of first and last Simple events.
        /// </summary>
        public const ValraVexEvent FirstSimpleEvent = ValraVexEvent.OverflowStart,
            LastSimpleEvent = (ValraVexEvent)31;

        /// <summary>
        /// Values of first and last events with two bits of value for boolean events.
        /// </summary>
        public const ValraVexEvent FirstPreciseEvent = ValraVexEvent.ACPower,
            LastPreciseEvent = (ValraVexEvent)63;

        /// <summary>
        /// Values of first and last events with two bytes values for integer events.
        /// </summary>
        public const ValraVexEvent FirstTwoBytesEvent = ValraVexEvent.RelayState,
            LastTwoBytesEvent = (ValraVexEvent)95;

        /// <summary>
        /// Values of first and last events with four bytes values for integer events.
        /// </summary>
        public const ValraVexEvent FirstFourBytesEvent = ValraVexEvent.FirmwareVersion,
            LastFourBytesEvent = (ValraVexEvent)127;

        /// <summary>
        /// Values of first and last events with floating point values.
        /// </summary>
        public const ValraVexEvent FirstFloatEvent = ValraVexEvent.RPM1,
            LastFloatEvent = (ValraVexEvent)223;

        /// <summary>
        /// Values of first and last variable data size events.
        /// </summary>
        public const ValraVexEvent FirstVariableEvent = ValraVexEvent.ExtendedEvent,
            LastVariableEvent = (ValraVexEvent)247;

        /// <summary>
        /// Values of first and last special events.
        /// </summary>
        public const ValraVexEvent FirstSpecialEvent = ValraVexEvent.Delay248s,
            LastSpecialEvent = ValraVexEvent.ExtendedFunction;

        /// <summary>
        /// Values of first and last floating point ranges.
        /// </summary>
        public const MaidExtendedAnalogEvent FirstExtendedFloatEvent = MaidExtendedAnalogEvent.PowerFactorP1Ph1,
            LastExtendedFloatEvent = (MaidExtendedAnalogEvent)511;
    }

    /// <summary>
    /// Describes the position where missing data was detected.
    /// </summary>
    public enum MissingDataPosition {
        /// <summary>
        /// In boundary Pages between this site and adjacent previous installation.
        /// </summary>
        BeginOfInstallation,

        /// <summary>
        /// In boundary pages between this site and the next adjacent installation.
        /// </summary>
        EndOfInstallation,

        /// <summary>
        /// In whole project after this installation.
        /// </summary>
        WholeInstallation
    }

    /// <summary>
    /// Delegates a callback method to inform the progress.
    /// </summary>
    /// <param name="percent">Reports the percent when integer, 255 for exact percent unknown, 254 for last percent was exact but in-between it is 
    /// unknown.</param>
    /// <returns>False to cancel processing.</returns>
    public delegate bool ReportProgressPercent(int percent);
}

namespace BriraRa.Project.EventsData {
    /// <summary>
    /// Describes the type of the time position inside the montly file, version 4.0.
    /// </summary>
    public enum EventsDataType {
        /// <summary>
        /// There is no valid data.
        /// </summary>
        None,

        /// <summary>
        /// Has only empty pages.
        /// </summary>
        Empty,

        /// <summary>
        /// Has only events for Mermaid devices.
        /// </summary>
        Mermaid,

        /// <summary>
        /// Has generic events for TelveTia.
        /// </summary>
        ValraVex
    }
}
