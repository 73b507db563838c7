namespace BriraRa.Project.VolumetricFlow {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez le fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AdvancedTechnicianResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AdvancedTechnicianResource() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriraRa.Project.VolumetricFlow.AdvancedTechnicianResource", typeof(AdvancedTechnicianResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une chaîne localisée semblable à Behavior.
        /// </summary>
        internal static string Category_Behavior {
            get {
                return ResourceManager.GetString("Category_Behavior", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Extra.
        /// </summary>
        internal static string Category_Extra {
            get {
                return ResourceManager.GetString("Category_Extra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        internal static string Category_Information {
            get {
                return ResourceManager.GetString("Category_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Limits.
        /// </summary>
        internal static string Category_Limits {
            get {
                return ResourceManager.GetString("Category_Limits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options.
        /// </summary>
        internal static string Category_Options {
            get {
                return ResourceManager.GetString("Category_Options", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Specifies if this operation mode measures are updated or not when switching from one source to another. If &lt;COLOR=Blue&gt;enabled&lt;COLOR&gt;, when exiting [Advanced Technician] menu the measures of this mode will be updated from the first previous operating mode that has its value enabled..
        /// </summary>
        internal static string Description_Enabled {
            get {
                return ResourceManager.GetString("Description_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Keep the newer saved data or the data that comes from the desktop application..
        /// </summary>
        internal static string Description_KeepNewerData {
            get {
                return ResourceManager.GetString("Description_KeepNewerData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Percentage of pump data samples that are used to determine the level slope near state change, and that are excluded from the flow calculation from level based on these samples..
        /// </summary>
        internal static string Description_PercentOfLevelSlopeNearStateChangeWithoutFlowFromLevelCalculation {
            get {
                return ResourceManager.GetString("Description_PercentOfLevelSlopeNearStateChangeWithoutFlowFromLevelCalculation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0}: {1}.
        /// </summary>
        internal static string DescriptionFormat {
            get {
                return ResourceManager.GetString("DescriptionFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Flagged as suspicious.
        /// </summary>
        internal static string Name_AbnormalAlternationFlaggedAsSuspicious {
            get {
                return ResourceManager.GetString("Name_AbnormalAlternationFlaggedAsSuspicious", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Absolute max inflow.
        /// </summary>
        internal static string Name_AbsoluteMaxInflow {
            get {
                return ResourceManager.GetString("Name_AbsoluteMaxInflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Absolute max outflow.
        /// </summary>
        internal static string Name_AbsoluteMaxOutflow {
            get {
                return ResourceManager.GetString("Name_AbsoluteMaxOutflow", resourceCulture);
            }
        }
        
        internal static string Name_CurrentVersionDataLength {
            get {
                return ResourceManager.GetString("Name_CurrentVersionDataLength", resourceCulture);
            }
        }
        
        internal static string Name_Dummy1 {
            get {
                return ResourceManager.GetString("Name_Dummy1", resourceCulture);
            }
        }
        
        internal static string Name_Dummy10 {
            get {
                return ResourceManager.GetString("Name_Dummy10", resourceCulture);
            }
        }
        
        internal static string Name_Dummy11 {
            get {
                return ResourceManager.GetString("Name_Dummy11", resourceCulture);
            }
        }
        
        internal static string Name_Dummy12 {
            get {
                return ResourceManager.GetString("Name_Dummy12", resourceCulture);
            }
        }
        
        internal static string Name_Dummy13 {
            get {
                return ResourceManager.GetString("Name_Dummy13", resourceCulture);
            }
        }
        
        internal static string Name_Dummy14 {
            get {
                return ResourceManager.GetString("Name_Dummy14", resourceCulture);
            }
        }
        
        internal static string Name_Dummy2 {
            get {
                return ResourceManager.GetString("Name_Dummy2", resourceCulture);
            }
        }
        
        internal static string Name_Dummy3 {
            get {
                return ResourceManager.GetString("Name_Dummy3", resourceCulture);
            }
        }
        
        internal static string Name_Dummy4 {
            get {
                return ResourceManager.GetString("Name_Dummy4", resourceCulture);
            }
        }
        
        internal static string Name_Dummy6 {
            get {
                return ResourceManager.GetString("Name_Dummy6", resourceCulture);
            }
        }
        
        internal static string Name_Dummy7 {
            get {
                return ResourceManager.GetString("Name_Dummy7", resourceCulture);
            }
        }
        
        internal static string Name_Dummy8 {
            get {
                return ResourceManager.GetString("Name_Dummy8", resourceCulture);
            }
        }
        
        internal static string Name_Dummy9 {
            get {
                return ResourceManager.GetString("Name_Dummy9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enabled.
        /// </summary>
        internal static string Name_Enabled {
            get {
                return ResourceManager.GetString("Name_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inflow drastic change compare to normal variation.
        /// </summary>
        internal static string Name_InflowDrasticChangeCompareToNormalVariation {
            get {
                return ResourceManager.GetString("Name_InflowDrasticChangeCompareToNormalVariation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inflow drastic change flagged as suspicious.
        /// </summary>
        internal static string Name_InflowDrasticChangeFlaggedAsSuspicious {
            get {
                return ResourceManager.GetString("Name_InflowDrasticChangeFlaggedAsSuspicious", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inflow drastic change number of abnormal before reset.
        /// </summary>
        internal static string Name_InflowDrasticChangeNumberOfAbnormalBeforeReset {
            get {
                return ResourceManager.GetString("Name_InflowDrasticChangeNumberOfAbnormalBeforeReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inflow long time span ratio.
        /// </summary>
        internal static string Name_InflowLongTimeSpanRatio {
            get {
                return ResourceManager.GetString("Name_InflowLongTimeSpanRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Keep newer data.
        /// </summary>
        internal static string Name_KeepNewerData {
            get {
                return ResourceManager.GetString("Name_KeepNewerData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time difference before flow calculation from level.
        /// </summary>
        internal static string Name_LevelDiffBeforeFlowCalculationFromLevel {
            get {
                return ResourceManager.GetString("Name_LevelDiffBeforeFlowCalculationFromLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Loaded data length.
        /// </summary>
        internal static string Name_LoadedDataLength {
            get {
                return ResourceManager.GetString("Name_LoadedDataLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Max number of samples in anomaly detection.
        /// </summary>
        internal static string Name_MaxNumberOfSamplesInAnomalyDetection {
            get {
                return ResourceManager.GetString("Name_MaxNumberOfSamplesInAnomalyDetection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Min state change delay.
        /// </summary>
        internal static string Name_MinDelayBetweenPumpStateChange {
            get {
                return ResourceManager.GetString("Name_MinDelayBetweenPumpStateChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Newer data length.
        /// </summary>
        internal static string Name_NewerDataLength {
            get {
                return ResourceManager.GetString("Name_NewerDataLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No suspicious flag for the first few cycles.
        /// </summary>
        internal static string Name_NoSuspiciousFlagForTheFirstFewCycles {
            get {
                return ResourceManager.GetString("Name_NoSuspiciousFlagForTheFirstFewCycles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Outflow drastic change coef.
        /// </summary>
        internal static string Name_OutflowDrasticChangeCoef {
            get {
                return ResourceManager.GetString("Name_OutflowDrasticChangeCoef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Outflow drastic change flagged as suspicious.
        /// </summary>
        internal static string Name_OutflowDrasticChangeFlaggedAsSuspicious {
            get {
                return ResourceManager.GetString("Name_OutflowDrasticChangeFlaggedAsSuspicious", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Percent level slope near state change.
        /// </summary>
        internal static string Name_PercentOfLevelSlopeNearStateChangeWithoutFlowFromLevelCalculation {
            get {
                return ResourceManager.GetString("Name_PercentOfLevelSlopeNearStateChangeWithoutFlowFromLevelCalculation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pump capacity drastic change compare to normal variation.
        /// </summary>
        internal static string Name_PumpCapacityDrasticChangeCompareToNormalVariation {
            get {
                return ResourceManager.GetString("Name_PumpCapacityDrasticChangeCompareToNormalVariation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pump capacity drastic change number of abnormal before reset.
        /// </summary>
        internal static string Name_PumpCapacityDrasticChangeNumberOfAbnormalBeforeReset {
            get {
                return ResourceManager.GetString("Name_PumpCapacityDrasticChangeNumberOfAbnormalBeforeReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Real time inflow ignore suspicious event.
        /// </summary>
        internal static string Name_RealTimeInflowIgnoreSuspiciousEvent {
            get {
                return ResourceManager.GetString("Name_RealTimeInflowIgnoreSuspiciousEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Samples for flow calculation from level.
        /// </summary>
        internal static string Name_SamplesForFlowCalculationFromLevel {
            get {
                return ResourceManager.GetString("Name_SamplesForFlowCalculationFromLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Soft start delay.
        /// </summary>
        internal static string Name_SoftStartDelay {
            get {
                return ResourceManager.GetString("Name_SoftStartDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Soft stop delay.
        /// </summary>
        internal static string Name_SoftStopDelay {
            get {
                return ResourceManager.GetString("Name_SoftStopDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Start threshold ratio.
        /// </summary>
        internal static string Name_StartThresholdRatio {
            get {
                return ResourceManager.GetString("Name_StartThresholdRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à State time drastic change compare to normal variation.
        /// </summary>
        internal static string Name_StateTimeDrasticChangeCompareToNormalVariation {
            get {
                return ResourceManager.GetString("Name_StateTimeDrasticChangeCompareToNormalVariation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à State time drastic change number of abnormal before reset.
        /// </summary>
        internal static string Name_StateTimeDrasticChangeNumberOfAbnormalBeforeReset {
            get {
                return ResourceManager.GetString("Name_StateTimeDrasticChangeNumberOfAbnormalBeforeReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time difference before flow calculation from level.
        /// </summary>
        internal static string Name_TimeDiffBeforeFlowCalculationFromLevel {
            get {
                return ResourceManager.GetString("Name_TimeDiffBeforeFlowCalculationFromLevel", resourceCulture);
            }
        }
    }
}
