/*
 * Describes a pump measurement input. It carries optional pump and phase numbers, is always
 * flagged as having an analog range, and is compatible with five input hardware types.
 */
using System.Collections.Generic;
using BriraRa.Project.Hardware;

namespace BriraRa.Project.Functions
{
    public class PumpInputFunction
        : IOFunction
    {
        /// <summary>
        /// Defaults the group to PumpCurrent; callers that need another group, such as voltage
        /// inputs, use the four-argument form.
        /// </summary>
        public PumpInputFunction(FunctionCode code, int? pumpId, int? phaseId)
            : this(code, FunctionGroup.PumpCurrent, pumpId, phaseId)
        { }

        public PumpInputFunction(FunctionCode code, FunctionGroup group, int? pumpId, int? phaseId)
            : base(code, group)
        {
            this.HasAnalogRange = true;
            // Either number may be null when a reading is not tied to one pump or one phase, as
            // with master-phase or voltage inputs.
            this.PumpId = pumpId;
            this.PhaseId = phaseId;
        }

        public override SortedSet<HardwareIOType> GetCompatibleHardwareIO()
        {
            return new SortedSet<HardwareIOType>()
            {
                HardwareIOType.InputPumpPhaseAmplitude,
                HardwareIOType.InputPumpPhaseFrequency,
                HardwareIOType.Input_15A,
                HardwareIOType.Input_75A,
                HardwareIOType.Input_Alt,
            };
        }
    }
}
