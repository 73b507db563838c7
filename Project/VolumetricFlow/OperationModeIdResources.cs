/*
 * Exposes localized operation mode identifier strings. Each property looks up its key through one
 * shared ResourceManager, which is created on first use over this assembly's
 * OperationModeIdResources resources, with the static Culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using BriraRa.Project.Functions;
using System.Resources;

namespace BriraRa.Project.VolumetricFlow
{
	/// <summary>
	/// String localization resources
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class OperationModeIdResources
	{
		/// <summary>
		/// GetString returns null when the key is absent; a null culture means the current UI
		/// culture is used.
		/// </summary>
		public static string Custom
		{
			get { return ResourceManager.GetString("Custom", resourceCulture); }
		}

		public static string DistinctStartsAndStops
		{
			get { return ResourceManager.GetString("DistinctStartsAndStops", resourceCulture); }
		}

		public static string MermaidCompatible
		{
			get { return ResourceManager.GetString("MermaidCompatible", resourceCulture); }
		}

		public static string SharedIntermediateLevels
		{
			get { return ResourceManager.GetString("SharedIntermediateLevels", resourceCulture); }
		}

		public static string CommonStopLevel
		{
			get { return ResourceManager.GetString("CommonStopLevel", resourceCulture); }
		}

		public static string SmartMode
		{
			get { return ResourceManager.GetString("SmartMode", resourceCulture); }
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// Created on first access and reused by every later lookup.
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BriraRa.Project.VolumetricFlow.OperationModeIdResources", typeof(OperationModeIdResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Static, so setting it changes the language of every later lookup in the process, for all
		/// callers.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture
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

		/// <summary>
		/// Instances hold no state; every member is static.
		/// </summary>
		internal OperationModeIdResources()
		{
		}

		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;
	}
}
