/*
 * Describes a battery status input that starts on AnalogInBatteryStatus and accepts standard
 * analog input hardware. The constructor clears both AllowsGeneralUse and AllowsDisabledIO, the
 * same pair of flags PowerControlOutput clears.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;

namespace BriraRa.Project.Hardware
{
    public class BatteryStatusInput : AbstractDeviceIO
    {
        public BatteryStatusInput()
        {
            DefaultMainLabel = new LabelInfo {Text = IOLabelResources.TelveTiaBatteryStatus, Color = System.Drawing.Color.FromArgb(237, 50, 55), TextColor = System.Drawing.Color.White};
            AllowsGeneralUse = false;
            AllowsDisabledIO = false;
        }

        public override FunctionCode DefaultFunction => FunctionCode.AnalogInBatteryStatus;

        public override SortedSet<HardwareIOType> SupportedHardwareIO => StandardAnalogHardwareInput;
    }
}
