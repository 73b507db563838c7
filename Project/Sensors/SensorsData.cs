/*
 * Lists sensor models and the byte-sized SensorCode values that identify each kind of sensor.
 * SensorCode groups its codes in numbered blocks and defines most members as an offset from the
 * first code of their block.
 */
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;

namespace BriraRa.Project.Sensors
{
    /// <summary>
    /// Values are implicit from Custom = 0, so the order of members fixes each number.
    /// </summary>
    public enum SensorModel
    {
        Custom,
        MLCT_300_150,
        MLCT_300_300,
        MLCT_5_15_75,
        Micro_5,
        Micro_15,
        Micro_75,
        FiveAmp,
        MicroAdjusted_5,
        MicroAdjusted_15,
        MicroAdjusted_75,
        FiveAmpAdjusted,
        CTP_150,
        CTP_1500,
        VT_670,
        VT_460,
        VDC_5,
        VDC_10,
        VDC_24,
        VDC_28,
        IDC_4_20mA,
    }

    /// <summary>
    /// Blocks start at 1, 10, 20, 30, 40, 50, 60, 70 and 80, plus 200 for power sources and digital
    /// and output channels. Because the enum is byte-sized, every code must stay within 255, and
    /// the compiler enforces this for these constant expressions.
    /// </summary>
    public enum SensorCode : byte
    {
        None = 0,

        Analog_4_20mA = 1,
        Analog_0_5V = Analog_4_20mA + 1,
        Analog_0_10V = Analog_4_20mA + 2,
        Analog_0_24V = Analog_4_20mA + 3,
        InternalBatteryVoltage = Analog_4_20mA + 4,
        ExternalBatteryVoltage = Analog_4_20mA + 5,
        PowerControlOutput = Analog_4_20mA + 6,

        AnalogInCustom = 10,
        MeasuredFlowCustom = AnalogInCustom + 1,

        Current_CT_15 = 20,
        Current_CT_75 = Current_CT_15 + 1,
        Current_CT_150 = Current_CT_15 + 2,
        Current_CT_300 = Current_CT_15 + 3,
        CurrentCustom = Current_CT_15 + 4,

        Pressure_0_100_PSI = 30,
        Pressure_0_300_PSI = Pressure_0_100_PSI + 1,
        PressureCustom = Pressure_0_100_PSI + 2,

        /// <summary>
        /// Level_PepperlAndFusch_6_m is 40 + 7 = 47, which leaves 48 and 49 free before the speed
        /// block.
        /// </summary>
        Level_0_10_m = 40,
        Level_0_20_ft = Level_0_10_m + 1,
        LevelCustom = Level_0_10_m + 2,
        Level_Sick_6_m = Level_0_10_m + 3,
        Level_Sick_130_cm = Level_0_10_m + 4,
        LevelAutoCalibrate = Level_0_10_m + 5,
        Level_PepperlAndFusch_2_m = Level_0_10_m + 6,
        Level_PepperlAndFusch_6_m = Level_0_10_m + 7,

        Speed_0_1000_Rpm = 50,
        Speed_0_2000_Rpm = Speed_0_1000_Rpm + 1,
        SpeedCustom = Speed_0_1000_Rpm + 2,

        Rain_1_HundredthInche = 60,
        Rain_1_TenthMillimeter = Rain_1_HundredthInche + 1,
        Rain_2_TenthMillimeter = Rain_1_HundredthInche + 2,
        RainCustom = Rain_1_HundredthInche + 3,

        PulseCustom = 70,
        PulseVolumeCustom = PulseCustom + 1,

        VoltageMLPT_600 = 80,
        VoltageCustom = VoltageMLPT_600 + 1,

        /// <summary>
        /// Codes 200 to 206 follow in steps of one, and PowerSourceExternalLithiumBattery then
        /// jumps to 200 + 10 = 210.
        /// </summary>
        PowerSourceACAdapter = 200,
        PowerSourceExternalBattery = PowerSourceACAdapter + 1,
        DigitalInput = PowerSourceACAdapter + 2,
        DigitalOutput = PowerSourceACAdapter + 3,
        AnalogOutCustom = PowerSourceACAdapter + 4,
        AnalogFlowOutCustom = PowerSourceACAdapter + 5,
        PulseVolumeOutCustom = PowerSourceACAdapter + 6,
        PowerSourceExternalLithiumBattery = PowerSourceACAdapter + 10,

        /// <summary>
        /// These count from DigitalInput, which is 202. DigitalInputReversed is 202 + 9 = 211 and
        /// WattNodeModules is 212, just after the lithium battery code, 210.
        /// </summary>
        DigitalInputReversed = DigitalInput + 9,
        WattNodeModules = DigitalInput + 10
    }
}
