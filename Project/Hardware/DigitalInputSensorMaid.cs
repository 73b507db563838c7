/*
 * Describes one digital input of a device: its default label built from the input id, the function
 * it starts with, and two generic functions offered alongside it, while limiting it to digital and
 * pulse hardware inputs.
 */
using System.Collections.Generic;
using System.Drawing;
using BriraRa.Project.Functions;

namespace BriraRa.Project.Hardware
{
    public class DigitalInputSensorMaid : AbstractDeviceIO
    {
        /// <summary>
        /// The constructor indexes this array by input id, so ids run from 0 to 6, and any other id
        /// throws while the label is built.
        /// </summary>
        private static Color[] colors = new Color[] {
			Color.FromArgb(255, 242, 18),
			Color.FromArgb(245, 143, 146),
			Color.FromArgb(125, 125, 128),
			Color.FromArgb(115, 117, 197), 
			Color.FromArgb(15, 254, 42),
             Color.FromArgb(255, 242, 18), 
            Color.FromArgb(250, 191, 143)
		};

        private FunctionCode defaultFunction;

        public FunctionCode GenericFunction2 { get; set; }
        

        public DigitalInputSensorMaid(int id, FunctionCode defaultFunction, FunctionCode genericFunction, FunctionCode genericFunction2)
            
        {
            this.DefaultMainLabel = new LabelInfo
            {
                ShortText = "D" + id,
                Text = IOLabelResources.TelveTiaDigitalInput + " " + id,
                Color = colors[id],
                TextColor = Color.Black
            };
            this.defaultFunction = defaultFunction;
            this.GenericFunction = genericFunction;
            this.GenericFunction2 = genericFunction2;
            this.AllowsGeneralUse = false;
        }

        public override FunctionCode DefaultFunction
        {
            get { return this.defaultFunction; }
        }

        /// <summary>
        /// Yields the two generic functions in order, and the default function is not part of this
        /// sequence.
        /// </summary>
        protected override IEnumerable<FunctionCode> SpecificFunctions
        {
            get
            {
                yield return this.GenericFunction;
                yield return this.GenericFunction2;
            }
        }

        public override SortedSet<HardwareIOType> SupportedHardwareIO
        {
            get { return DigitalAndPulseHardwareInput; }
        }
    }
}
