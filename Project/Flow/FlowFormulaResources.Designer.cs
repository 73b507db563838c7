namespace BriraRa.Project.Flow {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class FlowFormulaResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FlowFormulaResources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriraRa.Project.Flow.FlowFormulaResources", typeof(FlowFormulaResources).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à California pipe.
        /// </summary>
        public static string CaliforniaPipe {
            get {
                return ResourceManager.GetString("CaliforniaPipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cipolletti weir.
        /// </summary>
        public static string CipollettiWeir {
            get {
                return ResourceManager.GetString("CipollettiWeir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contracted rectangular weir.
        /// </summary>
        public static string ContractedRectangularWeir {
            get {
                return ResourceManager.GetString("ContractedRectangularWeir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Leopold-Lagco.
        /// </summary>
        public static string LeopoldLagco {
            get {
                return ResourceManager.GetString("LeopoldLagco", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Look-up Table.
        /// </summary>
        public static string LookUpTable {
            get {
                return ResourceManager.GetString("LookUpTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manning open channel.
        /// </summary>
        public static string ManningOpenChannel {
            get {
                return ResourceManager.GetString("ManningOpenChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manning pipe.
        /// </summary>
        public static string ManningPipe {
            get {
                return ResourceManager.GetString("ManningPipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Measured.
        /// </summary>
        public static string Measured {
            get {
                return ResourceManager.GetString("Measured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à None.
        /// </summary>
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Palmer-Bowlus flume.
        /// </summary>
        public static string PalmerBowlus {
            get {
                return ResourceManager.GetString("PalmerBowlus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Parshall flume.
        /// </summary>
        public static string Parshall {
            get {
                return ResourceManager.GetString("Parshall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Polynomial.
        /// </summary>
        public static string PolynomialFlowFormula {
            get {
                return ResourceManager.GetString("PolynomialFlowFormula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Standard.
        /// </summary>
        public static string StandardFlowFormula {
            get {
                return ResourceManager.GetString("StandardFlowFormula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppressed rectangularweir.
        /// </summary>
        public static string SuppressedRectangularWeir {
            get {
                return ResourceManager.GetString("SuppressedRectangularWeir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à V-notch weir.
        /// </summary>
        public static string VNotchWeir {
            get {
                return ResourceManager.GetString("VNotchWeir", resourceCulture);
            }
        }
    }
}
