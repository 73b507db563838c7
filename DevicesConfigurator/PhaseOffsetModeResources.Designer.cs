namespace BriraRa.DevicesConfigurator {
    
    
    /// <summary>
    ///   The names of the WattNodePhaseOffsetMode members, looked up by member name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PhaseOffsetModeResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal PhaseOffsetModeResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriraRa.DevicesConfigurator.PhaseOffsetModeResources", typeof(PhaseOffsetModeResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}
