/*
 * Describes a relay output whose label is built from its output id and a colour offset. Two
 * function rules are kept here. Remote control is unavailable unless the constructor enables it.
 * The two volume pulse functions are unavailable according to the last flow algorithm received.
 * HandleFlowAlgorithmChange updates these flags and puts the output back on its default when its
 * current function has just become unavailable.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BriraRa.Project.Hardware
{
    public class DigitalOutput : AbstractDeviceIO
    {
        /// <summary>
        /// Indexed by outputId + offset. The table has seven entries, so that sum must be 0 to 6.
        /// </summary>
        private static Color[] colors = { Color.FromArgb(255, 242, 18), Color.FromArgb(245, 143, 146), Color.FromArgb(125, 125, 128), Color.FromArgb(115, 117, 197), Color.FromArgb(15, 254, 42), Color.FromArgb(255, 242, 18), Color.FromArgb(250, 191, 143)};
        private FunctionCode defaultFunction;
        private int outputId;

        /// <summary>
        /// Both flags stay false until HandleFlowAlgorithmChange first runs, so before then both
        /// volume pulse functions are reported unavailable.
        /// </summary>
        private bool supportInflow;
        private bool supportOutflow;
        private bool supportRemoteControl;
        
        
        public DigitalOutput(int outputId = 0, int offset = 0, FunctionCode defaultFunction=FunctionCode.None, bool supportRemoteControl = false)
        {
            // With outputId 0, the short text is formatted with 1 and the long text is the generic
            // digital output label. With outputId 2 and offset 1, both texts use 2 and the colour
            // comes from index 3.
            DefaultMainLabel = new LabelInfo { ShortText = string.Format(IOLabelResources.TelveTiaRelayShort, outputId != 0 ? outputId : 1), Text = outputId == 0 ? IOLabelResources.TelveTiaDigitalOutput : string.Format(IOLabelResources.TelveTiaRelay, outputId), Color = colors[outputId+offset], TextColor=System.Drawing.Color.Black };
            this.defaultFunction = defaultFunction;
            this.outputId = outputId;
            this.supportRemoteControl = supportRemoteControl;
        }

        public override FunctionCode DefaultFunction => defaultFunction;
        protected override HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            var result = base.FillUnavailableFunctions(deviceFeatures);
            if (!supportRemoteControl)
            {
                result.Add(FunctionCode.DigitalOutRemoteControl);
            }
            FillUnavailableVolumesFunctions(result);
            return result;
        }

        public override void HandleFlowAlgorithmChange(Configuration.FlowAlgorithm algorithm)
        {
            base.HandleFlowAlgorithmChange(algorithm);
            // Inflow needs one of the two volumetric algorithms. Outflow needs any algorithm other
            // than None and External.
            this.supportInflow = algorithm == FlowAlgorithm.Volumetric || algorithm == FlowAlgorithm.VolumetricWithLevel;
            this.supportOutflow = algorithm != FlowAlgorithm.None && algorithm != FlowAlgorithm.External;
            // A fresh set is used here, so only the two volume functions can trigger the reset,
            // not the base class's unavailable functions.
            var result = new HashSet<FunctionCode>();
            FillUnavailableVolumesFunctions(result);
            if (result.Contains(CurrentFunctionCode))
            {
                CurrentFunctionCode = DefaultFunction;
            }
        }


        public int OutputId => outputId;

        public override SortedSet<HardwareIOType> SupportedHardwareIO => DigitalHardwareOutput;

        private void FillUnavailableVolumesFunctions(HashSet<FunctionCode> result)
        {
            if(!supportInflow)
            {
                result.Add(FunctionCode.PulseOutVolumeIn);
            }
            if (!supportOutflow)
            {
                result.Add(FunctionCode.PulseOutVolumeOut);
            }
        }
    }
}
