/*
 * Holds one pump's number with its brand, model, year, speed and capacity, and gives it value
 * equality and a copy for cloning.
 */
using System;

namespace BriraRa.Project.LiftStation
{
	/// <summary>
	/// A sewage pump.
	/// </summary>
	public class WellPump : ICloneable
	{
		/// <summary>
		/// input_ is the pump's number; StationLayoutSetup numbers its pumps from 1.
		/// </summary>
		public WellPump(Int32 input_)
		{
			input = input_;
		}

		public WellPump Clone()
		{
			return new WellPump(this);
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as WellPump);
		}

		/// <summary>
		/// All six fields must match; strings compare by value, and a null capacity or year equals
		/// only null.
		/// </summary>
		public Boolean Equals(WellPump other)
		{
			if (other != null)
			{
				if (this.input == other.input)
				{
					if (this.capacity == other.capacity)
					{
						if (this.model == other.model)
						{
							if (this.year == other.year)
							{
								if (this.speed == other.speed)
								{
									return (this.brand == other.brand);
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Uses only input and capacity, which Equals also compares, so equal pumps always hash
		/// alike.
		/// </summary>
		public override int GetHashCode()
		{
			// Doesn't need to be extensive, just a few properties to help avoid collisions
			return this.input.GetHashCode()
				^ this.capacity.GetHashCode();
		}

		public string Brand
		{
			get { return this.brand; }
			set { this.brand = value; }
		}

		public string Model
		{
			get { return this.model; }
			set { this.model = value; }
		}

		public Int32? Year
		{
			get { return this.year; }
			set { this.year = value; }
		}

		public string Speed
		{
			get { return this.speed; }
			set { this.speed = value; }
		}

		public Double? Capacity
		{
			get { return this.capacity; }
			set { this.capacity = value; }
		}

		public Int32 Input
		{
			get { return this.input; }
			set { this.input = value; }
		}

		// Clone support
		Object ICloneable.Clone()
		{
			return new WellPump(this);
		}

		/// <summary>
		/// Strings are immutable, so sharing them still leaves the copy independent of the source.
		/// </summary>
		protected WellPump(WellPump other)
		{
			this.brand = other.brand;
			this.model = other.model;
			this.year = other.year;
			this.speed = other.speed;
			this.capacity = other.capacity;
			this.input = other.input;
		}

		/// <summary>
		/// Text fields start empty rather than null.
		/// </summary>
		private string brand = String.Empty;
		private Double? capacity;
		private Int32 input;
		private string model = String.Empty;
		private string speed = String.Empty;
		private Int32? year;
	}
}
