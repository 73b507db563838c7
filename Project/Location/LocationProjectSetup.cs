namespace BriraRa.Project.Location
{
	using System.Collections.Generic;
	using BriraRa.Project.General;
	using BriraRa.Project.Installation;
	using BriraRa.Project.LiftStation;

	/// <summary>
	/// A project over a whole station (location), with all its installations.
	/// </summary>
	public sealed class LocationProjectSetup : LocationProjectSetupBase
	{
		#region Constructors

		public LocationProjectSetup(StationSetup station, List<InstallationProjectSetup> installations, int projectId = 0)
			: base(ProjectSelectionType.Location, station, installations)
		{
			this.ProjectId = projectId;
		}

		private LocationProjectSetup(LocationProjectSetup other)
			: base(other)
		{
			this.ProjectId = other.ProjectId;
		}

		#endregion Constructors

		#region Public Methods

		public override void Accept(IProjectVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override ProjectSetup Clone()
		{
			return new LocationProjectSetup(this);
		}

		#endregion Public Methods

		#region Public Properties

		/// <summary>
		/// Station number of the location (0 when the station has none).
		/// </summary>
		public int LocationId
		{
			get { return this.Station.StationId ?? 0; }
		}

		/// <summary>
		/// The project of the location it was read for (0 for none).
		/// </summary>
		public int ProjectId
		{
			get;
			private set;
		}

		#endregion Public Properties
	}
}
