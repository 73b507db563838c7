/*
 * Defines the numeric function codes that tag each measured or controlled channel, plus a coarser
 * FunctionGroup classification. FunctionCode mixes single-byte codes with composite values above
 * 0xFF, while FunctionGroup is a plain sequential enum with None as zero.
 */
namespace BriraRa.Project.Functions
{
    /// <summary>
    /// This is not a Flags enum, and its members are grouped by kind rather than listed in numeric
    /// order. Values up to 0xFF fit in one byte. Larger values break down as a sub-code times
    /// SubCodeMultiplier plus a low byte of 0x40 or 0xFF.
    /// </summary>
    public enum FunctionCode
    {
        None = 0,
        
        AnalogInBatteryStatus = 0x99,
        AnalogInGeneric1 = 0xA9,
        AnalogInGeneric2 = 0xAA,
        AnalogInGeneric3 = 0xAB,
        AnalogInGeneric4 = 0xAC,
        AnalogInGeneric5 = 0xAD,
        AnalogInGeneric6 = 0xAE,
        AnalogInSpeed1 = 0x80,
        AnalogInSpeed2 = 0x81,
        AnalogInSpeed3 = 0x82,
        AnalogInSpeed4 = 0x83,
        CurrentMasterPhase1 = 0xCB,
        CurrentMasterPhase2 = 0xCC,
        CurrentMasterPhase3 = 0xCD,
        CurrentMotor1Phase1 = 0xB9,
        CurrentMotor1Phase2 = 0xBA,
        CurrentMotor1Phase3 = 0xBB,
        CurrentMotor2Phase1 = 0xBC,
        CurrentMotor2Phase2 = 0xBD,
        CurrentMotor2Phase3 = 0xBE,
        CurrentMotor3Phase1 = 0xBF,
        CurrentMotor3Phase2 = 0xC0,
        CurrentMotor3Phase3 = 0xC1,
        CurrentMotor4Phase1 = 0xC2,
        CurrentMotor4Phase2 = 0xC3,
        CurrentMotor4Phase3 = 0xC4,
        CurrentP1WhenWattNodeMaster = 0xD2,
        CurrentP2WhenWattNodeMaster = 0xD3,
        CurrentP3WhenWattNodeMaster = 0xD4,
        CurrentP4WhenWattNodeMaster = 0xD5,
        
        DigitalInPreventFlowComputation = 0x26,
        DigitalInGeneric = 0x25,
        DigitalInHighLevel = 0x08,
        DigitalInIntrusion = 0x0C,
        DigitalInOverflow = 0x01,
        DigitalInSumpPump = 0x0A,
        
        /// <summary>
        /// Each value here is sub-code * 0x100 + 0x40. For example, DigitalOutAlarm is 0x340 = 3 *
        /// 0x100 + 0x40, and DigitalOutManualControl is 0x1040 = 0x10 * 0x100 + 0x40.
        /// </summary>
        DigitalOutAlarm = 0x340,
        DigitalOutManualControl = 0x1040,
        DigitalOutModemControl = 0xA40,
        DigitalOutRemoteControl = 0x440,
        DigitalOutPowerControl = 0x640,

        Inflow = 0x89,
        Level = 0x9E,
        MeasuredInflow = 0xB8,
        MeasuredOutflow = 0x8E,
        MeasuredFlowGeneric = 0xB7,

        MeasuredVolumeIn = 0x86,
        MeasuredVolumeOut = 0x87,
        MeasuredVolumeGeneric = 0xA7,
        OutflowTotal = 0xA0,
        GenericFlow = 0x88,
        PressurePumpInput = 0x9B,
        PressurePumpOutput = 0x9C,
        PressureTap = 0x9D,
        
        PulseInGeneric = 0x24,
        PulseInRain = 0x8D,

        PulseOutVolumeIn = 0xE40,
        PulseOutVolumeOut = 0xD40,
        PulseOutVolumeGeneric = 0xF40,
        
        Voltage1 = 0x90,
        Voltage2 = 0x91,
        Voltage3 = 0x92,
        Voltage4 = 0x93,
        Voltage5 = 0x94,
        Voltage6 = 0x95,
        Voltage7 = 0x96,
        Voltage8 = 0x97,

        /// <summary>
        /// 0x100 shifts a sub-code past the low byte. So value / SubCodeMultiplier gives the
        /// sub-code and value % SubCodeMultiplier gives the low byte: PulseOutVolumeOut 0xD40 gives
        /// 0x0D and 0x40.
        /// </summary>
        SubCodeMultiplier = 0x100,

        ExtendedFunction = 0xFF,

        /// <summary>
        /// AnalogOutFormula has the same value, 0xFF, as ExtendedFunction, so the two compare equal
        /// and turning 0xFF back into a name can yield either one. AnalogOutManual, 0x1FF, is
        /// sub-code 1 on the same low byte.
        /// </summary>
        AnalogOutFormula = 0xFF,
        AnalogOutManual = 0x1FF,
        
        PowerSourceAC = 0x6FF,
        PowerSourceExternalBattery = 0x7FF,
        PowerSourceExternalLithiumBattery = 0x8FF,
        PowerControlOutput = 0x9FF,

        WattNodeMaster = 0xBFF,
        WattNode_X1 = 0xCFF,
        WattNode_X2 = 0xDFF,
        WattNode_X3 = 0xEFF,
        WattNode_X4 = 0xFFF
    }

    public enum FunctionGroup
    {
        /// <summary>
        /// Values are implicit from 0, so inserting a member shifts the number of every member
        /// after it.
        /// </summary>
        None,

        AnalogBatteryStatus,
        AnalogInputGeneric,
        AnalogFlowOutput,
        AnalogOutputGeneric,

        DigitalInputGeneric,
        DigitalOutputGeneric,

        ExpansionPort,
        Level,
        MeasuredFlow,

        PowerOutput,
        PowerSource,
        
        Pressure,

        PulseInputGeneric,
        PulseInputVolume,
        PulseOutputGeneric,
        PulseOutputVolume,

        PumpCurrent,
        PumpVoltage,
        
        Rain,
        RotationSpeed,
    }
}
