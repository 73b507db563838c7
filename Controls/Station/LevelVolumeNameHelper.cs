/*
 * Builds display names for lift-station level and volume measures from resource strings, with the
 * wording chosen by the measurement mode fixed at construction. A zero-based measure index selects
 * the text: index 0 gets a stop text, index 1 a one-pump text, and higher indexes a text formatted
 * with index numbers. Level objects map to this index as their level number minus one.
 */
using System;

using BriraRa.BraveTia.Controls.LiftStation;
using BriraRa.Project.LiftStation;

namespace BriraRa.Controls.Station
{
	/// <summary>
	/// To help in creating Level names and Volume names based on the measure mode
	/// </summary>
	public class LevelVolumeNameHelper
	{
		public LevelVolumeNameHelper(LevelMeasurementMode measurementMode)
		{
			this.measurementMode = measurementMode;
		}

		/// <summary>
		/// Level number 1 maps to index 0, so level 3 gives index 2.
		/// </summary>
		public string GetLevelMeasureName(Levels level)
		{ return GetLevelMeasureNameFromIndex(level.LevelNumber-1); }

		public string GetLevelMeasureNameFromIndex(int measureIndex)
		{
			// Negative indexes, such as from a level number of 0, throw.
			if (measureIndex < 0) throw new ArgumentOutOfRangeException();

			if (measurementMode == LevelMeasurementMode.BetweenLevels)
			{
				switch (measureIndex)
				{
					case 0:
						return LiftStationResources.StringHeightBetweenStopAndFirstPump;
					case 1:
						// Index 1 always passes 2 to the format.
						return string.Format(LiftStationResources.StringHeightBetweenOneAndNPumps, measureIndex+1);
					default:
						// Index 3 formats with 3 and 4.
						return string.Format(LiftStationResources.StringHeightBetweenPumpsStarts, measureIndex, measureIndex+1);
				}
			}
			else if (this.measurementMode == LevelMeasurementMode.TotalFromBottom)
			{
				switch (measureIndex)
				{
					case 0:
						return LiftStationResources.StringLevelStop;
					case 1:
						return string.Format(LiftStationResources.StringLevelStartOnePump);
					default:
						// Passes the index itself, so index 3 formats with 3.
						return string.Format(LiftStationResources.StringLevelStartNPumps, measureIndex);
				}
			}
			else // Depth
			{
				// Any mode other than BetweenLevels or TotalFromBottom gets the depth wording.
				switch (measureIndex)
				{
					case 0:
						return LiftStationResources.StringDepthStop;
					case 1:
						return string.Format(LiftStationResources.StringDepthStartOnePump);
					default:
						return string.Format(LiftStationResources.StringDepthStartNPumps, measureIndex);
				}
			}
		}

		//------------------------------
		public string GetVolumeNameFromIndex(int measureIndex)
		{
			if (measureIndex < 0) throw new ArgumentOutOfRangeException();

			// Volumes follow the same index rule as between-levels heights, whatever the mode.
			switch (measureIndex)
			{
				case 0:
					return LiftStationResources.StringVolumeBetweenStopAndFirstPump;
				case 1:
					return string.Format(LiftStationResources.StringVolumeBetweenOneAndNPumps, measureIndex+1);
				default:
					return string.Format(LiftStationResources.StringVolumeBetweenPumpsStarts, measureIndex, measureIndex+1);
			}
		}
		//------------------------------
		private LevelMeasurementMode measurementMode;
		//------------------------------
	}
}
