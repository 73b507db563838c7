/*
 * Decides whether a tested station layout setup differs from an original one, area by area:
 * identifier, information, pumps and well. Each area's answer is computed on first read and stored
 * in its nullable field, so later reads reuse it even if either setup changes afterwards. Every
 * area first asks PreTestChanges, which settles the answer when one or both setups are null. Only
 * when both are present does it compare their contents. AnyChanges combines the four areas.
 */
using System;
using BriraRa.Project.General;

namespace BriraRa.Project.LiftStation
{
	/// <summary>
	/// Implements IAnyChanges, so callers can ask AnyChanges alone or query single areas.
	/// </summary>
	public class LayoutSetupChanges : IAnyChanges
	{
		/// <summary>
		/// Either setup may be null; PreTestChanges handles that case for every property.
		/// </summary>
		public LayoutSetupChanges(StationLayoutSetup originalSetup, StationLayoutSetup testSetup)
		{
			this.originalSetup = originalSetup;
			this.testSetup = testSetup;
		} // LayoutSetupChanges


		public bool AnyChanges
		{
			get
			{
				// The || chain stops at the first true area, so later areas stay uncomputed until
				// read directly.
				if (!anyChanges.HasValue)
					anyChanges = PreTestChanges ?? (IsStationLayoutIdChanged ||
					                                IsStationLayoutInformationChanged ||
					                                IsStationLayoutPumpsChanged ||
					                                IsStationLayoutWellChanged);
				return anyChanges.Value;
			}

		} // AnyChanges

		public bool IsStationLayoutInformationChanged
		{
			get
			{
				if (!stationLayoutInformationChanged.HasValue)
					stationLayoutInformationChanged
						= PreTestChanges ?? !originalSetup.Configuration.EqualsInformation(testSetup.Configuration);
				return stationLayoutInformationChanged.Value;
			} // get
		} // IsStationLayoutInformationChanged

		public bool IsStationLayoutPumpsChanged
		{
			get
			{
				if (!stationLayoutPumpsChanged.HasValue)
				{
					// A non-null PreTestChanges answer leaves the value set, so every following
					// step is skipped.
					stationLayoutPumpsChanged = PreTestChanges;

					// A pump count mismatch is decided here, which also lets the loop below index
					// both setups with the original's count.
					if (!stationLayoutPumpsChanged.HasValue && (originalSetup.PumpCount != testSetup.PumpCount))
						stationLayoutPumpsChanged = true;

					if (!stationLayoutPumpsChanged.HasValue)
					{
						for (var index = 0;(index != originalSetup.PumpCount);++index)
						{
							if (!originalSetup.Pump[index].Equals(testSetup.Pump[index]))
							{
								stationLayoutPumpsChanged = true;
								break;
							} // if
						} // for
					} // if

					// Reached only when counts and every pump match, so combination flows are the
					// last test.
					if (!stationLayoutPumpsChanged.HasValue)
						stationLayoutPumpsChanged = !originalSetup.CombinationFlows.Equals(testSetup.CombinationFlows);
				} // if

				return stationLayoutPumpsChanged.Value;
			} // get
		} // IsStationLayoutPumpsChanged

		public bool IsStationLayoutWellChanged
		{
			get
			{
				if (!stationLayoutWellChanged.HasValue)
				{
					stationLayoutWellChanged = PreTestChanges;

					if (!stationLayoutWellChanged.HasValue)
					{
						// The level and volume counts are compared here before the loops below
						// index testSetup with the original's counts.
						if (!originalSetup.Configuration.EqualsLayout(testSetup.Configuration) ||
						    (originalSetup.ActualLevelCount != testSetup.ActualLevelCount) ||
						    (originalSetup.ActualVolumeCount != testSetup.ActualVolumeCount) ||
						    !originalSetup.Well.Equals(testSetup.Well))
						{
							stationLayoutWellChanged = true;
						}
					} // if

					if (!stationLayoutWellChanged.HasValue)
					{
						for (int index = 0, size = originalSetup.ActualLevelCount;(index != size);++index)
						{
							if (!originalSetup.Level[index].Equals(testSetup.Level[index]))
							{
								stationLayoutWellChanged = true;
								break;
							} // if
						} // for
					} // if

					if (!stationLayoutWellChanged.HasValue)
					{
						for (int index = 0, size = originalSetup.ActualVolumeCount;(index != size);++index)
						{
							var originalVolumeValue = originalSetup.Volume[index];
							var testVolumeValue = testSetup.Volume[index];

							// A missing volume on one side and a present one on the other counts
							// as a change; two missing volumes do not.
							if ((originalVolumeValue != testVolumeValue) ||
							    (originalVolumeValue.HasValue != testVolumeValue.HasValue))
							{
								stationLayoutWellChanged = true;
								break;
							} // if
						} // for
					} // if

					// Both setups were present and no test found a difference.
					if (!stationLayoutWellChanged.HasValue)
						stationLayoutWellChanged = false;
				} // if

				return stationLayoutWellChanged.Value;
			} // get
		} // IsStationLayoutWellChanged

		private bool IsStationLayoutIdChanged
		{
			get
			{
				if (!stationLayoutIdChanged.HasValue)
				{
					stationLayoutIdChanged = PreTestChanges ??
					                         (originalSetup.Configuration.LayoutId != testSetup.Configuration.LayoutId);
				} // if

				return stationLayoutIdChanged.Value;
			} // get
		} // IsStationLayoutIdChanged

		/// <summary>
		/// Returns false when both setups are null, true when exactly one is null, and null when
		/// both exist and their contents must be compared.
		/// </summary>
		private bool? PreTestChanges
		{
			get
			{
				if (originalSetup == null)
					return testSetup != null;
				else if (testSetup == null)
					return true;
				return null;
			} // get
		} // PreTestChanges


		private StationLayoutSetup originalSetup;
		private StationLayoutSetup testSetup;

		/// <summary>
		/// Each null field means "not yet computed"; once set it is never cleared.
		/// </summary>
		private bool? anyChanges;
		private bool? stationLayoutIdChanged;
		private bool? stationLayoutInformationChanged;
		private bool? stationLayoutPumpsChanged;
		private bool? stationLayoutWellChanged;
	} // LayoutSetupChanges
} // BriraRa.Project.LiftStation
