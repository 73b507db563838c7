namespace BriraRa.Project.Device {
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
	internal class DeviceResources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal DeviceResources() {
		}
		
		/// <summary>
		///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriraRa.Project.Device.DeviceResources", typeof(DeviceResources).Assembly);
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
		
		internal static string StringAmperesUnit {
			get {
				return ResourceManager.GetString("StringAmperesUnit", resourceCulture);
			}
		}

		internal static string StringAmperesUnitName {
			get {
				return ResourceManager.GetString("StringAmperesUnitName", resourceCulture);
			}
		}
		
		internal static string StringAnalogInputDefaultName {
			get {
				return ResourceManager.GetString("StringAnalogInputDefaultName", resourceCulture);
			}
		}
		
		internal static string StringAnalogMeasure {
			get {
				return ResourceManager.GetString("StringAnalogMeasure", resourceCulture);
			}
		}
		
		internal static string StringCurrent {
			get {
				return ResourceManager.GetString("StringCurrent", resourceCulture);
			}
		}
		
		internal static string StringDcMilliAmpsMeasure {
			get {
				return ResourceManager.GetString("StringDcMilliAmpsMeasure", resourceCulture);
			}
		}
		
		internal static string StringDcMilliAmpsUnit {
			get {
				return ResourceManager.GetString("StringDcMilliAmpsUnit", resourceCulture);
			}
		}

		internal static string StringDcMilliAmpsUnitName {
			get {
				return ResourceManager.GetString("StringDcMilliAmpsUnitName", resourceCulture);
			}
		}
		
		internal static string StringDcVoltsMeasure {
			get {
				return ResourceManager.GetString("StringDcVoltsMeasure", resourceCulture);
			}
		}
		
		internal static string StringDcVoltsUnit {
			get {
				return ResourceManager.GetString("StringDcVoltsUnit", resourceCulture);
			}
		}

		internal static string StringDcVoltsUnitName {
			get {
				return ResourceManager.GetString("StringDcVoltsUnitName", resourceCulture);
			}
		}
		
		internal static string StringDigital1DefaultName {
			get {
				return ResourceManager.GetString("StringDigital1DefaultName", resourceCulture);
			}
		}
		
		internal static string StringDigital2DefaultName {
			get {
				return ResourceManager.GetString("StringDigital2DefaultName", resourceCulture);
			}
		}
		
		internal static string StringDigital3DefaultName {
			get {
				return ResourceManager.GetString("StringDigital3DefaultName", resourceCulture);
			}
		}
		
		internal static string StringMotor1DefaultName {
			get {
				return ResourceManager.GetString("StringMotor1DefaultName", resourceCulture);
			}
		}
		
		internal static string StringMotor2DefaultName {
			get {
				return ResourceManager.GetString("StringMotor2DefaultName", resourceCulture);
			}
		}
		
		internal static string StringMotor3DefaultName {
			get {
				return ResourceManager.GetString("StringMotor3DefaultName", resourceCulture);
			}
		}
		
		internal static string StringMotor4DefaultName {
			get {
				return ResourceManager.GetString("StringMotor4DefaultName", resourceCulture);
			}
		}
		
		internal static string StringPowerDifferenceDefaultName {
			get {
				return ResourceManager.GetString("StringPowerDifferenceDefaultName", resourceCulture);
			}
		}
		
		internal static string StringPowerSumDefaultName {
			get {
				return ResourceManager.GetString("StringPowerSumDefaultName", resourceCulture);
			}
		}
		
		internal static string StringPulse4DefaultMeasureName {
			get {
				return ResourceManager.GetString("StringPulse4DefaultMeasureName", resourceCulture);
			}
		}
		
		internal static string StringPulse4DefaultName {
			get {
				return ResourceManager.GetString("StringPulse4DefaultName", resourceCulture);
			}
		}
		
		internal static string StringVoltage {
			get {
				return ResourceManager.GetString("StringVoltage", resourceCulture);
			}
		}
		
		internal static string StringVoltsUnit {
			get {
				return ResourceManager.GetString("StringVoltsUnit", resourceCulture);
			}
		}

		internal static string StringVoltsUnitName {
			get {
				return ResourceManager.GetString("StringVoltsUnitName", resourceCulture);
			}
		}
	}
}
