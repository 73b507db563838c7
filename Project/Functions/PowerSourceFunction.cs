/*
 * Describes a power-source function: every instance is in the PowerSource group and accepts two DC
 * supply types or a 12 V battery with charge.
 */
using System.Collections.Generic;
using BriraRa.Project.Hardware;

namespace BriraRa.Project.Functions
{
    public class PowerSourceFunction
        : IOFunction
    {
        public PowerSourceFunction(FunctionCode code)
            : base(code, FunctionGroup.PowerSource)
        { }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            // A new set is built on each call, so changing a returned set does not affect later
            // calls.
            return new SortedSet<HardwareIOType>()
            {
                HardwareIOType.PowerSupply_12VDC,
                HardwareIOType.PowerSupply_12_24VDC,
                HardwareIOType.BatteryWithCharge_12VDC
            };
        }
    }
}
