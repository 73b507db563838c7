/*
 * Groups a station's location with an ordered list of its layouts, the last of which is the
 * latest; equality, cloning and the multiple-layouts and first-volume-percentage flags are all
 * derived from that list.
 */
using System;
using System.Collections.Generic;
using BriraRa.Project.Location;

namespace BriraRa.Project.LiftStation
{
	public sealed class StationSetup : ICloneable
	{
		public StationSetup()
		{
			location = new LocationInformation();
		}

		// Icloneable.Clone
		public StationSetup Clone()
		{
			return new StationSetup(this);
		}

		public override bool Equals(Object obj)
		{
			return Equals(obj as StationSetup);
		}

		public Boolean Equals(StationSetup other)
		{
			// Layouts must match in count and in order.
			Boolean same = (other != null)
				&& (this.layouts.Count == other.layouts.Count)
				&& (location.Equals(other.location));
			for (int i = 0; same && (i != this.layouts.Count); ++i)
				same = this.layouts[i].Equals(other.layouts[i]);
			return same;
		}

		public override int GetHashCode()
		{
			return this.layouts.Count.GetHashCode()
				^ location.GetHashCode();
		}

		public Boolean HasMultipleLayouts
		{
			get { return (layouts.Count > 1); }
		}

		public StationLayoutSetup LatestLayout
		{
			get
			{
				// Returns null for a station with no layouts, otherwise the last one in the list.
				if (layouts.Count == 0)
					return null;
				return layouts[layouts.Count - 1];
			}
		}

		// SurveyorsToolKit
		public List<StationLayoutSetup> Layouts
		{
			get { return this.layouts; }
		}

		// StationLocation
		public LocationInformation Location
		{
			get { return this.location; }
			set { this.location = value; }
		}

		// StationSetup.LiftStationId
		public Int32? StationId
		{
			get { return this.location.StationId; }
			set { this.location.StationId = value; }
		}

		public Boolean UsesFirstVolumePercentages
		{
			// True only for a single layout that has no pumps.
			get { return (this.Layouts.Count == 1) && this.Layouts[0].UsesFirstVolumePercentages; }
		}

		// System.ICloneable
		Object ICloneable.Clone()
		{
			return new StationSetup(this);
		}

		// Implementation -------------------------------
		private StationSetup(StationSetup other)
		{
			// The location and every layout are cloned, so the copy shares none of them with the
			// source.
			this.location = other.location.Clone();

			this.layouts = new List<StationLayoutSetup>(other.layouts.Count);
			foreach (StationLayoutSetup setup in other.layouts)
			{
				this.layouts.Add(setup.Clone());
			}
		}

		private LocationInformation location;
		/// <summary>
		/// Created here so Layouts is never null after the public constructor; with no setter,
		/// callers change the list itself.
		/// </summary>
		private List<StationLayoutSetup> layouts = new List<StationLayoutSetup>();
	}
}
