/*
 * Exposes the configurator's user-scoped settings through one shared instance. Each property reads
 * and writes its value by name through the ApplicationSettingsBase indexer. When the user has
 * stored no value, the declared default is used. Changed values persist only after Save is called
 * on the instance. One property is an enumeration and one is a string; the remaining fifteen are
 * on/off switches.
 */
namespace BriraRa.Project.Configuration {
    
    
    /// <summary>
    ///   The configurator's user settings: the pages the wizard shows, the functions and sensors it offers, and
    ///   how it validates the files it opens.
    /// </summary>
    public sealed class ConfiguratorSettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized returns a wrapper whose indexer can be used from several threads. Every
        /// caller shares this one object, so a value set in one place is seen everywhere.
        /// </summary>
        private static ConfiguratorSettings defaultInstance = ((ConfiguratorSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ConfiguratorSettings())));
        
        public static ConfiguratorSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The text Default is converted to the enumeration member of that name, so it must stay a
        /// member name of DeviceConfigurationValidationMode.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public DeviceConfigurationValidationMode ValidationMode {
            get {
                // The cast works because the settings provider converts the stored text to the
                // property's declared type.
                return ((DeviceConfigurationValidationMode)(this["ValidationMode"]));
            }
            set {
                // Setting a value raises the settings change events; it is written to the user's
                // file only when the instance is saved.
                this["ValidationMode"] = value;
            }
        }
        
        /// <summary>
        /// Unlike every other setting here, it declares no default value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string LastUsbDrive {
            get {
                return ((string)(this["LastUsbDrive"]));
            }
            set {
                this["LastUsbDrive"] = value;
            }
        }
        
        /// <summary>
        /// The five page switches and PredefinedAlarms default to True. The default text is parsed
        /// as a Boolean, so it must read True or False.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AlarmsPage {
            get {
                return ((bool)(this["AlarmsPage"]));
            }
            set {
                this["AlarmsPage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CommunicationPage {
            get {
                return ((bool)(this["CommunicationPage"]));
            }
            set {
                this["CommunicationPage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayConfigurationPage {
            get {
                return ((bool)(this["DisplayConfigurationPage"]));
            }
            set {
                this["DisplayConfigurationPage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExternalBatteryPage {
            get {
                return ((bool)(this["ExternalBatteryPage"]));
            }
            set {
                this["ExternalBatteryPage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReportsPage {
            get {
                return ((bool)(this["ReportsPage"]));
            }
            set {
                this["ReportsPage"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to True like the page switches.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PredefinedAlarms {
            get {
                return ((bool)(this["PredefinedAlarms"]));
            }
            set {
                this["PredefinedAlarms"] = value;
            }
        }
        
        /// <summary>
        /// This setting and the function switches after it default to False, so a user who has
        /// stored nothing sees them off until they are turned on.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExternalBatteryAdvancedOptions {
            get {
                return ((bool)(this["ExternalBatteryAdvancedOptions"]));
            }
            set {
                this["ExternalBatteryAdvancedOptions"] = value;
            }
        }
        
        /// <summary>
        /// Used by its name as it stands; the default is False.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ConfigureWellDimensionsForMermaid {
            get {
                return ((bool)(this["ConfigureWellDimensionsForMermaid"]));
            }
            set {
                this["ConfigureWellDimensionsForMermaid"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to False like the other advanced switches.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ObsoleteSensors {
            get {
                return ((bool)(this["ObsoleteSensors"]));
            }
            set {
                this["ObsoleteSensors"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GenericFunctions {
            get {
                return ((bool)(this["GenericFunctions"]));
            }
            set {
                this["GenericFunctions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MeasuredFunctions {
            get {
                return ((bool)(this["MeasuredFunctions"]));
            }
            set {
                this["MeasuredFunctions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExtraAnalogFunctions {
            get {
                return ((bool)(this["ExtraAnalogFunctions"]));
            }
            set {
                this["ExtraAnalogFunctions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExtraDigitalFunctions {
            get {
                return ((bool)(this["ExtraDigitalFunctions"]));
            }
            set {
                this["ExtraDigitalFunctions"] = value;
            }
        }
        
        /// <summary>
        /// The only function switch that starts as True.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CommonDigitalFunctions {
            get {
                return ((bool)(this["CommonDigitalFunctions"]));
            }
            set {
                this["CommonDigitalFunctions"] = value;
            }
        }
        
        /// <summary>
        /// Defaults to False, like every function switch except CommonDigitalFunctions.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ManualOutputFunctions {
            get {
                return ((bool)(this["ManualOutputFunctions"]));
            }
            set {
                this["ManualOutputFunctions"] = value;
            }
        }
    }
}
