/*
 * Describes a numbered pump control output on digital output hardware that starts with no function
 * and never offers remote control.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;
using System.Drawing;

namespace BriraRa.Project.Hardware
{
    public class PumpControlOutput : AbstractDeviceIO
    {
        /// <summary>
        /// Indexed by outputId, so valid ids are 0 to 4. The default id 0 gives Color.Empty and
        /// labels formatted with 0.
        /// </summary>
        private static Color[] colors = { Color.Empty, Color.FromArgb(245, 143, 146), Color.FromArgb(125, 125, 128), Color.FromArgb(115, 117, 197), Color.FromArgb(15, 254, 42) };

        public PumpControlOutput(int outputId = 0)
        {
            DefaultMainLabel = new LabelInfo { ShortText = string.Format(IOLabelResources.TelveTiaPumpControlShort, outputId), Text = string.Format(IOLabelResources.TelveTiaPumpControl, outputId), Color = colors[outputId], TextColor = System.Drawing.Color.Black };
        }

        public override FunctionCode DefaultFunction => FunctionCode.None;


        protected override HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            var result = base.FillUnavailableFunctions(deviceFeatures);
            // Remote control is blocked unconditionally, unlike DigitalOutput, which allows it
            // when its constructor flag is set.
            result.Add(FunctionCode.DigitalOutRemoteControl);
            return result;
        }

        public override SortedSet<HardwareIOType> SupportedHardwareIO => DigitalHardwareOutput;
    }
}
