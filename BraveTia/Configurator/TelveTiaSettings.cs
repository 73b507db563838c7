namespace BriraRa.BraveTia.Configurator {
    
    
    /// <summary>
    ///   The wizard's user settings: the last folder and product used, the alternate MileTec server the user
    ///   typed, and the address of the MileTec web site.
    /// </summary>
    public sealed class TelveTiaSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static TelveTiaSettings defaultInstance = ((TelveTiaSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new TelveTiaSettings())));
        
        public static TelveTiaSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastConfigurationDirectory {
            get {
                return ((string)(this["LastConfigurationDirectory"]));
            }
            set {
                this["LastConfigurationDirectory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::BriraRa.Project.Products.ProductId LastUserSelectedProductId {
            get {
                return ((global::BriraRa.Project.Products.ProductId)(this["LastUserSelectedProductId"]));
            }
            set {
                this["LastUserSelectedProductId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MileTecServer {
            get {
                return ((string)(this["MileTecServer"]));
            }
            set {
                this["MileTecServer"] = value;
            }
        }
        
        /// <summary>
        ///   The MileTec web site the wizard talks to; by default the MileTec server on this machine.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/MileTec/")]
        public string MileTecWebSite {
            get {
                return ((string)(this["MileTecWebSite"]));
            }
            set {
                this["MileTecWebSite"] = value;
            }
        }
    }
}
