using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using BriraRa.Project.Sensors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Hardware
{
    public abstract class AbstractDeviceIO
    {

        
        #region Static Fieds / auto-properties

        private static SortedSet<HardwareIOType> analogHardwareOutput;
        private static SortedSet<HardwareIOType> basicAnalogHardwareInput;
        private static SortedSet<HardwareIOType> digitalHardwareInput;
        private static SortedSet<HardwareIOType> digitalAndPulseHardwareInput;
        private static SortedSet<HardwareIOType> digitalHardwareOutput;
        private static LabelInfo emptyLabelInfo;
        private static ConnectorPositionInfo emptyConnector;
        private static SortedSet<HardwareIOType> expansionPortCan;
        private static FunctionCode[] masterPhasesFunctions;
        private static SortedSet<HardwareIOType> motorHardwareInput;
        private static FunctionCode[][] motorsPhasesFunctions;
        private static SortedSet<HardwareIOType> pulseHardwareInput;
        private static SortedSet<HardwareIOType> standardAnalogHardwareInput;
        private static SortedSet<HardwareIOType> unusedHardwareInput;
        #endregion

        #region Instance fields / auto-properties 

        /// <summary>
        /// Gets or sets the default main label (that identify connectors, i.e. IN1, IN2...).
        /// </summary>
        /// <value>
        /// The default main label.
        /// </value>
        public LabelInfo DefaultMainLabel { get; protected set; }

        /// <summary>
        /// Gets or sets the default secondary label (such as block number, or motor speed reference).
        /// </summary>
        /// <value>
        /// The default secondary label.
        /// </value>
        public LabelInfo DefaultSecondaryLabel { get; protected set; }

        private ConnectorPositionInfo currentConnector;

        /// <summary>
        /// Gets or sets the IO connector.
        /// </summary>
        /// <value>
        /// The IO connector.
        /// </value>
        public ConnectorPositionInfo CurrentConnector
        {
            get
            {
                return currentConnector;
            }
            set
            {
                currentConnector = value ?? emptyConnector;
            }
        }

        private DeviceIOFunction currentFunction;

        /// <summary>
        /// Gets or sets the currently selected IO function.
        /// </summary>
        /// <value>
        /// The currently selected IO function.
        /// </value>
        public DeviceIOFunction CurrentFunction
        {
            get
            {
                if (currentFunction == null)
                {
                    CurrentFunctionCode = DefaultFunction;
                    CurrentFunctionSetByUser = false;
                }
                return currentFunction;
            }
            set
            {
                currentFunction = value;
                CurrentFunctionSetByUser = true;
            }
        }

        /// <summary>
        /// Gets or sets the code of the currently selected IO function.
        /// </summary>
        /// <value>
        /// The code of the currently selected IO function.
        /// </value>
        public FunctionCode CurrentFunctionCode
        {
            get
            {
                if (currentFunction == null)
                {
                    return DefaultFunction;
                }
                return currentFunction.Function.Code;
            }
            set
            {
                if (currentFunction == null || value != currentFunction.Function.Code)
                {
                    CurrentFunctionSetByUser = true;
                    IOFunction ioFunction = IOFunctionsList.GetFunction(value);
                    currentFunction = new DeviceIOFunction(this, ioFunction);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether current
        /// <see cref="AbstractDeviceIO.CurrentFunction"/> is set.
        /// </summary>
        public bool CurrentFunctionSet
        {
            get
            {
                return currentFunction != null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether current function has been
        /// set by configuration file or by user.
        /// </summary>
        /// <value>
        /// <c>true</c> if current function has been set by explicitly setting the
        /// <see cref="AbstractDeviceIO.CurrentFunction"/>; otherwise, <c>false</c>.
        /// </value>
        public bool CurrentFunctionSetByUser { get; protected set; }

        #region Filters values

        /// <summary>
        /// Gets or sets a value indicating the allow I/O disabled (i.e. not being used).
        /// </summary>
        /// <value>
        /// <c>true</c> to allow I/O disabled; otherwise, <c>false</c>.
        /// </value>
        public bool AllowsDisabledIO { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this class allows general use function.
        /// </summary>
        /// <value>
        ///   <c>true</c> if general use function is allowed; otherwise, <c>false</c>.
        /// </value>
        public bool AllowsGeneralUse { get; set; }

        /// <summary>
        /// Gets or sets the generic function.
        /// </summary>
        /// <value>
        /// The generic function.
        /// </value>
        public FunctionCode GenericFunction { get; set; }

        #endregion Filters values

        /// <summary>
        /// Gets a value indicating whether this instance is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is visible; otherwise, <c>false</c>.
        /// </value>
        public virtual bool Visible
        {
            get { return currentConnector == null || currentConnector.DeviceIO != null; }
        }

        /// <summary>
        /// Gets the main label.
        /// </summary>
        /// <value>
        /// The main label.
        /// </value>
        public LabelInfo MainLabel
        {
            get
            {
                return LabelInfo.Merge(DefaultMainLabel, currentConnector.MainLabelOverride);
            }
        }

        /// <summary>
        /// Gets the secondary label.
        /// </summary>
        /// <value>
        /// The secondary label.
        /// </value>
        public LabelInfo SecondaryLabel
        {
            get
            {
                return LabelInfo.Merge(DefaultSecondaryLabel, currentConnector.SecondaryLabelOverride);
            }
        }

        #endregion Instance fields / auto-properties

        #region Abstract members

        public abstract FunctionCode DefaultFunction { get; }

        public abstract SortedSet<HardwareIOType> SupportedHardwareIO { get; }

        #endregion Abstract members

        /// <summary>
        /// Initializes a new instance of the AbstractDeviceIO class.
        /// </summary>
        protected AbstractDeviceIO()
        {
            AllowsDisabledIO = true;
            AllowsGeneralUse = true;
            currentConnector = emptyConnector;
            DefaultMainLabel = emptyLabelInfo;
            DefaultSecondaryLabel = emptyLabelInfo;
        }

        #region Public methods

        /// <summary>
        /// Gets the specific / compatible functions that are allowed.
        /// </summary>
        /// <param name="deviceFeatures">The device features.</param>
        public IEnumerable<DeviceIOFunction> GetCompatibleFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            HashSet<FunctionCode> unavailableFunctions = FillUnavailableFunctions(deviceFeatures);
            FillUserUnavailableFunctions(unavailableFunctions);

            FunctionCode defaultFunctionCode = DefaultFunction;
            #region Specific functions

            foreach (FunctionCode functionCode in SpecificFunctions)
            {
                if (unavailableFunctions.Contains(functionCode))
                {
                    continue;
                }
                unavailableFunctions.Add(functionCode);

                // if we support disabled IO, then don't add it
                // if it's not empty - it's a valid candidate regarding other
                //                     configurations elements (so it is allowed to be "Disabled")
                // if it's not empty, add it, but not as "Disabled (Recommended)"
                if (functionCode == FunctionCode.None && AllowsDisabledIO == false) { continue; }

                DeviceIOFunction function = DeviceIOFunctionFor(functionCode);
                if (functionCode != FunctionCode.None && function.IsEmpty) { continue; }

                function.IsSpecific = true;
                function.IsDefault = (functionCode == defaultFunctionCode); // default AnalogIn must be marked as default

                yield return function;
            }

            #endregion
            #region Generic functions

            if (AllowsGeneralUse)
            {
                foreach (IOFunction ioFunction in IOFunctionsList.All)
                {
                    FunctionCode functionCode = ioFunction.Code;
                    bool available = (unavailableFunctions.Contains(functionCode) == false);
                    unavailableFunctions.Add(functionCode);
                    if (available)
                    {
                        if (functionCode == FunctionCode.None)
                        {
                            available = AllowsDisabledIO;
                        }
                        // remove generic function unless it matches the one of aggregated analog inputs
                        else if (ioFunction.IsGenericFunction && GenericFunction != FunctionCode.None &&
                                 functionCode != GenericFunction)
                        {
                            available = false;
                        }
                        else
                        {
                            available = deviceFeatures.IsFunctionSupported(ioFunction);
                        }
                    }
                    if (!available)
                    {
                        continue;
                    }
                    DeviceIOFunction generalFunction = new DeviceIOFunction(this, ioFunction);

                    // allows empty function only for "real" empty:
                    // - no sensors other than "None"
                    // - no hardware IO type other than "DISABLED"
                    if (functionCode != FunctionCode.None && generalFunction.IsEmpty) { continue; }

                    generalFunction.IsDefault = (functionCode == defaultFunctionCode); // default AnalogIn must be marked as default

                    yield return generalFunction;
                }
            }

            #endregion Generic functions
            if (defaultFunctionCode != FunctionCode.None && !unavailableFunctions.Contains(defaultFunctionCode))
            {
                DeviceIOFunction function = DeviceIOFunctionFor(defaultFunctionCode);
                function.IsDefault = true;
                yield return function;
            }
            if (AllowsDisabledIO && !unavailableFunctions.Contains(FunctionCode.None))
            {
                yield return DeviceIOFunctionFor(FunctionCode.None);
            }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="ioSetup">[out] The data.</param>
        public void GetData(out InputOutput_Setup ioSetup)
        {
            ioSetup = default(InputOutput_Setup);
            if (Visible == false) { return; }

            ioSetup.FunctionCode = CurrentFunctionCode;
            SensorIOInfo currentSensor = CurrentFunction.CurrentSensor;
            ioSetup.hwIO = currentSensor.CurrentIOType.Convert();
            ioSetup.sensor = CurrentFunction.CurrentSensorCode;
            ioSetup.maxValue = (float)currentSensor.MaxValue;
            ioSetup.zeroValue = (float)currentSensor.MinValue;
            ioSetup.MeasureType = currentSensor.CurrentMeasureType;
            ioSetup.unit = currentSensor.CurrentUnitCode;
            ioSetup.IsReverseDirection = currentSensor.IsReverseDirection;
            ioSetup.FieldCalibrate = currentSensor.FieldCalibrate;
        }

        /// <summary>
        /// Handles the electricity and pump information change.
        /// The classe adapt themselves by removing unavailable functions (i.e. motorPhase functions).
        /// </summary>
        /// <param name="newInfo">The new information.</param>
        /// <param name="loadingFile">reset function to default</param>
        public virtual void HandleElectricityAndPumpInfoChange(ElectricityAndPumpInfo newInfo, bool loadingFile)
        {
        }

        /// <summary>
        /// Updates the flow algorithm.
        /// </summary>
        /// <param name="algorithm">The algorithm.</param>
        public virtual void HandleFlowAlgorithmChange(FlowAlgorithm algorithm)
        {
        }

        /// <summary>
        /// Handles the modbus configuration change.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public virtual void HandleModbusConfigurationChange(ModbusConfiguration configuration)
        {
        }

        /// <summary>
        /// Handles the power source change.
        /// The classes adapt according to the new power source.
        /// Such adaptation must not affect the current function.
        /// </summary>
        /// <param name="newPowerSource">The new power source.</param>
        public virtual void HandlePowerSourceChange(PowerSources newPowerSource)
        {
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="index">The device index.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="ioSetup">The ioSetup.</param>
        public void SetData(DeviceConfiguration configuration, int index, ProductId productId, InputOutput_Setup ioSetup)
        {
            IDeviceConfigurationValidation validationCallback = configuration.ValidationCallback;
            InputOutputSetupUpgradeHelper ioSetupUpgradeHelper = new InputOutputSetupUpgradeHelper(configuration, index);
            ioSetupUpgradeHelper.Upgrade(productId, SupportedHardwareIO, ref ioSetup);

            if (ioSetup.eventType != Events.ValraVexEvent.InvalidEvent || AllowsDisabledIO)
            {
                CurrentFunctionCode = ioSetup.FunctionCode;

                // try - Sensor code is compatible ?
                if (IsCompatibleSensor(ioSetup.sensor))
                {
                    CurrentFunction.CurrentSensorCode = ioSetup.sensor;
                }
                // catch - Sensor code is unknown ?
                else if (IsKnownSensor(ioSetup.sensor))
                {
                    // set the default Sensor
                    validationCallback.PreProcessIncompatibleSensor(index, ioSetup.sensor, CurrentFunction.CurrentSensorCode);
                }
                // otherwise - create a fallback Sensor (if sensorCode past the upgrade step)
                else
                {
                    validationCallback.PreProcessUnknownSensor(index, ioSetup.sensor, null);
                    CurrentFunction.CurrentSensor = CreateUnknownSensor(ref ioSetup);
                }
                SensorIOInfo currentSensor = CurrentFunction.CurrentSensor;

                // try - IOType is the saved type ?
                HardwareIOType ioType = ioSetup.hwIO.ConvertFromDevice();
                bool ioTypeValid = true;
                if ((CurrentFunctionCode != FunctionCode.None) &&
                    !currentSensor.AvailableIOTypes.Contains(ioType) && (currentSensor.AvailableIOTypes.Count == 1))
                /* the above is a hack compensating for a wrong ioType saved in
                 * some old files (xml1.1 and below) */
                {
                    if (ioType == HardwareIOType.Disabled)
                    {
                        ioTypeValid = false;
                        validationCallback.PreProcessUnsavedIOType(index);
                    }
                    else if ((ioType == HardwareIOType.InputPulse) &&
                             (currentSensor.CurrentIOType == HardwareIOType.Output_4_20mA))
                    {
                        // DH-4068 - Compatibility problem for specific outputs of Pump Controller
                        // The sensor list for OutPump_x, OutAux_x, and OutMotorPhase_4 previously reported
                        //     an available I/O of InputPulse, which is now listed as Output_4-20mA since
                        //     Configurator V4.0. The serialization step below would attempt to switch to the pulse
                        //     I/O (for xml and similar files) which would throw an exception.
                        ioTypeValid = false;
                        validationCallback.PreProcessInvalidIOType(index, ioType, currentSensor.CurrentIOType);
                    }
                }

                if (ioTypeValid)
                {
                    // apply ioType only if different from current one (i.e. Available combo
                    //   is still empty or it was set to "Disabled" result)
                    if ((ioType != HardwareIOType.Disabled)
                        || (ioType != currentSensor.CurrentIOType)
                        || (currentSensor.AvailableIOTypes.Count != 0))
                    {
                        if (currentSensor.AvailableIOTypes.Contains(ioType))
                        {
                            currentSensor.CurrentIOType = ioType;
                        }
                        else if (HardwareIOTypeList.All.Contains(ioType))
                        {
                            validationCallback.PreProcessInvalidIOType(index, ioType, currentSensor.CurrentIOType);
                        }
                        else
                        {
                            validationCallback.PreProcessUnknownIOType(index, ioType, currentSensor.CurrentIOType);
                        }
                    }
                }

                // MaxValue, ZeroValue, MeasureType, Unit and Code are not set
                //  by "InitialiseInputOutputFromConfiguration()"
                //  so we have to set them manually here
                currentSensor.MaxValue = ioSetup.maxValue;
                currentSensor.MinValue = ioSetup.zeroValue;
                currentSensor.SetCurrentMeasureType(ioSetup.MeasureType, ioSetup.unit);
                if (currentSensor.Info.HasConfigurableDirection)
                {
                    currentSensor.IsReverseDirection = ioSetup.IsReverseDirection;
                }
                if (currentSensor.Info.HasConfigurableFieldCalibrate)
                {
                    currentSensor.FieldCalibrate = ioSetup.FieldCalibrate;
                }
            }
            else
            {
                FunctionCode defaultFunctionCode = DefaultFunction;
                if (defaultFunctionCode != CurrentFunctionCode)
                {
                    configuration.ValidationCallback.PreProcessResetToDefaultFunction(index, ioSetup.eventType, defaultFunctionCode);
                    CurrentFunctionCode = defaultFunctionCode;
                }
            }
        }

        /// <summary>
        /// Updates ioSettingsData of deviceSettings structure (serialize IO setup structure and copy it).
        /// </summary>
        /// <param name="index">The device index.</param>
        /// <param name="dSettings">The dSettings.</param>
        public virtual void UpdateDeviceSettingsForSave(int index, ref Device_Settings dSettings)
        {
            // copy io settings structure into device settings structure
            if (index < 14)
            {
                int structSize = Marshal.SizeOf(typeof(InputOutput_Setup));
                InputOutput_Setup ioSetup;

                GetData(out ioSetup);
                Buffer.BlockCopy(SerializationHelper.RawSerialize(ioSetup), 0, dSettings.ioSettingsData, index * structSize, structSize);
            }
        }

        #endregion Public methods

        #region Protected methods

        protected DeviceIOFunction DeviceIOFunctionFor(FunctionCode functionCode)
        {
            IOFunction ioFunction = IOFunctionsList.GetFunction(functionCode);
            return new DeviceIOFunction(this, ioFunction);
        }

        protected static void FillFunctionsWith(HashSet<FunctionCode> targetFunctions, params FunctionCode[] functions)
        {
            foreach (FunctionCode function in functions)
            {
                targetFunctions.Add(function);
            }
        }

        /// <summary>
        /// Fills the collection with unavailable functions.
        /// </summary>
        protected virtual HashSet<FunctionCode> FillUnavailableFunctions(AbstractDevicesFeatures deviceFeatures)
        {
            HashSet<FunctionCode> unavailableFunctions = new HashSet<FunctionCode>();

            // prevent conflicts due to same Specific functions (i.e. DigitalInIntrusion for all devices)
            AbstractDeviceIO[] DeviceIOs = deviceFeatures.ActualDeviceIOs;
            FunctionCode defaultFunctionCode = DefaultFunction;
            foreach (AbstractDeviceIO deviceIO in DeviceIOs)
            {
                FunctionCode deviceIODefaultFunctionCode = deviceIO.DefaultFunction;
                if ((deviceIODefaultFunctionCode != FunctionCode.None) &&
                    (deviceIODefaultFunctionCode != defaultFunctionCode) &&
                    (IsDuplicatesAllowed(deviceIODefaultFunctionCode) == false))
                {
                    unavailableFunctions.Add(deviceIODefaultFunctionCode);
                }
            }

            // take into account already defined functions
            foreach (AbstractDeviceIO deviceIO in DeviceIOs)
            {
                if (deviceIO == this) { continue; }
                if (deviceIO.CurrentFunction.Function.AllowsDuplicate) { continue; }
                if (deviceIO.CurrentFunctionCode == FunctionCode.None) { continue; }
                unavailableFunctions.Add(deviceIO.CurrentFunctionCode);
            }


            // prevent invalid functions
            if (deviceFeatures.SupportFeatures(DeviceFeatures.OpenChannelFlow) == false)
            {
                unavailableFunctions.Add(FunctionCode.DigitalInPreventFlowComputation);
            }
            return unavailableFunctions;
        }

        protected void FillUnavailableMasterPhasesFunctions(int maxPhases, HashSet<FunctionCode> unavailableFunctions)
        {
            for (int i = maxPhases + 1; i < MasterPhasesFunctions.Length; i++)
            {
                unavailableFunctions.Add(MasterPhasesFunctions[i]);
            }
        }

        protected void FillUnavailableMotorsPhases(int maxPhases, HashSet<FunctionCode> unavailableFunctions)
        {
            // no need to eliminate Phases1 (which are "None")
            for (int motorIndex = 1; motorIndex < MotorsPhasesFunctions.Length; motorIndex++)
            {
                FunctionCode[] motorPhases = MotorsPhasesFunctions[motorIndex];
                for (int phaseIndex = maxPhases + 1; phaseIndex < motorPhases.Length; phaseIndex++)
                {
                    unavailableFunctions.Add(motorPhases[phaseIndex]);
                }
            }

            // remove out-of-range Master Phases functions
            FillUnavailableMasterPhasesFunctions(maxPhases, unavailableFunctions);
        }

        #endregion Protected methods

        #region Protected virtual methods

        /// <summary>
        /// Gets the specific / compatible functions.
        /// </summary>
        protected virtual IEnumerable<FunctionCode> SpecificFunctions
        {
            get
            {
                yield return DefaultFunction;
            }
        }

        #endregion Protected virtual methods

        #region Protected members

        protected SortedSet<HardwareIOType> AnalogHardwareOutput
        {
            get { return analogHardwareOutput; }
        }

        protected SortedSet<HardwareIOType> BasicAnalogHardwareInput
        {
            get { return basicAnalogHardwareInput; }
        }
        protected SortedSet<HardwareIOType> DigitalAndPulseHardwareInput
        {
            get { return digitalAndPulseHardwareInput; }
        }

        protected SortedSet<HardwareIOType> DigitalHardwareInput { get { return digitalHardwareInput; }}

        protected SortedSet<HardwareIOType> DigitalHardwareOutput
        {
            get { return digitalHardwareOutput; }
        }

        protected FunctionCode[] MasterPhasesFunctions
        {
            get { return masterPhasesFunctions; }
        }

        protected SortedSet<HardwareIOType> MotorHardwareInput
        {
            get { return motorHardwareInput; }
        }

        protected FunctionCode[][] MotorsPhasesFunctions
        {
            get { return motorsPhasesFunctions; }
        }

        protected SortedSet<HardwareIOType> PulseHardwareInput
        {
            get { return pulseHardwareInput; }
        }

        protected SortedSet<HardwareIOType> StandardAnalogHardwareInput
        {
            get { return standardAnalogHardwareInput; }
        }

        protected SortedSet<HardwareIOType> UnusedHardwareInput
        {
            get { return unusedHardwareInput; }
        }

        #endregion Protected members

        #region Private static methods

        private static SensorIOInfo CreateUnknownSensor(ref InputOutput_Setup ioSetup)
        {
            HardwareIOType ioType = ioSetup.hwIO.ConvertFromDevice();

            var measureTypes = new SortedSet<MeasureType> { ioSetup.MeasureType };
            var ioTypes = new SortedSet<HardwareIOType> { ioType };
            return new SensorIOInfo(new SensorInfo(ioSetup.sensor,
                                          SensorCodeResources.Unknown,
                                          new SortedSet<FunctionGroup>(),
                                          ioSetup.zeroValue, ioSetup.maxValue,
                                          ioSetup.MeasureType,
                                          ioSetup.unit,
                                          ioSetup.IsReverseDirection,
                                          fieldCalibrate: false,
                                          configurableDirection: false,
                                          configurableFieldCalibrate: false,
                                          isCustom: false,
                                          isObsolete: false,
                                          supportedMeasureTypes: measureTypes,
                                          supportedHardwareIOs: ioTypes,
                                          defaultIOType: ioType), ioTypes);
        }

        private static bool IsDuplicatesAllowed(FunctionCode code)
        {
            IOFunction ioFunction;
            return (IOFunctionsList.TryGetFunction(code, out ioFunction) && ioFunction.AllowsDuplicate);
        }

        #endregion Private static methods

        #region Private methods

        private void FillUserUnavailableFunctions(HashSet<FunctionCode> unavailableFunctions)
        {
            // remove unwanted functions
            if (!ConfiguratorSettings.Default.GenericFunctions)
            {
                FillFunctionsWith(unavailableFunctions,
                                  FunctionCode.AnalogInGeneric1,
                                  FunctionCode.AnalogInGeneric2,
                                  FunctionCode.AnalogInGeneric3,
                                  FunctionCode.AnalogInGeneric4,
                                  FunctionCode.AnalogInGeneric5,
                                  FunctionCode.AnalogInGeneric6,
                                  FunctionCode.DigitalInGeneric,
                                  FunctionCode.PulseInGeneric);
            }
            if (!ConfiguratorSettings.Default.MeasuredFunctions)
            {
                FillFunctionsWith(unavailableFunctions,
                                  FunctionCode.MeasuredInflow,
                                  FunctionCode.MeasuredOutflow,
                                  FunctionCode.MeasuredFlowGeneric,
                                  FunctionCode.MeasuredVolumeIn,
                                  FunctionCode.MeasuredVolumeOut,
                                  FunctionCode.MeasuredVolumeGeneric);
            }
            if (!ConfiguratorSettings.Default.ExtraAnalogFunctions)
            {
                FillFunctionsWith(unavailableFunctions,
                                  FunctionCode.Voltage1,
                                  FunctionCode.Voltage2,
                                  FunctionCode.Voltage3,
                                  FunctionCode.Voltage4,
                                  FunctionCode.Voltage5,
                                  FunctionCode.Voltage6,
                                  FunctionCode.Voltage7,
                                  FunctionCode.Voltage8);
            }
            if (!ConfiguratorSettings.Default.ExtraDigitalFunctions)
            {
                if (!ConfiguratorSettings.Default.CommonDigitalFunctions)
                {
                    FillFunctionsWith(unavailableFunctions,
                                  FunctionCode.DigitalInPreventFlowComputation,
                                  FunctionCode.DigitalInIntrusion);
                }
                FillFunctionsWith(unavailableFunctions,
                                  FunctionCode.DigitalInHighLevel,
                                  FunctionCode.DigitalInSumpPump);
            }
            if (!ConfiguratorSettings.Default.ManualOutputFunctions)
            {
                FillFunctionsWith(unavailableFunctions,
                                  FunctionCode.DigitalOutManualControl,
                                  FunctionCode.AnalogOutManual);
            }
        }

        private bool IsCompatibleSensor(SensorCode sensorCode)
        {
            if ((CurrentFunctionCode == FunctionCode.None) && (sensorCode == SensorCode.None))
            {
                return true;
            }
            foreach (SensorIOInfo sensorIOInfo in CurrentFunction.GetCompatibleSensors(true))
            {
                if (sensorIOInfo.Info.Code == sensorCode)
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsKnownSensor(SensorCode sensorCode)
        {
            foreach (SensorInfo sensorInfo in SensorsList.All)
            {
                if (sensorInfo.Code == sensorCode)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Private methods

        /// <summary>
        /// Sets all hardware input ios that are their default values.
        /// </summary>
        static AbstractDeviceIO()
        {
            analogHardwareOutput = new SortedSet<HardwareIOType> { HardwareIOType.Output_4_20mA };
            basicAnalogHardwareInput =
                 new SortedSet<HardwareIOType> { HardwareIOType.Input_4_20mA, HardwareIOType.Input_5V, };
            digitalHardwareInput = new SortedSet<HardwareIOType>() { HardwareIOType.InputDigital };
            digitalAndPulseHardwareInput = new SortedSet<HardwareIOType> { HardwareIOType.InputDigital, HardwareIOType.InputPulse };
            digitalHardwareOutput = new SortedSet<HardwareIOType>() { HardwareIOType.OutputDigital };
            emptyLabelInfo = new LabelInfo
            {
                Color = System.Drawing.Color.Empty,
                Text = string.Empty,
                TextColor = System.Drawing.Color.Empty
            };
            emptyConnector = null;
            expansionPortCan = new SortedSet<HardwareIOType>
                                           {
                                               HardwareIOType.ExpansionPort_CAN
                                           };
            masterPhasesFunctions = new[]
                                              {
                                                  FunctionCode.None,
                                                  FunctionCode.CurrentMasterPhase1,
                                                  FunctionCode.CurrentMasterPhase2,
                                                  FunctionCode.CurrentMasterPhase3
                                              };
            motorHardwareInput = new SortedSet<HardwareIOType>
                                           {
                                               HardwareIOType.Input_4_20mA,
                                               HardwareIOType.Input_5V,
                                               HardwareIOType.Input_10V,
                                               HardwareIOType.Input_24V,
                                               HardwareIOType.Input_15A,
                                               HardwareIOType.Input_75A,
                                               HardwareIOType.Input_Alt,
                                           };
            motorsPhasesFunctions = new[]
                                              {
                                                  new FunctionCode[4], // allow index from 1
                                                  new[]
                                                      {
                                                          FunctionCode.None,
                                                          FunctionCode.CurrentMotor1Phase1,
                                                          FunctionCode.CurrentMotor1Phase2,
                                                          FunctionCode.CurrentMotor1Phase3
                                                      },
                                                  new[]
                                                      {
                                                          FunctionCode.None,
                                                          FunctionCode.CurrentMotor2Phase1,
                                                          FunctionCode.CurrentMotor2Phase2,
                                                          FunctionCode.CurrentMotor2Phase3
                                                      },
                                                  new[]
                                                      {
                                                          FunctionCode.None,
                                                          FunctionCode.CurrentMotor3Phase1,
                                                          FunctionCode.CurrentMotor3Phase2,
                                                          FunctionCode.CurrentMotor3Phase3
                                                      },
                                                  new[]
                                                      {
                                                          FunctionCode.None,
                                                          FunctionCode.CurrentMotor4Phase1,
                                                          FunctionCode.CurrentMotor4Phase2,
                                                          FunctionCode.CurrentMotor4Phase3
                                                      },
                                              };
            pulseHardwareInput = new SortedSet<HardwareIOType>
                                           {
                                               HardwareIOType.InputPulse
                                           };
            standardAnalogHardwareInput = new SortedSet<HardwareIOType>
                                                    {
                                                        HardwareIOType.Input_4_20mA,
                                                        HardwareIOType.Input_5V,
                                                        HardwareIOType.Input_10V,
                                                        HardwareIOType.Input_24V
                                                    };
            unusedHardwareInput = new SortedSet<HardwareIOType>
                                           {
                                               HardwareIOType.Disabled
                                           };

            // assignments
            emptyConnector = new ConnectorPositionInfo(0, 0, IOSettingsZenviLia.MaidCount, false);
        }

    }
}
