/*
 * Holds the readings taken at one station level in one direction, rising or falling: a level
 * number, a direction flag and an array of nullable measurements created with room for three.
 * Missing readings stay null, and ComputeAverageLevel averages only the filled slots. Equality
 * compares the number, the direction and every slot in order, while the hash code uses only the
 * number, the direction and the array length. Clones get their own copy of the array, so changing
 * a clone's readings leaves the source untouched.
 */
namespace BriraRa.Project.LiftStation
{
    /// <summary>
    /// Stores measurement for a given level
    /// </summary>
    /// <remarks>There are three 
    /// measurements possible, but sometime only one or two measurements are registered,
    /// the other ones are then filled with null.
    /// </remarks>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class Levels : System.ICloneable
    {
        #region fields
        /// <summary>
        /// Size of the array made by the public constructor; the Measurement setter can still
        /// install an array of another length.
        /// </summary>
        public const int MaxMeasurements = 3;
        private bool isRisingLevel;
        private int levelNumber;
        private double?[] measurement;
        #endregion

        public Levels(int levelNumber_, bool isRisingLevel_)
        {
            this.levelNumber = levelNumber_;
            this.isRisingLevel = isRisingLevel_;
            // Every slot starts null, meaning no reading recorded.
            this.measurement = new double?[MaxMeasurements];
        }
        #region DeepClone
        public Levels Clone()
        {
            return new Levels(this);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Computes an average level between all available level measurements
        /// </summary>
        /// <returns>null if there are not enough measurements for the levels to get an average value</returns>
        public double? ComputeAverageLevel()
        {
            // Example: readings {2.0, null, 4.0} give count 2 and sum 6.0, so the result is 3.0;
            // an all-null array leaves count at 0 and returns null instead of dividing by zero.
            int count = 0;
            double level = 0f;

            foreach (var q in this.measurement)
            {
                if (q.HasValue)
                {
                    count += 1;
                    level += q.Value;
                }
            }

            if (count > 0)
            {
                return level / count;
            }

            return null;
        }
        #endregion
        #region requested
        #region Equals
        public override bool Equals(object obj)
		{
			return Equals(obj as Levels);
		}

		/// <summary>
		/// Test if two levels are equal to this one
		/// </summary>
		/// <param name="other">Object that must be compared to this object</param>
		/// <returns>Returns true if the objects are considered equal</returns>
		public bool Equals(Levels other)
		{
			// Lengths are compared before the loop, so indexing other.measurement cannot run past
			// its end.
			bool isEquals = other != null
				&& this.isRisingLevel == other.isRisingLevel
				&& this.levelNumber == other.levelNumber
				&& this.measurement.Length == other.measurement.Length;

			//
			// test in detail if all measurements are equals
			//
			if (isEquals == true)
			{
				for (int i = 0; i != this.measurement.Length; i++)
				{
					// Nullable comparison: null equals null, and null never equals a number.
					if (this.measurement[i] != other.measurement[i])
					{
						isEquals = false;
						break;
					}
				}
			}

			return isEquals;
		}
		#endregion
		#endregion
		#region requested
		#region GetHashCode
		public override int GetHashCode()
		{
			// Readings are left out of the hash, so objects equal under Equals always hash alike,
			// while objects differing only in readings collide.
			return this.isRisingLevel.GetHashCode() ^ this.levelNumber.GetHashCode() ^ this.measurement.Length.GetHashCode();
		}
		#endregion
		#endregion

		/// <summary>
		/// Gets or sets a value that indicates if the measurements are for a rising level
		/// </summary>
		/// <remarks>If this value is false, the measurements are for a falling level</remarks>
		public bool IsRisingLevel
		{
			get
			{
				return this.isRisingLevel;
			}

			set
			{
				this.isRisingLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets the level number of the reading
		/// </summary>
		/// <remarks>The level number indicates if the level is an in flow level or not</remarks>
		public int LevelNumber
		{
			get
			{
				return this.levelNumber;
			}

			set
			{
				this.levelNumber = value;
			}
		}

		/// <summary>
		/// Gets or sets the measurements for a given level
		/// </summary>
		public double?[] Measurement
		{
			get
			{
				// Returns the stored array itself, so writing into it changes this object's
				// readings directly.
				return this.measurement;
			}

			set
			{
				this.measurement = value;
			}
		}

		#region patternChanged3
        #region IClonableExplicitImplementation
        object System.ICloneable.Clone()
        {
            return new Levels(this);
        }
        #endregion
        #region CopyConstructor
        protected Levels(Levels other)
        {
            this.isRisingLevel = other.isRisingLevel;
            this.levelNumber = other.levelNumber;
            // Array.Clone makes a new array, and since double? is a value type the copy's elements
            // are independent of the source.
            this.measurement = (double?[])other.measurement.Clone();
        }
        #endregion
        #endregion
    }
}
