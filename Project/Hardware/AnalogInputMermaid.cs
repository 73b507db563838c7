/*
 * Analog input with a fixed label and a default function of None, so it starts disabled; it
 * accepts only 4-20 mA or 5 V hardware.
 */
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;

namespace BriraRa.Project.Hardware
{
    public class AnalogInputMermaid : AbstractDeviceIO
    {
        private int id;

        public AnalogInputMermaid(int id)
        {
            this.id = id;
            DefaultMainLabel = new LabelInfo
            {
                Text = IOLabelResources.MermaidAnalogInput,
                Color = System.Drawing.Color.White,
                TextColor = System.Drawing.Color.Black
            };
        }

        /// <summary>
        /// With a None default, GetCompatibleFunctions adds no separate default entry.
        /// </summary>
        public override FunctionCode DefaultFunction
        {
            get { return FunctionCode.None; }
        }

        public override SortedSet<HardwareIOType> SupportedHardwareIO
        {
            get { return BasicAnalogHardwareInput; }
        }
    }
}
