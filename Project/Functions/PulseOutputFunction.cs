/*
 * Describes a pulse-output function, which always has a value per pulse and is driven through a
 * digital output.
 */
using System.Collections.Generic;
using BriraRa.Project.Hardware;

namespace BriraRa.Project.Functions
{
    public class PulseOutputFunction
        : IOFunction
    {
        /// <summary>
        /// Defaults the group to PulseOutputGeneric; chaining to the two-argument constructor means
        /// HasValuePerPulse is set on both paths.
        /// </summary>
        public PulseOutputFunction(FunctionCode code)
            : this(code, FunctionGroup.PulseOutputGeneric)
        { }

        public PulseOutputFunction(FunctionCode code, FunctionGroup group)
            : base(code, group)
        {
            this.HasValuePerPulse = true;
        }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            return new SortedSet<HardwareIOType>()
            {
                HardwareIOType.OutputDigital,
            };
        }
    }
}
