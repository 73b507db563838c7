/*
 * Describes an antenna power input that is labelled for display only; it has no function and
 * accepts only the unused hardware type.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;

namespace BriraRa.Project.Hardware
{
    public class PowerAntennaInput : AbstractDeviceIO
    {
        public PowerAntennaInput()
        {
            DefaultMainLabel = new LabelInfo { Text = IOLabelResources.MermaidAntenna, Color = System.Drawing.Color.FromArgb(245, 134, 52), TextColor = System.Drawing.Color.White };
        }

        public override FunctionCode DefaultFunction => FunctionCode.None;

        public override SortedSet<HardwareIOType> SupportedHardwareIO => UnusedHardwareInput;
    }
}
