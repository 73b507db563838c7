namespace BriraRa.Common.Units {
    using BriraRa.Common.Units.Converters;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    public sealed class UnitsSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static UnitsSettings defaultInstance = ((UnitsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new UnitsSettings())));
        
        public static UnitsSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Meters")]
        public LengthUnit UnitLength {
            get {
                return ((LengthUnit)(this["UnitLength"]));
            }
            set {
                this["UnitLength"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SquaredMeters")]
        public AreaUnit UnitArea {
            get {
                return ((AreaUnit)(this["UnitArea"]));
            }
            set {
                this["UnitArea"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Liters")]
        public VolumeUnit UnitVolume {
            get {
                return ((VolumeUnit)(this["UnitVolume"]));
            }
            set {
                this["UnitVolume"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Celsius")]
        public TemperatureUnit UnitTemperature {
            get {
                return ((TemperatureUnit)(this["UnitTemperature"]));
            }
            set {
                this["UnitTemperature"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Millimeters")]
        public RainUnit UnitRain {
            get {
                return ((RainUnit)(this["UnitRain"]));
            }
            set {
                this["UnitRain"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LitersPerSecond")]
        public FlowUnit UnitFlow {
            get {
                return ((FlowUnit)(this["UnitFlow"]));
            }
            set {
                this["UnitFlow"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("KiloPascal")]
        public PressureUnit UnitPressure {
            get {
                return ((PressureUnit)(this["UnitPressure"]));
            }
            set {
                this["UnitPressure"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LitersPerWattHour")]
        public VolumeEfficiencyUnit UnitVolumeEfficiency {
            get {
                return ((VolumeEfficiencyUnit)(this["UnitVolumeEfficiency"]));
            }
            set {
                this["UnitVolumeEfficiency"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Kilograms")]
        public GreenhouseGasUnit UnitGreenhouseGas {
            get {
                return ((GreenhouseGasUnit)(this["UnitGreenhouseGas"]));
            }
            set {
                this["UnitGreenhouseGas"] = value;
            }
        }
    }
}
