/*
 * Turns decoded configuration block streams into a DeviceConfiguration, then derives versioned
 * setup records from it: device, station, sensors, lift-station layout and installation.
 * PrepareNewConfiguration records the device id and time that HandleStreams and the Update methods
 * use, so it has to run before HandleStreams. HandleStreams loads the configuration and only marks
 * generation as pending. The actual work runs later in GeneratePendingSetups, which
 * GenerateSetups, Setup or the next configuration triggers. Each derived "generic" setup is
 * compared with the previous one, and only a difference produces a new "actual" clone with ids,
 * names and dates. The installations list gains one entry per installation change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using BriraRa.Project.Configuration;
using BriraRa.Project.Device;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Sensors;
using BriraRa.Project.VolumetricFlow;
using BriraRa.Project.Products;
using BriraRa.Common.Utilities;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Location;

namespace BriraRa.Project.Events.Decoder
{
    public class MaidConfigBlockSetupGenerator : MaidConfigBlockHelperBase
    {
        public class GenerateSetupResult
        {
            public DataloggerDeviceSetup DeviceSetup { get; set; }
            public bool DeviceSetupModified { get; set; }
            public InstallationProjectSetup InstallationProjectSetup { get; set; }
            public DataloggerInstallationSetup InstallationSetup { get; set; }
            public bool InstallationSetupModified { get; set; }
            public StationLayoutSetup LayoutSetup { get; set; }
            public bool LayoutSetupModified { get; set; }
            public DataloggerSensorsSetup SensorsSetup { get; set; }
            public bool SensorsSetupModified { get; set; }
            public LocationProjectSetup StationProjectSetup { get; set; }
            public StationSetup StationSetup { get; set; }
            public bool StationSetupModified { get; set; }
            public bool UnknownBlocksFound { get; set; }
        }

        /// <summary>
        /// Called once for each HandleStreams, so every freshly built DeviceConfiguration gets its
        /// own validation object and validation log.
        /// </summary>
        private Func<IDeviceConfigurationValidation> getValidationCallback;

        /// <summary>
        /// The actual setups are the numbered, named and dated copies handed out to callers. Each
        /// one is replaced by a new clone rather than edited, so earlier installation entries keep
        /// pointing at the objects that were current when they were added.
        /// </summary>
        private DataloggerDeviceSetup actualDeviceSetup;
        private DataloggerInstallationSetup actualInstallationSetup;
        private DataloggerSensorsSetup actualSensorsSetup;
        private StationLayoutSetup actualLayoutSetup;
        private StationSetup actualStationSetup;
        /// <summary>
        /// Generic setups are the raw derived versions without ids, names or real dates. They serve
        /// only as the baseline that decides whether the next configuration changed anything.
        /// </summary>
        private DataloggerInstallationSetup genericInstallationSetup;
        private StationLayoutSetup genericLayoutSetup;
        private DataloggerSensorsSetup genericSensorsSetup;
        /// <summary>
        /// Stays null until the first installation is generated. After that it grows by one entry
        /// per installation change, and the last entry is always the current one.
        /// </summary>
        private List<InstallationProjectSetup> installations;

        private DeviceConfiguration configuration;
        /// <summary>
        /// Stamped onto the creation and modification dates of every regenerated setup, and
        /// formatted into the names of later versions.
        /// </summary>
        private DateTime? lastConfigurationTime;
        /// <summary>
        /// Null when the configuration was prepared with reset, which leaves the start of the new
        /// installation period and the layout effective date open.
        /// </summary>
        private DateTime? lastSetupStartTime;
        private uint lastDeviceId;
        private LocationProjectSetup projectSetup;

        /// <summary>
        /// When false, station, installation, layout and sensors ids are left at their defaults
        /// instead of being numbered from 1.
        /// </summary>
        private bool generateIds;
        private bool generateSetups;
        /// <summary>
        /// Set by HandleStreams and cleared at the end of GenerateLegacySetupFromConfiguration, so
        /// each loaded configuration is turned into setups at most once.
        /// </summary>
        private bool pendingSetupGeneration;

        /// <summary>
        /// HandleStreams resets these flags. If a previous configuration's generation only runs at
        /// the start of the next HandleStreams, its flags are cleared before anyone can read them.
        /// A caller who needs them per configuration must call GenerateSetups in between.
        /// </summary>
        private bool actualDeviceUpdated;
        private bool actualInstallationUpdated;
        private bool actualSensorsUpdated;
        private bool actualLayoutUpdated;
        private bool actualStationUpdated;
        /// <summary>
        /// Sticky: once any loaded configuration reports unknown blocks, this stays true for the
        /// life of the generator.
        /// </summary>
        private bool unknownBlocksFound;

        public MaidConfigBlockSetupGenerator(Func<IDeviceConfigurationValidation> getValidationCallback, Action<string> logAction
                                           , bool generateIds)
            : base(false)
        {
            // Setup generation starts enabled. Only DisableSetupGeneration turns it off.
            generateSetups = true;
            unknownBlocksFound = false;
            this.generateIds = generateIds;
            LogAction = logAction;
            this.getValidationCallback = getValidationCallback;
        }

        public DeviceConfiguration Configuration
        {
            get { return configuration; }
        }

        public DateTime? ConfigurationTime
        {
            get { return lastConfigurationTime; }
        }

        /// <summary>
        /// After this call GeneratePendingSetups does nothing, and reading Setup, or calling
        /// GenerateSetups, which reads Setup, throws InvalidOperationException.
        /// </summary>
        public void DisableSetupGeneration()
        {
            generateSetups = false;
        }

        /// <summary>
        /// Flushes any pending generation first, so the snapshot reflects the latest loaded
        /// configuration. InstallationProjectSetup is the newest installation entry, and
        /// StationProjectSetup is built through Setup.
        /// </summary>
        public GenerateSetupResult GenerateSetups()
        {
            GeneratePendingSetups();

            return new GenerateSetupResult
            {
                DeviceSetup = actualDeviceSetup,
                DeviceSetupModified = actualDeviceUpdated,
                InstallationSetup = actualInstallationSetup,
                InstallationProjectSetup = installations.Last(),
                InstallationSetupModified = actualInstallationUpdated,
                LayoutSetup = actualLayoutSetup,
                LayoutSetupModified = actualLayoutUpdated,
                SensorsSetup = actualSensorsSetup,
                SensorsSetupModified = actualSensorsUpdated,
                StationSetup = actualStationSetup,
                StationProjectSetup = Setup,
                StationSetupModified = actualStationUpdated,
                UnknownBlocksFound = unknownBlocksFound,
            };
        }

        /// <summary>
        /// Maps current-measuring function codes to a motor number (0 for master) and a phase from
        /// 1 to 3. For example, CurrentMotor2Phase3 gives motor 2, phase 3 and isMaster false, and
        /// returns true. Any other code gives motor 0 and phase 0, and returns false because it is
        /// not a master code.
        /// </summary>
        public static bool IsMotorPhaseCurrent(FunctionCode code, out int motor, out int phase, out bool isMaster)
        {
            isMaster = false;

            switch (code)
            {
                case FunctionCode.CurrentMasterPhase1: motor = 0; phase = 1; isMaster = true; break;
                case FunctionCode.CurrentMasterPhase2: motor = 0; phase = 2; isMaster = true; break;
                case FunctionCode.CurrentMasterPhase3: motor = 0; phase = 3; isMaster = true; break;
                case FunctionCode.CurrentMotor1Phase1: motor = 1; phase = 1; break;
                case FunctionCode.CurrentMotor1Phase2: motor = 1; phase = 2; break;
                case FunctionCode.CurrentMotor1Phase3: motor = 1; phase = 3; break;
                case FunctionCode.CurrentMotor2Phase1: motor = 2; phase = 1; break;
                case FunctionCode.CurrentMotor2Phase2: motor = 2; phase = 2; break;
                case FunctionCode.CurrentMotor2Phase3: motor = 2; phase = 3; break;
                case FunctionCode.CurrentMotor3Phase1: motor = 3; phase = 1; break;
                case FunctionCode.CurrentMotor3Phase2: motor = 3; phase = 2; break;
                case FunctionCode.CurrentMotor3Phase3: motor = 3; phase = 3; break;
                case FunctionCode.CurrentMotor4Phase1: motor = 4; phase = 1; break;
                case FunctionCode.CurrentMotor4Phase2: motor = 4; phase = 2; break;
                case FunctionCode.CurrentMotor4Phase3: motor = 4; phase = 3; break;
                default: motor = 0; phase = 0; break;
            }
            return motor != 0 || isMaster;
        }

        /// <summary>
        /// Invoked at the end of every HandleStreams, after the new configuration is loaded and
        /// generation is marked pending but before any setup is generated.
        /// </summary>
        public Action NewConfigurationAction
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the LocationProjectSetup lazily from the station and the installations list. The
        /// result is cached until GeneratePendingSetups clears it for a new generation. It returns
        /// null while no station exists yet.
        /// </summary>
        public LocationProjectSetup Setup
        {
            get
            {
                if (!generateSetups)
                {
                    throw new InvalidOperationException();
                }
                GeneratePendingSetups();
                if (projectSetup == null && actualStationSetup != null)
                {
                    projectSetup = new LocationProjectSetup(actualStationSetup, installations);
                }
                return projectSetup;
            }
        }

        /// <summary>
        /// Block-level notifications are ignored here. Setups are derived only from the whole
        /// configuration loaded in HandleStreams.
        /// </summary>
        protected override void HandleAddedBlock(BLOCK_ID blockId)
        {
        }

        protected override void HandleDeletedBlock(BLOCK_ID blockId)
        {
        }

        protected override void HandleModifiedBlock(BLOCK_ID blockId)
        {
        }

        protected override void HandleStreams(IEnumerable<Tuple<BLOCK_ID, MemoryStream>> blockStreams)
        {
            // Runs before the configuration field is replaced, because generation reads
            // this.configuration. Otherwise the previous configuration would never be turned into
            // setups.
            GeneratePendingSetups();
            configuration = new DeviceConfiguration();

            if (getValidationCallback != null)
            {
                configuration.ValidationCallback = getValidationCallback();
            }
            // This local shadows the sticky field of the same name. It is merged into the field
            // below only when true, so a clean configuration never clears an earlier finding.
            bool unknownBlocksFound;
            try
            {
                // Only the stream of each tuple is passed on. The block ids are dropped, and the
                // device id comes from the preceding PrepareNewConfiguration.
                configuration.LoadSettings((int)lastDeviceId, blockStreams.Select(x => x.Item2), true, out unknownBlocksFound);
            }
            finally
            {
                // Runs in a finally block so validation problems are still forwarded to the log
                // when LoadSettings throws.
                string title = "===== Device configuration validation problems (LoadSettings) =====";
                TransferValidationLog(title);
            }
            if (unknownBlocksFound)
            {
                this.unknownBlocksFound = true;
            }

            // Generation is deferred. The modified flags are cleared here so they report only what
            // the coming generation for this configuration changes.
            pendingSetupGeneration = true;
            actualDeviceUpdated = false;
            actualInstallationUpdated = false;
            actualSensorsUpdated = false;
            actualLayoutUpdated = false;
            actualStationUpdated = false;
            if (NewConfigurationAction != null)
            {
                NewConfigurationAction();
            }
        }

        protected override void PrepareNewConfiguration(uint deviceId, AbstractDevicesFeatures features, MaidConfigurationDataHelper helper, DateTime time, bool reset)
        {
            // Flushes the previous configuration first, because the Update methods stamp dates and
            // names from lastConfigurationTime and lastSetupStartTime, which are overwritten next.
            GeneratePendingSetups();
            lastConfigurationTime = time;
            lastSetupStartTime = reset ? null : lastConfigurationTime;
            lastDeviceId = deviceId;
        }

        /// <summary>
        /// Sums the estimated flows of the single-pump masks contained in a combination, where pump
        /// walks 1, 2, 4 and so on until it exceeds the combination. For combination 5 (binary 101)
        /// it adds the flows stored under masks 1 and 4. If either is absent or has no estimate, it
        /// returns null instead of a partial sum.
        /// </summary>
        private static double? ComputeSumOfIndividualFlows(PumpsCombinationFlows combinationFlows, uint combination)
        {
            double? result = null;
            var missing = false;
            var sum = 0.0;

            for (uint pump = 1; pump <= combination; pump *= 2)
            {
                if ((combination & pump) != 0)
                {
                    var combinationInfo = combinationFlows[pump];
                    if (combinationInfo != null && combinationInfo.EstimatedFlow.HasValue)
                    {
                        sum += combinationInfo.EstimatedFlow.Value;
                    }
                    else
                    {
                        missing = true;
                        break;
                    }
                }
            }

            if (!missing)
            {
                result = sum;
            }
            return result;
        }

        /// <summary>
        /// ValidatedSerial is true only for a positive serial. A zero serial still becomes device
        /// id 0.
        /// </summary>
        private DataloggerDeviceSetup CreateDeviceSetup()
        {
            return new DataloggerDeviceSetup
            {
                DataloggerDeviceId = (uint)configuration.Serial,
                Name = configuration.DeviceName,
                ValidatedSerial = configuration.Serial > 0,
                SoftwareProduct = (short)configuration.SelectedProduct.ProductId,
            };
        }

        /// <summary>
        /// Dates are left at MinValue. Real dates are stamped only on the actual clone in
        /// UpdateActualInstallationSetup, after this object has been compared with the previous
        /// generic one.
        /// </summary>
        private DataloggerInstallationSetup CreateInstallationSetup()
        {
            var newInstallation = new DataloggerInstallationSetup();
            newInstallation.ModificationDate = newInstallation.CreationDate = DateTime.MinValue;

            var electricity = this.configuration.SelectedProduct.ElectricityAndPumpInfo;
            var volucalcConfiguration = this.configuration.VolucalcConfiguration;

            // Voltages are built only when both electricity info and a volume-calculation
            // configuration exist. Otherwise Voltages stays as the constructor left it.
            if (electricity != null && volucalcConfiguration != null)
            {
                newInstallation.Voltages = new List<VoltageSetup>();
                for (int phase = 1; phase <= electricity.Phases; phase++)
                {
                    var line = new VoltageSetup();
                    line.Phase = phase;
                    // Every phase gets the same average voltage as its measure.
                    line.Measure = volucalcConfiguration.AverageVoltage;
                    if (generateIds)
                    {
                        line.VoltageId = phase;
                    }
                    line.MeasureId = 1;

                    // Without wye wiring, each phase is paired with the next one and the last
                    // wraps to 1. With PhaseCount 3 this gives 1 to 2, 2 to 3 and 3 to 1. With wye
                    // wiring, OtherPhase is left unset.
                    if (!volucalcConfiguration.IsWyeVoltage)
                    {
                        line.OtherPhase = (phase == volucalcConfiguration.PhaseCount) ? 1 : phase + 1;
                    }
                    line.ModificationDate = DateTime.MinValue;
                    newInstallation.Voltages.Add(line);
                }
            }
            newInstallation.UsesFixedVoltages = true;
            newInstallation.IgnoreAcPower = true;
            var powerSource = this.configuration.SelectedProduct.SelectedPowerSource;
            // Counts as using a power adapter for the plain AC adaptor and for both AC sources
            // with battery backup.
            newInstallation.UsesPowerAdapter = ((powerSource == PowerSources.ACAdaptor) || (powerSource == PowerSources.ACWithBatteryBackup) || (powerSource == PowerSources.ACWithLithiumBatteryBackup));

            return newInstallation;
        }

        /// <summary>
        /// Returns null only for the first layout when there is no volume-calculation configuration
        /// and no pumps. Later layouts are always created, so a configuration that drops the pumps
        /// still yields a layout that can differ from the previous one.
        /// </summary>
        private StationLayoutSetup CreateLayoutSetup(bool isFirstLayout)
        {
            StationLayoutSetup layout = null;
            var volucalcConfiguration = this.configuration.VolucalcConfiguration;
            int count = 0;

            var electricitySection = this.configuration.SelectedProduct.ElectricityAndPumpInfo;
            if (electricitySection != null)
            {
                // This pump count is provisional. It is overridden by TotalPumps when a
                // volume-calculation configuration exists.
                count = electricitySection.Pumps;            
            }
            if (volucalcConfiguration != null || ((count > 0) || !isFirstLayout))
            {
                layout = new StationLayoutSetup();
                layout.Configuration.ModificationDate = layout.Configuration.CreationDate = DateTime.MinValue;
                layout.PumpCount = count;
                if (volucalcConfiguration != null)
                {
                    UpdateCombinationFlows(layout.CombinationFlows, volucalcConfiguration);
                    UpdatePumps(layout.Pump, volucalcConfiguration);
                    layout.PumpCount = volucalcConfiguration.TotalPumps;

                    WellDimensionsData dimensionsData;
                    // The dimensions are cloned before the operating mode adjusts them, so the
                    // configuration's own WellDimensions stays unchanged. Without an operating
                    // mode, the original object is read as is.
                    if (volucalcConfiguration.OperationMode != null)
                    {
                        dimensionsData = volucalcConfiguration.WellDimensions.Clone();
                        UpdateDimensionsFromOperatingMode(dimensionsData, volucalcConfiguration);
                    }
                    else
                    {
                        dimensionsData = volucalcConfiguration.WellDimensions;
                    }
                    layout.UpdateLayoutSetupFromData(dimensionsData);
                    // When no inflow level was set and the input pipe volume is to be ignored,
                    // int.MaxValue is used as the inflow level.
                    if (!layout.Configuration.InflowAboveLevel.HasValue && ShouldIgnorePipeVolume(volucalcConfiguration.InputPipeInfo))
                    {
                        layout.Configuration.InflowAboveLevel = int.MaxValue;
                    }
                }
            }
            return layout;
        }

        /// <summary>
        /// Builds the current setup for one motor from the first IO found for it. Input is the
        /// motor number, the sensor count is the number of electrical phases, and the nominal
        /// maximum is the sensor's MaxValue. PhaseToDuplicate is 0 when all phases are actually
        /// measured, otherwise the phase of this IO.
        /// </summary>
        private static DataloggerMotorSetup CreateMotorSetupFrom(ElectricityAndPumpInfo electricity, AbstractDeviceIO item, int motor, int phase)
        {
            var currentSetup = DataloggerMotorSetup.CreateDefaultCurrentSetup(motor);

            currentSetup.AmplitudeAdjustmentFactor = 1;
            currentSetup.NominalAmplitudeMaximum = item.CurrentFunction.CurrentSensor.MaxValue;
            currentSetup.Delta = false;
            currentSetup.PhaseToDuplicate = (electricity.ActualAllPhases ? 0 : phase);
            currentSetup.Input = motor;
            currentSetup.SensorCount = electricity.Phases;
            currentSetup.SensorModel = SensorModel.Custom;
            currentSetup.SensorType = SensorType.ACCurrent;

            return currentSetup;
        }

        /// <summary>
        /// Starts from DataloggerSensorsSetup.Default. The first current IO seen for each motor
        /// defines that motor, and master phase currents are not mapped to any motor. A rain pulse
        /// input configures Pulse4, with the sensor's MaxValue as the multiplier.
        /// </summary>
        private DataloggerSensorsSetup CreateSensorsSetup()
        {
            var sensorSetup = DataloggerSensorsSetup.Default;
            var ios = this.configuration.SelectedProduct.ActualDeviceIOs;
            var pumpCurveSetup = this.configuration.PumpCurvesSetup;
            var volucalcConfiguration = this.configuration.VolucalcConfiguration;
            var electricity = this.configuration.SelectedProduct.ElectricityAndPumpInfo;
            var isCommsOk = this.configuration.SelectedProduct.IsBatteryStatusAvailable;
            var maxPumps = this.configuration.SelectedProduct.MaxPumps;
            var powerSource = this.configuration.SelectedProduct.SelectedPowerSource;
            var supportedFeatures = this.configuration.SelectedProduct.SupportedFeatures;
            var stringsManager = this.configuration.StringsManager;

            var motorsFound = new SortedSet<int>();
            foreach (var item in ios)
            {
                int motor, phase;
                bool isMaster;
                if (IsMotorPhaseCurrent(item.CurrentFunctionCode, out motor, out phase, out isMaster))
                {
                    if (!isMaster)
                    {
                        // The SortedSet makes later phases of an already configured motor ignored.
                        // For example, Motor1Phase2 after Motor1Phase1 adds nothing.
                        if (!motorsFound.Contains(motor))
                        {
                            var currentSetup = CreateMotorSetupFrom(electricity, item, motor, phase);

                            sensorSetup.SetMotorSetup(motor, currentSetup);
                            motorsFound.Add(motor);
                        }
                    }
                } 
                else
                {
                    switch (item.CurrentFunctionCode)
                    {
                        case FunctionCode.PulseInRain:
                            {
                                sensorSetup.Pulse4.FunctionCode = DigitalFunctionCode.Rain;
                                sensorSetup.Pulse4.Multiplier = item.CurrentFunction.CurrentSensor.MaxValue;
                            }
                            break;
                    }
                }
            }
            // Motors 1 to 3 that have no current IO get an explicit unused setup. Motor 4 is only
            // set when an IO for it was found.
            for (int i = 1; i <= 3; i++)
            {
                if (!motorsFound.Contains(i))
                {
                    var currentSetup = DataloggerMotorSetup.CreateUnusedMotorSetup(i);

                    sensorSetup.SetMotorSetup(i, currentSetup);
                }
            }
            return sensorSetup;
        }

        /// <summary>
        /// The station is named after the device and gets id 1 when ids are generated.
        /// </summary>
        private StationSetup CreateStationSetup()
        {
            var newStation = new StationSetup();
            if (generateIds)
            {
                newStation.StationId = 1;
            }
            newStation.Location.Name = this.configuration.DeviceName;
            return newStation;
        }

        /// <summary>
        /// Station and device setups are created only once per generator, so later configurations
        /// keep the first device name and serial. The order matters: station, device and sensors
        /// must exist before the installation, because UpdateActualInstallationSetup copies their
        /// ids.
        /// </summary>
        private void GenerateLegacySetupFromConfiguration()
        {
            bool newSetupAdded = false;
            if (actualStationSetup == null)
            {
                actualStationSetup = CreateStationSetup();
                actualStationUpdated = true;
                newSetupAdded = true;
            }

            if (actualDeviceSetup == null)
            {
                actualDeviceSetup = CreateDeviceSetup();
                actualDeviceUpdated = true;
            }

            var newSensorsSetup = CreateSensorsSetup();
            // A first generation always creates sensors, because the generic baseline is still
            // null. Afterwards a new sensors version appears only when the derived setup differs
            // from the previous one.
            if ((genericSensorsSetup == null) || !newSensorsSetup.Equals(genericSensorsSetup))
            {
                genericSensorsSetup = newSensorsSetup;
                UpdateActualSensorsSetup();
                newSetupAdded = true;
            }

            // Layouts are produced only for products that support lift-station flow. Every new
            // layout version is appended to the station's Layouts, so the station keeps the whole
            // history.
            if (configuration.SelectedProduct.SupportFeatures(DeviceFeatures.LiftStationFlow))
            {
                bool isFirstLayout = genericLayoutSetup == null;
                var newLayout = CreateLayoutSetup(isFirstLayout);
                // Both arms reduce to "newLayout exists and either no baseline exists or it
                // differs". A null layout never replaces an existing one.
                if ((genericLayoutSetup == null && newLayout != null) || (newLayout != null && !newLayout.Equals(genericLayoutSetup)))
                {
                    genericLayoutSetup = newLayout;
                    UpdateActualLayoutSetup();
                    actualStationSetup.Layouts.Add(actualLayoutSetup);
                }
            }

            var newInstallation = CreateInstallationSetup();
            // A new installation is added when none exists yet, when the station or sensors
            // changed, or when the derived installation differs. A layout change alone does not
            // start a new installation.
            if (actualInstallationSetup == null || newSetupAdded || !newInstallation.Equals(genericInstallationSetup))
            {
                genericInstallationSetup = newInstallation;
                UpdateActualInstallationSetup();
                if (installations == null)
                {
                    installations = new List<InstallationProjectSetup>();
                }
                if (generateIds)
                {
                    // The device's default installation follows the newest installation id.
                    actualDeviceSetup.DefaultInstallationId = actualInstallationSetup.DataloggerInstallationId;
                }
                installations.Add(new InstallationProjectSetup(actualInstallationSetup, actualDeviceSetup, actualSensorsSetup, actualStationSetup));
            }
            // Cleared even when nothing changed, so the same configuration is not compared again.
            pendingSetupGeneration = false;
        }

        private void GeneratePendingSetups()
        {
            if (generateSetups && pendingSetupGeneration)
            {
                // Dropping the cached project setup makes Setup rebuild it from the updated
                // installations list.
                projectSetup = null;
                GenerateLegacySetupFromConfiguration();
                string title = "===== Device configuration validation problems (GeneratePendingSetups) =====";
                TransferValidationLog(title);
            }
        }

        /// <summary>
        /// True when there is no pipe info, or when its volume method is None or IgnorePipeVolume.
        /// </summary>
        private static bool ShouldIgnorePipeVolume(InputPipeInfo inputPipeInfo)
        {
            if (inputPipeInfo == null)
            {
                return true;
            }
            var method = inputPipeInfo.VolumeMethod;
            if (method == InputPipeVolumeMethod.None || method == InputPipeVolumeMethod.IgnorePipeVolume)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the validation log as a single LogAction call. The title and every log line are
        /// indented by four spaces. A log that is empty after trimming sends nothing.
        /// </summary>
        private void TransferValidationLog(string title)
        {
            if (LogAction != null && configuration.ValidationCallback.SupportLog)
            {
                var log = configuration.ValidationCallback.GetLog().Trim();
                if (!string.IsNullOrEmpty(log))
                {
                    var prefix = "    ";
                    var builder = new StringBuilder();
                    builder.Append(prefix);
                    builder.AppendLine(title);
                    var reader = new StringReader(log);
                    for (; ; )
                    {
                        var line = reader.ReadLine();
                        if (line == null)
                        {
                            break;
                        }
                        builder.Append(prefix);
                        builder.AppendLine(line);
                    }
                    LogAction(builder.ToString());
                }
            }
        }

        private void UpdateActualInstallationSetup()
        {
            // Closes the previous installation at the new configuration time. That object is still
            // referenced by the previous entry in installations, so that entry's period end
            // changes too.
            if (actualInstallationSetup != null)
            {
                actualInstallationSetup.PeriodEnd = lastConfigurationTime;
            }
            int id = 0;
            string infix;
            // The first installation gets the initial name and id 1. Each later one is named with
            // the local configuration time and gets the previous id plus 1, so ids run 1, 2, 3
            // when generated.
            if (actualInstallationSetup != null)
            {
                id = actualInstallationSetup.DataloggerInstallationId;
                infix = string.Format(EventsResources.ExtraInstallation, lastConfigurationTime.Value.ToLocalTime());
            }
            else
            {
                infix = EventsResources.InitialInstallation;
            }
            actualInstallationSetup = genericInstallationSetup.Clone();
            if (generateIds)
            {
                actualInstallationSetup.DataloggerInstallationId = id + 1;
            }
            // Links the installation to the current sensors configuration and device, which must
            // already have been updated in this generation.
            actualInstallationSetup.DataloggerConfigurationId = actualSensorsSetup.Configuration.DataloggerConfigurationId;
            actualInstallationSetup.DataloggerDeviceId = actualDeviceSetup.DataloggerDeviceId;
            if (generateIds)
            {
                actualInstallationSetup.StationId = actualStationSetup.StationId;
            }
            // Falls back to the current UTC time when no configuration time was recorded. Each
            // voltage line below gets the same modification date.
            var date =  actualInstallationSetup.ModificationDate = actualInstallationSetup.CreationDate = lastConfigurationTime ?? DateTime.UtcNow;
            if (actualInstallationSetup.Voltages != null)
            {
                foreach (var item in actualInstallationSetup.Voltages)
                {
                    item.ModificationDate = actualInstallationSetup.ModificationDate;
                }
            }
            actualInstallationSetup.PeriodStart = lastSetupStartTime;
            actualInstallationSetup.Name = infix;
            actualInstallationUpdated = true;
        }

        private void UpdateActualLayoutSetup()
        {
            // Follows the same numbering and naming scheme as installations: the first layout gets
            // the initial name and id 1, and later ones the previous id plus 1 and a time-stamped
            // name. The previous layout is not given an end date here.
            int? id = null;
            string infix;
            if (actualLayoutSetup != null)
            {
                id = actualLayoutSetup.Configuration.LayoutId;
                infix = string.Format(EventsResources.ExtraLayout, lastConfigurationTime.Value.ToLocalTime());
            }
            else
            {
                infix = EventsResources.InitialLayout;
            }
            actualLayoutSetup = genericLayoutSetup.Clone();
            if (generateIds)
            {
                actualLayoutSetup.Configuration.LayoutId = (id ?? 0) + 1;
            }
            var date = actualLayoutSetup.Configuration.ModificationDate = actualLayoutSetup.Configuration.CreationDate = lastConfigurationTime ?? DateTime.UtcNow;
            actualLayoutSetup.Configuration.EffectiveDate = lastSetupStartTime;
            actualLayoutSetup.Configuration.Name = infix;
            actualLayoutUpdated = true;
        }

        private void UpdateActualSensorsSetup()
        {
            // Sensors configurations are numbered like installations: the previous id plus 1,
            // starting at 1, with the first called initial and later ones named after the local
            // configuration time.
            int id = 0;
            string infix;
            if (actualSensorsSetup != null)
            {
                id = actualSensorsSetup.Configuration.DataloggerConfigurationId;
                infix = string.Format(EventsResources.ExtraSensors, lastConfigurationTime.Value.ToLocalTime());
            }
            else
            {
                infix = EventsResources.InitialSensors;
            }
            actualSensorsSetup = genericSensorsSetup.Clone();
            if (generateIds)
            {
                actualSensorsSetup.Configuration.DataloggerConfigurationId = id + 1;
            }
            actualSensorsSetup.Configuration.Name = infix;
            actualSensorsUpdated = true;
        }

        /// <summary>
        /// Enumerates every pump mask from 0 to 2^TotalPumps - 1, so 3 pumps give masks 0 to 7, and
        /// stores each mask that has a flow. A missing flow for a nonzero mask marks the table as
        /// incomplete. When some flows exist but the table is incomplete, the gaps are filled from
        /// ratios.
        /// </summary>
        private static void UpdateCombinationFlows(PumpsCombinationFlows combinationFlows, VolucalcConfiguration volucalcConfiguration)
        {
            var upTo = 1u << volucalcConfiguration.TotalPumps;
            var found = false;
            var isFull = true;
            for (uint combination = 0; combination != upTo; combination++)
            {
                var flow = volucalcConfiguration.GetCombinationFlow(combination);
                if (!float.IsNaN(flow))
                {
                    var c = new CombinationInfo();
                    c.PumpMask = combination;
                    c.EstimatedFlow = flow;
                    combinationFlows.AddFlow(c);
                    found = true;
                }
                else if (combination != 0)
                {
                    isFull = false;
                }
            }
            if (found && !isFull)
            {
                UpdateCombinationFlowsFromRatios(combinationFlows, volucalcConfiguration);
            }
        }

        /// <summary>
        /// Fills missing flows for masks with at least two pumps by multiplying the ratio for that
        /// pump count by the sum of the single-pump flows. For example, singles of 10 and 14 for
        /// masks 1 and 2 with a two-pump ratio of 0.9 give 0.9 × 24 = 21.6 for mask 3. Single-pump
        /// masks are never derived, so a mask with a missing single stays empty.
        /// </summary>
        private static void UpdateCombinationFlowsFromRatios(PumpsCombinationFlows combinationFlows, VolucalcConfiguration volucalcConfiguration)
        {
            var total = volucalcConfiguration.TotalPumps;
            var upTo = 1u << total;
            for (uint combination = 0; combination != upTo; combination++)
            {
                var pumps = BinaryEncoding.CountBitSet(combination);

                if (pumps > 1)
                {
                    var existing = combinationFlows[combination];

                    if (existing == null || !existing.EstimatedFlow.HasValue)
                    {
                        var ratio = volucalcConfiguration.GetCombinationRatio((int)pumps);
                        if (!float.IsNaN(ratio))
                        {
                            var sum = ComputeSumOfIndividualFlows(combinationFlows, combination);
                            if (sum.HasValue)
                            {
                                // A missing entry is created and registered before its flow is
                                // set. An existing entry without an estimate is filled in place.
                                if (existing == null)
                                {
                                    existing = new CombinationInfo();
                                    existing.PumpMask = combination;
                                    combinationFlows.AddFlow(existing);
                                }
                                existing.EstimatedFlow = ratio * sum.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks a measurement mode and measure type from the well geometry. Volume-between-levels
        /// geometry always means volumes between levels. Formula geometry means volumes when the
        /// user chose volume, and otherwise flow measured from the bottom with the volumes
        /// recomputed from the formulas. Any other geometry uses the user's mode with flow. The
        /// factory then decides the final data measurement mode.
        /// </summary>
        private void UpdateDimensionsFromOperatingMode(WellDimensionsData dimensionsData, VolucalcConfiguration volucalcConfiguration)
        {
            var operationMode = volucalcConfiguration.OperationMode;
            LevelMeasurementMode? measurementMode = null;
            MeasureType? measureType = null;
            bool levelsToRemove = false;
            switch (dimensionsData.Geometry)
            {
                case WellGeometryType.VolumeBetweenLevels:
                    {
                        measurementMode = LevelMeasurementMode.BetweenLevels;
                        measureType = MeasureType.Volume;
                        break;
                    }
                case WellGeometryType.Formulas:
                    if (operationMode.UserMeasureType == MeasureType.Volume)
                    {
                        measurementMode = LevelMeasurementMode.BetweenLevels;
                        measureType = MeasureType.Volume;
                    }
                    else
                    {
                        measurementMode = LevelMeasurementMode.TotalFromBottom;
                        measureType = MeasureType.Flow;
                        levelsToRemove = true;
                    }
                    break;
                default:
                    {
                        measurementMode = operationMode.UserMeasurementMode;
                        measureType = MeasureType.Flow;
                        break;
                    }
            }

            var mode = OperatingModeFactory.CreateAndAdjust(volucalcConfiguration, null, LiftStationOperatingModeId.CommonStopLevel, measurementMode, measureType);
            dimensionsData.MeasurementMode = mode.DataMeasurementMode;

            // Walks the operating entries whose state matches their 1-based position and converts
            // each height into a volume through the formulas. It stores the difference from the
            // previous converted volume. Entry 0 only seeds that previous volume, so volumes of 2,
            // 5 and 9 give Volumes[1] = 3 and Volumes[2] = 4. It stops at the first entry without
            // a height or a volume.
            if (levelsToRemove)
            {
                var formulaEntries = volucalcConfiguration.VolumeFormulas;

                if (formulaEntries != null)
                {
                    double? lastVolume = null;
                    for (int entryIndex = 0; entryIndex != dimensionsData.Volumes.Length; entryIndex++)
                    {
                        if (entryIndex >= operationMode.Entries.Count)
                        {
                            break;
                        }
                        var entry = operationMode.Entries[entryIndex];

                        if (entry.State == LevelStatesHelper.IdToMask(entryIndex + 1))
                        {
                            var height = entry.Measure;
                            if (!height.HasValue)
                            {
                                break;
                            }
                            var volume = formulaEntries.ComputeVolumeAtHeight(height.Value);
                            if (!volume.HasValue)
                            {
                                break;
                            }
                            if (entryIndex > 0)
                            {
                                dimensionsData.Volumes[entryIndex] = volume - lastVolume;
                            }
                            lastVolume = volume;
                        }
                    }
                }
            }
            else if (measureType == MeasureType.Flow)
            {
                // One level is built per operating entry, except that the first entry is skipped
                // when measuring between levels. With four entries in that mode, levels 1 to 3
                // come from entries 1 to 3, and their states are checked against ids 2 to 4.
                var betweenLevels = dimensionsData.MeasurementMode == LevelMeasurementMode.BetweenLevels;
                var skip = betweenLevels ? 1 : 0;
                var wantedLevels = operationMode.Entries.Count - skip;
                dimensionsData.Levels = new Levels[wantedLevels];
                for (int levelIndex = 0; levelIndex != wantedLevels; levelIndex++)
                {
                    var index = levelIndex + skip;
                    // Level numbers start at 1, and the second argument is false only for the
                    // first level.
                    dimensionsData.Levels[levelIndex] = new Levels(levelIndex + 1, levelIndex != 0);
                    var entry = operationMode.Entries[index];
                    var state = index + 1;
                    if (entry.State == LevelStatesHelper.IdToMask(state))
                    {
                        dimensionsData.Levels[levelIndex].Measurement[0] = entry.Measure;
                    } 
                    else if (configuration.ValidationCallback != null)
                    {
                        configuration.ValidationCallback.PreProcessInvalidLevelState(state, entry.State, entry.Measure);
                    }
                }
            }
            else if (measureType == MeasureType.Volume)
            {
                // One volume slot is built per entry after the first. A slot stays null when its
                // entry's state does not match the expected position.
                dimensionsData.Volumes = new Double?[operationMode.Entries.Count - 1];
                for (int volumeIndex = 0; volumeIndex != dimensionsData.Volumes.Length; volumeIndex++)
                {
                    var index = volumeIndex + 1; // The first level is not used
                    var state = index + 1;
                    var entry = operationMode.Entries[index];
                    if (entry.State == LevelStatesHelper.IdToMask(state))
                    {
                        dimensionsData.Volumes[volumeIndex] = entry.Measure;
                    }
                }
            }
        }

        /// <summary>
        /// Leaves the pump array unchanged.
        /// </summary>
        private static void UpdatePumps(WellPump[] wellPump, VolucalcConfiguration volucalc)
        {
        }
    }
}
