/*
 * Holds one binary configuration block of volumetric flow tuning values in a packed struct and
 * exposes each field as a property that a property grid can show with localized names,
 * descriptions and byte offsets. An instance comes either from CreateDefault, which stamps the
 * block id and size and then fills every property from its DefaultValueAttribute, or from
 * CreateFromRawData, which reads the struct from bytes and keeps any trailing bytes past the
 * struct. GetRawData turns the struct back into bytes and can append those kept bytes, while
 * ShouldSave decides from the product and flow algorithm whether the block is written at all. The
 * five option booleans all share one bit field, and UpdateAttributes must run on every instance so
 * the description attributes know their resource keys and offsets.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using BriraRa.Common.Attributes;
using BriraRa.Project.Configuration;
using BriraRa.Project.Products;

namespace BriraRa.Project.VolumetricFlow
{
	public class AdvancedTechnicianOptions
	{
		#region constructors

		/// <summary>
		/// Sets the header before ApplyDefaultValues because the header is not a property and would
		/// otherwise stay zero; UpdateAttributes runs last so the attribute keys are set once the
		/// values are in place.
		/// </summary>
		private AdvancedTechnicianOptions()
		{
			data = new DataBlock();
			data.header.blockId = Configuration.BLOCK_ID.AdvancedTechnicianOptions;
			// Marshal.SizeOf covers the whole packed struct, header included, so the stored size
			// is the full length this code writes.
			data.header.usedBlockSize = (ushort)Marshal.SizeOf(data);

			ApplyDefaultValues(this);
			UpdateAttributes(this);
		}

		/// <summary>
		/// Loaded blocks skip ApplyDefaultValues so the bytes read from the device are not
		/// overwritten, which is why Enabled and KeepNewerData, which live outside the struct, are
		/// set to true by hand here.
		/// </summary>
		private AdvancedTechnicianOptions(ref DataBlock data, int loadedDataLength, byte[] extraUnknownData)
		{
			this.data = data;
			this.extraUnknownData = extraUnknownData;

			LoadedDataLength = loadedDataLength;
			Enabled = true;
			KeepNewerData = true;

			UpdateAttributes(this);
		}

		#endregion

		public static AdvancedTechnicianOptions CreateDefault()
		{
			return new AdvancedTechnicianOptions();
		}

		/// <summary>
		/// The header's usedBlockSize bounds how much of rawData is read; outOffset comes back as
		/// the position where the struct read stopped.
		/// </summary>
		internal static AdvancedTechnicianOptions CreateFromRawData(ConfigurationBlockHeader header, byte[] rawData, IDeviceConfigurationValidation validationCallback)
		{
			int outOffset;
			DataBlock data = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<DataBlock>(rawData, 0, header.usedBlockSize, out outOffset);

			byte[] extraUnknownData = null;
			// When the block is longer than the struct read here, the remaining bytes are kept so
			// they can be written back unchanged. For example, usedBlockSize 120 with outOffset
			// 112 keeps 8 bytes; equal or smaller sizes leave extraUnknownData null.
			if (header.usedBlockSize > outOffset)
			{
				int extraLength = header.usedBlockSize - outOffset;
				extraUnknownData = new byte[extraLength];
				Array.Copy(rawData, outOffset, extraUnknownData, 0, extraLength);
			}

			return new AdvancedTechnicianOptions(ref data, (int)header.usedBlockSize, extraUnknownData);
		}

		/// <summary>
		/// Produces the bytes for this block and updates the stored header size as a side effect,
		/// so the header reflects what was last written.
		/// </summary>
		internal byte[] GetRawData()
		{
			// Recomputing the size here resets any value kept from a loaded header before the
			// extra length is added.
			data.header.usedBlockSize = (ushort)Marshal.SizeOf(data);

			// Trailing bytes are written back only when some were loaded and KeepNewerData is on;
			// otherwise they are dropped and the header claims just the struct size.
			bool keepExtraData = extraUnknownData != null && KeepNewerData;
			if (keepExtraData)
			{
				// The header must count the appended bytes before serialization, since the header
				// is part of the serialized struct. For example, a struct of S bytes plus 8 kept
				// bytes gives a header size of S + 8 and an output of S + 8 bytes.
				data.header.usedBlockSize += (ushort)extraUnknownData.Length;
			}

			byte[] ret = SerializationHelper.RawSerialize(data);
			if (keepExtraData)
			{
				// The struct bytes come first and the kept trailing bytes follow directly,
				// matching the order they had in the loaded data.
				byte[] fullRet = new byte[ret.Length + extraUnknownData.Length];
				Array.Copy(ret, fullRet, ret.Length);
				Array.Copy(extraUnknownData, 0, fullRet, ret.Length, extraUnknownData.Length);
				return fullRet;
			}
			return ret;
		}

		/// <summary>
		/// Returns true only when the block is enabled, the product is known and supports lift
		/// station flow, a configuration is present and its main algorithm is Volumetric or
		/// VolumetricWithLevel.
		/// </summary>
		internal bool ShouldSave(AbstractDevicesFeatures product, VolucalcConfiguration configuration)
		{
			// The null checks sit before the calls that use product and configuration, so &&
			// short-circuits before either is dereferenced.
			bool shouldSave = Enabled && product != null && product.SupportFeatures(DeviceFeatures.LiftStationFlow) && configuration != null;
			if (shouldSave)
			{
				FlowAlgorithm algorithm = configuration.MainAlgorithm;
				if (algorithm != FlowAlgorithm.Volumetric && algorithm != FlowAlgorithm.VolumetricWithLevel)
				{
					shouldSave = false;
				}
			}
			return shouldSave;
		}

		#region properties

		/// <summary>
		/// This and the other option booleans read and write single bits of data.options through
		/// HasOption and SetOption rather than separate fields.
		/// </summary>
		[LocalCategory(LocalCategory.Options)]
		[DefaultValue(false)]
		[LocalDisplayName]
		[LocalDescription]
		public bool AbnormalAlternationFlaggedAsSuspicious
		{
			get { return HasOption(Options.AbnormalAlternationFlaggedAsSuspicious); }
			set { SetOption(Options.AbnormalAlternationFlaggedAsSuspicious, value); }
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(100000.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float AbsoluteMaxInflow
		{
			get
			{
				return data.absoluteMaxInflow;
			}
			set
			{
				data.absoluteMaxInflow = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(100000.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float AbsoluteMaxOutflow
		{
			get
			{
				return data.absoluteMaxOutflow;
			}
			set
			{
				data.absoluteMaxOutflow = value;
			}
		}

		/// <summary>
		/// Size of the struct as defined here, to compare with LoadedDataLength and NewerDataLength
		/// when the stored block came from a different layout.
		/// </summary>
		[LocalCategory(LocalCategory.Information)]
		[LocalDisplayName]
		[LocalDescription]
		public int CurrentVersionDataLength
		{
			get { return Marshal.SizeOf(data); }
		}
		/// <summary>
		/// The Extra properties map directly to struct fields with matching lowercase names, so
		/// their offsets still appear in the description.
		/// </summary>
		[LocalCategory(LocalCategory.Extra)]
		[UIntDefaultValue(0)]
		[LocalDisplayName]
		[LocalDescription]
		public uint Dummy1
		{
			get { return data.dummy1; }
			set { data.dummy1 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[UShortDefaultValue(0)]
		[LocalDisplayName]
		[LocalDescription]
		public ushort Dummy2
		{
			get { return data.dummy2; }
			set { data.dummy2 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue((byte)0)]
		[LocalDisplayName]
		[LocalDescription]
		public byte Dummy3
		{
			get { return data.dummy3; }
			set { data.dummy3 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue((byte)0)]
		[LocalDisplayName]
		[LocalDescription]
		public byte Dummy4
		{
			get { return data.dummy4; }
			set { data.dummy4 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue(0.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float Dummy6
		{
			get { return data.dummy6; }
			set { data.dummy6 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue(0.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float Dummy7
		{
			get { return data.dummy7; }
			set { data.dummy7 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue(0.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float Dummy8
		{
			get { return data.dummy8; }
			set { data.dummy8 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue(0.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float Dummy9
		{
			get { return data.dummy9; }
			set { data.dummy9 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue(0.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float Dummy10
		{
			get { return data.dummy10; }
			set { data.dummy10 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue(0.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float Dummy11
		{
			get { return data.dummy11; }
			set { data.dummy11 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue(0.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float Dummy12
		{
			get { return data.dummy12; }
			set { data.dummy12 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue(0)]
		[LocalDisplayName]
		[LocalDescription]
		public int Dummy13
		{
			get { return data.dummy13; }
			set { data.dummy13 = value; }
		}
		[LocalCategory(LocalCategory.Extra)]
		[DefaultValue(0)]
		[LocalDisplayName]
		[LocalDescription]
		public int Dummy14
		{
			get { return data.dummy14; }
			set { data.dummy14 = value; }
		}

		/// <summary>
		/// Not stored in the struct; it only feeds ShouldSave.
		/// </summary>
		[LocalCategory(LocalCategory.Behavior)]
		[DefaultValue(true)]
		[LocalDisplayName]
		[LocalDescription]
		public bool Enabled
		{
			get;
			set;
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(500.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float InflowDrasticChangeCompareToNormalVariation
		{
			get
			{
				return data.inflowDrasticChangeCompareToNormalVariation;
			}
			set
			{
				data.inflowDrasticChangeCompareToNormalVariation = value;
			}
		}

		[LocalCategory(LocalCategory.Options)]
		[DefaultValue(true)]
		[LocalDisplayName]
		[LocalDescription]
		public bool InflowDrasticChangeFlaggedAsSuspicious
		{
			get { return HasOption(Options.InflowDrasticChangeFlaggedAsSuspicious); }
			set { SetOption(Options.InflowDrasticChangeFlaggedAsSuspicious, value); }
		}

		[LocalCategory(LocalCategory.Limits)]
		[UIntDefaultValue(5)]
		[LocalDisplayName]
		[LocalDescription]
		public uint InflowDrasticChangeNumberOfAbnormalBeforeReset
		{
			get
			{
				return data.inflowDrasticChangeNumberOfAbnormalBeforeReset;
			}
			set
			{
				data.inflowDrasticChangeNumberOfAbnormalBeforeReset = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(1.1f)]
		[LocalDisplayName]
		[LocalDescription]
		public float InflowLongTimeSpanRatio
		{
			get
			{
				return data.inflowLongTimeSpanRatio;
			}
			set
			{
				data.inflowLongTimeSpanRatio = value;
			}
		}

		/// <summary>
		/// Not stored in the struct; it decides in GetRawData whether loaded trailing bytes are
		/// written back.
		/// </summary>
		[LocalCategory(LocalCategory.Behavior)]
		[DefaultValue(true)]
		[LocalDisplayName]
		[LocalDescription]
		public bool KeepNewerData
		{
			get;
			set;
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(0.1f)]
		[LocalDisplayName]
		[LocalDescription]
		public float LevelDiffBeforeFlowCalculationFromLevel
		{
			get
			{
				return data.levelDiffBeforeFlowCalculationFromLevel;
			}
			set
			{
				data.levelDiffBeforeFlowCalculationFromLevel = value;
			}
		}

		/// <summary>
		/// Stays 0 for a default instance; for a loaded one it is the header's usedBlockSize,
		/// trailing bytes included.
		/// </summary>
		[LocalCategory(LocalCategory.Information)]
		[LocalDisplayName]
		[LocalDescription]
		public int LoadedDataLength
		{
			get;
			private set;
		}

		[LocalCategory(LocalCategory.Limits)]
		[UIntDefaultValue(100)]
		[LocalDisplayName]
		[LocalDescription]
		public uint MaxNumberOfSamplesInAnomalyDetection
		{
			get
			{
				return data.maxNumberOfSamplesInAnomalyDetection;
			}
			set
			{
				data.maxNumberOfSamplesInAnomalyDetection = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[UIntDefaultValue(5)]
		[LocalDisplayName]
		[LocalDescription]
		public uint MinDelayBetweenPumpStateChange
		{
			get
			{
				return data.minDelayBetweenPumpStateChange;
			}
			set
			{
				data.minDelayBetweenPumpStateChange = value;
			}
		}

		/// <summary>
		/// Counts the trailing bytes kept past the struct, or 0 when none were loaded.
		/// </summary>
		[LocalCategory(LocalCategory.Information)]
		[LocalDisplayName]
		[LocalDescription]
		public int NewerDataLength
		{
			get
			{
				return extraUnknownData == null
					? 0
					: extraUnknownData.Length;
			}
		}

		[LocalCategory(LocalCategory.Options)]
		[DefaultValue(true)]
		[LocalDisplayName]
		[LocalDescription]
		public bool NoSuspiciousFlagForTheFirstFewCycles
		{
			get { return HasOption(Options.NoSuspiciousFlagForTheFirstFewCycles); }
			set { SetOption(Options.NoSuspiciousFlagForTheFirstFewCycles, value); }
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(2.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float OutflowDrasticChangeCoef
		{
			get
			{
				return data.outflowDrasticChangeCoef;
			}
			set
			{
				data.outflowDrasticChangeCoef = value;
			}
		}

		[LocalCategory(LocalCategory.Options)]
		[DefaultValue(true)]
		[LocalDisplayName]
		[LocalDescription]
		public bool OutflowDrasticChangeFlaggedAsSuspicious
		{
			get { return HasOption(Options.OutflowDrasticChangeFlaggedAsSuspicious); }
			set { SetOption(Options.OutflowDrasticChangeFlaggedAsSuspicious, value); }
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(12.5f)]
		[LocalDisplayName]
		[LocalDescription]
		public float PercentOfLevelSlopeNearStateChangeWithoutFlowFromLevelCalculation
		{
			get
			{
				return data.percentOfLevelSlopeNearStateChangeWithoutFlowFromLevelCalculation;
			}
			set
			{
				data.percentOfLevelSlopeNearStateChangeWithoutFlowFromLevelCalculation = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(150.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float PumpCapacityDrasticChangeCompareToNormalVariation
		{
			get
			{
				return data.pumpCapacityDrasticChangeCompareToNormalVariation;
			}
			set
			{
				data.pumpCapacityDrasticChangeCompareToNormalVariation = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[UIntDefaultValue(5)]
		[LocalDisplayName]
		[LocalDescription]
		public uint PumpCapacityDrasticChangeNumberOfAbnormalBeforeReset
		{
			get
			{
				return data.pumpCapacityDrasticChangeNumberOfAbnormalBeforeReset;
			}
			set
			{
				data.pumpCapacityDrasticChangeNumberOfAbnormalBeforeReset = value;
			}
		}

		[LocalCategory(LocalCategory.Options)]
		[DefaultValue(false)]
		[LocalDisplayName]
		[LocalDescription]
		public bool RealTimeInflowIgnoreSuspiciousEvent
		{
			get { return HasOption(Options.RealTimeInflowIgnoreSuspiciousEvent); }
			set { SetOption(Options.RealTimeInflowIgnoreSuspiciousEvent, value); }
		}

		[LocalCategory(LocalCategory.Limits)]
		[UIntDefaultValue(2)]
		[LocalDisplayName]
		[LocalDescription]
		public uint SamplesForFlowCalculationFromLevel
		{
			get
			{
				return data.samplesForFlowCalculationFromLevel;
			}
			set
			{
				data.samplesForFlowCalculationFromLevel = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(0)]
		[LocalDisplayName]
		[LocalDescription]
		public int SoftStartDelay
		{
			get
			{
				return data.softStartDelay;
			}
			set
			{
				data.softStartDelay = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(0)]
		[LocalDisplayName]
		[LocalDescription]
		public int SoftStopDelay
		{
			get
			{
				return data.softStopDelay;
			}
			set
			{
				data.softStopDelay = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(0.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float StartThresholdRatio
		{
			get
			{
				return data.startThresholdRatio;
			}
			set
			{
				data.startThresholdRatio = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[DefaultValue(500.0f)]
		[LocalDisplayName]
		[LocalDescription]
		public float StateTimeDrasticChangeCompareToNormalVariation
		{
			get
			{
				return data.stateTimeDrasticChangeCompareToNormalVariation;
			}
			set
			{
				data.stateTimeDrasticChangeCompareToNormalVariation = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[UIntDefaultValue(5)]
		[LocalDisplayName]
		[LocalDescription]
		public uint StateTimeDrasticChangeNumberOfAbnormalBeforeReset
		{
			get
			{
				return data.stateTimeDrasticChangeNumberOfAbnormalBeforeReset;
			}
			set
			{
				data.stateTimeDrasticChangeNumberOfAbnormalBeforeReset = value;
			}
		}

		[LocalCategory(LocalCategory.Limits)]
		[UIntDefaultValue(30)]
		[LocalDisplayName]
		[LocalDescription]
		public uint TimeDiffBeforeFlowCalculationFromLevel
		{
			get
			{
				return data.timeDiffBeforeFlowCalculationFromLevel;
			}
			set
			{
				data.timeDiffBeforeFlowCalculationFromLevel = value;
			}
		}
		#endregion

		#region private parts

		#region TypeDescriptor

		/// <summary>
		/// Sets every property that carries a DefaultValueAttribute through its PropertyDescriptor,
		/// so the attribute value must match the property type or SetValue will fail.
		/// </summary>
		public static void ApplyDefaultValues(Object self)
		{
			foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(self))
			{
				DefaultValueAttribute attribute = prop.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
				if (attribute != null)
				{
					prop.SetValue(self, attribute.Value);
				}
			}
		}

		/// <summary>
		/// Category attribute whose text comes from the resource table keyed by the enum value
		/// rather than by a fixed string.
		/// </summary>
		public class LocalCategoryAttribute : CategoryAttribute
		{
			private LocalCategory localCategory;

			public LocalCategoryAttribute(LocalCategory category)
			{
				localCategory = category;
			}

			/// <summary>
			/// Ignores the incoming value and looks up "Category_" plus the enum name, falling back
			/// to the bare name. For example, Limits looks up "Category_Limits" and shows "Limits"
			/// when no resource exists.
			/// </summary>
			protected override string GetLocalizedString(string value)
			{
				string defaultValue = localCategory.ToString();
				string key = "Category_" + defaultValue;
				string ret = AdvancedTechnicianResource.ResourceManager.GetString(key);
				return ret ?? defaultValue;
			}

			public LocalCategory LocalCategory
			{
				get { return localCategory; }
			}
		}

		/// <summary>
		/// Description attribute whose text is built on demand from resources and from values that
		/// UpdateAttributes fills in.
		/// </summary>
		public class LocalDescriptionAttribute : DescriptionAttribute
		{
			private const string prefix = "Description_";

			public override string Description
			{
				get
				{
					string ret = AdvancedTechnicianResource.ResourceManager.GetString(prefix + ResourceKey);
					// With a byte offset known, the formatted line of key, type name and offset
					// comes first, and the localized text, if any, goes on the next line; without
					// an offset only the localized text is returned, which may be null.
					if (this.DataOffset != null)
					{
						StringBuilder sb = new StringBuilder();
						sb.AppendFormat(AdvancedTechnicianResource.DescriptionFormat, ResourceKey, PropertyType, DataOffset);
						if (!String.IsNullOrEmpty(ret))
						{
							sb.AppendLine();
							sb.Append(ret);
						}
						ret = sb.ToString();
					}
					return ret;
				}
			}
			/// <summary>
			/// Offset of the backing field inside DataBlock, or null when the property has no field
			/// or the lookup failed.
			/// </summary>
			public int? DataOffset
			{
				get;
				set;
			}
			public String PropertyType
			{
				get;
				set;
			}
			public String ResourceKey
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Display name from the "Name_" resource for the property, falling back to the property
		/// name itself.
		/// </summary>
		public class LocalDisplayNameAttribute : DisplayNameAttribute
		{
			private const string prefix = "Name_";

			public override string DisplayName
			{
				get
				{
					string ret = AdvancedTechnicianResource.ResourceManager.GetString(prefix + ResourceKey);
					// ResourceKey is null until UpdateAttributes sets it, so the name depends on
					// that call having run.
					return ret ?? ResourceKey;
				}
			}
			public String ResourceKey
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Writes each property's own name into its display name and description attributes and,
		/// for descriptions, finds the backing field offset in DataBlock.
		/// </summary>
		public static void UpdateAttributes(Object self)
		{
			foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(self))
			{
				LocalDisplayNameAttribute displayNameAttribute = prop.Attributes[typeof(LocalDisplayNameAttribute)] as LocalDisplayNameAttribute;
				if (displayNameAttribute != null)
				{
					displayNameAttribute.ResourceKey = prop.Name;
				}
				LocalDescriptionAttribute descriptionAttribute = prop.Attributes[typeof(LocalDescriptionAttribute)] as LocalDescriptionAttribute;
				if (descriptionAttribute != null)
				{
					descriptionAttribute.ResourceKey = prop.Name;
					descriptionAttribute.PropertyType = prop.PropertyType.Name;
					LocalCategoryAttribute categoryAttribute = prop.Attributes[typeof(LocalCategoryAttribute)] as LocalCategoryAttribute;
					String propertyName = null;
					// Every property here that carries LocalDescription also carries
					// LocalCategory, and the category picks the field. Options properties all
					// point at the shared options field, Behavior and Information properties have
					// no field, and the rest use the property name with a lowercase first letter.
					switch (categoryAttribute.LocalCategory)
					{
					case LocalCategory.Options:
						propertyName = "options";
						break;
					case LocalCategory.Behavior:
					case LocalCategory.Information:
						break;
					default:
						// For example, AbsoluteMaxInflow becomes absoluteMaxInflow, which is the
						// matching DataBlock field name.
						propertyName = prop.Name.Substring(0, 1).ToLowerInvariant() + prop.Name.Substring(1);
						break;
					}
					if (propertyName != null)
					{
						try
						{
							// OffsetOf returns the byte position of the field in the packed
							// layout; when no field has the derived name the exception is
							// swallowed and DataOffset stays null.
							descriptionAttribute.DataOffset = Marshal.OffsetOf(typeof(DataBlock), propertyName).ToInt32();
						}
						catch
						{
							// the property does not exist, too bad
						}
					}
				}
			}
		}

		#endregion

		#region Option helpers

		/// <summary>
		/// True only when every bit in option is set, so a combined mask needs all of its bits.
		/// </summary>
		private bool HasOption(Options option)
		{
			return (data.options & option) == option;
		}

		/// <summary>
		/// Sets or clears just the given bits and leaves the other flags in data.options as they
		/// were.
		/// </summary>
		private void SetOption(Options option, bool value)
		{
			if (value)
			{
				data.options |= option;
			}
			else
			{
				data.options &= ~option;
			}
		}

		#endregion

		/// <summary>
		/// Pack = 1 removes padding, so field order and types define the exact byte layout that is
		/// read and written; reordering or resizing a field moves the offsets of all fields after
		/// it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct DataBlock
		{
			public ConfigurationBlockHeader header;
			/// <summary>
			/// Holds the Options flags as a uint, shared by all option properties.
			/// </summary>
			public Options options;
			public uint maxNumberOfSamplesInAnomalyDetection;
			public float inflowDrasticChangeCompareToNormalVariation;
			public uint inflowDrasticChangeNumberOfAbnormalBeforeReset;
			public float pumpCapacityDrasticChangeCompareToNormalVariation;
			public uint pumpCapacityDrasticChangeNumberOfAbnormalBeforeReset;
			public float stateTimeDrasticChangeCompareToNormalVariation;
			public uint stateTimeDrasticChangeNumberOfAbnormalBeforeReset;
			public float outflowDrasticChangeCoef;
			public uint minDelayBetweenPumpStateChange;
			public float inflowLongTimeSpanRatio;
			public float levelDiffBeforeFlowCalculationFromLevel;
			public uint timeDiffBeforeFlowCalculationFromLevel;
			public uint samplesForFlowCalculationFromLevel;
			public float percentOfLevelSlopeNearStateChangeWithoutFlowFromLevelCalculation;
			public float absoluteMaxOutflow;
			public float absoluteMaxInflow;
			public uint dummy1;
			public ushort dummy2;
			public byte dummy3;
			public byte dummy4;
			public float startThresholdRatio;
			public float dummy6;
			public float dummy7;
			public float dummy8;
			public float dummy9;
			public float dummy10;
			public float dummy11;
			public float dummy12;
			public int dummy13;
			public int dummy14;
			public int softStartDelay;
			public int softStopDelay;
		}

		public enum LocalCategory
		{
			Options,
			Limits,
			Behavior,
			Extra,
			Information,
		}

		/// <summary>
		/// Bit values stored in DataBlock.options; each boolean option property owns one bit.
		/// </summary>
		[Flags]
		private enum Options : uint
		{
			None = 0x0,
			NoSuspiciousFlagForTheFirstFewCycles = 0x1,
			RealTimeInflowIgnoreSuspiciousEvent = 0x2,
			InflowDrasticChangeFlaggedAsSuspicious = 0x4,
			OutflowDrasticChangeFlaggedAsSuspicious = 0x8,
			AbnormalAlternationFlaggedAsSuspicious = 0x10,
		}

		/// <summary>
		/// The struct is a value type, so property setters change this field in place and
		/// GetRawData serializes its current state.
		/// </summary>
		private DataBlock data;
		/// <summary>
		/// Bytes found past the struct when loading, or null when there were none; kept only to be
		/// appended again by GetRawData.
		/// </summary>
		private byte[] extraUnknownData;

		#endregion
	}
}
