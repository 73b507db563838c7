/*
 * Holds one device's settings as a raw Device_Settings structure plus separate configuration
 * objects, and reads and writes them as a file of typed blocks through a SerializationHelper.
 * InitFileBlocksInfo registers, for each block id, delegates that produce the block bytes, decide
 * whether the block is written and load it back. A load clears the validation log and unknown
 * blocks, resets the configuration with InitConfiguration, lets the helper dispatch each block,
 * then runs UpdateConfigurationFromSettings to rebuild product features, IO setups, serial, power
 * source, pump information and alarms from the loaded data. A save first pushes product, regional
 * and battery state back into dSettings, then writes the blocks. Selecting a product reinitializes
 * the configuration and tells every device IO about the current flow algorithm and Modbus
 * configuration.
 */
namespace BriraRa.Project.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq.Expressions;
    using System.Runtime.InteropServices;

    using BriraRa.Common.Units;
    using BriraRa.Common.Units.Converters;
    using BriraRa.Common.Utilities;
    using BriraRa.Project.Alarms;
    using BriraRa.Project.Flow;
    using BriraRa.Project.Functions;
    using BriraRa.Project.Hardware;
    using BriraRa.Project.Products;
    using BriraRa.Project.VolumetricFlow;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Hold the device settings, and implement all the serialization and unserialization logic.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DeviceConfiguration
    {
        /// <summary>
        /// Gets or sets the flag to indicate if the <see cref="UnitManager"/> should be updated when calling <see cref="SaveSettings"/>.
        /// Good for cases when we are copying from a device that was loaded from a file and we don't want to mess
        /// with the units the user had selected before.
        /// it overrides the <see cref="IDeviceConfigurationValidation.AllowUnitsFromFiles"/> for the save only.
        /// </summary>
        public bool? UpdateUnitsOnSave { get; set; }

        /// <summary>
        /// Written into dSettings.version on initialization and before each save; a loaded
        /// Device_Settings block with a higher version is rejected with FileToRecent.
        /// </summary>
        public const byte CurrentDeviceSettingStructVersion = 8;

        /// <summary>
        /// The number of pumps for volucalc settings.
        /// </summary>
        public const int VolucalcPumpCount = 4;

        /// <summary>
        /// The max number of phases possible.
        /// </summary>
        public const int MaxPhases = 3;

        public const int DeviceConfigFileEncoding = 1252;
        /// <summary>
        /// Appended by GetFileName to build the default config file name.
        /// </summary>
        public const string DeviceConfigFileExtension = ".mlcfg";

        /// <summary>
        /// The number of input/output sensors used by the configuration block.
        /// </summary>
        public const int ConfigSensorCount = 14;
        public const double MaximumImpellerSize = 3.0;
        public const double MaximumPressure = 5000.0;
        public const double MaximumLevel = 500.0;
        public const double MaximumFlow = 100000.0;
        public const double MaximumRotationSpeed = 10000.0;

        /// <summary>
        /// Raw settings structure that is marshalled byte for byte as the Device_Settings block;
        /// UnserializeGeneralSettings replaces it wholesale, so anything held in it before a load
        /// is lost.
        /// </summary>
        public Device_Settings dSettings;

        /// <summary>
        /// Files of exactly this settings version get a non-zero openChannelFlowSettings.dummy1
        /// reported to the validation callback and cleared to zero after unmarshalling.
        /// </summary>
        private byte versionWithReversedSensorOptionInFlowSettings = 6;

        /// <summary>
        /// The default value in seconds for the device log report interval
        /// </summary>
        const uint defaultMinimumReportEventDurationInSenconds = 300;

        /// <summary>
        /// Phase bit set in the pump measure masks for current functions that have no PhaseId; it
        /// is bit 31, so it never overlaps the low bits used for phases 1 to 3.
        /// </summary>
        const uint phaseCodeWhenWattNodeMaster = 0x80000000;

        /// <summary>
        /// Cached, NUL-trimmed copy of dSettings.deviceName; null means the next get rereads it
        /// from the structure, which is how InitGeneralDeviceSettings forces a refresh.
        /// </summary>
        String deviceName;
        public String DeviceName
        {
            get
            {
                if (deviceName == null)
                {
                    // The structure keeps the name padded with NUL characters to a fixed width, so
                    // they are trimmed before the value is cached.
                    deviceName = dSettings.deviceName.TrimEnd('\0');
                }
                return deviceName;
            }
            set
            {
                // A null name is stored as an empty string, which fills the structure field with
                // 21 NUL characters.
                if (value == null)
                {
                    value = String.Empty;
                }
                if (value != deviceName)
                {
                    // The structure field always gets exactly 21 characters: a 25-character name
                    // is cut to its first 21, a 4-character name is followed by 17 NULs. The cache
                    // keeps the value as given, so the getter returns the untruncated text until
                    // the cache is reset.
                    if (value.Length > 21)
                    {
                        dSettings.deviceName = value.Substring(0, 21);
                    }
                    else
                    {
                        dSettings.deviceName = value.PadRight(21, '\0');
                    }
                    deviceName = value;
                }
            }
        }

        public ProductId deviceType { get; set; }

        public Image BannerImage
        {
            get
            {
                // No image is available until a product is selected.
                if (SelectedProduct != null)
                {
                    return SelectedProduct.Image;
                }
                return null;
            }
        }

        public string ProductSerialText
        {
            get
            {
                if (SelectedProduct != null)
                {
                    // Product initials followed by the six-digit serial, e.g. serial 42 gives the
                    // initials followed by 000042; null when no product is selected.
                    return SelectedProduct.Initials + SerialText;
                }
                return null;
            }
        }

        int serial;

        public int Serial
        {
            get
            {
                return serial;
            }
            set
            {
                // The device name is replaced by the serial text when the new serial is 0 and
                // there is no product or the product uses serials, or when the current name still
                // equals the old serial text. Example: serial 12 with name 000012 set to 345 gives
                // name 000345, while a custom name is kept unless the new value is 0.
                bool setDefaultName = (value == 0 && (selectedProduct == null || selectedProduct.UseSerial));
                if (value != serial)
                {
                    // DeviceName is compared before serial changes, so this matches against the
                    // text of the old serial.
                    if (DeviceName == SerialText)
                    {
                        setDefaultName = true;
                    }
                    serial = value;
                }
                if (setDefaultName)
                {
                    DeviceName = SerialText;
                }
                // The product features object is kept in step with the serial even when the value
                // did not change.
                if (selectedProduct != null)
                {
                    selectedProduct.Serial = value;
                }
            }
        }

        public string SerialText
        {
            get
            {
                // Zero-padded to at least six digits: 42 gives 000042, while 1234567 keeps all
                // seven digits.
                return Serial.ToString("000000");
            }
        }

        UnitManager unitManager;

        public UnitManager UnitManager
        {
            get
            {
                return unitManager;
            }
        }

        public RegionalConfiguration RegionalConfiguration { get; private set; }

        public ExternalBatteryConfiguration ExternalBatteryConfiguration { get; private set; }

        public FixedIPConfiguration FixedIPConfiguration { get; private set; }

        public string FullName { get; set; }

        public AlarmsConfiguration AlarmsConfiguration { get; private set; }

        public CustomizationConfiguration CustomizationConfiguration { get; set; }

        /// <summary>
        /// Only assigned by the old unserialization function,
        /// to create new <see cref="ExpressionCondition"/> at time of save.
        /// </summary>
        internal  OldBlockAlarmConfiguration OldAlarm { get; private set; }

        public StringsManager StringsManager { get; private set; }

        public PumpCurvesSetup PumpCurvesSetup { get; set; }

        public FlowLookUpData FlowLookUpData { get; set; }

        public bool? LastReversedLevelSensor { get; set; }

        /// <summary>
        /// Factory used the first time ValidationCallback is read when no callback was assigned.
        /// </summary>
        public static Func<IDeviceConfigurationValidation> DefaultValidationCallbackCreator { get; set; }

        IDeviceConfigurationValidation validationCallback;

        /// <summary>
        /// The callback that will be notify of the validation process.
        /// </summary>
        public IDeviceConfigurationValidation ValidationCallback
        {
            get
            {
                // Created lazily on first read; without a factory the callback is a
                // StrictDeviceConfigurationValidation built with false.
                if (validationCallback == null)
                {
                    if (DefaultValidationCallbackCreator != null)
                    {
                        validationCallback = DefaultValidationCallbackCreator();
                    }
                    else
                    {
                        validationCallback = new StrictDeviceConfigurationValidation(false);
                    }
                }
                return validationCallback;
            }
            set
            {
                validationCallback = value;
            }
        }

        /// <summary>
        /// Gets the value indicating that the validation log has one or more items with the <see cref="DeviceConfigurationValidationLogItem.IsFatal"/> flag.
        /// </summary>
        public bool HasFatalErrors { get; set; }

        /// <summary>
        /// Backing field that can stay set while the selected product does not support Volucalc;
        /// only the getter hides it.
        /// </summary>
        VolucalcConfiguration volucalcConfiguration;
        /// <summary>
        /// Gets or sets the <see cref="VolucalcConfiguration"/> instance holding Volucalc properties of the current configuration.
        /// <para>Is <c>null</c> if <see cref="SelectedProduct"/> is <c>null</c> or does not support Volucalc.</para>
        /// </summary>
        public VolucalcConfiguration VolucalcConfiguration
        {
            get
            {
                // Returns null whenever the current product lacks both LiftStationFlow and
                // CurrentOrVoltageInputs support, even when the field holds an instance.
                if (!IsVolucalcConfigurationSupportedBySelectedProduct)
                {
                    return null;
                }
                return volucalcConfiguration; 
            }
            set 
            {
                // Instances are compared by reference. The AlgorithmChanged subscription moves
                // from the old instance to the new one, so only the held instance can notify this
                // object. Device IOs are told only when the main algorithm differs, counting a
                // missing instance as None: replacing a PumpCurves instance with null sends None.
                if (!ReferenceEquals(value, volucalcConfiguration))
                {
                    FlowAlgorithm oldAlgorithm = FlowAlgorithm.None;
                    if (volucalcConfiguration != null)
                    {
                        oldAlgorithm = volucalcConfiguration.MainAlgorithm;
                        volucalcConfiguration.AlgorithmChanged -= this.volucalcConfiguration_AlgorithmChanged;
                    }
                    volucalcConfiguration = value;
                    FlowAlgorithm newAlgorithm = FlowAlgorithm.None;
                    if (volucalcConfiguration != null)
                    {
                        newAlgorithm = volucalcConfiguration.MainAlgorithm;
                        volucalcConfiguration.AlgorithmChanged += this.volucalcConfiguration_AlgorithmChanged;
                    }
                    if (newAlgorithm != oldAlgorithm)
                    {
                        HandleFlowAlgorithmChange(newAlgorithm);
                    }
                }
            }
        }

        public ModbusConfiguration ModbusConfiguration
        {
            get
            {
                return modbusConfiguration;
            }
            set
            {
                // Equals is called on the new value, so it must not be null; device IOs are
                // notified only when the value differs from the current one.
                if (!value.Equals(modbusConfiguration))
                {
                    modbusConfiguration = value;
                    HandleModbusConfigurationChange();
                }
            }
        }

        ModbusConfiguration modbusConfiguration;

        /// <summary>
        /// Gets or sets the <see cref="AdvancedTechnicianOptions"/> instance holding advanced technician properties of the current configuration.
        /// </summary>
        public AdvancedTechnicianOptions TechnicianOptions { get; set; }

        /// <summary>
        /// Builds the block table used by both load and save. Unserialize delegates for Alarms,
        /// FixedIP, Modbus and Strings load into instances created by InitConfiguration, so that
        /// must run before blocks are read. The others replace their property with a newly built
        /// object.
        /// </summary>
        private void InitFileBlocksInfo()
        {
            serializationHelper = new SerializationHelper();

            serializationHelper.Add(BLOCK_ID.Device_Settings, new ConfigurationBlockInfo
            {
                Serialize = () => SerializeGeneralSettings(),
                ShouldSave = () => true,
                Unserialize = (header,data) =>
                {
                    UnserializeGeneralSettings(header, data);
                    // dSettings has already been replaced by the file contents when this version
                    // check throws.
                    if(dSettings.version > CurrentDeviceSettingStructVersion)
                    {
                        throw new InvalidConfigurationFileException(BLOCK_ID.Device_Settings, InvalidConfigurationFileException.ErrorCode.FileToRecent, dSettings.version);
                    }
                }
            });

            // Read-only block: it is never written, and reading it only fills OldAlarm.
            serializationHelper.Add(BLOCK_ID.Alarm_Obsolete, new ConfigurationBlockInfo
            {
                Serialize = () => null,
                ShouldSave = () => false,
                Unserialize = (header, data) =>
                {
                    this.OldAlarm = new OldBlockAlarmConfiguration();
                    this.OldAlarm.LoadRawData(header, data, this.ValidationCallback);
                }
            });

            serializationHelper.Add(BLOCK_ID.Alarms, new ConfigurationBlockInfo
            {
                Serialize = () => this.AlarmsConfiguration.GetRawData(),
                ShouldSave = () => this.AlarmsConfiguration.HasData,
                Unserialize = (header, data) =>
                {
                    this.AlarmsConfiguration.LoadRawData(header, data, this.ValidationCallback);
                }
            });

            // Written only when the open-channel formula is LookUpTable, a table exists and the
            // product supports open-channel flow; the checks run in that order and stop at the
            // first false one.
            serializationHelper.Add(BLOCK_ID.Overflow_Table, new ConfigurationBlockInfo
            {
                Serialize = () => this.FlowLookUpData.GetRawData(),
                ShouldSave = () =>
                    this.dSettings.openChannelFlowSettings.flowFormulaID == FlowFormulaId.LookUpTable
                    && this.FlowLookUpData != null
                    && this.SelectedProduct.SupportFeatures(DeviceFeatures.OpenChannelFlow),
                Unserialize = (header, data) =>
                {
                    this.FlowLookUpData = new FlowLookUpData(header, data, this.ValidationCallback);
                }
            });

            // Pump curves are written only when they exist, the product has at least one pump, a
            // Volucalc configuration is in use with PumpCurves as its main algorithm, and the
            // product supports pump curves.
            serializationHelper.Add(BLOCK_ID.PumpCurve, new ConfigurationBlockInfo
            {
                Serialize = () => this.PumpCurvesSetup.GetPumpCurvesRawData(),
                ShouldSave = () =>
                    this.PumpCurvesSetup != null
                    && this.SelectedProduct.ElectricityAndPumpInfo.Pumps > 0
                    && this.VolucalcConfiguration != null
                    && this.VolucalcConfiguration.MainAlgorithm == FlowAlgorithm.PumpCurves
                    && this.SelectedProduct.SupportFeatures(DeviceFeatures.PumpCurves),
                Unserialize = (header, data) =>
                {
                    this.PumpCurvesSetup = PumpCurvesSetup.CreateFromRawData(header, data, this.ValidationCallback);
                }
            });

            // The strings block is written only when the StringsManager reports that it holds
            // data.
            serializationHelper.Add(BLOCK_ID.Strings, new ConfigurationBlockInfo
            {
                Serialize = () => this.StringsManager.GetRawData(),
                ShouldSave = () => this.StringsManager.HasData,
                Unserialize = (header, data) => 
                {
                    this.StringsManager.LoadRawData(header, data);
                }
            });

            serializationHelper.Add(BLOCK_ID.Volucalc, new ConfigurationBlockInfo
            {
                Serialize = () => 
                    {
                        this.SelectedProduct.SupportFeatures(DeviceFeatures.LiftStationFlow);
                        return this.VolucalcConfiguration.GetRawData();
                    },
                ShouldSave = () => this.VolucalcConfiguration != null && this.IsVolucalcConfigurationSupportedBySelectedProduct,
                Unserialize = (header, data) =>
                    {
                        // Assigning through the property also moves the AlgorithmChanged
                        // subscription and notifies device IOs if the main algorithm differs.
                        VolucalcConfiguration conf = new VolucalcConfiguration();
                        conf.LoadRawData(header, data, this.ValidationCallback);
                        this.VolucalcConfiguration = conf;//it should be set after in case the line above throws
                    }
            });

            // Whether these options are written is decided by the options object itself, from the
            // product and the current Volucalc configuration.
            serializationHelper.Add(BLOCK_ID.AdvancedTechnicianOptions, new ConfigurationBlockInfo
            {
                Serialize = () => this.TechnicianOptions.GetRawData(),
                ShouldSave = () => this.TechnicianOptions != null && this.TechnicianOptions.ShouldSave(this.SelectedProduct, this.VolucalcConfiguration),
                Unserialize = (header, data) =>
                {
                    this.TechnicianOptions = AdvancedTechnicianOptions.CreateFromRawData(header, data, this.ValidationCallback);
                }
            });

            serializationHelper.Add(BLOCK_ID.FixedIP, new ConfigurationBlockInfo
            {
                Serialize = () => { return this.FixedIPConfiguration.GetRawData(); },
                ShouldSave = () => { return this.FixedIPConfiguration.HasData; },
                Unserialize = (header, data) => 
                {
                    this.FixedIPConfiguration.LoadRawData(header, data, this.ValidationCallback);
                }
            });

            // Modbus data is loaded into the instance created by InitConfiguration, so the
            // ModbusConfiguration setter and its device IO notification do not run here.
            serializationHelper.Add(BLOCK_ID.Modbus, new ConfigurationBlockInfo
            {
                Serialize = () => { return this.ModbusConfiguration.GetRawData(); },
                ShouldSave = () => { return this.ModbusConfiguration.HasData; },
                Unserialize = (header, data) => 
                {
                    this.ModbusConfiguration.LoadRawData(header, data, this.ValidationCallback);
                }
            });

            // Created here rather than in InitConfiguration, so unknown blocks survive a
            // reinitialization and are cleared only explicitly.
            unknownBlocksData = new Dictionary<BLOCK_ID, byte[]>();
        }

        /// <summary>
        /// To be able to store multiple communication module blocks after one of the data blocks.
        /// </summary>
        System.Collections.Generic.Dictionary<BLOCK_ID, byte[]> unknownBlocksData;

        /// <summary>
        /// Holds the block table built by InitFileBlocksInfo and performs the actual block reading
        /// and writing.
        /// </summary>
        SerializationHelper serializationHelper;

        /// <summary>
        /// The unit manager must exist before InitConfiguration, because InitUnits copies units
        /// from it. The block table and unknown-block dictionary come last, as no code that runs
        /// during InitConfiguration uses them.
        /// </summary>
        public DeviceConfiguration()
        {
            unitManager = new UnitManager();
            InitConfiguration(true);
            InitFileBlocksInfo();
        }

        /// <summary>
        /// Clears the unknown blocks data do we don't preserve any data that we can't really handle.
        /// </summary>
        public void ClearUnknownBlocksData()
        {
            unknownBlocksData.Clear();
        }

        /// <summary>
        /// Needs a selected product. Serial-based products give initials plus the six-digit serial,
        /// e.g. serial 42 gives initials followed by 000042.mlcfg. Others use the device name with
        /// trailing dots removed, so a name ending in two dots gets only one dot before the
        /// extension.
        /// </summary>
        public string GetFileName()
        {
            string path;
            if (SelectedProduct.UseSerial)
            {
                path = SelectedProduct.Initials;
                path += SerialText;
            }
            else
            {
                path = DeviceName.TrimEnd('.');
            }
            path += DeviceConfigFileExtension;
            return path;
        }

        public string GetMeasureUnitSymbol(MeasureType measureType)
        {
            return UnitManager.GetMeasureUnitSymbol(measureType);
        }

         /// <summary>
        /// Loads the settings of the device that we are erasing from the streams passed as a parameter into this
        /// <see cref="DeviceConfiguration"/> instance.
        /// </summary>
        /// <param name="streams">A collection of streams containing the config files of the devices that provide the settings.</param>
        /// <param name="skipUnkownBlocks"></param>
        /// <param name="unknownBlocksFound"></param>
        public void LoadSettings(int deviceId, IEnumerable<MemoryStream> streams, bool skipUnkownBlocks, out bool unknownBlocksFound)
        {
            // Loads blocks from several streams into one configuration, applying each stream after
            // the previous one. Each source stream is rewound and copied, so disposing the reader
            // closes only the copy, and the source stream is left positioned at its end. Unknown
            // blocks are never kept here: the callback's save choice is ignored, and unless
            // skipping is allowed the first unknown block raises an exception.
            ClearValidationLog();
            unknownBlocksData.Clear();
            InitConfiguration(true);
            bool localUnknownBlockFound = false;
            foreach (var stream in streams)
            {
                stream.Seek(0, SeekOrigin.Begin);
                var memoryStream = new MemoryStream();
                stream.CopyTo(memoryStream);
                memoryStream.Seek(0, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(memoryStream))
                {
                    serializationHelper.LoadBlocks(reader, (header, data) =>
                    {
                        localUnknownBlockFound = true;
                        bool doSaveData = false;
                        ValidationCallback.ProcessUnknownBlock(header, data, ref doSaveData);
                        if (!skipUnkownBlocks)
                        {
                            StrictDeviceConfigurationValidation.RaiseUnknownBlockException(header, data);
                        }
                    });
                }
            }
            // The caller's device id becomes the serial; with initSerialFromFile false no serial
            // is parsed from a file name afterwards.
            Serial = deviceId;
            DateTime? exportedTime;
            UpdateConfigurationFromSettings(null, false, false, out exportedTime);
            unknownBlocksFound = localUnknownBlockFound;
        }

        /// <summary>
        /// Loads the settings from passed in file into this <see cref="DeviceConfiguration"/> instance.
        /// </summary>
        public void LoadSettings(String fileName, bool editExisting, out DateTime? configurationTime, out bool unknownBlocksFound)
        {
            // Nothing is reset until the file has been opened, so a missing file leaves the
            // current configuration intact. InvalidConfigurationFileException passes through
            // unchanged, while any other exception is handed to RaiseFromException. Unknown blocks
            // are kept by block id unless the callback clears its save flag; a second unknown
            // block with the same id makes Dictionary.Add throw, which ends in the general catch.
            ClearValidationLog();
            unknownBlocksData.Clear();
            configurationTime = null;
            unknownBlocksFound = false;
            try
            {
                using (BinaryReader reader = CreateReader(fileName))
                {
                    InitConfiguration(true);
                    serializationHelper.LoadBlocks(reader, (header, data) => 
                        {
                            bool shouldSaveData = true;
                            ValidationCallback.ProcessUnknownBlock(header, data, ref shouldSaveData);
                            if (shouldSaveData)
                            {
                                unknownBlocksData.Add(header.blockId, data);
                            }
                        });
                    unknownBlocksFound = unknownBlocksData.Count > 0;
                    // When editExisting is false the serial read from the file name is reset to 0
                    // afterwards, while the configuration time parsed from the name is still
                    // returned.
                    UpdateConfigurationFromSettings(fileName, true, !editExisting, out configurationTime);
                }
            }
            catch (InvalidConfigurationFileException)
            {
                throw;
            }
            catch(Exception ex)
            {
                StrictDeviceConfigurationValidation.RaiseFromException(ex);
            }
        }

        /// <summary>
        /// Clears the log only if a callback already exists; it never creates one through the lazy
        /// getter.
        /// </summary>
        void ClearValidationLog()
        {
            this.HasFatalErrors = false;
            if (this.validationCallback != null)
            {
                this.validationCallback.ClearLog();
            }
        }

        /// <summary>
        /// Rebuilds derived state after blocks are loaded, in an order that matters. Product
        /// features and IO setups come from dSettings first. Power source and regional data precede
        /// the electricity and pump information, which is derived from Volucalc, pump curves,
        /// Modbus and the IO functions. Alarms and the Modbus notification come last.
        /// </summary>
        void UpdateConfigurationFromSettings(String fileName, bool initSerialFromFile, bool resetSerial, out DateTime? configurationTime)
        {
            // Assigned to the field directly, so SetSelectedProduct and its InitConfiguration are
            // not run over the freshly loaded data.
            selectedProduct = CreateProductFeaturesFromSettings();

            if (volucalcConfiguration == null && IsVolucalcConfigurationSupportedBySelectedProduct)
            {
                // Set on the field rather than the property, so no AlgorithmChanged subscription
                // is made; the HandleFlowAlgorithmChange call that follows informs the device IOs.
                volucalcConfiguration = new VolucalcConfiguration();
            }

            HandleFlowAlgorithmChange();

            if (initSerialFromFile)
            {
                // can raise validation exceptions
                this.Serial = GetSerialFromFile(fileName, dSettings.deviceName, this.SelectedProduct, out configurationTime);
            }
            else
            {
                configurationTime = null;
            }
            if (resetSerial)
            {
                this.Serial = 0;
            }

            // The power source is read from the loaded general flags; battery configuration is
            // treated as backup only for ExternalBattery or ACWithBatteryBackup.
            selectedProduct.InitializePowerSource(dSettings.flags);

            this.RegionalConfiguration.LoadFromSettings(ref dSettings.regionalData, StringsManager);
            bool isBatteryBackup = false;
            if (selectedProduct.SelectedPowerSource != null)
            {
                PowerSources powerSource = selectedProduct.SelectedPowerSource.Value;
                if (powerSource == PowerSources.ExternalBattery || powerSource == PowerSources.ACWithBatteryBackup)
                {
                    isBatteryBackup = true;
                }
            }
            ExternalBatteryConfiguration.LoadFromSettings(dSettings.version, isBatteryBackup, ref dSettings.externalBatteryData);

            // Starts from the product defaults. The pump count comes from pump curves, then from
            // Volucalc when TotalPumps is set, so the Volucalc value wins when both exist.
            ElectricityAndPumpInfo info = selectedProduct.DefaultElectricityAndPumpInfo;
            if (this.PumpCurvesSetup != null)
            {
                info.Pumps = this.PumpCurvesSetup.PumpCount;
            }
            if (this.VolucalcConfiguration != null)
            {
                info.Phases = this.VolucalcConfiguration.PhaseCount;
                if (this.VolucalcConfiguration.IsTotalPumpsSet)
                {
                    info.Pumps = this.VolucalcConfiguration.TotalPumps;
                }
                // The default equation is overridden only when the loaded main algorithm already
                // equals the product default algorithm.
                bool overrideEquation = this.VolucalcConfiguration.MainAlgorithm == selectedProduct.DefaultFlowAlgorithm;
                this.VolucalcConfiguration.SetDefaultAlgorithm(selectedProduct.DefaultFlowAlgorithm, overrideEquation);
            }
            info.WattNodeMeasures = this.ModbusConfiguration.PowerMeasureMode;

            UpdateElectricityAndPumpInfoFromDeviceIOs(ref info);//It should be after a call to VolucalcConfiguration.SetDefaultAlgorithm per UC2125

            // Pushed into the product after the IO scan, then mirrored into the Modbus pump count.
            selectedProduct.SetElectricityAndPumpInfo(info, true);

            this.ModbusConfiguration.PumpCount = info.Pumps;

            UpdateLastReversedLevelSensor();

            UpdateLoadedAlarms();

            //reset this because settings should not be lost and if this was unserializeed it means it was recent and the units should be updated
            UpdateUnitsOnSave = null;
            // Runs after the Modbus pump count is updated, so device IOs see the final Modbus
            // configuration.
            HandleModbusConfigurationChange();
        }
        /// <summary>
        /// Updates the alarms that where lodad or created by the old block configuration to what is expected for the current <see cref="ProductId"/>.
        /// </summary>
        private void UpdateLoadedAlarms()
        {
            // Needs a selected product: the product accepts the visitor, and the visitor then
            // updates the loaded alarms for it.
            PostLoadAlarmsVisitor visitor = new PostLoadAlarmsVisitor(this);
            this.selectedProduct.Accept(visitor);
            visitor.UpdateAlarms(this.AlarmsConfiguration);
        }
        #region File Operations
        /// <summary>
        /// Saves a config file to the specified file path.
        /// </summary>
        /// <param name="fileName">The path to the file to save.</param>
        public void SaveSettings(String fileName, bool allowsUnknownBlocks = false)
        {
            // Unless unknown blocks are allowed, they are removed from this instance for good, not
            // just left out of this file.
            if (!allowsUnknownBlocks)
            {
                this.ClearUnknownBlocksData();
            }

            // A null flag counts as true, so units are refreshed from the unit manager unless
            // UpdateUnitsOnSave was explicitly set to false.
            if (UpdateUnitsOnSave ?? true)
            {
                UnitManager.UpdateFromSettings();
                dSettings.units.UpdateUnitsFrom(UnitManager);
            }
            UpdateDeviceSettingsForSave();

            // FileMode.Create truncates an existing file, and the writer is opened only after
            // dSettings has been updated.
            using (BinaryWriter writer = CreateWriter(fileName))
            {
                serializationHelper.SaveBlocks(writer, unknownBlocksData.Values);
            } 
        }

        /// <summary>
        /// Products that do not use serials are saved with serial 1; through the Serial setter, a
        /// device named after its old serial, e.g. 000000, is renamed 000001.
        /// </summary>
        private void UpdateDeviceSettingsForSave()
        {
            if (!selectedProduct.UseSerial)
            {
                Serial = 1;
            }
            dSettings.version = CurrentDeviceSettingStructVersion;
            // Block size and version are recomputed from the marshalled structure so the header
            // always matches the current layout.
            dSettings.header.usedBlockSize = (UInt16)Marshal.SizeOf(dSettings);
            var size = Marshal.SizeOf(typeof(InputOutput_Setup));
            // The IO setup buffer is replaced with zeroed bytes for 14 setups before the product
            // writes its IO setups and reports whether a digital overflow is configured.
            dSettings.ioSettingsData = new Byte[size * ConfigSensorCount];
            bool digitalOverflow;
            SelectedProduct.UpdateDeviceSettingsForSave(ref dSettings, out digitalOverflow);
            dSettings.openChannelFlowSettings.DigitalOverflow = digitalOverflow;
            bool supportsOpenChannelFlow = SelectedProduct.SupportFeatures(DeviceFeatures.OpenChannelFlow);
            // Open-channel settings are adjusted according to whether the product supports
            // open-channel flow.
            dSettings.openChannelFlowSettings.AdjustForSave(supportsOpenChannelFlow);
            this.RegionalConfiguration.UpdateSettings(ref dSettings.regionalData, this.StringsManager);
            this.ExternalBatteryConfiguration.UpdateSettings(ref dSettings.externalBatteryData);
        }

        /// <summary>
        /// If creating the reader fails, the file stream is disposed before rethrowing; on success
        /// the returned reader owns the stream and closes it when disposed.
        /// </summary>
        static BinaryReader CreateReader(String fileName)
        {
            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                return new BinaryReader(stream);
            }
            catch
            {
                stream.Dispose();
                throw;
            }
        }

        static BinaryWriter CreateWriter(String fileName)
        {
            // FileMode.Create replaces any existing file; the stream is disposed if the writer
            // cannot be created.
            FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            try
            {
                return new BinaryWriter(stream);
            }
            catch
            {
                stream.Dispose();
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Clearing selectedProduct first makes the old id read as None, so SetSelectedProduct
        /// treats the same product as new. When no product was selected, only the validation log
        /// and unknown blocks are cleared.
        /// </summary>
        public void ResetSettings()
        {
            ClearValidationLog();
            ProductId selectedProductId = selectedProduct != null ? selectedProduct.ProductId : ProductId.None;
            selectedProduct = null;
            SetSelectedProduct(selectedProductId, forceDefaults: true);//because we need to retap all default settings good and proper
        }

        #region Product Features
        public AbstractDevicesFeatures SelectedProduct { get { return selectedProduct; } }

        AbstractDevicesFeatures selectedProduct;

        public ProductId ProductId
        {
            get
            {
                if (selectedProduct == null)
                {
                    return ProductId.None;
                }
                return selectedProduct.ProductId;
            }
        }

        /// <summary>
        /// Unknown blocks are cleared on every call, even when the product does not change.
        /// Choosing None only drops the product and leaves the settings untouched.
        /// </summary>
        public void SetSelectedProduct(ProductId newProductId, bool forceDefaults)
        {
            ProductId oldProductId = ProductId;

            unknownBlocksData.Clear();

            if (forceDefaults || newProductId != oldProductId)
            {
                if (newProductId == ProductId.None)
                {
                    selectedProduct = null;
                }
                else
                {
                    // The product is assigned before InitConfiguration, which reads it for the
                    // product id, overflow defaults and Volucalc setup. InitConfiguration then
                    // sets Serial to 0, which also resets the new product's serial.
                    selectedProduct = ProductsFeaturesList.CreateByProductId(newProductId);
                    selectedProduct.Serial = Serial;
                    InitConfiguration(forceDefaults);
                    HandleFlowAlgorithmChange();
                    HandleModbusConfigurationChange();
                }
            }
        }

        /// <summary>
        /// Builds the product features from the product id stored in the loaded settings. It
        /// unmarshals each of the 14 InputOutput_Setup records from ioSettingsData by index and
        /// passes each one to the product's device IO at the same index. The product must expose at
        /// least 14 device IOs.
        /// </summary>
        private AbstractDevicesFeatures CreateProductFeaturesFromSettings()
        {
            AbstractDevicesFeatures product = ProductsFeaturesList.CreateByProductId(dSettings.productID);

            int size = Marshal.SizeOf(typeof(InputOutput_Setup));
            // setup ioconfigs
            var devIOs = product.AllDeviceIOs;
            for (int index = 0; index < ConfigSensorCount; ++index)
            {
                //copy io setup data
                InputOutput_Setup ioSetup = SerializationHelper.RawUnserializeAtIndex<InputOutput_Setup>(dSettings.ioSettingsData, index);
                devIOs[index].SetData(this, index, product.ProductId, ioSetup);
            }
            return product;
        }



        #endregion

        #region Flow Algorithm Handling
        void volucalcConfiguration_AlgorithmChanged(object sender, EventArgs e)
        {
            //it can be null in one circumstance : when this method is called while selecting a new SelectedProduct, in which case it is filtered inside HandleFlowAlgorithmChange.
            if (SelectedProduct != null)
            {
                HandleFlowAlgorithmChange(volucalcConfiguration.MainAlgorithm);
            }
        }

        private void HandleFlowAlgorithmChange()
        {
            // The getter returns null for unsupported products, so SelectedProduct is read only
            // when a Volucalc configuration exists. Products with current or voltage inputs but
            // without lift-station flow report None.
            bool usedForFlow = this.VolucalcConfiguration != null && SelectedProduct.SupportFeatures(DeviceFeatures.LiftStationFlow);
            HandleFlowAlgorithmChange(usedForFlow ? this.VolucalcConfiguration.MainAlgorithm : FlowAlgorithm.None);
        }

        private void HandleFlowAlgorithmChange(FlowAlgorithm newAlgorithm)
        {
            // No product means no device IOs to notify, so nothing happens.
            if (SelectedProduct != null)
            {
                foreach (AbstractDeviceIO devIO in SelectedProduct.ActualDeviceIOs)
                {
                    devIO.HandleFlowAlgorithmChange(newAlgorithm);
                }
            }
        }
        #endregion

        #region Modbus Configuration Handling

        private void HandleModbusConfigurationChange()
        {
            // Each actual device IO receives the current ModbusConfiguration instance; without a
            // product nothing happens.
            if (SelectedProduct != null)
            {
                foreach (AbstractDeviceIO devIO in SelectedProduct.ActualDeviceIOs)
                {
                    devIO.HandleModbusConfigurationChange(this.ModbusConfiguration);
                }
            }
        }
        #endregion

        #region generate data stream to disk
        private byte[] SerializeGeneralSettings()
        {
            // The whole structure is marshalled as one block, including the 14 IO setups in
            // ioSettingsData.
            return SerializationHelper.RawSerialize(dSettings);
        }
        #endregion

        #region Initialization

        private void UpdateLastReversedLevelSensor()
        {
            // Only the first IO whose function is Level counts; the value stays null when no IO
            // measures level.
            LastReversedLevelSensor = null;
            foreach (AbstractDeviceIO devIO in this.SelectedProduct.ActualDeviceIOs)
            {
                if (devIO.CurrentFunctionCode == FunctionCode.Level)
                {
                    this.LastReversedLevelSensor = devIO.CurrentFunction.CurrentSensor.IsReverseDirection;
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the electricity and pump info based on actual settings read from the IO functions .
        /// </summary>
        /// <param name="info"></param>
        private void UpdateElectricityAndPumpInfoFromDeviceIOs(ref ElectricityAndPumpInfo info)
        {

            // Counts speed-controlled IOs as variable-speed pumps and builds, per pump, a bitmask
            // of the phases whose current is measured. It then decides whether the measures are
            // complete and whether currents are read per pump, globally or not at all. Mask index
            // 0 collects functions without a pump id, and indexes 1 to 4 are pumps.
            int variablePumps = 0;

            // measure mask, order master + 4 pumps
            var measureMaks = new uint[5];
            //pump and phase bitmask each pump current function is measuring
            var funcId2MeasureInfo = new Dictionary<FunctionCode, Tuple<int, uint>>();

            //create funcId -> (pumpId, phaseMask) helper dictionary
            foreach (var func in IOFunctionsList.All)
            {
                // Only pump-current functions are mapped; a missing pump id maps to slot 0, and
                // PhaseId 1, 2 or 3 maps to bit 1, 2 or 4.
                if (func.Group == FunctionGroup.PumpCurrent)
                {
                    int pumpId = func.PumpId.GetValueOrDefault();
                    uint phaseMask;
                    if (func.PhaseId != null)
                    {
                        phaseMask = (uint)(1 << (func.PhaseId.Value - 1));
                    }
                    else
                    {
                        //this is for WattNode ( wattnode does not specify what phase each independent function serves )
                        phaseMask = DeviceConfiguration.phaseCodeWhenWattNodeMaster;
                    }
                    funcId2MeasureInfo.Add(func.Code, Tuple.Create(pumpId, phaseMask));
                }
            }

            foreach (var devIO in SelectedProduct.ActualDeviceIOs)
            {
                //calculate the power measure availability
                var devIOFunc = devIO.CurrentFunction.Function;

                var funcGroup = devIOFunc.Group;
                switch (funcGroup)
                {
                    //calculate variable or fixed function count
                    case FunctionGroup.RotationSpeed:
                        ++variablePumps;
                        break;

                    //calculante the phase availability per pump
                    case FunctionGroup.PumpCurrent:
                        Tuple<int, uint> pumpAndPhase;
                        // A pump-current function absent from the lookup is reported as an unknown
                        // value in the Device_Settings block.
                        if(funcId2MeasureInfo.TryGetValue(devIO.CurrentFunction.Function.Code, out pumpAndPhase))
                        {
                            measureMaks[pumpAndPhase.Item1] |= pumpAndPhase.Item2;
                        }
                        else
                        {
                            throw new InvalidConfigurationFileException(BLOCK_ID.Device_Settings, InvalidConfigurationFileException.ErrorCode.UnknownValue, null);
                        }
                        break;
                }
            }

            // Example: with 2 pumps and 2 speed IOs the count becomes int.MaxValue, marking every
            // pump as variable.
            if (variablePumps >= info.Pumps)
            {
                // means all are variable and we are done here
                variablePumps = int.MaxValue;
            }

            info.VariableSpeedPumps = variablePumps;

            //calculate anx acheck phase availability
            uint maskForAllPhases = (uint)((1 << info.Phases) - 1);
            bool isCommonPhaseMaskSet    = measureMaks[0] == maskForAllPhases;
            bool isCommonPhaseMaskFilled = measureMaks[0] != 0;

            bool isVarialblePumpsCompleteInfo = true;
            bool isVarialblePumpsMaskFilled = true;
            // Each variable pump must have all phase bits to be complete; the scan stops at the
            // first pump with no measure at all, since its state decides the mode.
            for (int i = 1; i <= info.ActualVariableSpeedPumps; ++i)
            {
                if (measureMaks[i] != maskForAllPhases)
                {
                    isVarialblePumpsCompleteInfo = false;
                }
                if (measureMaks[i] == 0)
                {
                    isVarialblePumpsMaskFilled = false;
                    break;
                }
            }

            bool isFixedPumpsCompleteInfo = true;
            // Fixed-speed pumps follow the variable ones in slot order and must each have every
            // phase bit.
            for (int i = info.ActualVariableSpeedPumps + 1; i <= info.Pumps; ++i)
            {
                if (measureMaks[i] != maskForAllPhases)
                {
                    isFixedPumpsCompleteInfo = false;
                }
            }

            // Completeness requires at least one pump, so a configuration with no pumps is never
            // complete.
            bool isComplete = info.Pumps > 0;
            if (info.ActualFixedSpeedPumps > 0)
            {
                if (!isFixedPumpsCompleteInfo)
                {
                    isComplete = false;
                }
            }

            // Example with 3 phases, 2 pumps and 1 variable pump: if pump 1 has no current IO but
            // slot 0 holds all three phases, the mode becomes Global. It stays complete only if
            // pump 2 also measures all three phases.
            PumpMeasureMode mode = PumpMeasureMode.PerPump;
            if (info.ActualVariableSpeedPumps > 0)
            {
                if (isVarialblePumpsMaskFilled)
                {
                    if (!isVarialblePumpsCompleteInfo)
                    {
                        isComplete = false;
                    }
                }
                else
                {
                    if (isCommonPhaseMaskFilled)
                    {
                        mode = PumpMeasureMode.Global;
                        //if no pump speed is being measured, then global is not going to work
                        if (!isCommonPhaseMaskSet)
                        {
                            isComplete = false;
                        }
                    }
                    else
                    {
                        //override pump mode to show that nothing is being configured at all
                        mode = PumpMeasureMode.None;
                    }
                }
            }
            info.AllPhases = isComplete;
            info.VariableSpeedPumpsCurrent = mode;
        }

        /// <summary>
        /// Resets the name, serial, general settings and the alarm, Modbus, fixed IP and string
        /// configurations, and sets UpdateUnitsOnSave to true. With forceDefaults it also recreates
        /// regional and battery configuration and drops the lookup table. Otherwise those are kept
        /// and only the overflow type is reset to the product default. PumpCurvesSetup and
        /// TechnicianOptions are not touched here.
        /// </summary>
        private void InitConfiguration(bool forceDefaults)
        {
            // Setting the name to null stores an empty name; the Serial reset that follows may set
            // it to 000000, but InitGeneralDeviceSettings clears the name again afterwards.
            this.DeviceName = null;
            this.Serial = 0;
            InitDeviceSettings(forceDefaults);
            AlarmsConfiguration = new AlarmsConfiguration();
            this.OldAlarm = null;
            // Goes through the property, so device IOs of the current product are notified of the
            // new instance.
            ModbusConfiguration = new ModbusConfiguration();
            FixedIPConfiguration = new FixedIPConfiguration();
            StringsManager = new StringsManager();
            UpdateUnitsOnSave = true;
            if (forceDefaults)
            {
                this.RegionalConfiguration = new RegionalConfiguration();
                dSettings.openChannelFlowSettings.Reset();
                LastReversedLevelSensor = null;
                ExternalBatteryConfiguration = new ExternalBatteryConfiguration();
                this.FlowLookUpData = null;
            }
            else
            {
                // Overflow type defaults apply only when a product is selected and supports
                // overflow.
                if (this.SelectedProduct != null && this.SelectedProduct.SupportOverflow)
                {
                    dSettings.openChannelFlowSettings.flowType = this.SelectedProduct.DefaultOverflowType;
                }
            }
        }

        public void UpdateOptionsFromSettings()
        {
            // Refreshes only the unit manager; dSettings.units is not changed here.
            unitManager.UpdateFromSettings();
        }

        /// <summary>
        /// General settings come first so version, header and product id are set before the
        /// sub-structures; Volucalc comes last because it depends on the selected product.
        /// </summary>
        private void InitDeviceSettings(bool forceDefaults)
        {
            InitGeneralDeviceSettings();
            InitUserOptions(ref dSettings.userOptions);
            InitUnits();
            InitEthernetOptions(ref dSettings.ethernetOptions);
            InitOpenChannelFlowSettings(ref dSettings.openChannelFlowSettings);
            InitIOSetup();
            InitVolucalcConfiguration(forceDefaults);
        }

        private void InitUserOptions(ref UserOptions userOptions)
        {
            userOptions.backlightOff = 10;
            userOptions.backlightPercent = 20;
            userOptions.LCDOff = 30;
            userOptions.Password = null;
        }

        private void InitUnits()
        {
            // Units start from a new structure and are then filled from the refreshed unit
            // manager.
            dSettings.units = new UNITS();
            unitManager.UpdateFromSettings();
            dSettings.units.UpdateUnitsFrom(unitManager);
        }

        private void InitEthernetOptions(ref EthernetOptions ethernetOptions)
        {
            // By default both MileTec basic events and data and config files are enabled, each
            // with no delay.
            ethernetOptions.flags = EthernetOptionsFlags.MileTecBasicEvents | EthernetOptionsFlags.DataAndConfigFiles;
            ethernetOptions.delayMileTecInSeconds = 0;
            ethernetOptions.delayDataAndConfigInSeconds = 0;
        }

        private void InitOpenChannelFlowSettings(ref OpenChannelFlowSettings openChannelFlowSettings)
        {
            openChannelFlowSettings.Reset();
            // Level sensor direction is unknown until settings are loaded again.
            this.LastReversedLevelSensor = null;
        }

        private void InitRegionalSettings(ref RegionalConfiguration regionalInfo)
        {
        }

        private void InitGeneralDeviceSettings()
        {
            dSettings.header.blockId = BLOCK_ID.Device_Settings;
            // Block size comes from the marshalled size of the structure, and the product id from
            // the selected product, or None.
            dSettings.header.usedBlockSize = (UInt16)Marshal.SizeOf(dSettings);
            dSettings.version = CurrentDeviceSettingStructVersion;
            dSettings.productID = selectedProduct != null ? selectedProduct.ProductId : ProductId.None;
            dSettings.deviceName = String.Empty;
            // Clearing the cache makes DeviceName read back as empty after initialization,
            // whatever name the Serial setter wrote just before.
            this.deviceName = null;
            dSettings.flags = GeneralFlags.None;
            // Default reporting interval of 300 seconds.
            dSettings.minEventDurationInReports = defaultMinimumReportEventDurationInSenconds;
        }

        private void InitIOSetup()
        {
            var size = Marshal.SizeOf(typeof(InputOutput_Setup));
            // Zeroed buffer sized for 14 InputOutput_Setup records laid out back to back.
            dSettings.ioSettingsData = new Byte[size * ConfigSensorCount];
        }

        private void InitVolucalcConfiguration(bool forceDefaults)
        {
            // Without a product, only a forced reset drops the Volucalc configuration.
            if (SelectedProduct == null)
            {
                if (forceDefaults)
                {
                    this.VolucalcConfiguration = null;
                }
                return;
            }

            if (IsVolucalcConfigurationSupportedBySelectedProduct)
            {
                bool overrideAlgorithm = false;

                // A new configuration is created when forced or missing, and its algorithm is
                // overridden. For lift-station products an existing configuration is overridden
                // only if the product does not support its main algorithm. For products with only
                // current or voltage inputs it is kept as is.
                if (forceDefaults || this.VolucalcConfiguration == null)
                {
                    this.VolucalcConfiguration = new VolucalcConfiguration();
                    overrideAlgorithm = true;
                }
                else if (SelectedProduct.SupportFeatures(DeviceFeatures.LiftStationFlow))
                {
                    FlowAlgorithm algorithm = this.VolucalcConfiguration.MainAlgorithm;
                    overrideAlgorithm = !SelectedProduct.IsFlowAlgorithmSupported(algorithm);
                }

                this.VolucalcConfiguration.SetDefaultAlgorithm(SelectedProduct.DefaultFlowAlgorithm, overrideAlgorithm);
            }
            else if (forceDefaults)
            {
                // Without forceDefaults the field is kept for an unsupported product, and the
                // getter simply hides it.
                this.VolucalcConfiguration = null;
            }
        }

        /// <summary>
        /// Gets the value indicating that the <see cref="SelectedProduct"/> supports Volucalc algorithms.
        /// </summary>
        private bool IsVolucalcConfigurationSupportedBySelectedProduct 
        { 
            get 
            {
                // True when a product is selected that supports either lift-station flow or
                // current or voltage inputs.
                return this.SelectedProduct != null && (this.SelectedProduct.SupportFeatures(DeviceFeatures.LiftStationFlow) ||
                        this.SelectedProduct.SupportFeatures(DeviceFeatures.CurrentOrVoltageInputs));
            } 
        }

        private void UnserializeGeneralSettings(ConfigurationBlockHeader header, byte[] data)
        {
            // Blocks shorter than the current structure are copied into a zeroed buffer of full
            // size and patched by their exact length. Each recognised length also runs the later
            // patches, by way of wasFixed. A length that matches none is reported through
            // PreProcessInvalidDataLength, and the short data is unmarshalled as it is.
            int structSize = Marshal.SizeOf(typeof(Device_Settings));
            //check if we are dealing with older structs ofthe general settings.
            //the configuration can be an old one
            bool adjustOrder = false;
            if (data.Length < structSize)
            {
                //create a new array with the expected size and copy the old one.
                //we are safe because we do this in the few cases of blocks */we know*/ are the oldest ones.
                bool wasFixed = false;
                byte[] newData = new byte[structSize];
                System.Array.Copy(data, newData, data.Length);

                int oldProductVersionSize = 432;
                if (data.Length == oldProductVersionSize)
                {
                    wasFixed = true;
                }
                int oldMinutesToDailyOffsetSize = 440;
                // Block lengths 432 and 440 get the serialized default battery settings written
                // from offset 440.
                if (wasFixed || data.Length == oldMinutesToDailyOffsetSize)
                {
                    wasFixed = true;
                    ExternalBatteryConfiguration oldDefaults = new ExternalBatteryConfiguration();
                    ExternalBatteryConfiguration.Data batteryDefaults = new ExternalBatteryConfiguration.Data();
                    oldDefaults.UpdateSettings(ref batteryDefaults);
                    var serializedOldDefaults = SerializationHelper.RawSerialize(batteryDefaults);
                    System.Array.Copy(serializedOldDefaults, 0, newData, oldMinutesToDailyOffsetSize, serializedOldDefaults.Length);
                }
                oldProductVersionSize = 466;
                if (data.Length == oldProductVersionSize)
                {
                    wasFixed = true;
                }
                int oldReportSendIntervalSize = 468;
                // Every block handled so far, and blocks of length 468, get the 4-byte default
                // report duration of 300 written at offset 468.
                if (wasFixed || data.Length == oldReportSendIntervalSize)
                {
                    wasFixed = true;
                    var defaultValue = BitConverter.GetBytes(defaultMinimumReportEventDurationInSenconds);
                    System.Array.Copy(defaultValue, 0, newData, oldReportSendIntervalSize, defaultValue.Length);
                }
                oldProductVersionSize = 470;
                // For a 470-byte block the last 4 bytes move from offset 466 to 468, and bytes 466
                // and 467 are zeroed.
                if (data.Length == oldProductVersionSize)
                {
                    wasFixed = true;
                    int size = 4;
                    int old = oldProductVersionSize - size;
                    int @new = old + 2;
                    System.Array.Copy(newData, old, newData, @new, size);
                    System.Array.Clear(newData, old, @new - old);
                }
                oldProductVersionSize = 472;
                if (data.Length == oldProductVersionSize)
                {
                    wasFixed = true;
                }
                // Every block handled by the length checks above also has its IO setups and
                // display data reordered; the 630-byte case below only has its last 4 bytes
                // shifted by 2.
                if (wasFixed)
                {
                    adjustOrder = true;
                }
                else
                {
                    oldProductVersionSize = 630;
                    if (data.Length == oldProductVersionSize)
                    {
                        wasFixed = true;
                        int size = 4;
                        int old = oldProductVersionSize - size;
                        int @new = old + 2;
                        System.Array.Copy(newData, old, newData, @new, size);
                        System.Array.Clear(newData, old, @new - old);
                    }
                }
                if (wasFixed)
                {
                    data = newData;
                }
                else
                {
                    ValidationCallback.PreProcessInvalidDataLength(header.blockId, data.Length);
                }
            }

            if(adjustOrder)
            {
                UpdateIOSettingsDataOrder(data);
            }
            dSettings = SerializationHelper.RawUnserialize<Device_Settings>(data);
            // Applied after unmarshalling, so it inspects the version actually stored in the file.
            if (dSettings.version == versionWithReversedSensorOptionInFlowSettings && dSettings.openChannelFlowSettings.dummy1 != 0)
            {
                ValidationCallback.PreProcessInvalidDataValue(BLOCK_ID.Device_Settings, 98);
                dSettings.openChannelFlowSettings.dummy1 = 0;
            }
        }

        /// <summary>
        /// Works on the raw bytes before unmarshalling. The bytes from pressureOverrideValue to the
        /// end of minEventDurationInReports are copied from their old position, 160 bytes earlier,
        /// to their current offset, and the old position is zeroed. Then 32-byte IO setup records
        /// inside ioSettingsData are moved.
        /// </summary>
        private void UpdateIOSettingsDataOrder(byte[] data)
        {
            // locate device_setting offset ioSettingsData
            int startOffset = UtilityFunctions.OffsetOf<Device_Settings, byte[]>(dSettings, x => x.ioSettingsData);
            // calculate offsets and sizes
            int newPressureLocalOffset = UtilityFunctions.OffsetOf<Device_Settings, Single>(dSettings, x => x.pressureOverrideValue);
            int iODataPointsSettingsEndOffset = 160;
            const int ioSetupSize = 32;
            var originalDistanceFromIOSettingsData = newPressureLocalOffset - iODataPointsSettingsEndOffset;
            var inputOutputsConfigDataSize = UtilityFunctions.OffsetOf<Device_Settings, uint>(dSettings, x => x.minEventDurationInReports) + Marshal.SizeOf(dSettings.minEventDurationInReports) - iODataPointsSettingsEndOffset - originalDistanceFromIOSettingsData;
            Array.Copy(data, originalDistanceFromIOSettingsData, data, newPressureLocalOffset, inputOutputsConfigDataSize);
            //reset old pressures and defaults display settings
            System.Array.Clear(data, originalDistanceFromIOSettingsData, inputOutputsConfigDataSize);
            //swap the IO settings order
            List<Tuple<int, int?>> swapIoSettings = new List<Tuple<int, int?>>{ 
                            new Tuple<int,int?>(13, 8),//top
                            new Tuple<int,int?>(11, 7), //middle
                            new Tuple<int,int?>(8, null),//bottom
                            new Tuple<int,int?>(7, null)}; //old default
            // Order matters: setup 8 goes to slot 13 and setup 7 to slot 11 before slots 8 and 7
            // are cleared.
            foreach (var tuple in swapIoSettings)
            {
                var oldIndex = tuple.Item2;
                var newIndex = tuple.Item1;
                var newIOindex = startOffset + newIndex * ioSetupSize;
                if(oldIndex != null)
                {
                    var oldIOindex = startOffset + oldIndex.Value * ioSetupSize;
                    Array.Copy(data, oldIOindex, data, newIOindex, ioSetupSize);
                    continue;
                }
                Array.Clear(data, newIOindex, ioSetupSize);
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Tries to extract teh serial number from a file name.
        /// </summary>
        /// <param name="fileName">The file full path passed in.</param>
        /// <returns>
        /// If a proper serial number is parsed returns it, otherwise 0.
        /// </returns>
        private static int GetSerialFromFile(String fileName, String deviceName, AbstractDevicesFeatures features, out DateTime? configTime)
        {
            // A file name that does not start with the product prefix (ignoring case) falls back
            // to the device name. Otherwise the rest of the name is parsed as an integer, then
            // tried as an exported-file name, and last as leading digits. Example with prefix P:
            // P000123 gives 123 and P000123x gives 123. P followed by twelve digits overflows
            // every parser and gives 0.
            configTime = null;
            var fileNameOnly = Path.GetFileNameWithoutExtension(fileName);
            var initials = features.SerialPrefix;
            int serial = 0;
            if (!fileNameOnly.StartsWith(initials, StringComparison.InvariantCultureIgnoreCase))
            {
                // device configuration name does not match the expected device type
                TryParseSerialFromDeviceName(deviceName, initials, out serial);
                return serial;
            }

            var serialTxt = fileNameOnly.Substring(initials.Length);
            if (!int.TryParse(serialTxt, out serial) && 
                !TryParseExportedConfigurationFileName(fileNameOnly, out serial, out configTime))
            {
                TryParseSerialFromInitialDidigts(serialTxt, out serial);
            }

            return serial;
        }

        private static int FindFirstNonDigitCharacter(String text)
        {
            // Returns -1 for an empty or all-digit string, which makes
            // TryParseSerialFromInitialDidigts fail.
            for (int i = 0; i < text.Length; ++i)
            {
                if (!Char.IsDigit(text[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        private static bool TryParseExportedConfigurationFileName(string fileNameOnly, out int serial, out DateTime? configTime)
        {
            bool result = false;
            serial = 0;
            configTime = null;

            // The name must be two ASCII letters, 6 to 9 digits, a dash between spaces, then a
            // date-time stamp with an optional trailing z. An optional dash between spaces may
            // follow with a number from 2 to 99. The letters are not compared with the product
            // prefix.
            var regex = new Regex(@"^(?'initial'[A-Za-z]{2}?)(?'serial'[0-9]{6,9}?)\s\-\s(?'datetime'\d{4}\-\d{2}\-\d{2}\s\d{6}z?)(\s\-\s([2-9]|[1-9][0-9]))?$");
            var match = regex.Match(fileNameOnly);
            int parsedSerial;
            // A name that does not match leaves the group empty, so the parse fails and the method
            // returns false.
            if (int.TryParse(match.Groups["serial"].Value, out parsedSerial))
            {
                string parsedDate = match.Groups["datetime"].Value;
                DateTime dateTime;
                // The stamp is read with or without the trailing z and treated as UTC, so the
                // result carries UTC kind.
                if (!String.IsNullOrEmpty(parsedDate) && DateTime.TryParseExact(parsedDate, new[] { @"yyyy-MM-dd HHmmss\z", "yyyy-MM-dd HHmmss" }, null, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dateTime))
                {
                    serial = parsedSerial;
                    configTime = dateTime;
                    result = true;
                }
            }

            return result;
        }

        private static bool TryParseSerialFromInitialDidigts(string serialText, out int serial)
        {
            // Only a digit run followed by another character counts: 001234ab gives 1234, while an
            // all-digit string or one starting with a non-digit gives false and 0.
            int firstNonDigitCharIndex = FindFirstNonDigitCharacter(serialText);
            if (firstNonDigitCharIndex >= 0 && int.TryParse(serialText.Substring(0, firstNonDigitCharIndex), out serial))
            {
                return true;
            }
            serial = 0;
            return false;
        }

        private static bool TryParseSerialFromDeviceName(string deviceName, string prefix, out int serial)
        {
            // A name starting with the prefix, compared with case, is parsed after the prefix; any
            // other name is parsed whole.
            if (deviceName.StartsWith(prefix))
            {
                return int.TryParse(deviceName.Substring(prefix.Length), out serial);
            }
            return int.TryParse(deviceName, out serial);
        }
        #endregion

    }
}
