/*
 * Builds a fixed catalog of sensor descriptions keyed by sensor code, plus a map from each
 * function group to the code of its default sensor. The static constructor runs this once. Each
 * Add…Sensors helper builds the function-group set for one family, registers that family's sensors
 * through one of the two AddSensor overloads, and records the family default with
 * SetDefaultSensor. The narrow AddSensor overload wraps a single IO type and a single measure type
 * into sets and forwards to the wide overload. The wide overload fills in a missing measure set or
 * name and stores the entry. After construction, the public members only read the two
 * dictionaries.
 */
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using System;
using System.Collections.Generic;
using System.Text;

namespace BriraRa.Project.Sensors
{
    /// <summary>
    /// Every member is static. The first use of any member runs the field initializers and then the
    /// static constructor, so the catalog is complete before any lookup.
    /// </summary>
    public class SensorsList
    {
        /// <summary>
        /// IO types that a configurable analog input may use. Several custom input sensors share
        /// this one set through the wide AddSensor overload.
        /// </summary>
        private static SortedSet<HardwareIOType> analogInputTypes = new SortedSet<HardwareIOType>()
        {
            HardwareIOType.Input_4_20mA,
            HardwareIOType.Input_5V,
            HardwareIOType.Input_10V,
            HardwareIOType.Input_24V
        };

        private static SortedSet<HardwareIOType> analogOutputTypes = new SortedSet<HardwareIOType>()
        {
            HardwareIOType.Output_4_20mA
        };

        /// <summary>
        /// Written only through SetDefaultSensor. A group with no entry here has no default sensor.
        /// </summary>
        private static Dictionary<FunctionGroup, SensorCode> defaultSensors = new Dictionary<FunctionGroup, SensorCode>();

        /// <summary>
        /// Supported measure types handed to the generic custom sensors, so one channel can report
        /// any of them.
        /// </summary>
        private static SortedSet<MeasureType> genericAnalogMeasureTypes = new SortedSet<MeasureType>()
        {
            MeasureType.Current,
            MeasureType.Flow,
            MeasureType.Length,
            MeasureType.None,
            MeasureType.Pressure,
            MeasureType.RotationSpeed,
            MeasureType.Voltage,
            MeasureType.Voltage
        };

        /// <summary>
        /// Supported measure types for the generic pulse input, passed by AddPulseSensors.
        /// </summary>
        private static SortedSet<MeasureType> genericPulseMeasureTypes = new SortedSet<MeasureType>()
        {
            MeasureType.None,
            MeasureType.Rain,
            MeasureType.Volume
        };

        /// <summary>
        /// Main catalog. Because AddSensor inserts with Add, registering the same code a second
        /// time throws.
        /// </summary>
        private static Dictionary<SensorCode, SensorInfo> sensors = new Dictionary<SensorCode, SensorInfo>();

        /// <summary>
        /// The field initializers above have already run, so the shared sets exist when the helpers
        /// use them. No two helpers set a default for the same group, so reordering these calls
        /// changes no default while that holds. Any exception thrown here, such as a duplicate
        /// code, makes every later access to the class throw TypeInitializationException.
        /// </summary>
        static SensorsList()
        {
            AddNullSensor();
            AddAnalogInputSensors();
            AddAnalogOutputSensors();
            AddCurrentSensors();
            AddDigitalInputSensors();
            AddExpansionPortSensors();
            AddExternalBatterySensors();
            AddLevelSensors();
            AddMeasuredFlowSensors();
            AddFlowOutputSensors();
            AddPowerOutputSensors();
            AddPowerSourceSensors();
            AddPulseSensors();
            AddPulseVolumeSensors();
            AddPulseOutputSensors();
            AddPressureSensors();
            AddRainSensors();
            AddRelayOutputSensors();
            AddRotationSpeedSensors();
            AddVoltageSensors();
        }

        public static IEnumerable<SensorInfo> All
        {
            get
            {
                // Returns the dictionary's live value collection, not a copy. Dictionary does not
                // specify the enumeration order, so callers must not rely on the order of
                // registration.
                return sensors.Values;
            }
        }

        public static SensorCode GetDefaultSensorCodeFor(FunctionGroup group)
        {
            SensorCode sensorCode;
            // TryGetValue leaves default(SensorCode) in the out variable when the group has no
            // entry. An unknown group therefore yields that value instead of throwing, unlike
            // GetDefaultSensorFor.
            defaultSensors.TryGetValue(group, out sensorCode);
            return sensorCode;
        }

        public static SensorInfo GetDefaultSensorFor(FunctionGroup group)
        {
            // The indexer throws KeyNotFoundException for a group without a default. Each default
            // set in this class names a code that was registered just before it, so the second
            // lookup succeeds for every group set here.
            return GetSensor(defaultSensors[group]);
        }

        public static SensorInfo GetSensor(SensorCode code)
        {
            // Throws KeyNotFoundException for a code that was never registered. Codes flagged
            // obsolete are still registered, so they still resolve.
            return sensors[code];
        }

        private static void AddAnalogInputSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.AnalogInputGeneric
            };
            // Placeholder range 0 to 1 with unit code 0. The shared generic measure set and the
            // analog input IO set are passed through the wide overload, with Input_4_20mA as the
            // default IO type and a configurable direction.
            AddSensor(
                SensorCode.AnalogInCustom, functionGroups, 0, 1, MeasureType.None, 0,
                true, genericAnalogMeasureTypes, analogInputTypes, HardwareIOType.Input_4_20mA,
                configurableDirection: true);
            SetDefaultSensor(FunctionGroup.AnalogInputGeneric, SensorCode.AnalogInCustom);
        }
        private static void AddAnalogOutputSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.AnalogOutputGeneric
            };
            // Same pattern as the custom analog input, but limited to the single output IO type in
            // analogOutputTypes.
            AddSensor(
                SensorCode.AnalogOutCustom, functionGroups, 0, 1, MeasureType.None, 0,
                true, genericAnalogMeasureTypes, analogOutputTypes, HardwareIOType.Output_4_20mA);
            SetDefaultSensor(FunctionGroup.AnalogOutputGeneric, SensorCode.AnalogOutCustom);
        }
        private static void AddCurrentSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.PumpCurrent
            };

            // Each fixed current transformer uses the narrow overload, so its measure set and IO
            // set hold one entry each. For example, Current_CT_15 gets the range 0 to 15 in
            // Current on Input_15A. The 150 and 300 versions both use Input_Alt.
            AddSensor(
                SensorCode.Current_CT_15, functionGroups, 0, 15, MeasureType.Current, 0,
                false, HardwareIOType.Input_15A);

            AddSensor(
                SensorCode.Current_CT_150, functionGroups, 0, 150, MeasureType.Current, 0,
                false, HardwareIOType.Input_Alt);

            AddSensor(
                SensorCode.Current_CT_300, functionGroups, 0, 300, MeasureType.Current, 0,
                false, HardwareIOType.Input_Alt);

            AddSensor(
                SensorCode.Current_CT_75, functionGroups, 0, 75, MeasureType.Current, 0,
                false, HardwareIOType.Input_75A);

            // The custom entry starts at 0 to 100 and is the group's default, not one of the fixed
            // transformers.
            AddSensor(
                SensorCode.CurrentCustom, functionGroups, 0, 100, MeasureType.Current, 0,
                true, HardwareIOType.Input_Alt);

            SetDefaultSensor(FunctionGroup.PumpCurrent, SensorCode.CurrentCustom);
        }

        private static void AddDigitalInputSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.DigitalInputGeneric
            };
            AddSensor(
                SensorCode.DigitalInput, functionGroups, 0, 1, MeasureType.None, 0,
                false, HardwareIOType.InputDigital);
            // Identical to DigitalInput except for reverseDirection, which is the only thing that
            // tells the two entries apart.
            AddSensor(
                SensorCode.DigitalInputReversed, functionGroups, 0, 1, MeasureType.None, 0,
                false, HardwareIOType.InputDigital,
                reverseDirection: true);
            SetDefaultSensor(FunctionGroup.DigitalInputGeneric, SensorCode.DigitalInput);
        }

        private static void AddExpansionPortSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.ExpansionPort
            };
            // The only expansion-port entry, so it is also that group's default.
            AddSensor(
                SensorCode.WattNodeModules, functionGroups, 0, 1, MeasureType.None, 0,
                false, HardwareIOType.ExpansionPort_RS485);
            SetDefaultSensor(FunctionGroup.ExpansionPort, SensorCode.WattNodeModules);
        }

        private static void AddExternalBatterySensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.AnalogBatteryStatus
            };
            // Fixed range 0 to 24 in Voltage on the 24 V input.
            AddSensor(
                SensorCode.ExternalBatteryVoltage, functionGroups, 0, 24, MeasureType.Voltage, 0,
                false, HardwareIOType.Input_24V);
            SetDefaultSensor(FunctionGroup.AnalogBatteryStatus, SensorCode.ExternalBatteryVoltage);
        }

        private static void AddFlowOutputSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.AnalogFlowOutput
            };
            AddSensor(
                SensorCode.AnalogFlowOutCustom, functionGroups, 0, 1, MeasureType.Flow, 0,
                true, HardwareIOType.Output_4_20mA);
            SetDefaultSensor(FunctionGroup.AnalogFlowOutput, SensorCode.AnalogFlowOutCustom);
        }

        private static void AddLevelSensors()
        {
            // Fixed level sensors get this shared set, so they also appear under
            // AnalogInputGeneric. The custom and auto-calibrate choices differ: the custom one
            // gets the Level-only set.
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.AnalogInputGeneric,
                FunctionGroup.Level
            };
            SortedSet<FunctionGroup> functionGroupsLevelOnly = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.Level
            };
            // Used only to compute the upper range of Level_0_20_ft from the figure 20.
            var liftyConverter = new LengthUnitConverter() { UserUnit = LengthUnit.Meters };

            // Obsolete sensors stay registered so that stored codes still resolve through
            // GetSensor.
            AddSensor(
                SensorCode.Level_0_10_m, functionGroups, 0, 10, MeasureType.Length, (byte)LengthUnit.Feet,
                false, HardwareIOType.Input_4_20mA,
                isObsolete: true);

            AddSensor(
                SensorCode.Level_0_20_ft, functionGroups, 0, liftyConverter.ConvertFrom(20), MeasureType.Length, (byte)LengthUnit.Meters,
                false, HardwareIOType.Input_4_20mA,
                isObsolete: true);

            // Passing null as the measure set makes the wide overload substitute a set holding
            // only Length. The IO type and field calibration are left configurable.
            AddSensor(
                SensorCode.LevelCustom, functionGroupsLevelOnly, 0, 1, MeasureType.Length, 0,
                true, null, analogInputTypes, HardwareIOType.Input_4_20mA,
                configurableDirection: true, configurableFieldCalibrate: true);

            // Reversed sensor with a non-zero lower bound: the range is 0.6 to 6 rather than
            // starting at 0.
            AddSensor(
                SensorCode.Level_PepperlAndFusch_2_m, functionGroups, 0.6, 6, MeasureType.Length, (byte)LengthUnit.Feet,
                false, HardwareIOType.Input_4_20mA,
                reverseDirection: true);

            AddSensor(
                SensorCode.Level_Sick_130_cm, functionGroups, 0.2, 1.3, MeasureType.Length, (byte)LengthUnit.Feet,
                false, HardwareIOType.Input_4_20mA,
                reverseDirection: true);

            // The range is NaN because it is set by field calibration. NaN compares unequal to
            // everything, itself included, so any code reading this range must test it with
            // double.IsNaN.
            AddSensor(
                SensorCode.LevelAutoCalibrate, functionGroups, double.NaN, double.NaN, MeasureType.Length, 0,
                false, null, analogInputTypes, HardwareIOType.Input_4_20mA,
                fieldCalibrate: true);

            AddSensor(
                SensorCode.Level_Sick_6_m, functionGroups, 0.12, 2, MeasureType.Length, (byte)LengthUnit.Feet,
                false, HardwareIOType.Input_4_20mA,
                reverseDirection: true);

            AddSensor(
                SensorCode.Level_PepperlAndFusch_6_m, functionGroups, 0.4, 6, MeasureType.Length, (byte)LengthUnit.Meters,
                false, HardwareIOType.Input_4_20mA,
                reverseDirection: true);

            // The default for the Level group is a fixed reversed sensor, not the custom entry.
            SetDefaultSensor(FunctionGroup.Level, SensorCode.Level_Sick_6_m);
        }

        private static void AddMeasuredFlowSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.MeasuredFlow
            };
            // The null measure set becomes a set holding only Flow. Any analog input IO type may
            // be chosen.
            AddSensor(
                SensorCode.MeasuredFlowCustom, functionGroups, 0, 1, MeasureType.Flow, 0,
                true, null, analogInputTypes, HardwareIOType.Input_4_20mA);
            SetDefaultSensor(FunctionGroup.MeasuredFlow, SensorCode.MeasuredFlowCustom);
        }

        private static void AddNullSensor()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.None
            };
            // Registered first, so the None code and group exist before anything else. It uses the
            // Disabled IO type.
            AddSensor(SensorCode.None, functionGroups, 0, 1, MeasureType.None, 0,
                false, HardwareIOType.Disabled);
            SetDefaultSensor(FunctionGroup.None, SensorCode.None);
        }

        private static void AddPowerOutputSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.PowerOutput
            };
            SortedSet<HardwareIOType> avalaibleIoTypes = new SortedSet<HardwareIOType>()
            {
                HardwareIOType.PowerOutput_12VDC_SemiControlled
            };
            // Fixed range 12 to 12 with an explicit resource name. AddSensor returns the new
            // SensorInfo so that RestrictToFunction can be set on it in the same statement.
            AddSensor(
                SensorCode.PowerControlOutput, functionGroups, 12, 12, MeasureType.Voltage, 0,
                false, null, avalaibleIoTypes,
                HardwareIOType.PowerOutput_12VDC_SemiControlled,
                SensorCodeResources.PowerControlOutput).RestrictToFunction = FunctionCode.PowerControlOutput;
            SetDefaultSensor(FunctionGroup.PowerOutput, SensorCode.PowerControlOutput);
        }

        private static void AddPowerSourceSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.PowerSource
            };
            SortedSet<HardwareIOType> avalaibleIoTypes = new SortedSet<HardwareIOType>()
            {
                HardwareIOType.PowerSupply_12VDC,
                HardwareIOType.PowerSupply_12_24VDC,
                HardwareIOType.BatteryWithCharge_12VDC
            };
            // The three power-source entries share one IO set and the default IO type
            // PowerSupply_12_24VDC. Each is restricted to a different FunctionCode. The AC adapter
            // takes its name from the code lookup, and the other two use explicit resource
            // strings.
            AddSensor(
                SensorCode.PowerSourceACAdapter, functionGroups, 12, 24, MeasureType.Voltage, 0,
                false, null, avalaibleIoTypes,
                HardwareIOType.PowerSupply_12_24VDC).RestrictToFunction = FunctionCode.PowerSourceAC;
            AddSensor(
                SensorCode.PowerSourceExternalBattery, functionGroups, 12, 24, MeasureType.Voltage, 0,
                false, null, avalaibleIoTypes,
                HardwareIOType.PowerSupply_12_24VDC,
                SensorCodeResources.ExternalBatteryVoltage).RestrictToFunction = FunctionCode.PowerSourceExternalBattery;
            AddSensor(
                SensorCode.PowerSourceExternalLithiumBattery, functionGroups, 12, 24, MeasureType.Voltage, 0,
                false, null, avalaibleIoTypes,
                HardwareIOType.PowerSupply_12_24VDC,
                SensorCodeResources.ExternalLithiumBatteryVoltage).RestrictToFunction = FunctionCode.PowerSourceExternalLithiumBattery;
            
            SetDefaultSensor(FunctionGroup.PowerSource, SensorCode.PowerSourceACAdapter);
            
        }

        private static void AddPulseSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.PulseInputGeneric
            };
            SortedSet<HardwareIOType> avalaibleIoTypes = new SortedSet<HardwareIOType>()
            {
                HardwareIOType.InputPulse
            };
            // Generic pulse input whose supported measures come from genericPulseMeasureTypes. The
            // only IO type is InputPulse.
            AddSensor(
                SensorCode.PulseCustom, functionGroups, 0, 1, MeasureType.None, 0,
                true, genericPulseMeasureTypes,
                avalaibleIoTypes, HardwareIOType.InputPulse);
            SetDefaultSensor(FunctionGroup.PulseInputGeneric, SensorCode.PulseCustom);
        }

        private static void AddPulseVolumeSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.PulseInputVolume
            };

            // Custom pulse volume with a starting range of 0 to 1000 in Volume, through the narrow
            // overload.
            AddSensor(
                SensorCode.PulseVolumeCustom, functionGroups, 0, 1000, MeasureType.Volume, 0,
                true, HardwareIOType.InputPulse);

            SetDefaultSensor(FunctionGroup.PulseInputVolume, SensorCode.PulseVolumeCustom);
        }

        private static void AddPulseOutputSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.PulseOutputVolume
            };

            // Volume pulses are driven on a digital output, the only IO type offered.
            AddSensor(
                SensorCode.PulseVolumeOutCustom, functionGroups, 0, 1000, MeasureType.Volume, 0,
                true, HardwareIOType.OutputDigital);

            SetDefaultSensor(FunctionGroup.PulseOutputVolume, SensorCode.PulseVolumeOutCustom);
        }

        private static void AddPressureSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.AnalogInputGeneric,
                FunctionGroup.Pressure
            };
            SortedSet<FunctionGroup> functionGroupsPressureOnly = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.Pressure
            };
            // Converts the PSI figures in the sensor names into the stored range maxima. The unit
            // code records PSI separately.
            var pressureConverter = new PressureUnitConverter() { UserUnit = PressureUnit.PSI };
            
            // The upper bound is ConvertFrom(100) rather than the literal 100. The 0–300 entry
            // below follows the same pattern with 300.
            AddSensor(
                SensorCode.Pressure_0_100_PSI, functionGroups, 0, pressureConverter.ConvertFrom(100), MeasureType.Pressure, (byte)PressureUnit.PSI,
                false, HardwareIOType.Input_4_20mA);

            AddSensor(
                SensorCode.Pressure_0_300_PSI, functionGroups, 0, pressureConverter.ConvertFrom(300), MeasureType.Pressure, (byte)PressureUnit.PSI,
                false, HardwareIOType.Input_4_20mA);

            // Only in the Pressure group. The null measure set becomes a set holding only
            // Pressure.
            AddSensor(
                SensorCode.PressureCustom, functionGroupsPressureOnly, 0, 100, MeasureType.Pressure, 0,
                true, null, analogInputTypes, HardwareIOType.Input_4_20mA);

            SetDefaultSensor(FunctionGroup.Pressure, SensorCode.Pressure_0_100_PSI);
        }

        private static void AddRainSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.PulseInputGeneric,
                FunctionGroup.Rain
            };
            SortedSet<FunctionGroup> functionGroupsRainOnly = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.Rain
            };
            RainUnitConverter inchesRainConverter = new RainUnitConverter() { UserUnit = RainUnit.Inches };
            // The custom rain entry is Rain-only. The fixed rain gauges below also join
            // PulseInputGeneric through the shared set.
            AddSensor(
                SensorCode.RainCustom, functionGroupsRainOnly, 0, 1, MeasureType.Rain, 0,
                true, HardwareIOType.InputPulse);

            // The name is built from a resource format string and the step 0.01. String.Format
            // without a provider uses the current culture, so the decimal separator follows it.
            // The range maximum goes through the inches converter.
            AddSensor(
                SensorCode.Rain_1_HundredthInche, functionGroups, 0, inchesRainConverter.ConvertFrom(0.01), MeasureType.Rain, (byte)RainUnit.Inches,
                false, HardwareIOType.InputPulse, String.Format(SensorCodeResources.RainInchesFormat, 0.01));

            // The millimetre gauges store 0.1 and 0.2 directly, with the Millimeters unit code and
            // no conversion.
            AddSensor(
                SensorCode.Rain_1_TenthMillimeter, functionGroups, 0, 0.1, MeasureType.Rain, (byte)RainUnit.Millimeters,
                false, HardwareIOType.InputPulse, String.Format(SensorCodeResources.RainMillimetersFormat, 0.1));

            AddSensor(
                SensorCode.Rain_2_TenthMillimeter, functionGroups, 0, 0.2, MeasureType.Rain, (byte)RainUnit.Millimeters,
                false, HardwareIOType.InputPulse, String.Format(SensorCodeResources.RainMillimetersFormat, 0.2));

            SetDefaultSensor(FunctionGroup.Rain, SensorCode.Rain_1_HundredthInche);
        }

        private static void AddRelayOutputSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.DigitalOutputGeneric
            };
            SortedSet<HardwareIOType> avalaibleIoTypes = new SortedSet<HardwareIOType>()
            {
                HardwareIOType.OutputDigital
            };
            // Passes genericAnalogMeasureTypes as the supported set, with OutputDigital as the
            // only IO type.
            AddSensor(
                SensorCode.DigitalOutput, functionGroups, 0, 1, MeasureType.None, 0,
                true, genericAnalogMeasureTypes,
                avalaibleIoTypes, HardwareIOType.OutputDigital);
            SetDefaultSensor(FunctionGroup.DigitalOutputGeneric, SensorCode.DigitalOutput);
        }

        /// <summary>
        /// Narrow overload for sensors with exactly one IO type and one measure type. It builds
        /// one-element sets and delegates, so both paths store entries the same way.
        /// </summary>
        private static SensorInfo AddSensor(SensorCode sensorCode, SortedSet<FunctionGroup> functionGroups, double rangeMin, double rangeMax,
            MeasureType measureType, byte unitCode, bool isCustom,
            HardwareIOType defaultIoType, string name = null, bool reverseDirection = false, bool configurableDirection = false, bool fieldCalibrate = false, bool configurableFieldCalibrate = false, bool isObsolete = false)
        {
            SortedSet<HardwareIOType> avalaibleIoTypes = new SortedSet<HardwareIOType>();
            avalaibleIoTypes.Add(defaultIoType);

            SortedSet<MeasureType> measureTypes = new SortedSet<MeasureType>();
            measureTypes.Add(measureType);

            return AddSensor(sensorCode, functionGroups, rangeMin, rangeMax, measureType, unitCode,
                isCustom, measureTypes, avalaibleIoTypes,
                defaultIoType, name, reverseDirection, configurableDirection, fieldCalibrate, configurableFieldCalibrate,
                isObsolete);
        }

        /// <summary>
        /// Wide overload that does the actual registration. A null supportedMeasureTypes or an
        /// empty name is filled in here.
        /// </summary>
        private static SensorInfo AddSensor(SensorCode sensorCode, SortedSet<FunctionGroup> functionGroups, double rangeMin, double rangeMax,
            MeasureType measureType, byte unitCode, bool isCustom,
            SortedSet<MeasureType> supportedMeasureTypes, SortedSet<HardwareIOType> avalaibleIoTypes, HardwareIOType defaultIoType, string name = null, bool reverseDirection = false, bool configurableDirection = false, bool fieldCalibrate = false, bool configurableFieldCalibrate = false, bool isObsolete = false)
        {
            // A null set means "only the primary measure type". For example, LevelCustom ends up
            // with the set {Length}.
            if (supportedMeasureTypes == null)
            {
                supportedMeasureTypes = new SortedSet<MeasureType>();
                supportedMeasureTypes.Add(measureType);
            }
                        
            if (string.IsNullOrEmpty(name))
            {
                // The resource key is the code's ToString text. ResourceManager.GetString returns
                // null when no such key exists, and it resolves with the current UI culture at the
                // moment the static constructor runs.
                name = SensorCodeResources.ResourceManager.GetString(sensorCode.ToString());
            }

            SensorInfo sensor = new SensorInfo(sensorCode, name, functionGroups, rangeMin, rangeMax, measureType, unitCode, reverseDirection, configurableDirection, fieldCalibrate, configurableFieldCalibrate,
                isCustom, isObsolete,
                supportedMeasureTypes, avalaibleIoTypes, defaultIoType);
            // Dictionary.Add throws ArgumentException on a duplicate code, which aborts the static
            // constructor.
            sensors.Add(sensorCode, sensor);
            // Returned so that callers can set properties such as RestrictToFunction after
            // registration.
            return sensor;
        }

        private static void AddRotationSpeedSensors()
        {
            // The fixed speed sensors are also offered under AnalogInputGeneric. SpeedCustom uses
            // the RotationSpeed-only set.
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.AnalogInputGeneric,
                FunctionGroup.RotationSpeed
            };
            SortedSet<FunctionGroup> functionGroupsSpeedOnly = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.RotationSpeed
            };
            // Fixed ranges 0 to 1000 and 0 to 2000 in RotationSpeed on the 4–20 mA input.
            AddSensor(
                SensorCode.Speed_0_1000_Rpm, functionGroups, 0, 1000, MeasureType.RotationSpeed, 0,
                false, HardwareIOType.Input_4_20mA);

            AddSensor(
                SensorCode.Speed_0_2000_Rpm, functionGroups, 0, 2000, MeasureType.RotationSpeed, 0,
                false,HardwareIOType.Input_4_20mA);

            // The null measure set becomes a set holding only RotationSpeed. Any analog input IO
            // type may be chosen, and the range starts at 0 to 100.
            AddSensor(
                SensorCode.SpeedCustom, functionGroupsSpeedOnly, 0, 100, MeasureType.RotationSpeed, 0,
                true, null, analogInputTypes, HardwareIOType.Input_4_20mA);

            // The default for the group is the 0–2000 sensor.
            SetDefaultSensor(FunctionGroup.RotationSpeed, SensorCode.Speed_0_2000_Rpm);
        }

        private static void AddVoltageSensors()
        {
            SortedSet<FunctionGroup> functionGroups = new SortedSet<FunctionGroup>()
            {
                FunctionGroup.PumpVoltage
            };

            // Fixed and custom voltage entries both span 0 to 600 on Input_Alt. Only isCustom
            // differs, and the fixed one is the default.
            AddSensor(
                SensorCode.VoltageMLPT_600, functionGroups, 0, 600, MeasureType.Voltage, 0,
                false, HardwareIOType.Input_Alt);

            AddSensor(
                SensorCode.VoltageCustom, functionGroups, 0, 600, MeasureType.Voltage, 0,
                true, HardwareIOType.Input_Alt);

            SetDefaultSensor(FunctionGroup.PumpVoltage, SensorCode.VoltageMLPT_600);
        }

        private static void SetDefaultSensor(FunctionGroup group, SensorCode code)
        {
            // The indexer overwrites any earlier default, so a later call for the same group would
            // win.
            defaultSensors[group] = code;
        }
    }
}
