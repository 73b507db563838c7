namespace BriraRa.Common.Units
{
    using BriraRa.Common.Units.Converters;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    [DefaultEvent("OnUnitChanged")]
    public class UnitManager
    {
        private static bool skipLoadSettings = false; // do not try anymore to retrieve the setting because a previous fail

        #region Fields

        private AreaUnitConverter areaConverter = null;
        private FlowUnitConverter flowConverter = null;
        private GreenhouseGasUnitConverter greenhouseGasConverter = null;
        private LengthUnitConverter lengthConverter = null;
        private PressureUnitConverter pressureConverter = null;
        private RainUnitConverter rainConverter = null;
        private RainRateUnitConverter rainRateConverter = null;
        private TemperatureUnitConverter temperatureConverter = null;
        private TimeZoneConverter timeZoneConverter = null;
        private VolumeUnitConverter volumeConverter = null;
        private VolumeEfficiencyUnitConverter volumeEfficiencyConverter = null;
        private Dictionary<MeasureType, GetConverter> converters = null;
        private bool autoDetectChanges = false;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitManager"/> class.
        /// </summary>
        public UnitManager()
        {
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// L'évènement OnUnitChanging est déclenché LORSQUE des propriétés des unités sont modifiées.
        /// </summary>
        public event EventHandler OnUnitChanging;

        /// <summary>
        /// L'évènement OnUnitChanged est déclenché APRÈS que des propriétés des unités aient été modifiées.
        /// </summary>
        public event EventHandler OnUnitChanged;

        /// <summary>
        /// L'évènement PropertyChanged est déclenché APRÈS que des propriétés des unités aient été modifiées.
        /// </summary>
        public event EventHandler PropertyChanged;

        #endregion Events

        #region Public Methods

        public bool AreUnitsSettingsChanged()
        {
            // Do not update and get the 'modified' status
            bool areChanged;
            UpdateFromSettings(false, out areChanged);
            return areChanged;
        }

        /// <summary>
        /// Computes the area decimals.
        /// </summary>
        /// <returns></returns>
        public Int32 ComputeAreaDecimals()
        {
            double convertedValue = AreaUnitConverter.ConvertTo(0.01);
            int mantissa = ComputeRequiredDecimalsFor1Digit(convertedValue);
            return mantissa;
        }

        /// <summary>
        /// Computes the flow decimals.
        /// </summary>
        /// <returns></returns>
        public Int32 ComputeFlowDecimals()
        {
            // Using the default values if we don't know the flow rate
            return ComputeFlowDecimals(null);
        }

        /// <summary>
        /// Computes the flow decimals.
        /// </summary>
        /// <param name="referenceFlowInLiterPerSeconds">The reference flow in liter per seconds.</param>
        /// <returns></returns>
        public Int32 ComputeFlowDecimals(double? referenceFlowInLiterPerSeconds)
        {
            double testNumber;
            if (referenceFlowInLiterPerSeconds != null)
            {
                testNumber = referenceFlowInLiterPerSeconds.Value * 0.005; // test number is 0.5% of the flow (since the display is precise to 1%)
            }
            else
            {
                testNumber = 0.01; // if we don't know the reference flow, we use the default test number
            }
            double convertedValue = FlowUnitConverter.ConvertTo(testNumber);
            int mantissa = ComputeRequiredDecimalsFor1Digit(convertedValue);
            return mantissa;
        }

        /// <summary>
        /// Computes the length decimals.
        /// </summary>
        /// <returns></returns>
        public Int32 ComputeLengthDecimals()
        {
            double convertedValue = LengthUnitConverter.ConvertTo(0.001);
            int mantissa = ComputeRequiredDecimalsFor1Digit(convertedValue);
            return mantissa;
        }

        /// <summary>
        /// Computes the pressure decimals.
        /// </summary>
        /// <returns></returns>
        public Int32 ComputePressureDecimals()
        {
            const double testNumber = 1; // test number is 1 Bar
            double convertedValue = PressureUnitConverter.ConvertTo(testNumber);
            int mantissa = ComputeRequiredDecimalsFor1Digit(convertedValue);
            return mantissa;
        }

        /// <summary>
        /// Computes the rain decimals.
        /// </summary>
        /// <returns></returns>
        public Int32 ComputeRainDecimals()
        {
            double testNumber = 0.3; // Test number is 0.3 mm
            double convertedValue = RainUnitConverter.ConvertTo(testNumber);
            int mantissa = ComputeRequiredDecimalsFor1Digit(convertedValue);
            return mantissa;
        }

        /// <summary>
        /// Computes the small length decimals.
        /// </summary>
        /// <returns></returns>
        public Int32 ComputeSmallLengthDecimals()
        {
            double convertedValue = LengthUnitConverter.ConvertTo(0.0001);
            int mantissa = ComputeRequiredDecimalsFor1Digit(convertedValue);
            return mantissa;
        }

        /// <summary>
        /// Computes the volume decimals.
        /// </summary>
        /// <returns></returns>
        public Int32 ComputeVolumeDecimals()
        {
            const double testNumber = 30; // test number is 30m3
            double convertedValue = VolumeUnitConverter.ConvertTo(testNumber);
            int mantissa = ComputeRequiredDecimalsFor1Digit(convertedValue);
            return mantissa;
        }

        /// <summary>
        /// Computes the volume efficiency decimals.
        /// </summary>
        /// <returns></returns>
        public Int32 ComputeVolumeEfficiencyDecimals()
        {
            const double testNumber = 0.01; // test number is 0.01m3/Wh
            double convertedValue = VolumeEfficiencyUnitConverter.ConvertTo(testNumber);
            int mantissa = ComputeRequiredDecimalsFor1Digit(convertedValue);
            return mantissa;
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <param name="measureType">Type of the measure.</param>
        /// <returns></returns>
        public IUnitConverter GetConverter(MeasureType measureType)
        {
            // Dictionary not existing
            if (converters == null)
            {
                converters = CreateMeasureConvertersDictionary();
            }

            GetConverter getter = converters[measureType];
            var converter = getter();
            return converter;
        }

        /// <summary>
        /// Gets the name of the measure.
        /// </summary>
        /// <param name="measureType">Type of the measure.</param>
        /// <returns></returns>
        public string GetMeasureName(MeasureType measureType)
        {
            return GetConverter(measureType).MeasureName;
        }

        /// <summary>
        /// Gets the name of the measure unit.
        /// </summary>
        /// <param name="measureType">Type of the measure.</param>
        /// <returns></returns>
        public string GetMeasureUnitName(MeasureType measureType)
        {
            return GetConverter(measureType).UnitName;
        }

        /// <summary>
        /// Gets the name of the measure unit symbol.
        /// </summary>
        /// <param name="measureType">Type of the measure.</param>
        /// <returns></returns>
        public string GetMeasureUnitSymbol(MeasureType measureType)
        {
            return GetConverter(measureType).UnitSymbol;
        }

        /// <summary>
        /// Gets the unit code.
        /// </summary>
        /// <param name="measureType">Type of the measure.</param>
        /// <returns></returns>
        public byte GetUnitCode(MeasureType measureType)
        {
            return GetConverter(measureType).UserUnitCode;
        }

        /// <summary>
        /// Fait la mise à jour de l'état du contrôle des unités à partir d'une déserialisation du fichier de valeurs par défaut
        /// </summary>
        public void UpdateFromSettings()
        {
            SafeLoadUserSetting(() =>
            {
                bool areChanged;
                UpdateFromSettings(true, out areChanged); // don't use the 'out' bool
            });
        }

        /// <summary>
        /// Fait la mise à jour de l'affichage à partir d'une déserialisation du fichier de valeurs
        /// </summary>
        /// <param name="update">if set to <c>true</c> [update].</param>
        /// <param name="modified">if set to <c>true</c> [modified].</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#"), SuppressMessage("StyleCop.CSharp.NamingRules",
            "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Reviewed. Suppression is OK here.")]
        public void UpdateFromSettings(bool update, out bool modified)
        {
            modified = false;
            UnitsSettings settings = Settings;

            // Minimising hit count on the UnitsSettings Singleton:
            bool localModified = false;
            Action OnUnitsChanging = delegate
            {
                if (!localModified)
                {
                    if (OnUnitChanging != null)
                    {
                        OnUnitChanging(this, EventArgs.Empty);
                    }
                }
            };

            // Area
            if (areaConverter != null && areaConverter.UserUnit != settings.UnitArea)
            {
                if (update)
                {
                    OnUnitsChanging();
                    areaConverter.UserUnit = settings.UnitArea;
                }
                localModified = true;
            }

            // Flow
            if (flowConverter != null && flowConverter.UserUnit != settings.UnitFlow)
            {
                if (update)
                {
                    OnUnitsChanging();
                    flowConverter.UserUnit = settings.UnitFlow;
                }
                localModified = true;
            }

            // Greenhouse gas
            if (greenhouseGasConverter != null && greenhouseGasConverter.UserUnit != settings.UnitGreenhouseGas)
            {
                if (update)
                {
                    OnUnitsChanging();
                    greenhouseGasConverter.UserUnit = settings.UnitGreenhouseGas;
                }
                localModified = true;
            }

            // Length
            if (lengthConverter != null && lengthConverter.UserUnit != settings.UnitLength)
            {
                if (update)
                {
                    OnUnitsChanging();
                    lengthConverter.UserUnit = settings.UnitLength;
                }
                localModified = true;
            }

            // Pressure
            if (pressureConverter != null && pressureConverter.UserUnit != settings.UnitPressure)
            {
                if (update)
                {
                    OnUnitsChanging();
                    pressureConverter.UserUnit = settings.UnitPressure;
                }
                localModified = true;
            }

            // Rain
            if (rainConverter != null && rainConverter.UserUnit != settings.UnitRain)
            {
                if (update)
                {
                    OnUnitsChanging();
                    rainConverter.UserUnit = settings.UnitRain;
                }
                localModified = true;
            }

            // Temperature
            if (temperatureConverter != null && temperatureConverter.UserUnit != settings.UnitTemperature)
            {
                if (update)
                {
                    OnUnitsChanging();
                    temperatureConverter.UserUnit = settings.UnitTemperature;
                }
                localModified = true;
            }

            // Volume
            if (volumeConverter != null && volumeConverter.UserUnit != settings.UnitVolume)
            {
                if (update)
                {
                    OnUnitsChanging();
                    volumeConverter.UserUnit = settings.UnitVolume;
                }
                localModified = true;
            }

            // Volume efficiency
            if (volumeEfficiencyConverter != null && volumeEfficiencyConverter.UserUnit != settings.UnitVolumeEfficiency)
            {
                if (update)
                {
                    OnUnitsChanging();
                    volumeEfficiencyConverter.UserUnit = settings.UnitVolumeEfficiency;
                }
                localModified = true;
            }

            // Send event
            if (update & localModified)
            {
                if (OnUnitChanged != null)
                {
                    OnUnitChanged(this, EventArgs.Empty);
                }
            }

            // Status
            modified = localModified;
        }

        #endregion Public Methods

        #region Properties

        /// <summary>
        /// Gets the area unit converter.
        /// </summary>
        /// <value>The area unit converter.</value>
        public AreaUnitConverter AreaUnitConverter
        {
            get
            {
                if (areaConverter == null)
                {
                    areaConverter = new AreaUnitConverter();

                    // Load setting
                    SafeLoadUserSetting(() => { areaConverter.UserUnit = Settings.UnitArea; });
                }
                return areaConverter;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool AutoDetectChanges
        {
            get { return autoDetectChanges; }
            set
            {
                if (value != autoDetectChanges)
                {
                    if (value)
                    {
                        Settings.PropertyChanged += Settings_PropertyChanged;
                    }
                    else
                    {
                        Settings.PropertyChanged -= Settings_PropertyChanged;
                    }
                    autoDetectChanges = value;
                }
            }
        }

        /// <summary>
        /// Gets the flow unit converter.
        /// </summary>
        /// <value>The flow unit converter.</value>
        public FlowUnitConverter FlowUnitConverter
        {
            get
            {
                if (flowConverter == null)
                {
                    flowConverter = new FlowUnitConverter();

                    // Load setting
                    SafeLoadUserSetting(() => { flowConverter.UserUnit = Settings.UnitFlow; });
                }
                return flowConverter;
            }
        }

        /// <summary>
        /// Gets the greenhouse gas unit converter.
        /// </summary>
        /// <value>The greenhouse gas unit converter.</value>
        public GreenhouseGasUnitConverter GreenhouseGasUnitConverter
        {
            get
            {
                if (greenhouseGasConverter == null)
                {
                    greenhouseGasConverter = new GreenhouseGasUnitConverter();

                    // Load setting
                    SafeLoadUserSetting(() => { greenhouseGasConverter.UserUnit = Settings.UnitGreenhouseGas; });
                }
                return greenhouseGasConverter;
            }
        }

        /// <summary>
        /// Gets the length unit converter.
        /// </summary>
        /// <value>The length unit converter.</value>
        public LengthUnitConverter LengthUnitConverter
        {
            get
            {
                if (lengthConverter == null)
                {
                    lengthConverter = new LengthUnitConverter();
                    SafeLoadUserSetting(() => { lengthConverter.UserUnit = Settings.UnitLength; });
                }
                return lengthConverter;
            }
        }

        /// <summary>
        /// Gets the pressure unit converter.
        /// </summary>
        /// <value>The pressure unit converter.</value>
        public PressureUnitConverter PressureUnitConverter
        {
            get
            {
                if (pressureConverter == null)
                {
                    pressureConverter = new PressureUnitConverter();
                    SafeLoadUserSetting(() => { pressureConverter.UserUnit = Settings.UnitPressure; });
                }
                return pressureConverter;
            }
        }

        /// <summary>
        /// Gets the rain rate unit converter.
        /// </summary>
        /// <value>The rain rate unit converter.</value>
        public RainRateUnitConverter RainRateUnitConverter
        {
            get
            {
                if (rainRateConverter == null)
                {
                    rainRateConverter = new RainRateUnitConverter(RainUnitConverter);
                    // No settings is needed, since the rain rate converter does not use any users' settings
                }
                return rainRateConverter;
            }
        }

        /// <summary>
        /// Gets the rain unit converter.
        /// </summary>
        /// <value>The rain unit converter.</value>
        public RainUnitConverter RainUnitConverter
        {
            get
            {
                if (rainConverter == null)
                {
                    rainConverter = new RainUnitConverter();
                    SafeLoadUserSetting(() => { rainConverter.UserUnit = Settings.UnitRain; });
                }
                return rainConverter;
            }
        }

        /// <summary>
        /// Gets the temperature unit converter.
        /// </summary>
        /// <value>The temperature unit converter.</value>
        public TemperatureUnitConverter TemperatureUnitConverter
        {
            get
            {
                if (temperatureConverter == null)
                {
                    temperatureConverter = new TemperatureUnitConverter();
                    SafeLoadUserSetting(() => { temperatureConverter.UserUnit = Settings.UnitTemperature; });
                }
                return temperatureConverter;
            }
        }

        /// <summary>
        /// Gets the time zone converter.
        /// </summary>
        /// <value>The time zone converter.</value>
        public TimeZoneConverter TimeZoneConverter
        {
            get
            {
                if (timeZoneConverter == null)
                {
                    timeZoneConverter = new TimeZoneConverter();

                    // No needs of user settings for the time zone converter
                }
                return timeZoneConverter;
            }
        }

        /// <summary>
        /// Gets the volume efficiency unit converter.
        /// </summary>
        /// <value>The volume efficiency unit converter.</value>
        public VolumeEfficiencyUnitConverter VolumeEfficiencyUnitConverter
        {
            get
            {
                if (volumeEfficiencyConverter == null)
                {
                    volumeEfficiencyConverter = new VolumeEfficiencyUnitConverter();
                    SafeLoadUserSetting(() => { volumeEfficiencyConverter.UserUnit = Settings.UnitVolumeEfficiency; });
                }
                return volumeEfficiencyConverter;
            }
        }

        /// <summary>
        /// Gets the volume unit converter.
        /// </summary>
        /// <value>The volume unit converter.</value>
        public VolumeUnitConverter VolumeUnitConverter
        {
            get
            {
                if (volumeConverter == null)
                {
                    volumeConverter = new VolumeUnitConverter();
                    SafeLoadUserSetting(() => { volumeConverter.UserUnit = Settings.UnitVolume; });
                }
                return volumeConverter;
            }
        }

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Computes the required decimals for 1 digit.
        /// </summary>
        /// <param name="testNumber">The test number.</param>
        /// <returns></returns>
        private Int32 ComputeRequiredDecimalsFor1Digit(Double testNumber)
        {
            double abs = Math.Abs(testNumber);
            if (abs < 0.001)
            {
                abs = 0.001;
            }
            int mantissa = (Int32)Math.Floor(Math.Log10(abs)); // one digit is enough for this computation; for 0.01, mantissa will be -2; for 1000, mantissa will be 3
            return Math.Max(0, -mantissa); // this verifies that Mantissa is < 0
        }

        /// <summary>
        /// Creates the measure converters dictionary.
        /// </summary>
        /// <returns></returns>
        private Dictionary<MeasureType, GetConverter> CreateMeasureConvertersDictionary()
        {
            var dictionary = new Dictionary<MeasureType, GetConverter>
            {
                {
                    MeasureType.Area, delegate { return AreaUnitConverter; }
                },
                {
                    MeasureType.Current, delegate
                                         {
                                             return new IdentityUnitConverter(MeasureType.Current, UnitsResources.StringMeasureCurrent,
                                                                              UnitsResources.StringUnitAmperes, UnitsResources.StringUnitAmperesShort);
                                         }
                },
                {
                    MeasureType.Flow, delegate { return FlowUnitConverter; }
                },
                {
                    MeasureType.Frequency, delegate
                                           {
                                               return new IdentityUnitConverter(MeasureType.Frequency, UnitsResources.StringMeasureFrequency,
                                                                                UnitsResources.StringUnitHertz, UnitsResources.StringUnitHertzShort);
                                           }
                },
                {
                    MeasureType.GreenhouseGas, delegate
                                               {
                                                   return GreenhouseGasUnitConverter;
                                               }
                },
                {
                    MeasureType.Length, delegate
                                        {
                                            return LengthUnitConverter;
                                        }
                },
                {
                    MeasureType.None, delegate
                                      {
                                          return new IdentityUnitConverter(MeasureType.None, null, null, null);
                                      }
                },
                {
                    MeasureType.Power, delegate
                                       {
                                           return new IdentityUnitConverter(MeasureType.Power, UnitsResources.StringMeasurePower,
                                                                            UnitsResources.StringUnitPower, UnitsResources.StringUnitPowerShort);
                                       }
                },
                {
                    MeasureType.PowerFactor, delegate
                                             {
                                                 return new IdentityUnitConverter(MeasureType.PowerFactor, UnitsResources.StringMeasurePowerFactor,
                                                                                  string.Empty, string.Empty);
                                             }
                },
                {
                    MeasureType.Pressure, delegate
                                          {
                                              return PressureUnitConverter;
                                          }
                },
                {
                    MeasureType.Rain, delegate
                                      {
                                          return RainUnitConverter;
                                      }
                },
                {
                    MeasureType.RainRate, delegate
                                          {
                                              return RainRateUnitConverter;
                                          }
                },
                {
                    MeasureType.RotationSpeed, delegate
                                               {
                                                   return new IdentityUnitConverter(MeasureType.RotationSpeed,
                                                                                    UnitsResources.StringMeasureRotationSpeed,
                                                                                    UnitsResources.StringUnitRPM,
                                                                                    UnitsResources.StringUnitRPMShort);
                                               }
                },
                {
                    MeasureType.SmallCurrent, delegate
                                              {
                                                  return new IdentityUnitConverter(MeasureType.SmallCurrent, UnitsResources.StringMeasureSmallCurrent,
                                                                                   UnitsResources.StringUnit_mA, UnitsResources.StringUnit_mAShort);
                                              }
                },
                {
                    MeasureType.Temperature, delegate
                                             {
                                                 return TemperatureUnitConverter;
                                             }
                },
                {
                    MeasureType.Voltage, delegate
                                         {
                                             return new IdentityUnitConverter(MeasureType.Voltage, UnitsResources.StringMeasureVoltage,
                                                                              UnitsResources.StringUnitVolts, UnitsResources.StringUnitVoltsShort);
                                         }
                },
                {
                    MeasureType.Volume, delegate
                                        {
                                            return VolumeUnitConverter;
                                        }
                },
                {
                    MeasureType.VolumeEfficiency, delegate
                                                  {
                                                      return VolumeEfficiencyUnitConverter;
                                                  }
                }
            };
            return dictionary;
        }

        /// <summary>
        /// Safes the load user setting.
        /// </summary>
        /// <param name="action">A function to do once we're sure we can load the settings</param>
        private static void SafeLoadUserSetting(Action action)
        {
            if (!skipLoadSettings)
            {
                try
                {
                    action();
                }
                catch
                {
                    // Keep track of the state to not try to do it every time
                    skipLoadSettings = true;
                }
            }
        }

        #endregion Private Methods

        #region Nested Types

        internal UnitsSettings Settings
        {
            get
            {
                return UnitsSettings.Default;
            }
        }

        #endregion Nested Types

        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(sender, e);
            }
        }
    }
}
