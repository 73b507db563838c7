/*
 * Describes one pump combination: a long pump mask plus an optional computed flow, an optional
 * estimated flow and an optional sequence group, all kept in plain fields behind pass-through
 * properties. Equality compares all four fields. The hash code mixes only the mask and the group,
 * so equal objects always hash alike. Both clone paths go through the protected copy constructor,
 * and because every field is a value type the copy shares nothing with its source.
 */
namespace BriraRa.Project.LiftStation
{
	#region
	using System;
	#endregion

	/// <summary>
	/// Manages the informations related the pump combinations
	/// </summary>
	public class CombinationInfo : ICloneable
	{
		#region fields
		private double? computedFlow;
		private double? estimatedFlow;
		private long pumpMask;
		private int? sequenceGroup;
		#endregion

		public CombinationInfo()
		{
		}

		#region updated
		/// <summary>
		/// Commodity function
		/// </summary>
		public bool CheckIfUsefull()
		{
			// Counts as useful when any of the three optional values is set; the pump mask is
			// ignored, so a combination holding only a mask returns false.
			return computedFlow != null || estimatedFlow != null || sequenceGroup != null;
		}
		#endregion
		#region patternChanged3
        #region DeepClone
        public CombinationInfo Clone()
        {
            return new CombinationInfo(this);
        }
        #endregion
        #endregion
        #region requested
        #region Equals
        public override bool Equals(object obj)
		{
			return Equals(obj as CombinationInfo);
		}

		/// <summary>
		/// Test if two objects are equals
		/// </summary>
		/// <param name="other">Object that must be compared to this object</param>
		/// <returns>Returns true if the objects are considered equal</returns>
		public bool Equals(CombinationInfo other)
		{
			// Nullable comparisons treat two nulls as equal and a null against a number as
			// unequal; a null or non-CombinationInfo argument fails the null check and yields
			// false.
			return other != null
				&& computedFlow == other.computedFlow
				&& estimatedFlow == other.estimatedFlow
                && pumpMask == other.pumpMask
				&& sequenceGroup == other.sequenceGroup;
		}
		#endregion
		#endregion
		#region requested
		#region GetHashCode
		public override int GetHashCode()
		{
			// A null sequence group hashes to zero, so mask 5 with no group hashes like mask 5
			// with group 0, while Equals still tells them apart.
			return pumpMask.GetHashCode() ^ sequenceGroup.GetHashCode();
		}
		#endregion
		#endregion

		/// <summary>
		/// Gets or sets the computed flow
		/// </summary>
		/// <remarks>The combination flow is usually computed using a regression. If no regression is available, the 
		/// estimated flow is used instead and the computed flow is left à null</remarks>
		public double? ComputedFlow
		{
			get
			{
				return this.computedFlow;
			}

			set
			{
				this.computedFlow = value;
			}
		}

		/// <summary>
		/// Gets or sets the estimated pump flow usinf the BEO data
		/// </summary>
		public double? EstimatedFlow
		{
			get
			{
				return this.estimatedFlow;
			}

			set
			{
				this.estimatedFlow = value;
			}
		}

		/// <summary>
		/// Gets or sets the pump mask of this combination
		/// </summary>
		public long PumpMask
		{
			get
			{
				return this.pumpMask;
			}

			set
			{
				this.pumpMask = value;
			}
		}

		/// <summary>
		/// Gets or sets the sequence group of this combination
		/// </summary>
		public int? SequenceGroup
		{
			get
			{
				return this.sequenceGroup;
			}

			set
			{
				this.sequenceGroup = value;
			}
		}

		#region patternChanged3
        #region IClonableExplicitImplementation
        object System.ICloneable.Clone()
        {
            return new CombinationInfo(this);
        }
        #endregion
        #region CopyConstructor
        protected CombinationInfo(CombinationInfo other)
        {
            computedFlow = other.computedFlow;
            estimatedFlow = other.estimatedFlow;
            pumpMask = other.pumpMask;
            sequenceGroup = other.sequenceGroup;
        }
        #endregion
        #endregion
	}
}
