/*
 * Describes a pulse-input function, which always has a value per pulse and maps only to
 * pulse-input hardware.
 */
using System.Collections.Generic;
using BriraRa.Project.Hardware;

namespace BriraRa.Project.Functions
{
    public class PulseInputFunction
        : IOFunction
    {
        /// <summary>
        /// Defaults the group to PulseInputGeneric; chaining to the two-argument constructor means
        /// HasValuePerPulse is set on both paths.
        /// </summary>
        public PulseInputFunction(FunctionCode code)
            : this(code, FunctionGroup.PulseInputGeneric)
        { }

        public PulseInputFunction(FunctionCode code, FunctionGroup group)
            : base(code, group)
        {
            this.HasValuePerPulse = true;
        }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            return new SortedSet<HardwareIOType>()
            {
                HardwareIOType.InputPulse,
            };
        }
    }
}
