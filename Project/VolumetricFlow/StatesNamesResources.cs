/*
 * Exposes localized text for pump and state names through a lazily created, shared ResourceManager
 * and a static Culture; RunningPumpsHelper builds pump names such as lists of pumps from these
 * strings.
 */
using System.Text;

namespace BriraRa.Project.VolumetricFlow
{
	/// <summary>
	/// This class is used to hide the internal resource type generated for the running pumps combination names
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class StatesNamesResources
	{
		/// <summary>
		/// Used by GetOperationModeName when every available pump is in the mask and the used count
		/// equals the running count; e.g. available M1|M2, mask M1|M2 and 2 running pumps.
		/// </summary>
		internal static string Pumps_All
		{
			get { return ResourceManager.GetString("Pumps_All", resourceCulture); }
		}

		internal static string Pumps_And
		{
			get { return ResourceManager.GetString("Pumps_And", resourceCulture); }
		}

		/// <summary>
		/// Used instead of Pumps_All when more available pumps are in the mask than are running,
		/// e.g. mask M1|M2 with 1 running pump.
		/// </summary>
		internal static string Pumps_Any
		{
			get { return ResourceManager.GetString("Pumps_Any", resourceCulture); }
		}

		/// <summary>
		/// Composite format whose {0} receives the pump number in GetMultiplePumpsName; a malformed
		/// brace makes AppendFormat throw FormatException.
		/// </summary>
		internal static string Pumps_Format
		{
			get { return ResourceManager.GetString("Pumps_Format", resourceCulture); }
		}

		internal static string Pumps_None
		{
			get { return ResourceManager.GetString("Pumps_None", resourceCulture); }
		}

		/// <summary>
		/// Pumps_And or Pumps_Or goes only before the last pump, chosen by the usesAnd argument.
		/// </summary>
		internal static string Pumps_Or
		{
			get { return ResourceManager.GetString("Pumps_Or", resourceCulture); }
		}

		internal static string Pumps_Unknown
		{
			get { return ResourceManager.GetString("Pumps_Unknown", resourceCulture); }
		}

		internal static string States_All
		{
			get { return ResourceManager.GetString("States_All", resourceCulture); }
		}

		internal static string States_And
		{
			get { return ResourceManager.GetString("States_And", resourceCulture); }
		}

		internal static string States_Any
		{
			get { return ResourceManager.GetString("States_Any", resourceCulture); }
		}

		internal static string States_Format
		{
			get { return ResourceManager.GetString("States_Format", resourceCulture); }
		}

		internal static string States_None
		{
			get { return ResourceManager.GetString("States_None", resourceCulture); }
		}

		internal static string States_Or
		{
			get { return ResourceManager.GetString("States_Or", resourceCulture); }
		}

		/// <summary>
		/// Goes between pumps except before the last one; for M1, M2 and M3 the text is 1,
		/// separator, 2, And or Or, 3, with each number written through Pumps_Format.
		/// </summary>
		internal static string States_Separator
		{
			get { return ResourceManager.GetString("States_Separator", resourceCulture); }
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriraRa.Project.VolumetricFlow.StatesNamesResources", typeof(StatesNamesResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Static; while it is null, lookups use the current UI culture.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal StatesNamesResources()
		{
		}

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;
	}
}
