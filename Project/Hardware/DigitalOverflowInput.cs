/*
 * Describes an overflow input that accepts digital input hardware and always defaults to
 * DigitalInOverflow. Its label text differs from DigitalInput's, but it uses the same colours.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;

namespace BriraRa.Project.Hardware
{
    public class DigitalOverflowInput : AbstractDeviceIO
    {
        public DigitalOverflowInput()
        {
            DefaultMainLabel = new LabelInfo { Text = IOLabelResources.TelveTiaDigitalOverflowInput, Color = System.Drawing.Color.FromArgb(62, 64, 149), TextColor = System.Drawing.Color.White };
        }

        public override FunctionCode DefaultFunction => FunctionCode.DigitalInOverflow;

        public override SortedSet<HardwareIOType> SupportedHardwareIO => DigitalHardwareInput;
    }
}
