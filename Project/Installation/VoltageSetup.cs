/*
 * Holds one per-phase voltage reading and tracks whether it has changed. A setter that receives a
 * different value calls SetModified, which sets the flag and stamps ModificationDate with the
 * current local time. Assigning an equal value changes nothing. Clone uses the protected copy
 * constructor, so a copy keeps the original's flag and timestamp.
 */
using System;
using System.ComponentModel;

namespace BriraRa.Project.Installation
{
	public class VoltageSetup : ICloneable
	{
		private int			dataloggerInstallationId;
		private bool		deleted;
		private int?		input;
		private double?		measure;
		private int			measureId;
		private DateTime	modificationDate;
		private bool		modified;
		private int			phase;
		private int?		otherPhase = 0;
		private int			voltageId;

		#region ================================================================================ Public methods ==

		public VoltageSetup()
		{
			modificationDate = DateTime.Now;
		}
		public VoltageSetup Clone()
		{
			return new VoltageSetup(this);
		}

		#endregion

		#region ================================================================ Overriden methods ==

		public override bool Equals(object obj)
		{
			return Equals(obj as VoltageSetup);
		}
		/// <summary>
		/// The modified flag is not compared, so readings that differ only in that flag are equal.
		/// ModificationDate is compared, so readings with the same values but stamped at different
		/// times are not.
		/// </summary>
		public bool Equals(VoltageSetup other)
		{
            bool result = other != null &&
						voltageId == other.voltageId &&
						input == other.input &&
						phase == other.phase &&
						otherPhase == other.otherPhase &&
						measureId == other.measureId &&
						measure == other.measure &&
						dataloggerInstallationId == other.dataloggerInstallationId &&
						deleted == other.deleted &&
						modificationDate == other.modificationDate;

			return result;
		}
		/// <summary>
		/// Measure, deleted and the date are left out of the hash, which still gives equal readings
		/// equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return	voltageId.GetHashCode() ^ 
					dataloggerInstallationId.GetHashCode() ^
					measureId.GetHashCode() ^
					input.GetHashCode() ^
					phase.GetHashCode() ^
					otherPhase.GetHashCode();
		}

		#endregion

		#region ====================================================================== Properties ==

		[DefaultValue(0)]
		public int DataloggerInstallationId
		{
			get { return dataloggerInstallationId; }
			set
			{
				if (value != dataloggerInstallationId)
				{
					dataloggerInstallationId = value;
					SetModified();
				}
			}
		}

		[DefaultValue(false)]
		public bool Deleted
		{
			get { return deleted; }
			set
			{
				if (value != deleted)
				{
					deleted = value;
					SetModified();
				}
			}
		}

		[DefaultValue(null)]
		public int? Input
		{
			get { return input; }
			set
			{
				if (value != input)
				{
					input = value;
					SetModified();
				}
			}
		}

		[DefaultValue(null)]
		public double? Measure
		{
			get { return measure; }
			set
			{
				if (value != measure)
				{
					measure = value;
					SetModified();
				}
			}
		}

		/// <summary>
		/// Setting true also stamps the current time through SetModified. Setting false clears only
		/// the flag and keeps the last timestamp.
		/// </summary>
		public bool Modified
		{
			get { return modified; }
			set
			{
				if (value)
					SetModified();
				else
					modified = false;
			}
		}

		/// <summary>
		/// A different date marks the reading modified but keeps the given date. Every other setter
		/// overwrites the date with now, so ModificationDate must be assigned after the other
		/// properties whenever a saved date has to survive.
		/// </summary>
		public DateTime ModificationDate
		{
			get { return modificationDate; }
			set
			{
				if (value != modificationDate)
				{
					modificationDate = value;
					modified = true;
				}
			}
		}

		[DefaultValue(0)]
		public int MeasureId
		{
			get { return measureId; }
			set
			{
				if (measureId != value)
				{
					measureId = value;
					SetModified();
				}
			}
		}

		[DefaultValue(0)]
		public int Phase
		{
			get { return phase; }
			set
			{
				if (value != phase)
				{
					phase = value;
					SetModified();
				}
			}
		}

		[DefaultValue(null)]
		public int? OtherPhase
        {
			get { return otherPhase; }
			set
			{
				if (value != otherPhase)
				{
					otherPhase = value;
					SetModified();
				}
			}
		}

		[DefaultValue(0)]
        public int VoltageId
		{
			get { return voltageId; }
			set
			{
				if (value != voltageId)
				{
					voltageId = value;
					SetModified();
				}
			}
		}

		#endregion

		#region ============================================================ Private ICloneable methods ==

		object ICloneable.Clone()
		{
			return new VoltageSetup(this);
		}

		#endregion

		#region ================================================================== Protected methods ==

		/// <summary>
		/// Fields are assigned directly, not through the setters, so copying neither sets the flag
		/// nor refreshes the timestamp.
		/// </summary>
		protected VoltageSetup(VoltageSetup other)
		{
			this.dataloggerInstallationId = other.dataloggerInstallationId;
			this.deleted = other.deleted;
			input = other.input;
			this.measure = other.measure;
			this.measureId = other.measureId;
			this.modificationDate = other.modificationDate;
			this.modified = other.modified;
			this.phase = other.phase;
			this.otherPhase = other.otherPhase;
			this.voltageId = other.voltageId;
		}

		#endregion

		#region ====================================================================== Private methods ==

		/// <summary>
		/// Shared by the value setters, so one call both flags the change and records its time.
		/// </summary>
		private void SetModified()
		{
			modified = true;
			modificationDate = DateTime.Now;
		}

		#endregion
	}
}
