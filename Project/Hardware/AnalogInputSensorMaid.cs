/*
 * Analog input that can also carry motor speed and phase-current functions. It adds motor
 * exclusions to the base's unavailable functions, using the phase count from the latest
 * electricity change. When such a change makes the current function unavailable, it resets to the
 * default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;

namespace BriraRa.Project.Hardware
{
    public class AnalogInputSensorMaid : AnalogInput
    {
        /// <summary>
        /// These stay 0 and false until HandleElectricityAndPumpInfoChange first runs. Until then,
        /// the speed functions and every motor and master phase function are ruled out.
        /// </summary>
        private int maxPhase;
        private bool allowsMotorInputs;
        private bool allowsVariableSpeed;

        public AnalogInputSensorMaid(int id, FunctionCode defaultFunction,
                                     FunctionCode genericFunction,
                                     bool allowsMotorInputs)
            : base(id, defaultFunction, genericFunction, 0)
        {
            this.allowsMotorInputs = allowsMotorInputs;
        }

        protected override HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            HashSet<FunctionCode> unavailableFunctions = base.FillUnavailableFunctions(deviceFeatures);
            FillUnavailableMotorFunctions(ref unavailableFunctions);
            return unavailableFunctions;
        }

        public override void HandleElectricityAndPumpInfoChange(ElectricityAndPumpInfo newInfo, bool loadingFile)
        {
            base.HandleElectricityAndPumpInfoChange(newInfo, loadingFile);

            // adapt hardware inputs according to electricity change
            maxPhase = (allowsMotorInputs ? newInfo.Phases : 0);
            // After any electricity change, the four speed functions are never excluded.
            allowsVariableSpeed = true;

            // This fresh set holds only motor exclusions, so the reset below ignores conflicts
            // with other inputs.
            HashSet<FunctionCode> unavailableMotorFunctions = new HashSet<FunctionCode>();
            FillUnavailableMotorFunctions(ref unavailableMotorFunctions);
            if (unavailableMotorFunctions.Contains(CurrentFunctionCode))
            {
                CurrentFunctionCode = DefaultFunction;
            }
        }

        public override SortedSet<HardwareIOType> SupportedHardwareIO
        {
            get
            {
                // Motor hardware adds Input_15A, Input_75A and Input_Alt to the standard four
                // types.
                if (allowsMotorInputs) { return MotorHardwareInput; }
                return StandardAnalogHardwareInput;
            }
        }

        private void FillUnavailableMotorFunctions(ref HashSet<FunctionCode> unavailableMotorFunctions)
        {
            if (!allowsVariableSpeed)
            {
                unavailableMotorFunctions.Add(FunctionCode.AnalogInSpeed1);
                unavailableMotorFunctions.Add(FunctionCode.AnalogInSpeed2);
                unavailableMotorFunctions.Add(FunctionCode.AnalogInSpeed3);
                unavailableMotorFunctions.Add(FunctionCode.AnalogInSpeed4);
            }
            // For example, maxPhase 2 rules out phase 3 of motors 1 to 4 and master phase 3, while
            // maxPhase 0 rules out all of them.
            FillUnavailableMotorsPhases(maxPhase, unavailableMotorFunctions);
        }
    }
}
