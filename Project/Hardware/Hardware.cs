/*
 * Describes hardware channels: their category, the I/O type a channel is set to, its connector,
 * and the byte-sized HARDWARE_INPUT_TYPE codes. HardwareIOType reuses those byte codes for its
 * first twelve members and then adds further types.
 */
using BriraRa.Project.Sensors;

namespace BriraRa.Project.Hardware
{
    public enum HardwareIOCategory
    {
        None,

        Input,
        Output,
        InputOutput,

        PowerInput,
        PowerOutput,

        ExpansionPort,
    }

    /// <summary>
    /// Disabled through Output_4_20mA take the values 0 to 11 from HARDWARE_INPUT_TYPE, so a plain
    /// cast converts between the two enums for these members.
    /// </summary>
    public enum HardwareIOType
    {
        Disabled = (int)HARDWARE_INPUT_TYPE.HARDWARE_IO_DISABLED,

        Input_4_20mA = (int)HARDWARE_INPUT_TYPE.HARDWARE_INPUT_4_20MA,
        Input_5V = (int)HARDWARE_INPUT_TYPE.HARDWARE_INPUT_5V,
        Input_10V = (int)HARDWARE_INPUT_TYPE.HARDWARE_INPUT_10V,
        Input_24V = (int)HARDWARE_INPUT_TYPE.HARDWARE_INPUT_24V,
        Input_15A = (int)HARDWARE_INPUT_TYPE.HARDWARE_INPUT_15A,
        Input_75A = (int)HARDWARE_INPUT_TYPE.HARDWARE_INPUT_75A,
        Input_Alt = (int)HARDWARE_INPUT_TYPE.HARDWARE_INPUT_ALT,
        InputDigital = (int)HARDWARE_INPUT_TYPE.HARDWARE_INPUT_DIGITAL,
        InputPulse = (int)HARDWARE_INPUT_TYPE.HARDWARE_INPUT_PULSE,

        OutputDigital = (int)HARDWARE_INPUT_TYPE.HARDWARE_OUTPUT_DIGITAL,
        Output_4_20mA = (int)HARDWARE_INPUT_TYPE.HARDWARE_OUTPUT_4_20mA,
        
        /// <summary>
        /// From here on, values are implicit and continue after 11: InputPumpPhaseAmplitude is 12
        /// and ExpansionPort_RS485 is 21. None of these has a HARDWARE_INPUT_TYPE member.
        /// </summary>
        InputPumpPhaseAmplitude,
        InputPumpPhaseFrequency,
        
        InputConverter_5V,
        InputConverter_10V,

        PowerSupply_12VDC,
        PowerSupply_12_24VDC,

        BatteryWithCharge_12VDC,

        PowerOutput_12VDC_SemiControlled,

        ExpansionPort_CAN,
        ExpansionPort_RS485,
    }

    public enum ConnectorId
    {
        None,
        
        G2,
        G5_AC,
        G5_Batt,
        G9,
        G10,
        MM_v1,
        MM_v2,
        P9_G9,
        Scada
    }

    /// <summary>
    /// This enum is byte-sized, so each value must fit in one byte.
    /// </summary>
    public enum HARDWARE_INPUT_TYPE : byte
    {
        HARDWARE_IO_DISABLED = 0,
        HARDWARE_INPUT_4_20MA = 1,
        HARDWARE_INPUT_5V = 2,
        HARDWARE_INPUT_10V = 3,
        HARDWARE_INPUT_24V = 4,
        HARDWARE_INPUT_15A = 5,
        HARDWARE_INPUT_75A = 6,
        HARDWARE_INPUT_ALT = 7,
        HARDWARE_INPUT_DIGITAL = 8,
        HARDWARE_INPUT_PULSE = 9,
        HARDWARE_OUTPUT_DIGITAL = 10,
        HARDWARE_OUTPUT_4_20mA = 11,
    }
}
