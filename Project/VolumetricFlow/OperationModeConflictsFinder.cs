/*
 * Finds operating mode transitions where one source state can move to several target states
 * running the same number of pumps. Initialize groups entry states by running pump count.
 * TargetStatesDictionary maps each source state to the union of the states that list it in
 * ComingFrom, and FindConflicts walks that map once per pump count. The first DoFindConflicts
 * overload keeps targets with enough available pumps. The second records them as one conflict or
 * splits them by pump combination. Results are cached in conflicts.
 */
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.VolumetricFlow
{
	public class OperationModeConflictsFinder
	{
		#region Nested Classes

		/// <summary>
		/// Collects entries and the OR of their states; the list is created lazily and seeded with
		/// the first entry, so Add must come before any read of Entries, and HasMultipleEntries
		/// becomes true only from the second Add.
		/// </summary>
		private class TargetEntries
		{
			public void Add(OperatingModeEntry entry)
			{
				// E.g. Add(A) only stores A; Add(B) creates [A] through Entries and appends B,
				// giving [A, B].
				if (firstEntry == null)
					firstEntry = entry;
				else
					Entries.Add(entry);

				states |= entry.State;
			}

			public List<OperatingModeEntry> Entries
			{
				get
				{
					if (entries == null)
					{
						entries = new List<OperatingModeEntry>();
						if (firstEntry != null)
							entries.Add(firstEntry);
					}

					return entries;
				}
			}

			public bool HasMultipleEntries
			{
				get { return entries != null && entries.Count > 1; }
			}

			public LevelStates States
			{
				get { return states; }
			}

			private List<OperatingModeEntry> entries;
			private OperatingModeEntry firstEntry;
			private LevelStates states;
		}

		public class ConflictInfo
		{
			/// <summary>
			/// The number of operating pumps in this conflicting context
			/// </summary>
			public int RunningPumpCount { get; set; }
			/// <summary>
			/// Pumps mask in this conflicting context
			/// </summary>
			public RunningPumps RunningPumpsMask { get; set; }
			/// <summary>
			/// Conflicting source state
			/// </summary>
			public LevelStates SourceState { get; set; }
			/// <summary>
			/// The list of conflicting target entries
			/// </summary>
			public List<OperatingModeEntry> TargetEntries { get; set; }
			/// <summary>
			/// Combined states from conflicting target entries
			/// </summary>
			public LevelStates TargetStates { get; set; }
		}

		#endregion

		#region Construction

		/// <summary>
		/// Each entry's RunningPumpsCount must lie in 0..pumpCount, otherwise Initialize indexes
		/// past statesPumpCount and throws.
		/// </summary>
		public OperationModeConflictsFinder(List<OperatingModeEntry> entries, int pumpCount)
		{
			this.entries = entries;
			this.pumpCount = pumpCount;

			Initialize();
		}

		#endregion

		public List<ConflictInfo> FindConflicts()
		{
			if (conflicts == null)
			{
				conflicts = new List<ConflictInfo>();

				foreach (var targetStateAndSource in TargetStatesDictionary)
				{
					LevelStates potentialStates = targetStateAndSource.Value;

					// Ignore empty states lists and single valued lists
					if (potentialStates == LevelStates.None ||
						LevelStatesHelper.IsSingleLevel(potentialStates))
						continue;

					// A conflict needs two or more targets with the same running pump count, so
					// each count from 0 to pumpCount is filtered separately.
					for (var runningPumpsCount = 0; runningPumpsCount <= pumpCount; runningPumpsCount++)
					{
						// Filter the states combination based on the number of Running Pumps
						LevelStates states = potentialStates & statesPumpCount[runningPumpsCount];

						// Ignore empty states lists and single valued lists
						if (states == LevelStates.None ||
							LevelStatesHelper.IsSingleLevel(states))
							continue;

						DoFindConflicts(targetStateAndSource.Key, runningPumpsCount, states);
					}
				}
			}

			return conflicts;
		}

		private void DoFindConflicts(LevelStates sourceState, int targetPumpCount, LevelStates potentialTargets)
		{
			RunningPumps mask = RunningPumpsHelper.GetMaskForPumpCount(pumpCount);

			TargetEntries entriesByMask = new TargetEntries();
			foreach (var targetState in LevelStatesHelper.EnumerateStatesIn(potentialTargets))
			{
				OperatingModeEntry entry = EntriesByState[targetState];

				// Masks that contains shared pumps or have not enough pumps - should be filtered out
				if (RunningPumpsHelper.CountPumps(entry.RunningPumpsMask & mask) < targetPumpCount)
					continue;

				// Reached only when at least targetPumpCount of the entry's pumps are among the
				// available ones; e.g. with 3 pumps, mask M1|M4 keeps only M1 and fails for a
				// count of 2.
				entriesByMask.Add(entry);
			}

			if (entriesByMask.HasMultipleEntries)
				DoFindConflicts(sourceState, targetPumpCount, entriesByMask);
		}

		private void DoFindConflicts(LevelStates sourceState, int targetPumpCount, TargetEntries targetsEntries)
		{
			bool isAllPumpsUsed;
			RunningPumps usedPumps = FindUsedPumps(targetsEntries.Entries, out isAllPumpsUsed);

			// A single conflict covers all the target entries in these cases:
			// - Pump mask is - All_4, None, or completely used by the target states
			// - At least one entry that uses all the pumps from the found mask
			if (isAllPumpsUsed || targetPumpCount == 0 || targetPumpCount == pumpCount || 
				HaveSomeStatesThatCanUsesAllThesePumps(usedPumps, targetsEntries.Entries))
			{
				// One conflict covers all targets; All_4 is reported when any target's mask is
				// exactly All_4, otherwise the union of available pumps they use.
				conflicts.Add(new ConflictInfo
				{
					RunningPumpCount = targetPumpCount,
					RunningPumpsMask = isAllPumpsUsed ? RunningPumps.All_4 : usedPumps,
					SourceState = sourceState,
					TargetEntries = targetsEntries.Entries,
					TargetStates = targetsEntries.States
				});
				return;
			}

			// Otherwise targets are grouped by concrete pump combinations, and only a combination
			// shared by two or more targets is reported.
			foreach (var pumpsAndTargets in FindTargetStatesByCombination(targetsEntries))
			{
				if (pumpsAndTargets.Value.HasMultipleEntries)
					conflicts.Add(new ConflictInfo
					{
						RunningPumpCount = targetPumpCount,
						RunningPumpsMask = pumpsAndTargets.Key,
						SourceState = sourceState,
						TargetEntries = pumpsAndTargets.Value.Entries,
						TargetStates = pumpsAndTargets.Value.States
					});
			}
		}

		private Dictionary<LevelStates, OperatingModeEntry> EntriesByState
		{
			get
			{
				// Keyed by State; ToDictionary throws ArgumentException if two entries share a
				// state.
				if (entriesByState == null)
					entriesByState = entries.ToDictionary(x => x.State);

				return entriesByState;
			}
		}

		private void FillSourcesTargetFor(OperatingModeEntry entry)
		{
			// Sources are the entry's ComingFrom limited to defined states, with the entry's own
			// state removed, so self-loops and undefined sources add nothing.
			LevelStates potentialTransitions = (LevelStates)((ushort)(entry.ComingFrom & definedStates) & ~(ushort)entry.State);
			if (potentialTransitions == LevelStates.None)
				return;

			foreach (var sourceState in LevelStatesHelper.EnumerateStatesIn(potentialTransitions))
			{
				LevelStates targetStates;
				// TryGetValue leaves None for a missing key, so the first target is stored as it
				// is and later targets are ORed in.
				targetStatesDictionary.TryGetValue(sourceState, out targetStates);
				targetStatesDictionary[sourceState] = targetStates | entry.State;
			}
		}

		private static Dictionary<RunningPumps, TargetEntries> FindTargetStatesByCombination(TargetEntries targetsEntries)
		{
			Dictionary<RunningPumps, TargetEntries> result = new Dictionary<RunningPumps, TargetEntries>();
			foreach (var entry in targetsEntries.Entries)
			{
				// Skip masks that doesn't cover any target state
				if ((entry.State & targetsEntries.States) == LevelStates.None)
					continue;

				// For each possible combination, concatenate the matching target entry in separate lists
				foreach (var pumps in RunningPumpsHelper.GetCombinationsWithNPumps(entry.RunningPumpsCount, entry.RunningPumpsMask))
				{
					TargetEntries entriesByMask;
					// E.g. an entry running 1 pump with mask M1|M2 joins the groups keyed M1 and
					// M2.
					if (!result.TryGetValue(pumps, out entriesByMask))
					{
						entriesByMask = new TargetEntries();
						result.Add(pumps, entriesByMask);
					}

					entriesByMask.Add(entry);

					// Replace the list with original one if we have covered all target states
					if (entriesByMask.States == targetsEntries.States)
					{
						// A group that already holds every target state is replaced by the whole
						// input set, and this entry stops visiting further combinations.
						result[pumps] = targetsEntries;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// ORs the targets' masks limited to the available pumps; isAllPumpsMaskUsed is set when
		/// any unlimited mask equals All_4 exactly.
		/// </summary>
		private RunningPumps FindUsedPumps(List<OperatingModeEntry> entriesToCheck, out bool isAllPumpsMaskUsed)
		{
			RunningPumps mask = RunningPumpsHelper.GetMaskForPumpCount(pumpCount);
			RunningPumps result = RunningPumps.None;

			isAllPumpsMaskUsed = false;

			foreach (var entry in entriesToCheck)
			{
				result |= entry.RunningPumpsMask & mask;

				if (entry.RunningPumpsMask == RunningPumps.All_4)
					isAllPumpsMaskUsed = true;
			}

			return result;
		}

		/// <summary>
		/// True when some entry's mask contains every pump in pumpMask; e.g. pumpMask M1|M2 matches
		/// a mask of M1|M2|M3; an empty list gives false.
		/// </summary>
		private static bool HaveSomeStatesThatCanUsesAllThesePumps(RunningPumps pumpMask, List<OperatingModeEntry> entriesToCheck)
		{
			bool result = false;

			foreach (var entry in entriesToCheck)
			{
				if ((entry.RunningPumpsMask & pumpMask) != pumpMask)
					continue;

				result = true;
				break;
			}

			return result;
		}

		private void Initialize()
		{
			// Indexed by running pump count 0..pumpCount, each slot ORs the states of the entries
			// running that many pumps; definedStates ORs all entry states.
			statesPumpCount = new LevelStates[pumpCount + 1];

			foreach (var entry in entries)
			{
				definedStates |= entry.State;
				statesPumpCount[entry.RunningPumpsCount] |= entry.State;
			}
		}

		private Dictionary<LevelStates, LevelStates> TargetStatesDictionary
		{
			get
			{
				if (targetStatesDictionary == null)
				{
					targetStatesDictionary = new Dictionary<LevelStates, LevelStates>();

					foreach (var entry in entries)
						FillSourcesTargetFor(entry);
				}

				return targetStatesDictionary;
			}
		}

		private List<OperatingModeEntry> entries;
		private Dictionary<LevelStates, LevelStates> targetStatesDictionary;
		private LevelStates[] statesPumpCount;
		private List<ConflictInfo> conflicts;
		private Dictionary<LevelStates, OperatingModeEntry> entriesByState;
		private int pumpCount;
		private LevelStates definedStates;
	}
}
