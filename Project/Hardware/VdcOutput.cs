/*
 * Device I/O for the 12 VDC power output. It sets a default label, marks the output as one that
 * cannot be disabled, and reports power control as its default function. Its only supported
 * hardware type is the semi-controlled 12 VDC power output.
 */
using BriraRa.Project.Functions;

namespace BriraRa.Project.Hardware
{
    /// <summary>
    /// Represents a DC (Volt Direct Current) output device.
    /// </summary>
    public class VdcOutput : AbstractDeviceIO
    {
        /// <summary>
        /// Each instance holds its own set containing only the semi-controlled 12 VDC output type,
        /// and SupportedHardwareIO returns this set.
        /// </summary>
        private System.Collections.Generic.SortedSet<HardwareIOType> powerOutput = new System.Collections.Generic.SortedSet<HardwareIOType>()
        {
            HardwareIOType.PowerOutput_12VDC_SemiControlled
        };

        public VdcOutput() : base()
        {
            DefaultMainLabel = new LabelInfo()
            {
                Text = IOLabelResources.TelveTia12VDCOut,
                Color = System.Drawing.Color.FromArgb(245, 134, 52),
                TextColor = System.Drawing.Color.Black
            };
            
            // As it is now, can not be disabled.
            AllowsDisabledIO = false;
        }

        public override FunctionCode DefaultFunction { get { return FunctionCode.PowerControlOutput; } }

        public override System.Collections.Generic.SortedSet<HardwareIOType> SupportedHardwareIO { get { return powerOutput; } }
    }
}
