/*
 * Converts between the device-level HARDWARE_INPUT_TYPE enum and HardwareIOType by numeric value.
 * It also reports the nominal reading range and measure type of analog inputs, reading the range
 * from the HardwareIOInfo catalogue.
 */
namespace BriraRa.Project.Hardware
{
    using System;
    using BriraRa.Common.Units.Converters;

    public static class HardwareIOTypeHelper
    {
        static HardwareIOTypeHelper() { }

        public static HardwareIOType ConvertFromDevice(this HARDWARE_INPUT_TYPE inputType)
        {
            // A plain numeric cast, with no check that the value is defined in HardwareIOType.
            return (HardwareIOType)(inputType);
        }

        public static HARDWARE_INPUT_TYPE Convert(this HardwareIOType hwIO)
        {
            // Casting through byte keeps only the low 8 bits of the value before the defined-value
            // check.
            HARDWARE_INPUT_TYPE t = (HARDWARE_INPUT_TYPE)((byte)hwIO);
            // A value with no matching device type becomes HARDWARE_IO_DISABLED rather than an
            // undefined enum value.
            if (Enum.IsDefined(typeof(HARDWARE_INPUT_TYPE), t))
                return t;
            return HARDWARE_INPUT_TYPE.HARDWARE_IO_DISABLED;
        }

        /// <summary>
        /// Gets the nominal reading range of an input and the measure it reads (NaN and None when it reads none).
        /// </summary>
        public static void GetInputRange(HardwareIOType ioType, out double minimum, out double maximum, out MeasureType measureType)
        {
            switch (ioType)
            {
                // Only the seven input types listed here get a range; every other type returns NaN
                // for both bounds and MeasureType.None.
                case HardwareIOType.Input_4_20mA:
                    measureType = MeasureType.SmallCurrent;
                    break;
                case HardwareIOType.Input_5V:
                case HardwareIOType.Input_10V:
                case HardwareIOType.Input_24V:
                case HardwareIOType.Input_Alt:
                    measureType = MeasureType.Voltage;
                    break;
                case HardwareIOType.Input_15A:
                case HardwareIOType.Input_75A:
                    measureType = MeasureType.Current;
                    break;
                default:
                    measureType = MeasureType.None;
                    minimum = maximum = double.NaN;
                    return;
            }

            HardwareIOInfo info = HardwareIOInfo.GetHardwareIOInfo(ioType);
            // Falls back to NaN when the entry has no nominal reading; for example, Input_4_20mA
            // yields 4 and 20.
            minimum = info.MinNominalReading.GetValueOrDefault(double.NaN);
            maximum = info.MaxNominalReading.GetValueOrDefault(double.NaN);
        }
    }
}
