using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;

namespace BriraRa.Project.Hardware
{
    /// <summary>
    /// DeviceIO used for pump input, with support for multiple functions, base of <see cref="PumpRpmInput"/>.
    /// </summary>
	public class PumpInputBase : AbstractDeviceIO
	{
        private int actualPumpCount;
        private int inputId;
        private bool allowsVariableSpeed;
        private bool generalPumpInput;
        private SortedSet<FunctionCode> allowedFunctions;
        private FunctionCode defaultFunction;
        //
        /// <summary>
        /// Pump input abstract class.
        /// </summary>
        /// <param name="inputId">Number of this input</param>
        /// <param name="generalPumpInput">True if this IO can be also used as a general IO pump measure, instead of a speed input</param>
		protected PumpInputBase(int inputId, bool generalPumpInput = true)
		{
            this.inputId = inputId;
            this.generalPumpInput = generalPumpInput;
        }
        //
        public override FunctionCode DefaultFunction
        {
            get { return defaultFunction; }
        }
        //
        protected override HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            var result = base.FillUnavailableFunctions(deviceFeatures);
            FillUnavailableMotorsFunctions(deviceFeatures.ElectricityAndPumpInfo, result);
            return result;
        }
        //
		public override void HandleElectricityAndPumpInfoChange(ElectricityAndPumpInfo newInfo, bool loadingFile)
		{
			var hadDefaultFunction = DefaultFunction != FunctionCode.None && !loadingFile;
            base.HandleElectricityAndPumpInfoChange(newInfo, loadingFile);
            allowedFunctions = null;
            actualPumpCount = newInfo.Pumps;
            bool disablePinChange = false;
            var actualVsPumps = newInfo.ActualVariableSpeedPumps;
            var actualFsPumps = newInfo.ActualFixedSpeedPumps;
            if (newInfo.Pumps == 0)
            {
                disablePinChange = true;
            }
            else if (newInfo.WattNodeMeasures == PumpMeasureMode.PerPump)
            {
                //Leave the functions configuration as-is since it can only change in the Pump Configuration form 
                disablePinChange = true;
            }
            else if (inputId <= actualVsPumps)
            {
                CurrentFunctionCode = defaultFunction = speedFunctions[inputId];
            }
            else if (newInfo.Phases==0)
            {
                disablePinChange = true;
            }
            else if (newInfo.ActualAllPhases)
            {
                //Check if we are in a pump input or a pump phase input
                if (inputId <= actualPumpCount)
                {
                    CurrentFunctionCode = defaultFunction = MotorsPhasesFunctions[inputId][1]; //phase 1
                }
                else
                {
                    //Remaining cases: pump phase input used for global or per-pump phase measures
                    int currentOffset = ComputePhasesCurrentOffset(actualVsPumps, actualFsPumps, newInfo.Phases, newInfo.VariableSpeedPumpsCurrent,
                        out int availablePhases);
                    if (inputId <= currentOffset || inputId > currentOffset + availablePhases)
                    {
                        disablePinChange = true;
                    }
                    else
                    {
                        int phaseId = inputId - currentOffset - 1; //remove the pump rpm inputs, functions/labels are 1-based
                        int phasesVsPumps = 0;
                        int phasesFsPumps = actualFsPumps * (newInfo.Phases - 1); //fixed pumps are measured as a whole, not per phase
                        switch(newInfo.VariableSpeedPumpsCurrent)
                        {
                            default:
                            case PumpMeasureMode.Global: //variable speed pumps are measured as a whole
                                break;
                            case PumpMeasureMode.PerPump: //variable speed pumps are measured per phase
                                phasesVsPumps = actualVsPumps * newInfo.Phases;
                                break;
                            case PumpMeasureMode.None: //variable speed pumps are not measured
                                break;
                        }
                        //
                        if (phaseId < phasesVsPumps + phasesFsPumps)
                        {
                            //The pins are : PointA_PumpA1, PointA_PumpA2, PointA_PumpA3, PointA_PumpB1, PointA_PumpB2, PointA_PumpB3, PointA_PumpC1...
                            int phasesPerVsPumpOrFs = newInfo.Phases;
                            int pumpId, phaseIdValue;
                            if (phaseId < phasesVsPumps)
                            {
                                pumpId = 1;
                                phaseIdValue = 1;
                            }
                            else
                            {
                                --phasesPerVsPumpOrFs;
                                phaseId -= phasesVsPumps;
                                pumpId = actualVsPumps + 1;
                                phaseIdValue = 2;
                            }
                            pumpId += phaseId / phasesPerVsPumpOrFs;
                            phaseIdValue += phaseId % phasesPerVsPumpOrFs;
                            CurrentFunctionCode = defaultFunction = MotorsPhasesFunctions[pumpId][phaseIdValue];
                        }
                        else
                        {
                            //Use the MasterPhasesFunctions
                            var masterPhase = phaseId - phasesVsPumps - phasesFsPumps + 1;
                            CurrentFunctionCode = defaultFunction = MasterPhasesFunctions[masterPhase];
                        }
                    }
                }
            }
            else //We are measuring 1 or 4 pumps
            {
                if (inputId <= actualPumpCount) //first set of pin functions, PointA_PumpA1, PointA_PumpA2, PointA_PumpA3
                {
                    InitializePhasesFunctionsForPump(inputId, newInfo.Phases, newInfo.WattNodeMeasures);
                }
                else //This second set of pins is available if we are measuring 1 pump
                {
                    int currentOffset = ComputePhasesCurrentOffset(actualVsPumps, actualFsPumps, 1, newInfo.VariableSpeedPumpsCurrent,
                        out int availablePhases);

                    int pumpId = inputId - currentOffset; //remove the pump rpm inputs, functions/labels are 1-based
                    int availability = 4 - currentOffset; //0 if no global VS or Fs phases, 1 if global VS or Fs phases
                    if (inputId <= currentOffset || pumpId > actualVsPumps)
                    {
                        disablePinChange = true;
                    }
                    else if (availablePhases <= availability
                        && newInfo.VariableSpeedPumpsCurrent == PumpMeasureMode.PerPump)
                    {
                        InitializePhasesFunctionsForPump(pumpId, newInfo.Phases, newInfo.WattNodeMeasures);
                    }
                    else if (pumpId == 1 
                        && newInfo.VariableSpeedPumpsCurrent != PumpMeasureMode.None)
                    {
                        // Measuring 4 pumps, with VS pumps measured as a whole plus all FS pumps as a whole
                        InitializePhasesFunctionsForMaster(newInfo.Phases);
                    }
                    else //only relevant if measuring 4 pumps, with VS pumps measured as a whole plus all FS pumps as a whole
                    {
                        disablePinChange = true;
                    }
                }
            }
            allowsVariableSpeed = disablePinChange || inputId <= actualVsPumps;
            //
            AllowsDisabledIO = disablePinChange;
            AllowsGeneralUse = disablePinChange && generalPumpInput;
            //If the input is not used for the pumps, allow general functions
            if (disablePinChange && generalPumpInput)
            {
                //Allow to disable it
                allowsVariableSpeed = true;
                if (CurrentFunctionCode != FunctionCode.None)
                {
                    var currentGroup = CurrentFunction.Function.Group;
                    if (currentGroup == FunctionGroup.PumpCurrent || currentGroup == FunctionGroup.RotationSpeed)
                    {
                        // If the current function is one of the obsolete ones for the new pump speed input, revert it to none.
                        if (hadDefaultFunction)
                        {
                            CurrentFunctionCode = FunctionCode.None;
                        }
                    }
                }
                defaultFunction = FunctionCode.None;
            }
        }

        private static FunctionCode[] speedFunctions = { 
            FunctionCode.None, 
            FunctionCode.AnalogInSpeed1, 
            FunctionCode.AnalogInSpeed2, 
            FunctionCode.AnalogInSpeed3, 
            FunctionCode.AnalogInSpeed4 
        };

        private static FunctionCode[] wattNodeFunctions = {
            FunctionCode.None,
            FunctionCode.CurrentP1WhenWattNodeMaster,
            FunctionCode.CurrentP2WhenWattNodeMaster,
            FunctionCode.CurrentP3WhenWattNodeMaster,
            FunctionCode.CurrentP4WhenWattNodeMaster
        };

        //
        //Returns an offset to deduct from the pump phases input IDs
        //Note than the returned offset is always in "virtual pumps", i.e. a pump phase input can be either the single common all-pumps phase input, or one of the available phase input for individual pumps.
        //Nevertheless, both cases return an offset against the exposed pump phase inputs, but using "virtual" pumps as unit of measure, where each "virtual" pump has the appropriate number of available phases
        private static int ComputePhasesCurrentOffset(int variableSpeedPumps, int fixedSpeedPumps, int measuredPhasesPerPump, PumpMeasureMode variableSpeedMeasureMode, out int remainingPhases)
        {
            int verirualVariableSpeedPumps;
            switch (variableSpeedMeasureMode)
            {
                case PumpMeasureMode.Global:
                    verirualVariableSpeedPumps = variableSpeedPumps > 0 ? 1 : 0; //a single virtual VS pump if we have 1 or more VS pumps
                    break;
                case PumpMeasureMode.None:
                    verirualVariableSpeedPumps = 0;
                    break;
                case PumpMeasureMode.PerPump:
                    verirualVariableSpeedPumps = variableSpeedPumps;
                    break;
                default:
                    verirualVariableSpeedPumps = 0;
                    break;
            }
            //
            int totalVirtualPumpsWithPhases = (verirualVariableSpeedPumps + fixedSpeedPumps);
            int totalVirtualMeasuredPhases = totalVirtualPumpsWithPhases * measuredPhasesPerPump;
            remainingPhases = totalVirtualMeasuredPhases - fixedSpeedPumps;
            //
            int usedPumpsForOffset = variableSpeedPumps + fixedSpeedPumps;
            if (variableSpeedPumps > 0)
            {
                //Raise the offset to the required pumps when the remaining phases still fit in the available inputs
                int requiredPumps = variableSpeedMeasureMode == PumpMeasureMode.Global ? 3 : 2;
                if (usedPumpsForOffset < requiredPumps && (4 - remainingPhases) >= requiredPumps)
                    usedPumpsForOffset = requiredPumps;
            }
            return usedPumpsForOffset;
        }
        //
        private void FillCurrentDetectionForExistingPumps(int pumpCount, HashSet<FunctionCode> result)
        {
            for (int i = 1; i <= pumpCount; i++)
            {
                var function = wattNodeFunctions[i];
                if (function != FunctionCode.None)
                {
                    result.Add(function);
                }
            }
        }
        //
        private void FillPhasesForExistingPumps(int pumpCount, HashSet<FunctionCode> result)
        {
            for (int i = 1; i <= pumpCount; i++)
            {
                var phases = MotorsPhasesFunctions[i];
                foreach (var phase in phases)
                {
                    if(phase != FunctionCode.None) {
                        result.Add(phase);
                    }
                }
            }
        }
        //
        private void FillOtherPumpsSpeedFunctions(int? pump, int? pumpCount, HashSet<FunctionCode> result)
        {
            var pump2 = pump ?? 0;
            int lastPump = speedFunctions.Length - 1;
            if(pumpCount != null && pumpCount < lastPump)
            {
                lastPump = pumpCount.Value;
            }
            for (int i = 1; i <= lastPump; i++)
            {
                if (i != pump2)
                {
                    result.Add(speedFunctions[i]);
                }
            }
        }
        //
        private void FillUnavailableMotorsFunctions(ElectricityAndPumpInfo info, HashSet<FunctionCode> result)
        {
            if (!allowsVariableSpeed)
            {
                FillOtherPumpsSpeedFunctions(null, null, result);
            }
            else if (inputId <= actualPumpCount)
            {
                FillOtherPumpsSpeedFunctions(inputId, null, result);
            }
            else
            {
                FillOtherPumpsSpeedFunctions(null, actualPumpCount, result);
            }
            //
            FillUnavailableMotorsPhases(info.Phases, result);
            //
            if (AllowsGeneralUse)
            {
                FillCurrentDetectionForExistingPumps(actualPumpCount, result);
                FillPhasesForExistingPumps(actualPumpCount, result);
            }
        }
        //
        private void InitializePhasesFunctionsForMaster(int phases)
        {
            allowedFunctions = new SortedSet<FunctionCode>();
            for(int i=1; i<=phases; i++) {
                allowedFunctions.Add(MasterPhasesFunctions[i]);
            }
            defaultFunction = FunctionCode.CurrentMasterPhase1;
            if (!allowedFunctions.Contains(CurrentFunctionCode))
            {
                CurrentFunctionCode = defaultFunction;
            }
        }
        //
        private void InitializePhasesFunctionsForPump(int pumpId, int phases, PumpMeasureMode wattNodeMeasures)
        {
            allowedFunctions = new SortedSet<FunctionCode>();
            if (wattNodeMeasures == PumpMeasureMode.Global)
            {
                defaultFunction = wattNodeFunctions[pumpId];
                allowedFunctions.Add(defaultFunction);
            }
            else
            {
                var MotorsPhases = MotorsPhasesFunctions[pumpId];
                for (int i = 1; i <= phases; i++)
                {
                    allowedFunctions.Add(MotorsPhases[i]);
                }
                defaultFunction = MotorsPhases[1];
            }
            if (!allowedFunctions.Contains(CurrentFunctionCode))
            {
                CurrentFunctionCode = defaultFunction;
            }
        }
        //
        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return MotorHardwareInput; } }
        //
        protected override IEnumerable<FunctionCode> SpecificFunctions
        {
            get { return allowedFunctions ?? base.SpecificFunctions; }
        }
    }

    /// <summary>
    /// DeviceIO used for pump phases input.
    /// </summary>
    public class PumpPhaseInput : AbstractDeviceIO
    {
        private static string[] pumpsLabels = { null, IOLabelResources.MermaidPump1, IOLabelResources.MermaidPump2, IOLabelResources.MermaidPump3 };
        private static Color[] pumpsColors = { Color.Empty, Color.FromArgb(230, 185, 154), Color.FromArgb(191, 191, 191), Color.FromArgb(141, 180, 227) };
        private static Color[] phasesColors = { Color.Empty, Color.FromArgb(237, 50, 57), Color.FromArgb(55, 52, 53), Color.FromArgb(62, 64, 149) };
        private static string[] phasesLabels = { null, IOLabelResources.MermaidPhase1, IOLabelResources.MermaidPhase2, IOLabelResources.MermaidPhase3 };

        private static SortedSet<HardwareIOType> hardwarePhaseInput = new SortedSet<HardwareIOType>() {
            HardwareIOType.InputConverter_5V,
            HardwareIOType.InputConverter_10V,
            HardwareIOType.InputPumpPhaseAmplitude
        };
        private static SortedSet<HardwareIOType> hardwarePhaseInputWithFrequency = new SortedSet<HardwareIOType>() {
            HardwareIOType.InputConverter_5V,
            HardwareIOType.InputConverter_10V,
            HardwareIOType.InputPumpPhaseAmplitude,
            HardwareIOType.InputPumpPhaseFrequency
        };

        int pump;
        int phase;
        bool withFrequency;
        bool enabled = true;
        bool pumpEnabled = true;
        //
        /// <summary>
        /// Pump phase input class.
        /// </summary>
        /// <param name="pump">Pump number</param>
        /// <param name="phase">Phase number</param>
        /// <param name="withFrequency">True if frequency is enabled</param>
		public PumpPhaseInput(int pump, int phase, bool withFrequency)
		{
            this.pump = pump;
            this.phase = phase;
            this.withFrequency = withFrequency;
            DefaultMainLabel = new LabelInfo() { Text = pumpsLabels[pump], Color = pumpsColors[pump], TextColor = Color.Black };
            DefaultSecondaryLabel = new LabelInfo() { Text = phasesLabels[phase], Color = phasesColors[phase], TextColor = Color.White };
        }

        //
        public override FunctionCode DefaultFunction
        {
            get { return enabled ? MotorsPhasesFunctions[pump][phase] : FunctionCode.None; }
        }
        //
        protected override HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            var result = base.FillUnavailableFunctions(deviceFeatures);
            FillUnavailableMotorsPhases(deviceFeatures.ElectricityAndPumpInfo.Phases, result);
            return result;
        }



        //
        public override void HandleElectricityAndPumpInfoChange(ElectricityAndPumpInfo newInfo, bool loadingFile)
        {
            base.HandleElectricityAndPumpInfoChange(newInfo, loadingFile);
            pumpEnabled = pump <= newInfo.Pumps;
            enabled = pumpEnabled && phase <= newInfo.Phases;
            if (enabled)
            {
                // Assumes  FillUnavailableFunctions has already been called to evaluate the current function validity
                CurrentFunctionCode = MotorsPhasesFunctions[pump][phase];
            }
            else if (CurrentFunctionCode == MotorsPhasesFunctions[pump][phase])
            {
                // This implies the new function is not valid after a power source change, so reset to the default function
                CurrentFunctionCode = FunctionCode.None;
            }
            AllowsDisabledIO = !pumpEnabled; //these inputs are allowed to be disabled only if the pump input is disabled, otherwise theu are used as the pump phases input
            //
			AllowsGeneralUse = !pumpEnabled;
        }

        //
        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return withFrequency ? hardwarePhaseInputWithFrequency : hardwarePhaseInput; } }
        
    }

    /// <summary>
    /// DeviceIO used for pump RPM input, based on <see cref="PumpInputBase"/>.
    /// </summary>
    public class PumpRpmInput : PumpInputBase
    {
        private static string[] pumpLabels = { null, IOLabelResources.TelveTiaRpm1, IOLabelResources.TelveTiaRpm2, IOLabelResources.TelveTiaRpm3, IOLabelResources.TelveTiaRpm4 };

        //
        /// <summary>
        /// Pump rpm input class.
        /// </summary>
        /// <param name="pumpId">Pump number</param>
        public PumpRpmInput(int pumpId) : base(pumpId, true)
		{
            DefaultMainLabel = new LabelInfo() { Text = pumpLabels[pumpId], Color = PumpInput.GetPumpLabelColor(pumpId), TextColor = Color.White };
        }
    }

    /// <summary>
    /// DeviceIO used for pressures, with support for flow algorithm changes.
    /// </summary>
    public class PressureInput : AbstractDeviceIO
	{
		private FunctionCode originalDefaultFunction;
        private bool onlyThisSpecicFunction;
        private bool usedByFlowAlgorithm;

        /// <summary>
        /// Pressure input
        /// </summary>
        /// <param name="defaultFunction">Default function code</param>
        /// <param name="onlyThisSpecicFunction">Set to true to always use the default function code</param>
        public PressureInput(FunctionCode defaultFunction, bool onlyThisSpecicFunction = false)
		{
			DefaultMainLabel = new LabelInfo() { 
                Text = IOLabelResources.TelveTiaPressureInput, 
                Color = Color.FromArgb(81, 168, 177),
                TextColor = Color.White
            };
            this.onlyThisSpecicFunction = onlyThisSpecicFunction;
            originalDefaultFunction = defaultFunction;
		}
        //
        public override FunctionCode DefaultFunction
        {
            get
            {
                // If the input is used in PumpsCurves flow algorithm ("pump cards"), let the base class handle the initial function,
                // which in that case could be one of the specific pressures
                return AllowsDisabledIO && AllowsGeneralUse && !usedByFlowAlgorithm
                    ? FunctionCode.None  // the input is used for pressure taps
                    : originalDefaultFunction; // standard usage, let the base class do the job and reset the current value if required
            }
        }
        //
        public override void HandleFlowAlgorithmChange(FlowAlgorithm algorithm)
        {
            base.HandleFlowAlgorithmChange(algorithm);
            //Rotate between general function and specific one if the flow algorithm changes
            bool newUsed;
            if (algorithm == FlowAlgorithm.PumpCurves)
            {
                newUsed = true;
            }
            else
            {
                newUsed = false;
            }
            if (newUsed != usedByFlowAlgorithm)
            {
                usedByFlowAlgorithm = newUsed;
                // Modify the current function if appropriate
                if (CurrentFunctionSet
                    && (!CurrentFunctionSetByUser || !CurrentFunction.Modified) //Check whether the default function has already been changed (so the recommendation no longer applies
                    ) {
                    CurrentFunctionCode = DefaultFunction;
                    CurrentFunctionSetByUser = false;
                }
            }
        }

        //
        protected override IEnumerable<FunctionCode> SpecificFunctions
        {
            get
            {
                if (onlyThisSpecicFunction)
                {
                    yield return originalDefaultFunction;
                }
                else
                {
                    yield return FunctionCode.PressureTap;
                    yield return FunctionCode.PressurePumpOutput;
                    yield return FunctionCode.PressurePumpInput;
                }
            }
        }

        //
        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return StandardAnalogHardwareInput; } }
    }

    /// <summary>
    /// DeviceIO used for rain events.
    /// </summary>
    public class RainInput : AbstractDeviceIO
    {
        public RainInput()
        {
            DefaultMainLabel = new LabelInfo() {
                Text = IOLabelResources.TelveTiaRainInput, 
                Color = Color.FromArgb(62, 64, 149),
                TextColor = Color.White
            };
        }
        //
        public override FunctionCode DefaultFunction
        {
            get { return FunctionCode.PulseInRain; }
        }
        //
        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return DigitalAndPulseHardwareInput; } }
    }

    /// <summary>
    /// DeviceIO used for rain events (only pulse).
    /// </summary>
    public class RainInputMermaid : AbstractDeviceIO
    {
        public RainInputMermaid()
        {
            DefaultMainLabel = new LabelInfo() {
                Text = IOLabelResources.MermaidRainInput,
                Color = Color.FromArgb(62, 64, 149),
                TextColor = Color.White
            };
        }
        //
        public override FunctionCode DefaultFunction
        {
            get { return FunctionCode.PulseInRain; }
        }
        //
        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return PulseHardwareInput; } }
    }

    /// <summary>
    /// DeviceIO used for relay outputs.
    /// </summary>
    public class RelayOutputMermaid : AbstractDeviceIO
    {
        //
        /// <summary>
        /// Mermaid relay output.
        /// </summary>
        public RelayOutputMermaid()
		{
            DefaultMainLabel = new LabelInfo() {
                Text = IOLabelResources.MermaidRelay, 
                Color = Color.FromArgb(255, 242, 18),
                TextColor = Color.Black
            };
        }
        //
        public override FunctionCode DefaultFunction
        {
            get { return FunctionCode.None; }
        }
        //
        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return DigitalHardwareOutput; } }
    }

    /// <summary>
    /// DeviceIO used for status led.
    /// </summary>
    public class StatusLedMermaid : AbstractDeviceIO
    {
        //
        /// <summary>
        /// Mermaid status led.
        /// </summary>
        public StatusLedMermaid()
        {
            DefaultMainLabel = new LabelInfo() {
                Color = Color.FromArgb(237, 50, 55),
                Text=IOLabelResources.MermaidStatusLed, 
                TextColor = Color.White
            };
        }
        //
        public override FunctionCode DefaultFunction
        {
            get { return FunctionCode.None; }
        }
        //
        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return UnusedHardwareInput; } }
    }

    /// <summary>
    /// DeviceIO used for unused i/o.
    /// </summary>
	public class UnusedIO : AbstractDeviceIO
    {
        public override FunctionCode DefaultFunction
        {
            get { return FunctionCode.None; }
        }
        //
        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return UnusedHardwareInput; } }

        //
        public override bool Visible { get { return false; } }
    }

    /// <summary>
    /// DeviceIO used for external battery input.
    /// </summary>
    public class VdcExternalBattery : AbstractDeviceIO
	{
        private FunctionCode batteryFunctionCode;
        private SortedSet<HardwareIOType> supportedHardwareIO;
        //
        /// <summary>
        /// DC External battery.
        /// </summary>
        public VdcExternalBattery()
		{
            DefaultMainLabel = new LabelInfo() {
                Text = IOLabelResources.TelveTiaBatteryIn,
                Color = Color.FromArgb(237, 50, 55),
                TextColor = Color.White
            };
            supportedHardwareIO = new SortedSet<HardwareIOType>()
            {
                HardwareIOType.BatteryWithCharge_12VDC
            };
            // by default it is always an External Battery
            batteryFunctionCode = FunctionCode.PowerSourceExternalBattery;
        }
        //
        public override FunctionCode DefaultFunction
        {
            get { return batteryFunctionCode; }
        }
        //
        protected override HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            var result = base.FillUnavailableFunctions(deviceFeatures);
            //
            if (CurrentFunctionCode != FunctionCode.None)
                result.Add(FunctionCode.None);
            if (CurrentFunctionCode != FunctionCode.PowerSourceExternalBattery)
                result.Add(FunctionCode.PowerSourceExternalBattery);
            if (CurrentFunctionCode != FunctionCode.PowerSourceExternalLithiumBattery)
                result.Add(FunctionCode.PowerSourceExternalLithiumBattery);

            return result;
        }
        //
        /// <summary>When the power source changes, update the battery IO</summary>
        public override void HandlePowerSourceChange(PowerSources newPowerSource)
        {
            base.HandlePowerSourceChange(newPowerSource);
            switch (newPowerSource)
            {
                case PowerSources.ExternalBattery:
                case PowerSources.ACWithBatteryBackup:
                    batteryFunctionCode = FunctionCode.PowerSourceExternalBattery;
                    break;
                case PowerSources.ExternalLithiumBattery:
                case PowerSources.ACWithLithiumBatteryBackup:
                    batteryFunctionCode = FunctionCode.PowerSourceExternalLithiumBattery;
                    break;
                default:
                    batteryFunctionCode = FunctionCode.PowerSourceExternalBattery;
                    CurrentFunctionCode = FunctionCode.None;
                    return; //no need to recompute the current function
            }
            // External battery present, update the current function
            CurrentFunctionCode = batteryFunctionCode;
        }
        //
        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return supportedHardwareIO; } }
    }

    /// <summary>
    /// DeviceIO used for external power supply input.
    /// </summary>
    public class VdcPower : AbstractDeviceIO
	{
        private SortedSet<HardwareIOType> supportedHardwareIO;
        public VdcPower(HardwareIOType powerSourceIOType)
        {
            DefaultMainLabel = new LabelInfo() {
                Text = IOLabelResources.TelveTia12VDCIn,
                Color = Color.FromArgb(245, 134, 52),
                TextColor = Color.White
            };
            supportedHardwareIO = new SortedSet<HardwareIOType>()
            {
                powerSourceIOType
            };
        }
        //
        public override FunctionCode DefaultFunction
        {
            get { return FunctionCode.PowerSourceAC; }
        }
        //
        protected override HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            var result = base.FillUnavailableFunctions(deviceFeatures);
            if (CurrentFunctionCode == FunctionCode.None)
            {
                result.Add(DefaultFunction);
            }
            else
            {
                result.Add(FunctionCode.None);
            }
            return result;
        }
        //
        //
        /// <summary>When the power source changes, update the power IO</summary>
        public override void HandlePowerSourceChange(PowerSources newPowerSource)
        {
            base.HandlePowerSourceChange(newPowerSource);
            // Update power source
            if (newPowerSource == PowerSources.ACAdaptor || newPowerSource == PowerSources.ACWithBatteryBackup
                || newPowerSource == PowerSources.ACWithLithiumBatteryBackup)
            {
                CurrentFunctionCode = DefaultFunction;
            }
            else
            {
                CurrentFunctionCode = FunctionCode.None;
            }
        }

        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return supportedHardwareIO; } }
    }

    /// <summary>
    /// Used to manage the AC power connector available in SiteControl Advanced, which can be configured to accept either an AC source or a battery package.
    /// </summary>
    public class VdcPowerAcOrBatt : AbstractDeviceIO
    {
        private SortedSet<HardwareIOType> supportedHardwareIO;
        public VdcPowerAcOrBatt(HardwareIOType powerSourceIOType)
        {
            DefaultMainLabel = new LabelInfo()
            {
                Text = IOLabelResources.TelveTiaVDC,
                Color = Color.FromArgb(245, 134, 52),
                TextColor = Color.White
            };
            supportedHardwareIO = new SortedSet<HardwareIOType>()
            {
                powerSourceIOType
            };
        }

        //
        /// <summary>Return the current power source according to the current function code set for the IO</summary>
        public PowerSources CurrentPowerSource
        {
            get
            {
                var x = PowerSources.None;
                switch (CurrentFunctionCode)
                {
                    case FunctionCode.None:
                        x = PowerSources.InternalBatteries;
                        break;
                    case FunctionCode.PowerSourceAC:
                        x = PowerSources.ACAdaptor;
                        break;
                    case FunctionCode.PowerSourceExternalBattery:
                        x = PowerSources.ExternalBattery;
                        break;
                    case FunctionCode.PowerSourceExternalLithiumBattery:
                        x = PowerSources.ExternalLithiumBattery;
                        break;
                }
                return x;
            }
        }

        //
        public override FunctionCode DefaultFunction
        {
            get { return FunctionCode.PowerSourceAC; }
        }
        //
        protected override HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            var result = base.FillUnavailableFunctions(deviceFeatures);
            var currentPowerSourceFunction = deviceFeatures.SelectedPowerSourceFunctionCode;

            foreach (var function in IOFunctionsList.All)
            {
                if (function.Group == FunctionGroup.PowerSource && function.Code != currentPowerSourceFunction)
                    result.Add(function.Code);
            }
            //
            if (currentPowerSourceFunction != FunctionCode.None)
                result.Add(FunctionCode.None);

            return result;
        }
        //
        /// <summary>When the power source changes, update the function code set for the IO</summary>
        public override void HandlePowerSourceChange(PowerSources newPowerSource)
        {
            base.HandlePowerSourceChange(newPowerSource);
            switch (newPowerSource)
            {
                case PowerSources.InternalBatteries:
                    CurrentFunctionCode = FunctionCode.None;
                    break;
                case PowerSources.ACAdaptor:
                    CurrentFunctionCode = FunctionCode.PowerSourceAC;
                    break;
                case PowerSources.ACWithBatteryBackup:
                    CurrentFunctionCode = FunctionCode.PowerSourceAC;
                    break;
                case PowerSources.ExternalBattery:
                    CurrentFunctionCode = FunctionCode.PowerSourceExternalBattery;
                    break;
                case PowerSources.ACWithLithiumBatteryBackup:
                    CurrentFunctionCode = FunctionCode.PowerSourceAC;
                    break;
                case PowerSources.ExternalLithiumBattery:
                    CurrentFunctionCode = FunctionCode.PowerSourceExternalLithiumBattery;
                    break;
            }
        }

        /// <summary>
        /// Allowed hardware I/O types (an I/O can be physically connected to a pin to be used for one of several types of I/O signals)
        /// </summary>
        public override SortedSet<HardwareIOType> SupportedHardwareIO { get { return supportedHardwareIO; } }

    }
}
