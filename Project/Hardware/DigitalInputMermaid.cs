/*
 * Describes a numbered digital input whose label text and colour both come from its input id. It
 * defaults to DigitalInGeneric unless another code is passed, and it accepts only digital input
 * hardware.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Products;
using System.Collections.Generic;
using System.Drawing;

namespace BriraRa.Project.Hardware
{
    public class DigitalInputMermaid : AbstractDeviceIO
    {
        /// <summary>
        /// Indexed directly by input id, so valid ids are 0 to 3. Id 0 gets Color.Empty, and an id
        /// of 4 or more makes the constructor throw IndexOutOfRangeException.
        /// </summary>
        private static Color[] inputsColors = { Color.Empty, Color.FromArgb(132, 113, 107), Color.FromArgb(237, 50, 55), Color.FromArgb(92, 198, 208) };

        private FunctionCode defaultFunction;
        private int inputId;

        public DigitalInputMermaid(int inputId) : this(inputId, FunctionCode.DigitalInGeneric)
        {
            
        }

        public DigitalInputMermaid(int inputId, FunctionCode defaultFunction)
        {
            this.inputId = inputId;
            // The id is formatted into the label text; for example, id 2 takes the third colour in
            // the table.
            DefaultMainLabel = new LabelInfo { Text = string.Format(IOLabelResources.MermaidDigitalInput, inputId), Color = inputsColors[inputId], TextColor = System.Drawing.Color.White };
            this.defaultFunction = defaultFunction;
        }

        public override FunctionCode DefaultFunction => defaultFunction;

        public override SortedSet<HardwareIOType> SupportedHardwareIO => DigitalHardwareInput;
    }
}
