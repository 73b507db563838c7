/*
 * Narrows a station project to one layout: the base keeps the station and installations under the
 * Layout selection type, and this class adds only the layout number. Clone goes through the
 * private copy constructor, which deep-copies the base state and then copies LayoutId.
 */
namespace BriraRa.Project.LiftStation
{
	using System.Collections.Generic;
	using BriraRa.Project.General;
	using BriraRa.Project.Installation;
	using BriraRa.Project.Location;

	/// <summary>
	/// A project over one layout of a station, with the installations made under it.
	/// </summary>
	public sealed class LayoutProjectSetup : LocationProjectSetupBase
	{
		#region Constructors

		public LayoutProjectSetup(StationSetup station, int layoutId, List<InstallationProjectSetup> installations)
			: base(ProjectSelectionType.Layout, station, installations)
		{
			this.LayoutId = layoutId;
		}

		private LayoutProjectSetup(LayoutProjectSetup other)
			: base(other)
		{
			this.LayoutId = other.LayoutId;
		}

		#endregion Constructors

		#region Public Methods

		public override void Accept(IProjectVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override ProjectSetup Clone()
		{
			return new LayoutProjectSetup(this);
		}

		#endregion Public Methods

		#region Public Properties

		public int LayoutId
		{
			get;
			private set;
		}

		#endregion Public Properties
	}
}
