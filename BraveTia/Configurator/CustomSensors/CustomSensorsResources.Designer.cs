namespace BriraRa.BraveTia.Configurator.CustomSensors {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CustomSensorsResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal CustomSensorsResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriraRa.BraveTia.Configurator.CustomSensors.CustomSensorsResources", typeof(CustomSensorsResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The sensor's range is calibrated on site, by the device..
        /// </summary>
        internal static string FieldCalibrationDescription {
            get {
                return ResourceManager.GetString("FieldCalibrationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measure at {0} mA:.
        /// </summary>
        internal static string MeasureAtCurrent {
            get {
                return ResourceManager.GetString("MeasureAtCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ohms.
        /// </summary>
        internal static string Ohms {
            get {
                return ResourceManager.GetString("Ohms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resistor:.
        /// </summary>
        internal static string Resistance {
            get {
                return ResourceManager.GetString("Resistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverse direction.
        /// </summary>
        internal static string ReverseDirection {
            get {
                return ResourceManager.GetString("ReverseDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This calibration method can't be used with the sensor's hardware inputs..
        /// </summary>
        internal static string UnsupportedCalibration {
            get {
                return ResourceManager.GetString("UnsupportedCalibration", resourceCulture);
            }
        }
    }
}
