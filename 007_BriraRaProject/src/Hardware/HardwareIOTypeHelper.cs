namespace BriraRa.Project.Hardware
{
    using System;

    public static class HardwareIOTypeHelper
    {
        static HardwareIOTypeHelper() { }

        public static HardwareIOType ConvertFromDevice(this HARDWARE_INPUT_TYPE inputType)
        {
            return (HardwareIOType)(inputType);
        }

        public static HARDWARE_INPUT_TYPE Convert(this HardwareIOType hwIO)
        {
            HARDWARE_INPUT_TYPE t = (HARDWARE_INPUT_TYPE)((byte)hwIO);
            if (Enum.IsDefined(typeof(HARDWARE_INPUT_TYPE), t))
                return t;
            return HARDWARE_INPUT_TYPE.HARDWARE_IO_DISABLED;
        }
    }
}
