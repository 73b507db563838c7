/*
 * Describes a digital input channel that accepts digital and pulse input hardware. Its default
 * function is fixed per instance by the constructor and never changes afterwards.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;
using System.Drawing;

namespace BriraRa.Project.Hardware
{
    public class DigitalInput : AbstractDeviceIO
    {
        private FunctionCode defaultFunction;

        /// <summary>
        /// Chains to the two-argument constructor with FunctionCode.None, so inputs built this way
        /// start with no function.
        /// </summary>
        public DigitalInput(int id) : this(id, FunctionCode.None)
        {
            
        }

        public DigitalInput(int id, FunctionCode defaultFunction)
        {
            DefaultMainLabel = new LabelInfo { Text = IOLabelResources.TelveTiaDigitalInput, Color = Color.FromArgb(62, 64, 149), TextColor = System.Drawing.Color.White };
            this.defaultFunction = defaultFunction;
        }

        public override FunctionCode DefaultFunction => defaultFunction;

        public override SortedSet<HardwareIOType> SupportedHardwareIO => DigitalAndPulseHardwareInput;
    }
}
