/*
 * Builds and reconciles lift station operating modes, where a mode is a list of entries that each
 * carry a level state, a running pump count, a pump mask and an optional measure. CreateAndAdjust
 * starts from a supplied mode, or from one rebuilt out of legacy well dimensions. When a different
 * measurement mode or measure type is forced, it first converts the existing measures. It then
 * either regenerates entries for the pump count, copying measures back through
 * CopyOperationModeMeasuresHelper, or trims entries for pumps that no longer exist. Each step runs
 * on a private instance whose operatingMode field holds a fresh mode or a clone, and the
 * measurement mode must be converted before the measure type.
 */
using System.Collections.Generic;
using System.Linq;

using BriraRa.Common;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Configuration;
using BriraRa.Project.LiftStation;
using BriraRa.Project.VolumetricFlow;


namespace BriraRa.Project.VolumetricFlow
{
	public class OperatingModeFactory
	{
		/// <summary>
		/// The mode being built; each static entry point creates its own instance, fills this field
		/// and returns it.
		/// </summary>
		private LiftStationOperatingMode operatingMode;


		private OperatingModeFactory()
		{

		}

		/// <summary>
		/// Returns a clone of data with its measures converted to newMeasurementMode and
		/// newMeasureType. The given depth and area are stored on the clone even when conversion
		/// fails. If either step reports failure or throws, the clone still takes both new modes
		/// but every measure is set to null, so no values remain in units that disagree with the
		/// declared modes.
		/// </summary>
		public static LiftStationOperatingMode AdjustMeasures(
			LiftStationOperatingMode data,
			LevelMeasurementMode newMeasurementMode, MeasureType newMeasureType,
			double? wellDepth, double? surfaceArea
			)
		{
			var converter = new OperatingModeFactory();
			converter.operatingMode = data.Clone();
			converter.operatingMode.LastWellDepth = wellDepth;
			converter.operatingMode.LastGeometryArea = surfaceArea;

			bool failed = false;
			try
			{
				// Measurement mode goes first and receives the old measure type, because
				// SwapFromTopOrBottom computes its reference in the units the values are still in;
				// the type step runs only if this one succeeded.
				if (!failed && !converter.ChangeMeasurementMode(newMeasurementMode, data.DataMeasureType, wellDepth, surfaceArea)){failed = true;}
				if (!failed && !converter.ChangeMeasureType(newMeasureType, surfaceArea)){failed = true;}
			}
			catch
			{
				failed = true;
			}

			if (failed)
			{
				// A failed step may have converted only part of the data, so the modes are set
				// directly and every measure is dropped.
				converter.operatingMode.DataMeasurementMode = newMeasurementMode;
				converter.operatingMode.DataMeasureType = newMeasureType;
				converter.ClearAllMeasures();
			}

			return converter.operatingMode;
		}

		/// <summary>
		/// Reads pump count, well dimensions and depth from the configuration; the configuration's
		/// own operating mode is the starting point unless an alternate one is given.
		/// </summary>
		public static LiftStationOperatingMode CreateAndAdjust(
			VolucalcConfiguration volucalcConfiguration,
			LiftStationOperatingMode alternateOperatingMode = null,
			LiftStationOperatingModeId? forcedOperatingMode = null,
			LevelMeasurementMode? forcedMeasurementMode = null,
			MeasureType? forcedMeasureType = null
			)
		{
			WellDimensionsData wellDimensions = volucalcConfiguration.WellDimensions;
			return OperatingModeFactory.CreateAndAdjust(volucalcConfiguration.TotalPumps, wellDimensions, volucalcConfiguration.WellDepth, alternateOperatingMode ?? volucalcConfiguration.OperationMode, forcedOperatingMode, forcedMeasurementMode, forcedMeasureType);
		}

		/// <summary>
		/// Produces the mode to store for pumpCount pumps. The forced arguments override the mode
		/// id, measurement mode and measure type, and the latter two also convert measures when
		/// usable ones exist. With nothing forced and an unchanged pump count, the result is a
		/// clone of the starting mode trimmed to the pump count.
		/// </summary>
		public static LiftStationOperatingMode CreateAndAdjust(
			int pumpCount,
			WellDimensionsData wellDimensions, double? wellDepth,
			LiftStationOperatingMode alternateOperatingMode = null,
			LiftStationOperatingModeId? forcedOperatingMode = null,
			LevelMeasurementMode? forcedMeasurementMode = null,
			MeasureType? forcedMeasureType = null
			)
		{
			LiftStationOperatingMode modeToKeep = null;
			// When no mode exists yet, legacy level or volume data from the well dimensions
			// becomes the starting mode.
			LiftStationOperatingMode originalMode = alternateOperatingMode ?? OperatingModeFactory.TryToCreateFromOldFormat(wellDimensions, pumpCount);
			if (originalMode == null)
			{
				//New
				var converter = new OperatingModeFactory();
				converter.CreateNewFrom(wellDimensions, forcedOperatingMode, forcedMeasurementMode, forcedMeasureType);
				converter.GenerateEntries(pumpCount);
				modeToKeep = converter.operatingMode;
			}
			else
			{
				bool wasAdjusted = false;	//if the measurement mode or measure type were adjusted

				//Clean entries from current measures if necessary
				bool hasValues;
				bool mustClearAll;
				// mustClearAll is true only when no measured entry fits pumpCount but some
				// measured entry needs more pumps, e.g. every value was recorded for four running
				// pumps and the station now has two.
				hasValues = HasAnyUsableMeasures(originalMode.Entries, pumpCount, out mustClearAll);

				//Forcing operatingMode, measurementMode or measureType?
				//In that case, if there are measures, we will have to change them
				bool adjustMeasurementMode = hasValues && forcedMeasurementMode.HasValue && forcedMeasurementMode.Value != originalMode.DataMeasurementMode;
				bool adjustMeasureType = hasValues && forcedMeasureType.HasValue && forcedMeasureType.Value != originalMode.DataMeasureType;

				//Checking conditions
				bool forcingOperatingMode;
				bool changedPumpsCount;
				bool keepMeasures;
				bool useOrignalMode;
				bool useTargetMode;

				LiftStationOperatingModeId targetModeId = forcedOperatingMode ?? originalMode.Id;
				forcingOperatingMode = targetModeId != originalMode.Id;
				changedPumpsCount = pumpCount != originalMode.LastPumpCount;

				if (adjustMeasureType || adjustMeasurementMode)
				{
					// Missing depth or area fall back to the values recorded on the mode.
					// hasValues is recomputed afterwards because a failed conversion leaves every
					// measure null.
					var adjustedMode = AdjustMeasures(
						originalMode,
						forcedMeasurementMode ?? originalMode.DataMeasurementMode,
						forcedMeasureType ?? originalMode.DataMeasureType,
						wellDepth ?? originalMode.LastWellDepth,
						wellDimensions.ComputeGeometryArea() ?? originalMode.LastGeometryArea
						);
					hasValues = HasAnyMeasures(adjustedMode.Entries);
					originalMode = adjustedMode;
					wasAdjusted = true;
				}

				// Exactly one branch below chooses the outcome: useOrignalMode regenerates entries
				// from the forced values or defaults, while useTargetMode keeps the current
				// entries and trims pumps beyond pumpCount. Custom modes always take the second
				// route.
				bool modeIsCustom = (targetModeId == LiftStationOperatingModeId.Custom);
				keepMeasures = false;
				useOrignalMode = false;
				useTargetMode = false;

				if (modeIsCustom)
				{
					useTargetMode = true;
				}
				else if (mustClearAll)
				{
					useOrignalMode = true;
					// Regeneration replaces the old entries, so the later clearing step has
					// nothing left to do.
					mustClearAll = false;
				}
				else if (forcingOperatingMode)
				{
					useOrignalMode = true;
					// Measures are carried over only when usable ones exist; CopyValues moves them
					// onto the regenerated entries.
					keepMeasures = hasValues;
				}
				else if (changedPumpsCount)
				{
					// With fewer pumps than recorded the entries are trimmed; with more, or with
					// no recorded count, they are regenerated so the new pump combinations exist
					// and measures are copied in. E.g. recorded 3 and now 2 trims, while recorded
					// 2 and now 3 regenerates.
					if ((originalMode.LastPumpCount != null) && originalMode.LastPumpCount.Value > pumpCount)
					{
						useTargetMode = true;
					}
					else
					{
						useOrignalMode = true;
						keepMeasures = hasValues;
					}
				}
				else if (wasAdjusted)
				{
					// AdjustMeasures already returned a clone, so it is kept as is rather than
					// cloned again.
					modeToKeep = originalMode;
					useTargetMode = true;
					//Note : We don't care about keepMeasures, because the adjust function already cleared the old values when needed
				}
				else
				{
					//Nothing to change
					useTargetMode = true;
				}

				if (useOrignalMode)
				{
					var converter = new OperatingModeFactory();
					converter.CreateNewFrom(wellDimensions, forcedOperatingMode, forcedMeasurementMode, forcedMeasureType);
					converter.GenerateEntries(pumpCount);
					modeToKeep = converter.operatingMode;
				}
				else if(modeToKeep == null)
				{
					// Cloned so that trimming below works on the copy rather than on the starting
					// mode.
					modeToKeep = originalMode.Clone();
				}

				if (keepMeasures)
				{
					CopyOperationModeMeasuresHelper.CopyValues(originalMode, modeToKeep);
				}

				if (useTargetMode)
				{
					DoRemoveExtraPumps(modeToKeep.Entries, pumpCount);
				}

				if (mustClearAll)
				{
					DoClearAllMeasures(modeToKeep.Entries);
				}

				// Only depth is refreshed here; the geometry area stays whatever the kept or
				// regenerated mode carries.
				modeToKeep.LastWellDepth = wellDepth;
			}

			// On every path, including a newly created mode, the user-facing modes are reset to
			// match the data modes.
			modeToKeep.UserMeasurementMode = modeToKeep.DataMeasurementMode;
			modeToKeep.UserMeasureType = modeToKeep.DataMeasureType;

			return modeToKeep;
		}

		/// <summary>
		/// Turns between-level measures into running totals from the bottom, in entry order. The
		/// first entry without a measure stops the sum and nulls every later measure, e.g. 1, 2,
		/// null, 4 becomes 1, 3, null, null.
		/// </summary>
		private void AccumulateMeasureBetweenLevels()
		{
			bool clearAll = false;
			double lastValue = 0;
			foreach (var entry in this.operatingMode.Entries)
			{
				if (clearAll)
				{
					entry.Measure = null;
				}
				else if (entry.Measure != null)
				{
					lastValue += entry.Measure.Value;
					entry.Measure = lastValue;
				}
				else
				{
					clearAll = true;
				}
			}
		}

		/// <summary>
		/// Converts between measurement modes with TotalFromBottom as the pivot. BetweenLevels
		/// values are summed into totals, a top-versus-bottom change flips each value against a
		/// reference, and a BetweenLevels target is produced by differencing the totals. The new
		/// mode is recorded before any conversion; the method returns false, with all measures
		/// cleared, when the flip had no reference.
		/// </summary>
		private bool ChangeMeasurementMode(LevelMeasurementMode newMeasurementMode, MeasureType oldMeasureType, double? wellDepth, double? surfaceArea)
		{
			bool changed = true;
			var currentMeasurementMode = this.operatingMode.DataMeasurementMode;

			if (newMeasurementMode != currentMeasurementMode)
			{
				this.operatingMode.DataMeasurementMode = newMeasurementMode;

				if (currentMeasurementMode == LevelMeasurementMode.BetweenLevels)
				{
					currentMeasurementMode = LevelMeasurementMode.TotalFromBottom;
					this.AccumulateMeasureBetweenLevels();
				}

				// BetweenLevels counts as TotalFromBottom here, so a flip happens only when the
				// top and bottom references actually differ.
				LevelMeasurementMode currentOldNewMeasurementMode = (newMeasurementMode == LevelMeasurementMode.BetweenLevels ? LevelMeasurementMode.TotalFromBottom : newMeasurementMode);
				if (currentOldNewMeasurementMode != currentMeasurementMode)
				{
					changed = SwapFromTopOrBottom(oldMeasureType, wellDepth, surfaceArea);
				}

				// Splitting runs only on totals that converted successfully.
				if (changed && newMeasurementMode != currentOldNewMeasurementMode)
				{
					SplitMeasuresBetweenLevels();
				}

				if (!changed)
				{
					ClearAllMeasures();
				}
			}

			return changed;
		}

		/// <summary>
		/// Rescales measures between Length and Volume using surfaceArea. Length to Volume
		/// multiplies by surfaceArea / 0.001, so area 2 turns 1.5 into 3000, and Volume to Length
		/// multiplies by 0.001 / surfaceArea, turning 3000 back into 1.5. A null area, or any other
		/// pair of types, gives no factor and returns false with the measures untouched, although
		/// DataMeasureType has already been set to the new type.
		/// </summary>
		private bool ChangeMeasureType(MeasureType newMeasureType, double? surfaceArea)
		{
			var changed = true;
			MeasureType currentMeasureType = this.operatingMode.DataMeasureType;

			if (newMeasureType != currentMeasureType)
			{
				this.operatingMode.DataMeasureType = newMeasureType;

				var scaleFactor = default(double?);

				switch (currentMeasureType)
				{
					case MeasureType.Length:
						if (this.operatingMode.DataMeasureType == MeasureType.Volume)
						{
							double scaleFactorNum = 0.001;
							scaleFactor = surfaceArea / scaleFactorNum;
						}
						break;
					case MeasureType.Volume:
						if (this.operatingMode.DataMeasureType == MeasureType.Length)
						{
							double scaleFactorNum = 0.001;
							scaleFactor = scaleFactorNum / surfaceArea;
						}
						break;
				}

				changed = (scaleFactor != null);
				if (changed)
				{
					foreach (var entry in this.operatingMode.Entries)
					{
						// Null measures stay null through lifted multiplication.
						entry.Measure = entry.Measure * scaleFactor;
					}
				}
			}

			return changed;
		}

		private void ClearAllMeasures()
		{
			OperatingModeFactory.DoClearAllMeasures(this.operatingMode.Entries);
		}

		private void CloneEntries(List<OperatingModeEntry> entries, int maxPumps, bool renumberStates = true)
		{
			List<OperatingModeEntry> newEntries = new List<OperatingModeEntry>();
			LevelStates foundStates = LevelStates.None;

			foreach (var entry in entries)
			{
				if (entry.RunningPumpsCount <= maxPumps)
				{
					newEntries.Add(entry.Clone());
				}
				else
				{
					foundStates = foundStates | entry.State;
				}
			}

			if (renumberStates && ((ushort)foundStates != 0))
			{
				PackStates(newEntries, foundStates);
			}

			this.operatingMode.Entries = newEntries;
		}

		private void CreateMode(
			LiftStationOperatingModeId id,
			LevelMeasurementMode measurementMode,
			MeasureType measureType
			)
		{
			this.operatingMode = new LiftStationOperatingMode
			{
				Id = id,
				DataMeasurementMode = measurementMode,
				DataMeasureType = measureType,
			};
		}

		/// <summary>
		/// Creates an empty mode that defaults to CommonStopLevel, TotalFromBottom and Length. A
		/// VolumeBetweenLevels geometry overrides both the measurement mode and the measure type,
		/// forced ones included.
		/// </summary>
		private void CreateNewFrom(WellDimensionsData dimensions, LiftStationOperatingModeId? forcedOperatingMode, LevelMeasurementMode? forcedMeasurementMode, MeasureType? forcedMeasureType)
		{
			LiftStationOperatingModeId id = forcedOperatingMode ?? LiftStationOperatingModeId.CommonStopLevel;
			LevelMeasurementMode measurementMode = forcedMeasurementMode ?? LevelMeasurementMode.TotalFromBottom;
			MeasureType measureType = forcedMeasureType ?? MeasureType.Length;

			switch (dimensions.Geometry)
			{
				case WellGeometryType.VolumeBetweenLevels:
					measurementMode = LevelMeasurementMode.BetweenLevels;
					measureType = MeasureType.Volume;
					break;
			}

			this.CreateMode(id, measurementMode, measureType);
			this.operatingMode.LastGeometryArea = dimensions.ComputeGeometryArea();
		}

		private void CreateWithoutEntriesFrom(LiftStationOperatingMode existingMode)
		{
			this.operatingMode = new LiftStationOperatingMode
			{
				Id = existingMode.Id,
				LastGeometryArea = existingMode.LastGeometryArea,
				LastPumpCount = existingMode.LastPumpCount,
				LastWellDepth = existingMode.LastWellDepth,

				DataMeasurementMode = existingMode.DataMeasurementMode,
				DataMeasureType = existingMode.DataMeasureType,
			};
		}

		private static void DoClearAllMeasures(List<OperatingModeEntry> entries)
		{
			foreach (var entry in entries)
			{
				entry.Measure = null;
			}
		}

		/// <summary>
		/// Removes entries that need more than pumpCount pumps and narrows every mask other than
		/// All_4 to the mask for pumpCount, deleting entries whose narrowed mask can no longer
		/// supply their running count. The list is walked backwards so RemoveAt does not shift
		/// entries not yet visited. Removed states are then packed out of the survivors' State and
		/// ComingFrom.
		/// </summary>
		private static void DoRemoveExtraPumps(List<OperatingModeEntry> entries, int pumpCount)
		{
			RunningPumps mask = RunningPumpsHelper.GetMaskForPumpCount(pumpCount);

			LevelStates foundStates = LevelStates.None;
			for (int i = entries.Count - 1; i >= 0; i--)
			{
				var entry = entries[i];
				bool delete = false;

				//Remove entries with a too high running pumps count
				if (entry.RunningPumpsCount > pumpCount)
				{
					delete = true;
				}
				else if (entry.RunningPumpsMask != RunningPumps.All_4)
				{
					//Remove extra pumps from masks
					entry.RunningPumpsMask &= mask;

					//Remove entry if its mask holds fewer pumps than are running
					if (RunningPumpsHelper.CountPumps(entry.RunningPumpsMask) < entry.RunningPumpsCount)
					{
						delete = true;
					}
				}

				//Arrange
				if (delete)
				{
					foundStates |= entry.State;
					entries.RemoveAt(i);
				}
			}

			if ((ushort)foundStates != 0)
			{
				PackStates(entries, foundStates);
			}
		}

		/// <summary>
		/// Maps the mode id to generator options and replaces the entries with freshly generated
		/// ones. Custom and unrecognised ids generate nothing, which leaves the entries and
		/// LastPumpCount unchanged. MermaidCompatible keeps commonStopLevel and
		/// sharedIntermediateLevels true, which the generator requires together with
		/// alwaysComingFromAll.
		/// </summary>
		private void GenerateEntries(int pumpCount)
		{
			bool generate = true;
			bool? commonStopLevel = true;
			bool sharedIntermediateLevels = true;
			bool alwaysComingFromAll = false;


			switch (this.operatingMode.Id)
			{
				case LiftStationOperatingModeId.Custom:
					generate = false;
					break;

				case LiftStationOperatingModeId.DistinctStartsAndStops:
					commonStopLevel = false;
					sharedIntermediateLevels = false;
					break;
				case LiftStationOperatingModeId.SharedIntermediateLevels:
					commonStopLevel = false;
					sharedIntermediateLevels = true;
					break;

				case LiftStationOperatingModeId.SmartMode:
					// Null makes the generator treat the zero-pump entry as reachable from every
					// level, while intermediate entries still link to the level above.
					commonStopLevel = null;
					sharedIntermediateLevels = true;
					break;

				case LiftStationOperatingModeId.MermaidCompatible:
					alwaysComingFromAll = true;
					break;

				case LiftStationOperatingModeId.CommonStopLevel:
					break;

				default:
					generate = false;
					break;
			}

			if (generate)
			{
				OperatingModeGenerator generator = new OperatingModeGenerator(pumpCount, commonStopLevel, sharedIntermediateLevels, alwaysComingFromAll);
				this.operatingMode.Entries = generator.All;
				this.operatingMode.LastPumpCount = pumpCount;
			}
		}

		private static bool HasAnyMeasures(IEnumerable<OperatingModeEntry> entries)
		{
			bool result = false;

			foreach (var entry in entries)
			{
				if (entry.Measure != null)
				{
					result = true;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns true at the first measured entry that could still run with maxPumps pumps: its
		/// count fits, and its mask is either All_4 or still holds enough pumps after masking.
		/// clearAll is true only when nothing usable was found and some measured entry needs more
		/// than maxPumps. Entries rejected only because of their mask do not set it, and entries
		/// without a measure are ignored.
		/// </summary>
		private static bool HasAnyUsableMeasures(IEnumerable<OperatingModeEntry> entries, int maxPumps, out bool clearAll)
		{
			bool result = false;
			bool foundAny = false;
			RunningPumps maxMask = RunningPumpsHelper.GetMaskForPumpCount(maxPumps);

			foreach (var entry in entries)
			{
				if (entry.Measure != null)
				{
					if (entry.RunningPumpsCount > maxPumps)
					{
						foundAny = true;
					}
					else
					{
						if (entry.RunningPumpsMask == RunningPumps.All_4)
						{
							result = true;
							break;
						}
						else
						{
							if (RunningPumpsHelper.CountPumps(maxMask & entry.RunningPumpsMask) >= entry.RunningPumpsCount)
							{
								result = true;
								break;
							}
						}
					}
				}
			}

			clearAll = !result && foundAny;
			return result;
		}

		/// <summary>
		/// Renumbers states after removals through LevelStatesHelper.PackStates; a ComingFrom of
		/// All is left untouched.
		/// </summary>
		private static void PackStates(List<OperatingModeEntry> newEntries, LevelStates removed)
		{
			if ((ushort)removed != 0)
			{
				foreach (var entry in newEntries)
				{
					entry.State = LevelStatesHelper.PackStates(entry.State, removed);

					if (entry.ComingFrom != LevelStates.All)
					{
						entry.ComingFrom = LevelStatesHelper.PackStates(entry.ComingFrom, removed);
					}
				}
			}
		}

		/// <summary>
		/// Reverses AccumulateMeasureBetweenLevels: each measure becomes its difference from the
		/// previous total, so 1, 3, 6 becomes 1, 2, 3, and the first missing measure nulls every
		/// later one.
		/// </summary>
		private void SplitMeasuresBetweenLevels()
		{
			bool clearAll = false;
			double lastValue = 0;
			foreach (var entry in this.operatingMode.Entries)
			{
				if (clearAll)
				{
					entry.Measure = null;
				}
				else if (entry.Measure != null)
				{
					double? splitValue = entry.Measure - lastValue;
					lastValue = entry.Measure.Value;
					entry.Measure = splitValue;
				}
				else
				{
					clearAll = true;
				}
			}
		}

		/// <summary>
		/// Flips each measure by subtracting it from a reference, which is the well depth for
		/// lengths or surfaceArea * wellDepth / 0.001 for volumes. E.g. depth 5 turns 1.2 into 3.8,
		/// and a second flip gives 1.2 back. Returns false with nothing changed when the reference
		/// is null.
		/// </summary>
		private bool SwapFromTopOrBottom(MeasureType oldMeasureType, double? wellDepth, double? surfaceArea)
		{
			bool changed = true;

			double? referenceNum;

			if (oldMeasureType == MeasureType.Length)
			{
				//Already in meters, nothing to do
				referenceNum = wellDepth;
			}
			else if (oldMeasureType == MeasureType.Volume)
			{
				const double scaleFactor = 0.001;
				referenceNum = (surfaceArea * wellDepth / scaleFactor);
			}
			else
			{
				referenceNum = null;
			}

			if (referenceNum != null)
			{
				foreach (var entry in this.operatingMode.Entries)
				{
					// A null measure stays null.
					entry.Measure = referenceNum.Value - entry.Measure;
				}
			}
			else
			{
				changed = false;
			}

			return changed;
		}

		/// <summary>
		/// Rebuilds a CommonStopLevel mode from legacy well dimensions. For that id the generator
		/// yields one entry per running count from 0 to pumpCount, in that order, and both copy
		/// paths rely on this. Levels are matched by running count, so Levels needs at least
		/// pumpCount + 1 items. Volumes fill entries 1 to pumpCount by position, starting from
		/// Volumes[0], and the zero-pump entry gets no measure.
		/// </summary>
		private static LiftStationOperatingMode TryToCreateFromOldFormat(WellDimensionsData wellDimensions, int pumpCount)
		{
			var converter = new OperatingModeFactory();
			converter.CreateNewFrom(wellDimensions, LiftStationOperatingModeId.CommonStopLevel, wellDimensions.MeasurementMode, null);	//Use commonStopLevel, since is the predecessor of the rest of modes
			converter.GenerateEntries(pumpCount);

			bool copyLevels = false;
			bool copyVolumes = false;
			// The measure type is Length unless the geometry switched it to Volume in
			// CreateNewFrom, so only one legacy array is read.
			switch (converter.operatingMode.DataMeasureType)
			{
				case MeasureType.Length:
					copyLevels = (wellDimensions.Levels != null);
					break;
				case MeasureType.Volume:
					copyVolumes = (wellDimensions.Volumes != null);
					break;
			}

			if (copyLevels)
			{
				var currentEntries = converter.operatingMode.Entries.ToDictionary(x => x.RunningPumpsCount);
				for (int i = 0; i <= pumpCount; i++)
				{
					var modeEntry = currentEntries[i];
					double? value = wellDimensions.Levels[i].ComputeAverageLevel();
					modeEntry.Measure = value;
				}
			}
			else if (copyVolumes)
			{
				for (int i = 0; i <= pumpCount; i++)
				{
					var modeEntry = converter.operatingMode.Entries[i];
					if (i > 0)
					{
						int volumeIndex = i - 1;
						modeEntry.Measure =  wellDimensions.Volumes[volumeIndex];
					}
				}
			}

			return converter.operatingMode;
		}
	}
}
