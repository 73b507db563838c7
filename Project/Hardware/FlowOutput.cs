/*
 * Describes an analog flow output whose function follows the flow algorithm.
 * HandleFlowAlgorithmChange works out which flow functions the algorithm allows and a suggested
 * code. It remembers a function the user chose or modified in preferredFunction, and then restores
 * that preference, moves to the suggestion or clears to None. FillUnavailableFunctions reports the
 * same Inflow and OutflowTotal limits through the shared support flags.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.Hardware
{
    public class FlowOutput : AbstractDeviceIO
    {
        /// <summary>
        /// The last function the user set or modified. It is kept across algorithm changes so it
        /// can come back once the algorithm allows it again.
        /// </summary>
        private DeviceIOFunction preferredFunction;
        private bool supportFlowComputation;
        private bool supportInflow;
        private bool supportOutflow;

        /// <summary>
        /// Without flow computation, supportOutflow and supportInflow both stay false, so Inflow
        /// and OutflowTotal are always unavailable and GenericFlow is the suggestion.
        /// </summary>
        public FlowOutput(bool supportFlowComputation = true)
        {
            DefaultMainLabel = new LabelInfo { Text = IOLabelResources.TelveTiaFlowOutput, Color = System.Drawing.Color.FromArgb(0, 175, 239), TextColor = System.Drawing.Color.White };
            GenericFunction = FunctionCode.ExtendedFunction;
            this.supportFlowComputation = supportFlowComputation;
            this.supportOutflow = supportFlowComputation;
        }

        public override FunctionCode DefaultFunction => FunctionCode.None;

        protected override HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            var result = base.FillUnavailableFunctions(deviceFeatures);
            FillUnavailableOutputFunctions(result);
            return result;
        }

        /// <summary>
        /// Sets the default function of the IO.
        /// </summary>
        public override void HandleFlowAlgorithmChange(FlowAlgorithm algorithm)
        {
            // Inflow is cleared on each call, and only the volumetric branch sets it again.
            supportInflow = false;
            // The current function is captured before any assignment below replaces it.
            if (CurrentFunctionSetByUser || CurrentFunction.Modified)
            {
                preferredFunction = CurrentFunction;
            }
            FunctionCode suggestedCode;
            if (supportFlowComputation)
            {
                supportOutflow = true;
                switch (algorithm)
                {
                    case FlowAlgorithm.None:
                    case FlowAlgorithm.External:
                        suggestedCode = FunctionCode.None;
                        supportOutflow = false;
                        break;
                    case FlowAlgorithm.Volumetric:
                    case FlowAlgorithm.VolumetricWithLevel:
                        suggestedCode = FunctionCode.Inflow;
                        supportInflow = true;
                        break;
                    default:
                        suggestedCode = FunctionCode.OutflowTotal;
                        break;
                }
            }else
            {
                suggestedCode = FunctionCode.GenericFlow;
            }
            base.HandleFlowAlgorithmChange(algorithm);
            var result = new HashSet<FunctionCode>();
            FillUnavailableOutputFunctions(result);
            // Example: the user chose OutflowTotal and the algorithm becomes External.
            // OutflowTotal is now unavailable, the suggestion is None, and the function is
            // cleared. An unmodified preferred Inflow under a pump-curve algorithm moves instead
            // to the suggested OutflowTotal.
            if(preferredFunction!=null)
            {
                if(!result.Contains(preferredFunction.Function.Code))
                {
                    CurrentFunction = preferredFunction;
                }else
                {
                    if (suggestedCode != FunctionCode.None && !preferredFunction.Modified && !result.Contains(suggestedCode))
                    {
                        CurrentFunctionCode = suggestedCode;
                        CurrentFunctionSetByUser = false;
                    }
                    else
                    {
                        CurrentFunctionCode = FunctionCode.None;
                        CurrentFunctionSetByUser = false;
                    }
                }
            }else
            {
                // With no remembered preference, the suggestion is not applied; the output is
                // cleared to None.
                if (CurrentFunctionCode != FunctionCode.None)
                {
                    CurrentFunctionCode = FunctionCode.None;
                    CurrentFunctionSetByUser = false;
                }
            }
        }

        public override SortedSet<HardwareIOType> SupportedHardwareIO => AnalogHardwareOutput;

        private void FillUnavailableOutputFunctions(HashSet<FunctionCode> hashSet)
        {
            if (!supportInflow)
            {
                hashSet.Add(FunctionCode.Inflow);
            }
            if (!supportOutflow)
            {
                hashSet.Add(FunctionCode.OutflowTotal);
            }
        }
    }
}
