/*
 * Keeps the pump curve editor's per-user setting, the viewer window's opacity in percent, in the
 * application settings store, defaulting to 100.
 */
namespace BriraRa.BraveTia.PumpCurvesUI {
    
    
    /// <summary>
    ///   The pump curve editor's user settings.
    /// </summary>
    public sealed class PumpCurvesSettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the one shared instance so access to it is locked across threads;
        /// Default returns it.
        /// </summary>
        private static PumpCurvesSettings defaultInstance = ((PumpCurvesSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PumpCurvesSettings())));
        
        public static PumpCurvesSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        ///   Opacity of the pump curve viewer window, in percent.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int PumpCurveViewerOpacity {
            get {
                // Changes set here persist only once Save is called on the instance.
                return ((int)(this["PumpCurveViewerOpacity"]));
            }
            set {
                this["PumpCurveViewerOpacity"] = value;
            }
        }
    }
}
