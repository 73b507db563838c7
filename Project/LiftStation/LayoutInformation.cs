/*
 * Keeps a station layout's descriptive record (name, description, comments, and creation,
 * modification and effective dates) next to the values used for simulation, the inflow-above level
 * and a level-count override, plus an optional layout identifier. A new instance stamps its
 * creation and modification dates with one current local time. Equality is built from three parts:
 * the identifier, the simulation values (EqualsLayout) and the descriptive values
 * (EqualsInformation), and callers can also test the last two separately. Cloning copies every
 * field, the auto-property identifier included, through the protected copy constructor.
 */
namespace BriraRa.Project.LiftStation
{
	#region
	using System;
	#endregion

	/// <summary>
	/// Holds information regarding a station layout
	/// </summary>
	public class LayoutInformation : ICloneable
	{
		#region fields
		private string comments = string.Empty;
		/// <summary>
		/// Evaluated at each construction, so two layouts built at different moments differ in
		/// creation date and compare unequal unless it is reassigned.
		/// </summary>
		private DateTime creationDate = DateTime.Now;
		private string description = string.Empty;
		private DateTime? effectiveDate;
		private int? inflowAboveLevel;
		private int? levelCountOverride;
		private DateTime modificationDate;
		private string name = string.Empty;
		#endregion

		public LayoutInformation()
		{
			// Starts the modification date equal to the creation date, so a fresh layout reads as
			// never modified.
			this.modificationDate = this.creationDate;
		}

		#region patternChanged3
        #region requested
        #region DeepClone
        public LayoutInformation Clone()
        {
            return new LayoutInformation(this);
        }
        #endregion
        #region Equals
        public override bool Equals(object obj)
        {
            return Equals(obj as LayoutInformation);
        }
		#endregion
		#endregion

		/// <summary>
		/// Objects equality method
		/// </summary>
		/// <param name="other">Object to test for equality with this</param>
		/// <returns>Returns true if both objects are considered equals</returns>
		public bool Equals(LayoutInformation other)
		{
			// Checks the identifier first, then the simulation values, then the descriptive ones,
			// and && stops at the first mismatch; two layouts whose identifiers are both null pass
			// the first test.
			return other != null
				&& LayoutId == other.LayoutId
				&& EqualsLayout(other)
				&& EqualsInformation(other);
		}

		/// <summary>
		/// Test for equality on information subobject
		/// </summary>
		/// <param name="other">Target object to test for equality</param>
		/// <returns>Returns true if both objects are considered equal</returns>
		public bool EqualsInformation(LayoutInformation other)
		{
			// Strings use value equality, so null and empty text differ here even though
			// HaveAnyTextInformations treats them alike; DateTime equality compares ticks and
			// ignores Kind.
			return other != null
				&& this.creationDate == other.creationDate
                && this.modificationDate == other.modificationDate
                && this.effectiveDate == other.effectiveDate
				&& this.name == other.name
                && this.comments == other.comments
				&& this.description == other.description;
		}

		/// <summary>
		/// Test for equality on core subobject
		/// </summary>
		/// <param name="other">Target object to test for equality</param>
		/// <returns>Returns true if both objects are considered equal</returns>
		public bool EqualsLayout(LayoutInformation other)
		{
			// Compares only the two simulation inputs, so layouts differing just in name, text or
			// dates still match here.
			return other != null
				&& this.inflowAboveLevel == other.inflowAboveLevel
				&& this.levelCountOverride == other.levelCountOverride;
		}
		#endregion
		#region requested
		#region GetHashCode
		public override int GetHashCode()
		{
			// Both hashed values take part in Equals, so equal layouts always share a hash; a null
			// identifier contributes zero.
			return LayoutId.GetHashCode() ^ this.creationDate.GetHashCode();
		}
		#endregion
		#endregion

		/// <summary>
		/// Test if this object contains any information other than those used for
		/// simulation purpose
		/// </summary>
		/// <returns>Return true if at least one information if filled</returns>
		public bool HaveAnyTextInformations()
		{
			// Null and empty strings both count as missing; dates and simulation values are not
			// considered.
			return !string.IsNullOrEmpty(this.name) || !string.IsNullOrEmpty(this.description) || !string.IsNullOrEmpty(this.comments);
		}

		/// <summary>
		/// Gets or sets comments
		/// </summary>
		public string Comments
		{
			get
			{
				return this.comments;
			}

			set
			{
				this.comments = value;
			}
		}

		/// <summary>
		/// Gets or sets the creation date
		/// </summary>
		public DateTime CreationDate
		{
			get
			{
				return this.creationDate;
			}

			set
			{
				this.creationDate = value;
			}
		}

		/// <summary>
		/// Gets or sets description
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}

			set
			{
				this.description = value;
			}
		}

		/// <summary>
		/// Gets or sets the effective date
		/// </summary>
		public DateTime? EffectiveDate
		{
			get
			{
				return this.effectiveDate;
			}

			set
			{
				this.effectiveDate = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the inflow (above) level
		/// </summary>
		public int? InflowAboveLevel
		{
			get
			{
				return this.inflowAboveLevel;
			}

			set
			{
				this.inflowAboveLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets layout identifier
		/// </summary>
		public int? LayoutId
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the count of levels
		/// </summary>
		public int? LevelCountOverride
		{
			get
			{
				return this.levelCountOverride;
			}

			set
			{
				this.levelCountOverride = value;
			}
		}

		/// <summary>
		/// Gets or sets the last modification date
		/// </summary>
		public DateTime ModificationDate
		{
			get
			{
				return this.modificationDate;
			}

			set
			{
				this.modificationDate = value;
			}
		}

		/// <summary>
		/// Gets or sets name
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}

			set
			{
				this.name = value;
			}
		}

		#region patternChanged3
        #region IClonableExplicitImplementation
        object System.ICloneable.Clone()
        {
            return new LayoutInformation(this);
        }
        #endregion
        #region CopyConstructor
        protected LayoutInformation(LayoutInformation other)
        {
            this.comments = other.comments;
            this.creationDate = other.creationDate;
            this.description = other.description;
            this.effectiveDate = other.effectiveDate;
            this.inflowAboveLevel = other.inflowAboveLevel;
            this.levelCountOverride = other.levelCountOverride;
            this.modificationDate = other.modificationDate;
            this.name = other.name;
            // LayoutId is an auto-property with no named backing field, so it is copied through
            // the property.
            this.LayoutId = other.LayoutId;
        }
        #endregion
        #endregion
	}
}
