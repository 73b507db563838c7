/*
 * Holds the station and the installation list shared by location and layout projects, and shows
 * the station's location name as the display name. The copy constructor behind Clone copies the
 * station and every installation through their own Clone methods, so a copy can be changed without
 * touching its source. A null station or list stays null.
 */
namespace BriraRa.Project.Location
{
	using System.Collections.Generic;
	using System.Linq;
	using BriraRa.Project.General;
	using BriraRa.Project.Installation;
	using BriraRa.Project.LiftStation;

	/// <summary>
	/// A project over a station: the station (with its layouts) and the installations made
	/// at it, whose events are processed one after the other.
	/// </summary>
	public abstract class LocationProjectSetupBase : ProjectSetup
	{
		#region Private Fields

		private StationSetup station;
		private List<InstallationProjectSetup> installations;

		#endregion Private Fields

		#region Constructors

		protected LocationProjectSetupBase(ProjectSelectionType selectionType, StationSetup station, List<InstallationProjectSetup> installations)
			: base(selectionType)
		{
			this.station = station;
			this.installations = installations;
		}

		protected LocationProjectSetupBase(LocationProjectSetupBase other)
			: base(other)
		{
			this.station = other.station != null ? other.station.Clone() : null;
			this.installations = other.installations != null
				? other.installations.Select(x => (InstallationProjectSetup)x.Clone()).ToList()
				: null;
		}

		#endregion Constructors

		#region Public Properties

		public override string DisplayName
		{
			get { return this.station != null ? this.station.Location.Name : null; }
		}

		/// <summary>
		/// Returns the held list itself, not a copy, so changes made through it alter this setup.
		/// </summary>
		public List<InstallationProjectSetup> Installations
		{
			get { return this.installations; }
		}

		public override StationSetup Station
		{
			get { return this.station; }
		}

		#endregion Public Properties
	}
}
