/*
 * Keeps one process-wide registry that maps each FunctionCode to a single IOFunction descriptor,
 * and offers lookup over it. A static constructor fills the dictionary once, on first use of the
 * type. It calls one helper per category: pumps, analog and digital I/O, power, pulse and
 * expansion-port functions. Each helper passes its descriptors through AddFunctions and
 * AddFunction into the shared dictionary. After that the dictionary is only read, through All,
 * GetFunction and TryGetFunction.
 */
using System.Collections.Generic;

namespace BriraRa.Project.Functions
{
    public class IOFunctionsList
    {
        #region Constructors

        /// <summary>
        /// AddFunction uses Dictionary.Add, so registering any code twice throws here. The type
        /// then fails to initialise and every later access to the class throws. Each FunctionCode
        /// must therefore appear in exactly one helper, and the helper order only sets insertion
        /// order.
        /// </summary>
        static IOFunctionsList()
        {
            functionDictionary = new Dictionary<FunctionCode, IOFunction>();
            AddDisabledFunction();

            AddPumpFunctions();
            AddAnalogInputFunctions();
            AddAnalogOutputFunctions();
            AddDigitalInputFunctions();
            AddDigitalOutputFunctions();
            AddPowerOutputFunctions();
            AddPowerSourceFunctions();
            AddPulseInputFunctions();
            AddPulseOutputFunctions();
            AddExpansionPortFunctions();
        }


        #endregion Constructors

        #region Properties

        /// <summary>
        /// This returns the dictionary's live value collection rather than a copy, and Dictionary
        /// does not promise any enumeration order.
        /// </summary>
        public static IEnumerable<IOFunction> All
        {
            get { return functionDictionary.Values; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Throws KeyNotFoundException for a code with no registered descriptor. Use TryGetFunction
        /// when the code may be unregistered, for example one read from stored data.
        /// </summary>
        public static IOFunction GetFunction(FunctionCode code)
        {
            return functionDictionary[code];
        }

        public static bool TryGetFunction(FunctionCode code, out IOFunction value)
        {
            // Returns false and sets value to null when the code has no registered descriptor.
            return functionDictionary.TryGetValue(code, out value);
        }

        /// <summary>
        /// The third argument is 1 to 4 for the four speed entries and null for the other grouped
        /// entries. The generic entries use the one-argument constructor and rely on
        /// AnalogInputFunction's own defaults.
        /// </summary>
        private static void AddAnalogInputFunctions()
        {
            AddFunctions(new[]
            {
                new AnalogInputFunction(FunctionCode.AnalogInBatteryStatus, FunctionGroup.AnalogBatteryStatus, null),

                new AnalogInputFunction(FunctionCode.AnalogInGeneric1),
                new AnalogInputFunction(FunctionCode.AnalogInGeneric2),
                new AnalogInputFunction(FunctionCode.AnalogInGeneric3),
                new AnalogInputFunction(FunctionCode.AnalogInGeneric4),
                new AnalogInputFunction(FunctionCode.AnalogInGeneric5),
                new AnalogInputFunction(FunctionCode.AnalogInGeneric6),

                new AnalogInputFunction(FunctionCode.Level, FunctionGroup.Level, null),

                new AnalogInputFunction(FunctionCode.PressurePumpInput, FunctionGroup.Pressure, null),
                new AnalogInputFunction(FunctionCode.PressurePumpOutput, FunctionGroup.Pressure, null),
                new AnalogInputFunction(FunctionCode.PressureTap, FunctionGroup.Pressure, null),

                new AnalogInputFunction(FunctionCode.AnalogInSpeed1, FunctionGroup.RotationSpeed, 1),
                new AnalogInputFunction(FunctionCode.AnalogInSpeed2, FunctionGroup.RotationSpeed, 2),
                new AnalogInputFunction(FunctionCode.AnalogInSpeed3, FunctionGroup.RotationSpeed, 3),
                new AnalogInputFunction(FunctionCode.AnalogInSpeed4, FunctionGroup.RotationSpeed, 4),

                new AnalogInputFunction(FunctionCode.MeasuredOutflow, FunctionGroup.MeasuredFlow, null),
                new AnalogInputFunction(FunctionCode.MeasuredInflow, FunctionGroup.MeasuredFlow, null),
                new AnalogInputFunction(FunctionCode.MeasuredFlowGeneric, FunctionGroup.MeasuredFlow, null),
            });
        }

        private static void AddAnalogOutputFunctions()
        {
            // All three outputs share the AnalogFlowOutput group and differ only in their code.
            AddFunctions(new[]
            {
                new AnalogOutputFunction(FunctionCode.Inflow, FunctionGroup.AnalogFlowOutput),

                new AnalogOutputFunction(FunctionCode.OutflowTotal, FunctionGroup.AnalogFlowOutput),

                new AnalogOutputFunction(FunctionCode.GenericFlow, FunctionGroup.AnalogFlowOutput)
            });
        }

        private static void AddDigitalInputFunctions()
        {
            AddFunctions(new[]
            {
                new DigitalInputFunction(FunctionCode.DigitalInPreventFlowComputation),
                new DigitalInputFunction(FunctionCode.DigitalInGeneric),
                new DigitalInputFunction(FunctionCode.DigitalInHighLevel),
                new DigitalInputFunction(FunctionCode.DigitalInIntrusion),
                new DigitalInputFunction(FunctionCode.DigitalInSumpPump),
                new DigitalInputFunction(FunctionCode.DigitalInOverflow),
            });
        }

        private static void AddDigitalOutputFunctions()
        {
            // Only the alarm and manual-control outputs set AllowsDuplicate; the other three keep
            // the class default.
            AddFunctions(new[]
            {
                new DigitalOutputFunction(FunctionCode.DigitalOutAlarm) { AllowsDuplicate = true },
                new DigitalOutputFunction(FunctionCode.DigitalOutManualControl) { AllowsDuplicate = true },
                new DigitalOutputFunction(FunctionCode.DigitalOutModemControl),
                new DigitalOutputFunction(FunctionCode.DigitalOutPowerControl),
                new DigitalOutputFunction(FunctionCode.DigitalOutRemoteControl),
            });
        }

        private static void AddDisabledFunction()
        {
            // The constructor calls this first, so the disabled entry is the first one inserted.
            // Its key is whatever Code DisabledFunction assigns to itself.
            AddFunction(new DisabledFunction());
        }

        private static void AddExpansionPortFunctions()
        {
            // Every WattNode entry, the master included, is bound to the RS485 expansion-port
            // hardware type.
            AddFunctions(new[]
            {
                new ExpansionPortFunction(FunctionCode.WattNodeMaster, Hardware.HardwareIOType.ExpansionPort_RS485),
                new ExpansionPortFunction(FunctionCode.WattNode_X1, Hardware.HardwareIOType.ExpansionPort_RS485),
                new ExpansionPortFunction(FunctionCode.WattNode_X2, Hardware.HardwareIOType.ExpansionPort_RS485),
                new ExpansionPortFunction(FunctionCode.WattNode_X3, Hardware.HardwareIOType.ExpansionPort_RS485),
                new ExpansionPortFunction(FunctionCode.WattNode_X4, Hardware.HardwareIOType.ExpansionPort_RS485),
            });
        }

        private static void AddFunction(IOFunction function)
        {
            // Keyed by the descriptor's own Code, so a lookup key always matches the code the
            // returned object reports.
            functionDictionary.Add(function.Code, function);
        }

        private static void AddFunctions(IEnumerable<IOFunction> functions)
        {
            foreach (var function in functions)
            {
                AddFunction(function);
            }
        }

        private static void AddPumpFunctions()
        {
            // Pump and phase numbers follow the code names; for example, CurrentMotor2Phase3 gets
            // pump 2, phase 3. Master-phase entries have no pump, and WattNode-master entries have
            // no phase. Voltage entries use the four-argument form to switch to the PumpVoltage
            // group, with neither number set.
            AddFunctions(new[]
            {
                new PumpInputFunction(FunctionCode.CurrentMotor1Phase1, 1, 1),
                new PumpInputFunction(FunctionCode.CurrentMotor1Phase2, 1, 2),
                new PumpInputFunction(FunctionCode.CurrentMotor1Phase3, 1, 3),

                new PumpInputFunction(FunctionCode.CurrentMotor2Phase1, 2, 1),
                new PumpInputFunction(FunctionCode.CurrentMotor2Phase2, 2, 2),
                new PumpInputFunction(FunctionCode.CurrentMotor2Phase3, 2, 3),

                new PumpInputFunction(FunctionCode.CurrentMotor3Phase1, 3, 1),
                new PumpInputFunction(FunctionCode.CurrentMotor3Phase2, 3, 2),
                new PumpInputFunction(FunctionCode.CurrentMotor3Phase3, 3, 3),

                new PumpInputFunction(FunctionCode.CurrentMotor4Phase1, 4, 1),
                new PumpInputFunction(FunctionCode.CurrentMotor4Phase2, 4, 2),
                new PumpInputFunction(FunctionCode.CurrentMotor4Phase3, 4, 3),

                new PumpInputFunction(FunctionCode.CurrentMasterPhase1, null, 1),
                new PumpInputFunction(FunctionCode.CurrentMasterPhase2, null, 2),
                new PumpInputFunction(FunctionCode.CurrentMasterPhase3, null, 3),

                new PumpInputFunction(FunctionCode.CurrentP1WhenWattNodeMaster, 1, null),
                new PumpInputFunction(FunctionCode.CurrentP2WhenWattNodeMaster, 2, null),
                new PumpInputFunction(FunctionCode.CurrentP3WhenWattNodeMaster, 3, null),
                new PumpInputFunction(FunctionCode.CurrentP4WhenWattNodeMaster, 4, null),

                new PumpInputFunction(FunctionCode.Voltage1, FunctionGroup.PumpVoltage, null, null),
                new PumpInputFunction(FunctionCode.Voltage2, FunctionGroup.PumpVoltage, null, null),
                new PumpInputFunction(FunctionCode.Voltage3, FunctionGroup.PumpVoltage, null, null),
                new PumpInputFunction(FunctionCode.Voltage4, FunctionGroup.PumpVoltage, null, null),
                new PumpInputFunction(FunctionCode.Voltage5, FunctionGroup.PumpVoltage, null, null),
                new PumpInputFunction(FunctionCode.Voltage6, FunctionGroup.PumpVoltage, null, null),
                new PumpInputFunction(FunctionCode.Voltage7, FunctionGroup.PumpVoltage, null, null),
                new PumpInputFunction(FunctionCode.Voltage8, FunctionGroup.PumpVoltage, null, null),
            });
        }

        private static void AddPowerOutputFunctions()
        {
            AddFunctions(new[]
            {
                new PowerOutputFunction(FunctionCode.PowerControlOutput)
            });
        }

        private static void AddPowerSourceFunctions()
        {
            // All three entries get the PowerSource group, which PowerSourceFunction assigns for
            // every instance.
            AddFunctions(new[]
            {
                new PowerSourceFunction(FunctionCode.PowerSourceAC),
                new PowerSourceFunction(FunctionCode.PowerSourceExternalBattery),
                new PowerSourceFunction(FunctionCode.PowerSourceExternalLithiumBattery),
            });
        }

        private static void AddPulseInputFunctions()
        {
            // PulseInGeneric takes the generic pulse-input group from the one-argument
            // constructor, while the rain and measured-volume entries name their group explicitly.
            AddFunctions(new[]
            {
                new PulseInputFunction(FunctionCode.PulseInGeneric),
                new PulseInputFunction(FunctionCode.PulseInRain, FunctionGroup.Rain),

                new PulseInputFunction(FunctionCode.MeasuredVolumeIn, FunctionGroup.PulseInputVolume),
                new PulseInputFunction(FunctionCode.MeasuredVolumeOut, FunctionGroup.PulseInputVolume),
                new PulseInputFunction(FunctionCode.MeasuredVolumeGeneric, FunctionGroup.PulseInputVolume),
            });
        }

        private static void AddPulseOutputFunctions()
        {
            // Each pulse output names PulseOutputVolume explicitly instead of using the
            // one-argument constructor's generic group.
            AddFunctions(new[]
            {
                new PulseOutputFunction(FunctionCode.PulseOutVolumeIn, FunctionGroup.PulseOutputVolume),
                new PulseOutputFunction(FunctionCode.PulseOutVolumeOut, FunctionGroup.PulseOutputVolume),
                new PulseOutputFunction(FunctionCode.PulseOutVolumeGeneric, FunctionGroup.PulseOutputVolume),
            });
        }

        #endregion Methods

        #region Fields

        /// <summary>
        /// Filled only by the static constructor; no code here removes or replaces entries
        /// afterwards.
        /// </summary>
        private static Dictionary<FunctionCode, IOFunction> functionDictionary;

        #endregion Fields
    }
}
