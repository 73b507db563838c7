/*
 * Holds one datalogger installation's settings as a mutable record that XmlSerializer reads and
 * writes through its public properties. The DefaultValue attributes let the serializer leave out
 * members that still hold their defaults. Both Clone overloads go through the protected copy
 * constructor, which gives the copy its own cloned VoltageSetup items. Equality compares every
 * field, including both timestamps, and walks the voltage lists in order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using BriraRa.Project.General;

namespace BriraRa.Project.Installation
{
	public class DataloggerInstallationSetup : ConfigurationSetupBase, ICloneable
	{
		private string							comments;
		private DateTime						creationDate;
		private int?							dataloggerConfigurationId;
		private uint?							dataloggerDeviceId;
		private int								dataloggerInstallationId;
		private string							description;
		private DateTime						modificationDate;
		private DateTime?						periodStart;
		private DateTime?						periodEnd;
		private string							name;
		private long?							pulseCountAtReset;
		private int								sequenceCode;
		private int?							stationId;
		private bool?							ignoreAcPower;
		private bool?							usesFixedVoltages;
		private bool?							usesPowerAdapter;
		private List<VoltageSetup>				voltages;

		#region ================================================================================ Public methods ==

		public DataloggerInstallationSetup()
		{
			// One DateTime.Now call feeds both fields, so a new setup starts with equal creation
			// and modification times, taken from the local clock.
			modificationDate = creationDate = DateTime.Now;
		}
		public DataloggerInstallationSetup Clone()
		{
			return new DataloggerInstallationSetup(this);
		}

		#endregion

		#region ================================================================ Overriden methods ==

		/// <summary>
		/// Any object that is not a DataloggerInstallationSetup becomes null through the as cast
		/// and so compares unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return Equals(obj as DataloggerInstallationSetup);
		}
		public bool Equals(DataloggerInstallationSetup other)
		{
			bool	result;

			// A null voltage list equals only another null list, so a null list and an empty one
			// differ. The count test also keeps the indexing in the loop below within range.
			result = other != null &&
						dataloggerInstallationId == other.dataloggerInstallationId &&
						creationDate == other.creationDate && modificationDate == other.modificationDate &&
						dataloggerConfigurationId == other.dataloggerConfigurationId &&
						dataloggerDeviceId == other.dataloggerDeviceId &&
						periodStart == other.periodStart && periodEnd == other.periodEnd &&
						pulseCountAtReset == other.pulseCountAtReset && sequenceCode == other.sequenceCode &&
						stationId == other.stationId &&
						usesFixedVoltages == other.usesFixedVoltages && usesPowerAdapter == other.usesPowerAdapter &&
						ignoreAcPower == other.ignoreAcPower &&
						(voltages == null ? other.voltages == null : other.voltages != null && voltages.Count == other.voltages.Count) &&
						name == other.name && description == other.description && comments == other.comments;

			// Voltages are compared position by position, so the same items in another order make
			// the setups unequal. The first mismatch ends the loop.
			if (result && voltages != null)
			{
				for (int x = 0; x != voltages.Count; x++)
				{
					if (!voltages[x].Equals(other.voltages[x]))
					{
						result = false;
						break;
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Every field hashed here is also compared in Equals, so equal setups always get equal
		/// hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return	dataloggerInstallationId.GetHashCode() ^ modificationDate.GetHashCode() ^
					dataloggerConfigurationId.GetHashCode() ^ dataloggerDeviceId.GetHashCode() ^
					stationId.GetHashCode();
		}

		#endregion

		#region ====================================================================== Properties ==

		/// <summary>
		/// A null IgnoreAcPower counts as false, so only an explicit true ignores AC power.
		/// </summary>
		[Description("Indicate if AC power should be ignored.")]
		public bool ActualIgnoreAcPower => ignoreAcPower == true;

		/// <summary>
		/// The text is not written as a single XML value. CommentsLines below carries it as Line
		/// elements through the base-class helpers, and both properties share the same field.
		/// </summary>
		[XmlIgnore]
		public string Comments
		{
			get { return comments; }
			set { comments = value; }
		}

		[Description("Comments for this installation.")]
		[DefaultValue("")]
		[XmlArray("Comments")]
		[XmlArrayItem("Line")]
		public string[] CommentsLines
		{
			get { return ConfigurationSetupBase.TextToLines(comments); }
			set { comments = ConfigurationSetupBase.LinesToText(value); }
		}

		public DateTime CreationDate
		{
			get { return creationDate; }
			set { creationDate = value; }
		}

		[DefaultValue(null)]
		public int? DataloggerConfigurationId
		{
			get { return dataloggerConfigurationId; }
			set { dataloggerConfigurationId = value; }
		}

		[DefaultValue(0)]
		public int DataloggerInstallationId
		{
			get { return dataloggerInstallationId; }
			set { dataloggerInstallationId = value; }
		}

		[DefaultValue(null)]
		public uint? DataloggerDeviceId
		{
			get { return dataloggerDeviceId; }
			set
			{
				// Both 0 and uint.MaxValue are stored as null. For example, setting 0 makes the
				// property read back with HasValue false.
				if (value.HasValue && (value.Value == 0 || value.Value == 0xffffffffU)) value = null;
				dataloggerDeviceId = value;
			}
		}

		[DefaultValue(null)]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// True only for a non-null list with at least one entry, so an empty list reads as having
		/// no voltages.
		/// </summary>
		public bool HaveVoltages => voltages != null && voltages.Count > 0;

		[DefaultValue(null)]
		public bool? IgnoreAcPower
		{
			get { return ignoreAcPower; }
			set { ignoreAcPower = value; }
		}

		public DateTime ModificationDate
		{
			get { return modificationDate; }
			set { modificationDate = value; }
		}

		[DefaultValue(null)]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[DefaultValue(null)]
		public DateTime? PeriodEnd
		{
			get { return periodEnd; }
			set { periodEnd = value; }
		}

		[DefaultValue(null)]
		public DateTime? PeriodStart
		{
			get { return periodStart; }
			set { periodStart = value; }
		}

		[DefaultValue(null)]
		public long? PulseCountAtReset
		{
			get { return pulseCountAtReset; }
			set { pulseCountAtReset = value; }
		}

		[DefaultValue(0)]
		public int SequenceCode
		{
			get { return sequenceCode; }
			set { sequenceCode = value; }
		}

		[DefaultValue(null)]
		public int? StationId
		{
			get { return stationId; }
			set { stationId = value; }
		}

		[DefaultValue(null)]
		public bool? UsesFixedVoltages
		{
			get { return usesFixedVoltages; }
			set { usesFixedVoltages = value; }
		}

		[DefaultValue(null)]
		public bool? UsesPowerAdapter
		{
			get { return usesPowerAdapter; }
			set { usesPowerAdapter = value; }
		}

		/// <summary>
		/// The list is returned and stored by reference, so callers that add or remove items change
		/// this setup directly.
		/// </summary>
		public List<VoltageSetup> Voltages
		{
			get { return voltages; }
			set { voltages = value; }
		}

		#endregion

		#region ============================================================ Private ICloneable methods ==

		object ICloneable.Clone()
		{
			return new DataloggerInstallationSetup(this);
		}

		#endregion

		#region ================================================================== Protected methods ==

		/// <summary>
		/// Strings, DateTime and nullable values are immutable, so plain assignment is enough for
		/// them. Only the voltage list gets a new list of cloned items, so later edits to one
		/// setup's voltages never reach the other. A null list stays null, so Equals holds between
		/// a setup and its copy.
		/// </summary>
		protected DataloggerInstallationSetup(DataloggerInstallationSetup other)
		{
			comments = other.comments;
			creationDate = other.creationDate;
			dataloggerConfigurationId = other.dataloggerConfigurationId;
			dataloggerDeviceId = other.dataloggerDeviceId;
			dataloggerInstallationId = other.dataloggerInstallationId;
			description  = other.description;
			modificationDate = other.modificationDate;
			periodStart = other.periodStart;
			periodEnd = other.periodEnd;
			name = other.name;
			pulseCountAtReset = other.pulseCountAtReset;
			sequenceCode = other.sequenceCode;
			stationId = other.stationId;
			ignoreAcPower = other.ignoreAcPower;
			usesFixedVoltages = other.usesFixedVoltages;
			usesPowerAdapter = other.usesPowerAdapter;

			if (other.voltages == null) voltages = null;
			else
			{
				voltages = new List<VoltageSetup>(other.voltages.Count);
				foreach (VoltageSetup voltage in other.voltages) voltages.Add(voltage.Clone());
			}
		}

		#endregion
	}
}
