/*
 * Generates the default entry list of an operating mode for 0 to 4 pumps, with one entry per
 * level. Each entry gets a unique single level state, a running pump count and the states it can
 * be reached from (ComingFrom). A small state machine of previous, current and next state hands
 * states out in ascending order, so an entry can link to its neighbours before they exist. The
 * option flags choose one of three layouts, and the list is built lazily on the first read of All.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BriraRa.Common;
using BriraRa.Project.Configuration;
using BriraRa.Project.LiftStation;

namespace BriraRa.Project.VolumetricFlow
{
	public class OperatingModeGenerator
	{
		/// <summary>
		/// Stays null until All is first read.
		/// </summary>
		private List<OperatingModeEntry> buildList;
		private SortedSet<LevelStates> availableLevelStates;
		private int pumpCount;


		/// <summary>
		/// Rejects pump counts outside 0 to 4, and rejects alwaysComingFromAll combined with an
		/// explicit false common stop level or unshared intermediate levels.
		/// </summary>
		public OperatingModeGenerator(int pumpCount, bool? commonStopLevel, bool sharedIntermediateLevels, bool alwaysComingFromAll)
		{
			if (pumpCount < 0 || pumpCount > 4){ throw new ArgumentOutOfRangeException(); }
			if (alwaysComingFromAll && (commonStopLevel == false || !sharedIntermediateLevels)){ throw new ArgumentException(); }

			this.pumpCount = pumpCount;
			this.commonStopLevel = commonStopLevel;
			this.sharedIntermediateLevels = sharedIntermediateLevels;
			this.alwaysComingFromAll = alwaysComingFromAll;
		}

		/// <summary>
		/// Generates only once; later reads return the same list instance.
		/// </summary>
		public List<OperatingModeEntry> All
		{
			get
			{
				if (this.buildList == null)
				{
					this.Generate();
				}

				return this.buildList;
			}
		}

		/// <summary>
		/// Appends an entry with no measure and then advances the states, so each call consumes
		/// currentState and the next call receives the following state. Throws for a state that is
		/// not a single level, a count outside 0 to 4, or a count larger than the pumps in the
		/// mask.
		/// </summary>
		private void AddEntry(LevelStates state, LevelStates comingFrom, int runningPumpCount, RunningPumps runningPumpsMask = RunningPumps.All_4)
		{
			if (!LevelStatesHelper.IsSingleLevel(state)) { throw new ArgumentOutOfRangeException(); }
			if (runningPumpCount < 0 || runningPumpCount > 4) { throw new ArgumentOutOfRangeException(); }
			if (runningPumpCount > RunningPumpsHelper.CountPumps(runningPumpsMask)) { throw new ArgumentOutOfRangeException(); }

			var item = new OperatingModeEntry
			{
				ComingFrom = comingFrom,
				Measure = null,
				RunningPumpsCount = runningPumpCount,
				RunningPumpsMask = runningPumpsMask,
				State = state,
			};

			this.buildList.Add(item);
			this.MoveToNextState();
		}

		private bool? commonStopLevel;
		private bool alwaysComingFromAll;
		private bool sharedIntermediateLevels;

		/// <summary>
		/// currentState is the state the next AddEntry will use; nextState and previousState are
		/// its neighbours in ascending order, used for ComingFrom links.
		/// </summary>
		private LevelStates currentState;
		private LevelStates nextState;
		private LevelStates previousState;

		private class SortByExpectedLevelDescending : IComparer<OperatingModeEntry>
		{
			private List<OperatingModeEntry> entries;
			private Dictionary<LevelStates, int> runnningPumpsByState;

			public SortByExpectedLevelDescending(List<OperatingModeEntry> entries) : base()
			{
				this.entries = entries;
			}

			public int Compare(OperatingModeEntry x, OperatingModeEntry y)
			{
				if (ReferenceEquals(x, y))
				{
					return 0;
				}

				if (x.RunningPumpsCount != y.RunningPumpsCount)
				{
					return y.RunningPumpsCount.CompareTo(x.RunningPumpsCount);
				}

				var rangeX = FindSourceRunningPumpsRange(x);
				var rangeY = FindSourceRunningPumpsRange(y);

				if (rangeX.Item1 != rangeY.Item1)
				{
					return rangeX.Item1.CompareTo(rangeY.Item1);
				}
				else if (rangeX.Item2 != rangeY.Item2)
				{
					return rangeX.Item2.CompareTo(rangeY.Item2);
				}

				return x.State.CompareTo(y.State);
			}

			private Tuple<int, int> FindSourceRunningPumpsRange(OperatingModeEntry entry)
			{
				if (this.runnningPumpsByState == null)
				{
					this.runnningPumpsByState = this.entries.ToDictionary(x => x.State, x => x.RunningPumpsCount);
				}
				int min = int.MaxValue;
				int max = int.MinValue;
				bool anyFound = false;

				foreach (var state in LevelStatesHelper.EnumerateStatesIn(entry.ComingFrom))
				{
					int val;
					if (this.runnningPumpsByState.TryGetValue(state, out val))
					{
						anyFound = true;

						if (val < min)
						{
							min = val;
						}
						if (val > max)
						{
							max = val;
						}
					}
				}

				if (anyFound)
				{
					return Tuple.Create(min, max);
				}
				else
				{
					return null;
				}
			}

		}

		/// <summary>
		/// Zero pumps give a single entry reachable from all states. Otherwise alwaysComingFromAll
		/// takes precedence, then the shared layout, which is also used for a single pump, and the
		/// distinct layout comes last.
		/// </summary>
		private void Generate()
		{
			this.buildList = new List<OperatingModeEntry>();
			this.InitializeStates();
			if (this.pumpCount == 0)
			{
				AddEntry(currentState, LevelStates.All, 0, RunningPumps.All_4);
				return;
			}

			if (this.alwaysComingFromAll)
			{
				Generate_ComingFromAll();
				return;
			}

			if (this.sharedIntermediateLevels || this.pumpCount == 1)
			{
				Generate_SharedIntermediateLevels();
				return;
			}

			Generate_DistinctIntermediateLevels();
		}

		/// <summary>
		/// Produces pumpCount + 1 entries with running counts 0 to pumpCount, each reachable from
		/// every state.
		/// </summary>
		private void Generate_ComingFromAll()
		{
			for (int i = 0; i <= this.pumpCount; i++)
			{
				AddEntry(currentState, LevelStates.All, i);
			}
		}

		/// <summary>
		/// Reached only with two or more pumps. A first block has counts 0 to pumpCount-1 and a
		/// second block counts 1 to pumpCount, and entry i of each block is then linked both ways.
		/// E.g. two pumps with states S1 to S4: S1 (0) comes from All or S2, S2 (1) from none, S3
		/// (1) from S1 and S4 (2) from S3. Linking then adds S3 to S1, S4 to S2 and S2 to S4.
		/// </summary>
		private void Generate_DistinctIntermediateLevels()
		{
			bool commonStopLevel = this.commonStopLevel ?? true;
			LevelStates levelVariable;
			if (this.alwaysComingFromAll || commonStopLevel)
			{
				levelVariable = LevelStates.All;
			}
			else
			{
				levelVariable = nextState;
			}

			// Captured before any entry is added, so it holds the first entry's state; the second
			// block's first entry comes from it, and each later one from the entry added just
			// before.
			LevelStates commonStopLevelExpandedAll = currentState;

			AddEntry(currentState, levelVariable, 0, RunningPumps.All_4);
			for (int i = 1; i < this.pumpCount - 1; i++)
			{
				AddEntry(currentState, nextState, i, RunningPumps.All_4);
			}

			AddEntry(currentState, LevelStates.None, this.pumpCount - 1, RunningPumps.All_4);

			levelVariable = commonStopLevelExpandedAll;
			for (int i = 1; i <= this.pumpCount; i++)
			{
				AddEntry(currentState, levelVariable, i, RunningPumps.All_4);
				levelVariable = previousState;
			}

			for (int i = 0; i < this.pumpCount; i++)
			{
				var top = this.buildList[this.pumpCount + i];
				var level = this.buildList[i];

				top.ComingFrom = top.ComingFrom | level.State;
				level.ComingFrom = level.ComingFrom | top.State;
			}
		}

		/// <summary>
		/// Produces entries 0 to pumpCount, each reached from the one below. Entry 0 comes from All
		/// when the stop level is common (null counts as common), otherwise from the entry above.
		/// Unless commonStopLevel is true, intermediate entries also come from the entry above.
		/// E.g. three pumps with false: S1 from S2, S2 from S1|S3, S3 from S2|S4, S4 from S3.
		/// </summary>
		private void Generate_SharedIntermediateLevels()
		{
			bool commonStopLevel = (this.commonStopLevel ?? true) || this.pumpCount == 0;

			LevelStates lastChecked;
			if (this.alwaysComingFromAll || commonStopLevel)
			{
				lastChecked = LevelStates.All;
			}
			else
			{
				lastChecked = nextState;
			}

			AddEntry(currentState, lastChecked, 0, RunningPumps.All_4);

			bool alwaysIntermediateLevels = this.sharedIntermediateLevels && this.commonStopLevel != true;

			for (int i = 1; i < this.pumpCount; i++)
			{
				lastChecked = previousState;

				if (alwaysIntermediateLevels)
				{
					if (nextState == LevelStates.None){ throw new InvalidOperationException(); }
					lastChecked = lastChecked | nextState;
				}
				AddEntry(currentState, lastChecked, i, RunningPumps.All_4);
			}

			if (this.pumpCount != 0)
			{
				lastChecked = previousState;
				AddEntry(currentState, lastChecked, this.pumpCount, RunningPumps.All_4);
			}
		}

		/// <summary>
		/// Two advances put the first available state into currentState and the second into
		/// nextState; previousState keeps its default value.
		/// </summary>
		private void InitializeStates()
		{
			this.availableLevelStates = LevelStatesHelper.All;
			this.MoveToNextState();
			this.MoveToNextState();
		}

		/// <summary>
		/// Once the set is exhausted, nextState becomes None, and the call throws if previousState
		/// is None at that point.
		/// </summary>
		private void MoveToNextState()
		{
			this.previousState = currentState;
			this.currentState = nextState;

			if (this.availableLevelStates.Count == 0)
			{
				if (this.previousState == LevelStates.None) { throw new InvalidOperationException(); }
				this.nextState = LevelStates.None;
				return;
			}

			this.nextState = this.availableLevelStates.Min;
			this.availableLevelStates.Remove(this.nextState);
		}

	}
}
