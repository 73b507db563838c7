using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;

namespace BriraRa.Project.Sensors
{
    public enum AnalogFunctionCode
    {
        General,
    }

    public enum DigitalFunctionCode
    {
        /// <summary>
        ///     Always active status, no specific behavior.
        /// </summary>
        General,

        /// <summary>
        ///     Controls the intrusion visual alert.
        /// </summary>
        Intrusion,

        /// <summary>
        ///     Controls the high-level visual alert.
        /// </summary>
        HighLevel,

        /// <summary>
        ///     Enables the Sump pump controls.
        /// </summary>
        SumpPump,

        Pulse = 1000,
        Rain,
        Inflow,
        Outflow
    }

    public enum PowerFunctionCode
    {
        SingleMotor,
        Total,
        Difference,
        None = -1,
    }

    public enum DetectionMethod { 
        Default = 0,
        Hardware = 1,
        Thresholds = 2,
        HardwareOrThresholds = 3,
    }

    public enum CounterMode
    {
        /// <summary>
        ///     The counter must be managed by hardware.
        /// </summary>
        Hardware,

        /// <summary>
        ///     The counter is configured to be reset by software at a reset date.
        /// </summary>
        SinceLastReset,

        /// <summary>
        ///     The counter is configured to be reset by software automatically (at regular intervals).
        /// </summary>
        AutoReset
    }

    public enum PowerVoltageType
    {
        None,

        HardwareInput,

        FixedVoltageUnknown,
        FixedVoltageWye,
        FixedVoltageDelta
    }

    public enum SensorType
    {
        ACCurrent,
        ACVoltage,
        Other,
        None
    }

    public enum AlarmType
    {
        None,
        HighAmplitude,
        LowAmplitude,
        Unbalance
    }

    public enum FrequencyScale {
        Custom,
        Range0_100,
        Range0_400,
        Range0_4000,
        Range48_52,
        Range40_60,
        Range58_62,
        Range50_70,
        Range40_80,
        LogRange30_120,
        LogRange15_240,
        LogRange8_4000
    }
}
