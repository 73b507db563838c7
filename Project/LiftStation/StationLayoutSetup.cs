/*
 * Holds one layout of a lift station and turns each level's ComputeAverageLevel value into
 * distances, signed level positions and volumes. The public constructor builds fixed-size arrays
 * of four pumps, five levels and five volume slots. The Actual* properties read only the first
 * PumpCount pumps or the first ActualLevelCount levels from those arrays. Every derived value
 * depends on Well.Geometry and Well.MeasurementMode: readings are either already distances between
 * adjacent levels, or running totals that are differenced pairwise. UpdateLayoutSetupFromData
 * overwrites the setup from entered data, and the private copy constructor behind Clone copies
 * every nested object.
 */
using System;
using System.Collections.Generic;

namespace BriraRa.Project.LiftStation
{
	/// <summary>
	/// The setting for a layout of the lift station.
	/// Basically this is everything but the location of the lift station.
	/// </summary>
	public sealed class StationLayoutSetup : ICloneable
	{
		public StationLayoutSetup()
		{
			configuration = new LayoutInformation();
			well = new WellInformation();
			combinationFlows = new PumpsCombinationFlows();

			// Two pumps are active by default, but all four pump slots are created so ActualPumps
			// has an object to read for any PumpCount up to four.
			numberPumps = DefaultNumberPumps;
			pumps = new WellPump[MaximumPumps];
			for (Int32 i = 0; (i < MaximumPumps); ++i)
			{
				// Pumps are numbered from 1, so slot i holds pump i + 1.
				pumps[i] = new WellPump(i + 1);
			}

			volume = new Double?[MaximumLevels];
			for (int i = 0; (i < MaximumLevels); ++i)
			{
				volume[i] = null;
			}

			levels = new Levels[MaximumLevels];
			// Level numbers also start at 1, which FindLevel relies on for its direct lookup; only
			// level 1 is created with false as its second argument.
			levels[0] = new Levels(1, false);
			levels[1] = new Levels(2, true);
			for (Int32 i = 2; (i < MaximumLevels); ++i)
			{
				levels[i] = new Levels(i + 1, true);
			}
		}

		// ICloneable
		public StationLayoutSetup Clone()
		{
			return new StationLayoutSetup(this);
		}

		public override bool Equals(Object obj)
		{
			return Equals(obj as StationLayoutSetup);
		}

		public Boolean Equals(StationLayoutSetup other)
		{
			// Make sure the array lengths are the same for all. Could be different
			Boolean same = (other != null)
				&& (numberPumps == other.numberPumps)
				&& (pumps.Length == other.pumps.Length)
				&& (volume.Length == other.volume.Length)
				&& (levels.Length == other.levels.Length)
				&& (hasMultipleLayouts == other.hasMultipleLayouts)
				&& configuration.Equals(other.configuration)
				&& well.Equals(other.well)
				&& combinationFlows.Equals(other.combinationFlows);
			// Element checks run only after all lengths matched, so indexing into other's arrays
			// stays in range; each loop stops at the first difference.
			for (int i = 0; same && (i < pumps.Length); ++i)
				same = pumps[i].Equals(other.pumps[i]);
			for (int i = 0; same && (i < volume.Length); ++i)
				same = volume[i] == other.volume[i];
			for (int i = 0; same && (i != levels.Length); ++i)
				same = levels[i].Equals(other.levels[i]);
			return same;
		}

		public override int GetHashCode()
		{
			// Doesn't need to be extensive, just a few properties to help avoid collisions
			return numberPumps.GetHashCode()
				^ volume.Length.GetHashCode()
				^ configuration.GetHashCode()
				^ well.GetHashCode()
				^ combinationFlows.GetHashCode();
		}

		/// <summary>
		/// Updates the setting for a layout specified by the WellDimensionData values
		/// The relevant information is available from SurveyorsToolKitInput
		/// </summary>
		public void UpdateLayoutSetupFromData(WellDimensionsData data)
		{
			// Configuration and Well are changed in place through the objects this setup already
			// holds, so no setter is called for them.
			LayoutInformation config = this.Configuration;
			config.InflowAboveLevel = data.InflowAboveLevel;
			config.LevelCountOverride = data.LevelCountOverride;

			WellInformation setupWell = this.Well;
			setupWell.DimensionMeasurementA = data.DimensionMeasurementA;
			setupWell.DimensionMeasurementB = data.DimensionMeasurementB;
			setupWell.Geometry = data.Geometry;
			// A null Levels or Volumes in data leaves the current array alone; a non-null one is
			// assigned by reference, not copied, so later changes to data's array show up here.
			if (data.Levels != null)
				Level = data.Levels;
			setupWell.MeasurementMode = data.MeasurementMode;
			PumpCount = data.PumpCount;
			if (data.Volumes != null)
				Volume = data.Volumes;
		}

		public Int32 ActualLevelCount
		{
			get
			{
				// With no override the count follows PumpCount, e.g. 2 pumps give 3 levels; an
				// override replaces it even when it disagrees with the pump count.
				if (this.Configuration.LevelCountOverride == null)
				{
					// Default to number pumps + 1
					return (PumpCount + 1);
				}
				return this.Configuration.LevelCountOverride.Value;
			}
		}

		public Double?[] ActualLevelsDistances
		{
			get
			{
				// One distance per adjacent pair of levels; Math.Max keeps the array length at
				// zero when the level count is 0 or below.
				int length = Math.Max(0, ActualLevelCount - 1);
				var distances = new Double?[length];
				if (Well.MeasurementMode == LevelMeasurementMode.BetweenLevels)
				{
					// levels are surface to pump 1, pump 1 to pump 2, ... etc.
					for (int levelIdx = 0; (levelIdx != length); ++levelIdx)
					{
						// In this mode each reading already is a distance, so it is copied as is
						// and a null average stays null.
						distances[levelIdx] = levels[levelIdx].ComputeAverageLevel();
					}
				}
				else
				{
					Double? priorLevel = levels[0].ComputeAverageLevel();
					// Readings are running totals here, so each distance is the difference between
					// neighbours, with the sign flipped when measured from the bottom: readings
					// 10, 7, 4 give 3, 3, and in the other total mode 2, 5, 9 give 3, 4. A null
					// reading makes both distances beside it null.
					Double direction = (Well.MeasurementMode == LevelMeasurementMode.TotalFromBottom) ? -1 : 1;
					for (Int32 levelIdx = 1; levelIdx <= length; ++levelIdx)
					{
						Double? currentLevel = levels[levelIdx].ComputeAverageLevel();
						distances[levelIdx - 1] = direction * (currentLevel - priorLevel);
						priorLevel = currentLevel;
					}
				}
				return distances;
			}
		}

		public IEnumerable<Double?> ActualLevels
		{
			get
			{
				if (Well.MeasurementMode == LevelMeasurementMode.BetweenLevels)
				{
					// levels are surface to pump 1, pump 1 to pump 2, ... etc.
					Double? sum = 0;
					// Starts at 0 and subtracts each distance in turn, so distances 2 and 3 give
					// 0, -2, -5; only ActualLevelCount values are produced.
					yield return sum;
					for (Int32 levelIdx = 0; levelIdx < ActualLevelCount - 1; ++levelIdx)
					{
						// Once a null average turns sum null, HasValue stays false, so every later
						// position is null too.
						if (sum.HasValue)
							sum -= levels[levelIdx].ComputeAverageLevel();
						yield return sum;
					}
				}
				else
				{
					// Totals become signed positions, positive when measured from the bottom and
					// negative otherwise, e.g. a reading of 5 in the other mode yields -5; only
					// ActualLevelCount values are produced.
					Double direction = (Well.MeasurementMode == LevelMeasurementMode.TotalFromBottom) ? 1 : -1;
					Int32 levelIdx = 0;
					Int32 maxLevelIdx = ActualLevelCount;
					while (levelIdx != maxLevelIdx)
					{
						yield return direction * Level[levelIdx].ComputeAverageLevel();
						++levelIdx;
					}
				}
			}
		}

		public IEnumerable<WellPump> ActualPumps
		{
			get
			{
				// Runs lazily and reads PumpCount once when enumeration starts, yielding the first
				// PumpCount pump slots.
				int i = 0;
				var count = PumpCount;
				while (i != count)
				{
					yield return Pump[i];
					++i;
				}
			}
		}

		public Int32 ActualVolumeCount
		{
			// One volume per gap between adjacent levels.
			get { return ActualLevelCount - 1; }
		}

		public IEnumerable<Double?> ActualVolumes
		{
			get
			{
				// With this geometry the volumes are entered directly, so the first
				// ActualVolumeCount entries are yielded and no area is used.
				if (Well.Geometry == WellGeometryType.VolumeBetweenLevels)
				{
					if (Volume != null)
					{
						var count = ActualVolumeCount;
						for (int i = 0; (i != count); ++i)
						{
							yield return Volume[i];
						}
					}
					yield break;
				}

				if (ActualVolumeCount == 0)
					yield break;
				if (Level == null)
					yield break;

				// The area is scaled by 1000 before use; a geometry with no area or a missing
				// dimension makes it null, and then every yielded volume is null. E.g. a cylinder
				// with A = 2 has area π, so a distance of 0.5 yields about 1570.8.
				Double? area = this.Well.ComputeGeometryArea() * 1000;
				if (Well.MeasurementMode == LevelMeasurementMode.BetweenLevels)
				{
					for (int levelIdx = 0; levelIdx < ActualVolumeCount; ++levelIdx)
					{
						Double? currentLevel = Level[levelIdx].ComputeAverageLevel();
						yield return area * currentLevel;
					}
				}
				else
				{
					Double direction = (Well.MeasurementMode == LevelMeasurementMode.TotalFromBottom) ? -1 : 1;
					// Pairs consecutive readings as ActualLevelsDistances does and multiplies each
					// difference by the scaled area.
					Double? priorLevel = Level[0].ComputeAverageLevel();
					for (int levelIdx = 1; levelIdx <= ActualVolumeCount; ++levelIdx)
					{
						Double? currentLevel = Level[levelIdx].ComputeAverageLevel();
						yield return direction * area * (currentLevel - priorLevel);
						priorLevel = currentLevel;
					}
				}
			}
		}

		// CombinationFlows
		public PumpsCombinationFlows CombinationFlows
		{
			get { return this.combinationFlows; }
			set { this.combinationFlows = value; }
		}

		// Configuration
		public LayoutInformation Configuration
		{
			get { return this.configuration; }
			set { this.configuration = value; }
		}

		// WellInformation.MultipleLayouts
		public Boolean? HasMultipleLayouts
		{
			get { return this.hasMultipleLayouts; }
			set { this.hasMultipleLayouts = value; }
		}

		// SurveyorsToolKitInputInformation.Levels
		public Levels[] Level
		{
			get { return levels; }
			set { levels = value; }
		}

		// SurveyorsToolKitInputInformation.Pumps
		public WellPump[] Pump
		{
			get { return this.pumps; }
			set { this.pumps = value; }
		}

		// SurveyorsToolKitInputInformation.NumberPumps
		public Int32 PumpCount
		{
			get { return this.numberPumps; }
			set { this.numberPumps = value; }
		}

		// StationConfigurationId
		public Int32? StationConfigurationId
		{
			// Stored on Configuration as LayoutId, so replacing Configuration also changes this
			// value.
			get { return this.configuration.LayoutId; }
			set { this.configuration.LayoutId = value; }
		}

		public Boolean UsesFirstVolumePercentages
		{
			// True only when the layout has no pumps.
			get { return (PumpCount == 0); }
		}

		// SurveyorsToolKitInputInformation.Volumes
		public Double?[] Volume
		{
			get { return this.volume; }
			set { this.volume = value; }
		}

		// SurveyorsToolKitInputInformation.Well
		public WellInformation Well
		{
			get { return this.well; }
			set { this.well = value; }
		}

		// Object implementation
		Object ICloneable.Clone()
		{
			return new StationLayoutSetup(this);
		}

		// Implementation ---------------------------
		private StationLayoutSetup(StationLayoutSetup other)
		{
			// The configuration, the well, the flows and each pump and level are cloned, so the
			// copy shares none of these objects with the source.
			this.configuration = other.configuration.Clone();
			this.well = other.well.Clone();
			this.combinationFlows = other.combinationFlows.Clone();

			this.hasMultipleLayouts = other.hasMultipleLayouts;

			this.numberPumps = other.numberPumps;
			this.pumps = new WellPump[other.pumps.Length];
			for (int i = 0; (i < pumps.Length); ++i)
			{
				pumps[i] = other.pumps[i].Clone();
			}
			// Array.Clone is shallow, but Double? elements are values, so the copied array is
			// independent.
			this.volume = other.volume.Clone() as Double?[];
			this.levels = new Levels[other.levels.Length];
			for (Int32 i = 0; (i != levels.Length); ++i)
			{
				levels[i] = other.levels[i].Clone();
			}
		}

		/// <summary>
		/// Tries index levelNumber - 1 first, since the constructor stores levels in order; if that
		/// slot holds another number it scans all levels, and it returns null when none matches.
		/// </summary>
		private Levels FindLevel(Int32 levelNumber)
		{
			// Check for a simple match.
			if ((levelNumber > 0) && (levelNumber <= levels.Length)
			    && (levels[levelNumber-1].LevelNumber == levelNumber))
			{
				return levels[levelNumber - 1];
			}

			// Do a linear search if there was no simple match.
			foreach (Levels level in this.levels)
			{
				if (level.LevelNumber == levelNumber)
					return level;
			}
			return null;
		}

		private Int32 numberPumps;
		private WellPump[] pumps;
		private Double?[] volume;
		private Levels[] levels;
		private LayoutInformation configuration;
		private WellInformation well;
		private PumpsCombinationFlows combinationFlows;
		private Boolean? hasMultipleLayouts;

		/// <summary>
		/// These sizes fix the array lengths built by the public constructor; setups whose arrays
		/// differ in length are never equal.
		/// </summary>
		private const Int32 MaximumPumps = 4;
		private const Int32 MaximumLevels = 5;
		private const Int32 DefaultNumberPumps = 2;
		private const Int32 MaxFlows = 3;
	}
}
