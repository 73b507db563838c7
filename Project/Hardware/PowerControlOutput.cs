/*
 * Describes a power control output that is fixed to DigitalOutPowerControl on digital output
 * hardware. The constructor clears AllowsGeneralUse and AllowsDisabledIO, as BatteryStatusInput
 * also does.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;

namespace BriraRa.Project.Hardware
{
    public class PowerControlOutput : AbstractDeviceIO
    {
        public PowerControlOutput()
        {
            DefaultMainLabel = new LabelInfo { Text = IOLabelResources.TelveTiaPowerControl, Color = System.Drawing.Color.FromArgb(255, 242, 18), TextColor = System.Drawing.Color.Black };
            AllowsGeneralUse = false;
            AllowsDisabledIO = false;
        }

        public override FunctionCode DefaultFunction => FunctionCode.DigitalOutPowerControl;

        public override SortedSet<HardwareIOType> SupportedHardwareIO => DigitalHardwareOutput;
    }
}
