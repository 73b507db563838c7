/*
 * Describes an analog output channel that starts with no function, sets ExtendedFunction as its
 * generic function and accepts the analog output hardware types offered by AbstractDeviceIO.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;

namespace BriraRa.Project.Hardware
{
    public class AnalogOutput : AbstractDeviceIO
    {
        public AnalogOutput()
        {
            DefaultMainLabel = new LabelInfo { Text = IOLabelResources.TelveTiaAnalogOutput, Color = System.Drawing.Color.FromArgb(0, 175, 239), TextColor = System.Drawing.Color.Black };
            GenericFunction = FunctionCode.ExtendedFunction;
        }

        public override FunctionCode DefaultFunction => FunctionCode.None;

        public override SortedSet<HardwareIOType> SupportedHardwareIO => AnalogHardwareOutput;
    }
}
