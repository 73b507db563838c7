using System.Collections.Generic;
using System.Linq;
using BriraRa.Project.Functions;

namespace BriraRa.Project.VolumetricFlow
{
	/// <summary>
	/// Helper type for validating operation mode tables
	/// </summary>
	public class OperationModeStatesValidationHelper
	{
		/// <summary>
		/// Find states by classification
		/// </summary>
		/// <param name="availablePumps">Number of available pumps</param>
		/// <param name="entries">The states entries.</param>
		public OperationModeStatesValidationHelper(int availablePumps, IEnumerable<OperatingModeEntry> entries)
		{
			this.availablePumps = availablePumps;
			this.entries = entries;
		}

		/// <summary>
		/// Classifies target source states.
		/// </summary>
		/// <param name="targetState">State to classify.</param>
		/// <param name="starts">The states that start pumps and have incoming connection with the state to classify.</param>
		/// <param name="stops">The states that stop pumps and have incoming connection with the state to classify.</param>
		/// <param name="others">Other source states with incoming connection with the state to classify.</param>
		public void ClassifySourceStates(OperatingModeEntry targetState, out LevelStates starts, out LevelStates stops, out LevelStates others)
		{
			starts = stops = others = LevelStates.None;

			foreach (var state in entries)
			{
				if (state.State == targetState.State || (state.State & targetState.ComingFrom) == 0)
					continue;

				int deltaPumps = targetState.RunningPumpsCount - state.RunningPumpsCount;
				if (deltaPumps > 0)
				{
					if ((state.RunningPumpsMask & ~targetState.RunningPumpsMask) == 0)
						starts |= state.State;
					else
						others |= state.State;
				}
				else if(deltaPumps < 0)
				{
					if ((targetState.RunningPumpsMask & ~state.RunningPumpsMask) == 0)
						stops |= state.State;
					else
						others |= state.State;
				}
				else
				{
					others |= state.State;
				}
			}
		}
		
		/// <summary>
		/// Find all unreachable and undefined states, and dead ends
		/// </summary>
		/// <param name="unreachableStates">The states without incoming connection from any other.</param>
		/// <param name="deadEndsStates">The target states without exit connection to at least one other defined state.</param>
		/// <param name="undefinedStates">The specified source connections with not matched target states.</param>
		/// <param name="selfLoopsExceptFromAll">Self loops except states with exit connection 'from all states'.</param>
		public void ClassifyStates(out LevelStates unreachableStates, out LevelStates deadEndsStates, out LevelStates undefinedStates, out LevelStates selfLoopsExceptFromAll, out List<LevelStates> distinctStatesGroups)
		{
			LevelStates statesFound = LevelStates.None,
			 comingFromList = LevelStates.None,
			 comingFromAll = LevelStates.None;
			distinctStatesGroups = new List<LevelStates>();
			selfLoopsExceptFromAll = LevelStates.None;

			foreach (var entry in entries)
			{
				statesFound |= entry.State;

				if (entry.ComingFrom == LevelStates.All)
					comingFromAll |= (LevelStates)(0xFFFF & ~(ushort)entry.State);
				else
				{
					comingFromList |= entry.ComingFrom & ~entry.State;
					selfLoopsExceptFromAll |= entry.State & entry.ComingFrom;
				}

				LevelStates entryStates = entry.State | entry.ComingFrom;

				if (distinctStatesGroups.Count == 0)
					distinctStatesGroups.Add(entryStates);
				else
				{
					int? firstGroupMatch = null;

					for (int i = 0; i < distinctStatesGroups.Count; i++)
					{
						// Test if there is some overlap between these sets
						if ((distinctStatesGroups[i] & entryStates) != 0)
						{
							// Yes, combine these two
							distinctStatesGroups[i] |= entryStates;

							if (firstGroupMatch != null)
							{
								// If there were another group already matched, combine them together too
								// Step the index variable back so the group shifted into this position is tested too
								distinctStatesGroups[firstGroupMatch.Value] |= distinctStatesGroups[i];

								// And remove the one just matched
								distinctStatesGroups.RemoveAt(i);
								i--;
							}
							else
							{
								firstGroupMatch = i;
							}
						}
					}

					// If not matched any group
					if (firstGroupMatch == null)
						distinctStatesGroups.Add(entryStates);
				}
			}

			comingFromList |= (comingFromAll & statesFound);

			undefinedStates = (LevelStates)((ushort)comingFromList & ~(ushort)statesFound);
			deadEndsStates = (LevelStates)((ushort)statesFound & ~(ushort)comingFromList);

			// IS assumed that states defined with no transition links are unreachable
			unreachableStates = LevelStates.None;
			foreach (var state in entries)
			{
				if ((state.ComingFrom & statesFound) == 0)
					unreachableStates |= state.State;
			}
		}

		/// <summary>
		/// Find the states that using more pumps than available
		/// </summary>
		public LevelStates FindStatesUsingTooManyPumps()
		{
			LevelStates result = LevelStates.None;

			foreach (var entry in entries)
			{
				if (entry.RunningPumpsCount <= availablePumps)
					continue;

				result |= entry.State;
			}

			return result;
		}

		/// <summary>
		/// Finds the states without sufficient pumps
		/// </summary>
		public LevelStates FindStatesWithInvalidPumpsMask()
		{
			LevelStates result = LevelStates.None;
			RunningPumps availablePumpsMask = (RunningPumps)(((byte)1 << availablePumps) - 1);

			foreach (var entry in entries)
			{
				if (entry.RunningPumpsCount > availablePumps)
					continue;

				if (RunningPumpsHelper.CountPumps(entry.RunningPumpsMask & availablePumpsMask) < entry.RunningPumpsCount)
					result |= entry.State;
				else if (entry.RunningPumpsMask != RunningPumps.All_4 && (entry.RunningPumpsMask & ~availablePumpsMask) != 0)
					result |= entry.State;
			}

			return result;
		}

		private int availablePumps;
		private IEnumerable<OperatingModeEntry> entries;
	}

	/// <summary>
	/// Helper methods for validating operation mode tables
	/// </summary>
	public static class OperationModeValidationHelper
	{
		#region Methods

		public static double? ComputeRequiredWellDepth(IEnumerable<OperatingModeEntry> entries, LiftStation.LevelMeasurementMode measurementMode, BriraRa.Common.Units.Converters.MeasureType measureType, double? surfaceArea)
		{
			// Is supported (from a dimension point-of-view)?
			bool isSupported = false;
			double levelConversion = 1.0;

			switch(measureType)
			{
				case BriraRa.Common.Units.Converters.MeasureType.Length:
					isSupported = true;
					break;
				case BriraRa.Common.Units.Converters.MeasureType.Volume:
					isSupported = surfaceArea.HasValue && surfaceArea.Value > 0.0;
					if(isSupported)
						levelConversion = 0.001 / surfaceArea.Value;	// L/m2 => (0.001 m3)/m2 => meters
					break;
			}

			// Compute the required well depth value only when is supported by the measure type
			if (isSupported)
			{
				int measuresFound;
				double? range = FindRange(entries, out measuresFound);
				if (range.HasValue)
					return range.Value * levelConversion;
			}

			return null;
		}

		public static double? FindRange(IEnumerable<OperatingModeEntry> entries, out int measuresFound)
		{
			measuresFound = 0;
			double min = double.MaxValue, max = double.MinValue;
			foreach (var entry in entries)
			{
				var measure = entry.Measure;
				if (measure != null)
				{
					measuresFound++;

					measure = entry.Measure;
					if (measure.Value < min)
					{
						measure = entry.Measure;
						min = measure.Value;
					}

					measure = entry.Measure;
					if (measure.Value > max)
					{
						measure = entry.Measure;
						max = measure.Value;
					}
				}
			}

			if (measuresFound > 0)
				return max - min;
			return null;
		}

		public static bool IsWellDepthRequired(Configuration.DeviceConfiguration context, LiftStation.LevelMeasurementMode measurementMode, BriraRa.Common.Units.Converters.MeasureType measureType, out bool forCalibration, out bool forLevelSensor)
		{
			forCalibration = forLevelSensor = false;

			// Check if LVL Aut function is used with this measurement mode
			switch(measurementMode)
			{
				case LiftStation.LevelMeasurementMode.TotalFromTop:
					// Is auto calibrate enabled?
					if(context.SelectedProduct.IsUsingSensor(Sensors.SensorCode.LevelAutoCalibrate))
						forLevelSensor = forCalibration = true;
					else if(context.SelectedProduct.IsFunctionAvailable(FunctionCode.Level))
						forLevelSensor = true;
					break;
				case LiftStation.LevelMeasurementMode.TotalFromBottom:
					// Nothing related with these modes
					break;
				case LiftStation.LevelMeasurementMode.BetweenLevels:
					// Nothing related with these modes
					break;
			}

			return forCalibration || forLevelSensor;
		}

		#endregion
	}
}
