/*
 * Describes a level input on standard analog hardware whose default function depends on both its
 * flags and the flow algorithm. When the algorithm starts or stops using the level, the default is
 * applied again, but only if the current function was neither set by the user nor modified.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;

namespace BriraRa.Project.Hardware
{
    public class LevelInput : AbstractDeviceIO
    {
        bool usedByFlowAlgorithm;

        public LevelInput()
        {
            DefaultMainLabel = new LabelInfo { Text = IOLabelResources.TelveTiaLevel, Color = System.Drawing.Color.FromArgb(132, 113, 107), TextColor = System.Drawing.Color.White };
        }

        public override FunctionCode DefaultFunction
        {
            get 
            {
                // Level is the default when either allowance flag is off or the flow algorithm
                // uses the level. Otherwise the default is None.
                if (!AllowsDisabledIO || !AllowsGeneralUse || usedByFlowAlgorithm)
                {
                    return FunctionCode.Level;
                }
                return FunctionCode.None;
            }
        }

        public override void HandleFlowAlgorithmChange(FlowAlgorithm algorithm)
        {
            base.HandleFlowAlgorithmChange(algorithm);
            bool usedByFlowAlgorithm;
            // Only PumpCurves and VolumetricWithLevel count as using the level.
            if (algorithm == FlowAlgorithm.PumpCurves || algorithm == FlowAlgorithm.VolumetricWithLevel)
            {
                usedByFlowAlgorithm = true;
            }else
            {
                usedByFlowAlgorithm = false;
            }
            if (usedByFlowAlgorithm!=this.usedByFlowAlgorithm)
            {
                this.usedByFlowAlgorithm = usedByFlowAlgorithm;
                // For example, moving from Volumetric to PumpCurves switches an automatically set
                // None to Level. A user's choice, a modified function or an unset function is left
                // alone.
                if (CurrentFunctionSet && !CurrentFunctionSetByUser && !CurrentFunction.Modified)
                {
                    CurrentFunctionCode = DefaultFunction;
                    CurrentFunctionSetByUser = false;
                }
            }
        }

        public override SortedSet<HardwareIOType> SupportedHardwareIO => StandardAnalogHardwareInput;
    }
}
