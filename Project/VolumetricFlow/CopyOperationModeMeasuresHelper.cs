using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.VolumetricFlow
{
    /// <summary>
    /// Copies operating mode measures from a source to a target operating mode.
    /// </summary>
    public class CopyOperationModeMeasuresHelper
    {
        private LiftStationOperatingMode sourceMode;
        private LiftStationOperatingMode targetMode;

        private Dictionary<LevelStates, OperatingModeEntry> sourcesByState;
        private Dictionary<LevelStates, OperatingModeEntry> targetsByState;

        private CopyOperationModeMeasuresHelper(LiftStationOperatingMode sourceMode, LiftStationOperatingMode targetMode)
        {
            this.sourceMode = sourceMode;
            this.targetMode = targetMode;
        }

        /// <summary>
        /// Copies values from one operating mode to another.
        /// </summary>
        /// <remarks>
        /// It is currently assumed that both operation modes are part of the same
        /// Volucalc device. This is almost the case, with the exception of Volucalc V1:
        /// there is only a single operation mode, whereas any precedence level may be enabled.
        ///
        /// - If <b>only</b> Level 1 is enabled, the values to copy are in [AutoNormal Mode].
        /// - If <b>only</b> Level 2 is enabled, the values to copy are in [AutoEmergency Mode].
        /// - If <b>only</b> Level 3 is enabled, the values to copy are in [Backup Mode].
        /// - Any other combination of precedence active doesn't need values to be copied, since
        ///   there is a single set of values that encompasses all enabled precedence levels.
        /// 
        /// <see cref="LiftStationOperatingMode"/> provides methods to verify when
        /// copying is unnecessary, and methods to determine which source mode
        /// to copy from.
        /// </remarks>
        /// <param name="sourceMode"></param>
        /// <param name="targetMode"></param>
        public static void CopyValues(LiftStationOperatingMode sourceMode, LiftStationOperatingMode targetMode)
        {
            // Either we have nothing to copy, or the mode to copy to has nothing to use.
            // Just do nothing
            if (sourceMode.Entries == null ||
                targetMode.Entries == null ||
                !HasAnyMeasure(sourceMode.Entries))
            {
                return;
            }

            var copyHelper = new CopyOperationModeMeasuresHelper(sourceMode, targetMode);

            copyHelper.CopyMeasures();
        }

        // Are pump states completely matching?
        private static bool AreStatesMatching(List<OperatingModeEntry> list1, List<OperatingModeEntry> list2)
        {
            bool same = list1.Count == list2.Count;

            if (same)
            {
                for (int i = 0; same && i != list1.Count; i++)
                {
                    var item1 = list1[i];
                    var item2 = list2[i];

                    if ((item1.State != item2.State) ||
                        (item1.RunningPumpsCount != item2.RunningPumpsCount) ||
                        (item1.ComingFrom != item2.ComingFrom) ||
                        (item1.RunningPumpsMask != item2.RunningPumpsMask))
                    {
                        same = false;
                        break;
                    }
                }
            }

            return same;
        }

        // Copy measures between operating modes.
        private void CopyMeasures()
        {
            /*
             * Basic sanity checks before starting copy:
             * 
             * - sourceMode and targetMode must use the same measurement mode and
             *   the same measure type. Flows before copying are not comparable otherwise.
             */
            if (sourceMode.Entries != null &&
                sourceMode.DataMeasurementMode == targetMode.DataMeasurementMode &&
                sourceMode.DataMeasureType != BriraRa.Common.Units.Converters.MeasureType.None &&
                sourceMode.DataMeasureType == targetMode.DataMeasureType &&
                targetMode.Entries != null)
            {
            }
            else
            {
                return;
            }

            if (AreStatesMatching(sourceMode.Entries, targetMode.Entries))
            {
                CopyMeasuresAtMatchingIndexes();
            }
            else
            {
                for (int nPumps = 0; nPumps != 4; nPumps++)
                {
                    CopyMeasuresWithNPumps(nPumps);
                }
            }
        }

        // This case is easy: just copy the entries as they come.
        // No matter what are the states types.
        private void CopyMeasuresAtMatchingIndexes()
        {
            var sourceEntries = sourceMode.Entries;
            var targetEntries = targetMode.Entries;

            // Just in case ... the number of entries may differ.
            int length = Math.Min(sourceEntries.Count, targetEntries.Count);

            for (int i = 0; i != length; i++)
            {
                targetEntries[i].Measure = sourceEntries[i].Measure;
            }
        }

        private void CopyMeasuresWithBestMatches(List<OperatingModeEntry> sourceWithNPumps, List<OperatingModeEntry> targetWithNPumps)
        {
            // For a same pumpCount, we can have multiple pumps enabled.
            //   1P E1
            //   1P E2
            //   1P E3
            //   2P E1 E2
            //   2P E1 E3
            //   2P E2 E3
            //   3P E1 E2 E3
            // 
            // In the case above, for a target mode with 2 pumps, we need to copy measures
            // from best source mode candidates.
            foreach (var target in targetWithNPumps)
            {
                var targetPumpMask = target.RunningPumpsMask;

                var sameMask = sourceWithNPumps
                    .Where(x => x.RunningPumpsMask == targetPumpMask)
                    .ToList();

                // when only one state matches the entire mask, clone
                // its measure as one state is enough to know everything.
                if (sameMask.Count == 1)
                {
                    target.Measure = sameMask[0].Measure;
                }

                // multiple states match, whether they actually have a measure
                // or not.
                else if (sameMask.Count > 1)
                {
                    // An item with a measure has priority over an item without a measure.
                    var sameMaskWithMeasure = sameMask.Where(x => x.Measure.HasValue).ToList();

                    if (sameMaskWithMeasure.Count == 1)
                    {
                        target.Measure = sameMaskWithMeasure[0].Measure;
                    }

                    // choice is restricted, but cannot make a choice.
                    else if (sameMaskWithMeasure.Count > 1)
                    {
                        CopyMeasuresWithBestSourceMatches(target, sameMaskWithMeasure);
                    }
                }

                // open a wider net for candidates, in the moment
                // where a target item still has a null measure.
                if (!target.Measure.HasValue)
                {
                    CopyMeasuresWithBestSourceMatches(target, sourceWithNPumps);
                }
            }
        }

        // compare coming from states. Items that come from more states have have
        // priority when there are multiple candidates.
        private void CopyMeasuresWithBestSourceMatches(OperatingModeEntry targetItem, List<OperatingModeEntry> candidateEntries)
        {
            var comingFromSets = new List<SortedSet<int>>();
            var targetComingFromSet = FindComingFromPumpCount(targetItem, TargetsByState);

            var maxMatchType = RunningPumpsMatchType.None;
            bool singleEntryFound = true;

            double? lastMeasure = null;

            foreach (var source in candidateEntries)
            {
                var sourceComingFromSet = FindComingFromPumpCount(source, SourcesByState);
                comingFromSets.Add(sourceComingFromSet);

                var matchType = GetMatchType(sourceComingFromSet, targetComingFromSet);

                if (matchType > maxMatchType)
                {
                    lastMeasure = source.Measure;
                    singleEntryFound = false;
                    maxMatchType = matchType;
                }
                else if (matchType == maxMatchType)
                {
                    // no unique match.
                    if (!singleEntryFound && source.Measure != lastMeasure)
                    {
                        singleEntryFound = true;
                        lastMeasure = null;
                    }
                }
            }

            targetItem.Measure = lastMeasure;
        }

        private enum RunningPumpsMatchType
        {
            None,
            Partial,
            Subset,
            Superset,
            Exact
        }

        private RunningPumpsMatchType GetMatchType(SortedSet<int> sourceSet, SortedSet<int> targetSet)
        {
            var isSuperset = targetSet.IsSupersetOf(sourceSet);
            var isSubset = targetSet.IsSubsetOf(sourceSet);

            if (isSuperset)
            {
                if (!isSubset)
                {
                    return RunningPumpsMatchType.Superset;
                }
                else
                {
                    return RunningPumpsMatchType.Exact;
                }
            }

            if (isSubset)
            {
                return RunningPumpsMatchType.Subset;
            }

            if (!targetSet.Overlaps(sourceSet))
            {
                return RunningPumpsMatchType.None;
            }
            else
            {
                return RunningPumpsMatchType.Partial;
            }
        }

        private void CopyMeasuresWithNPumps(int pump)
        {
            // Is there at least one item having this number of pumps with a not null measure?
            if (sourceMode.Entries.Where(x => x.RunningPumpsCount == pump && x.Measure != null).Any())
            {
                var targetItems = targetMode.Entries.Where(x => x.RunningPumpsCount == pump);

                // At least one target item with this number of pumps? continue!
                if (targetItems.Any())
                {
                    
                    var sourceItems = sourceMode.Entries.Where(x => x.RunningPumpsCount == pump);

                    // more than 1 measure to copy
                    bool manySourceEntries = sourceItems.Skip(1).Any();

                    // more than 1 destination to copy
                    bool manyTargetEntries = targetItems.Skip(1).Any();

                    // we'll try to solve a few cases (assuming one field, and one destination) quickly.
                    bool copySimplestCase = false;

                    if (manySourceEntries)
                    {
                        var sourceItemsList = sourceItems.ToList();

                        if (manyTargetEntries || HasMultipleDistinctMeasures(sourceItemsList))
                        {
                            CopyMeasuresWithBestMatches(sourceItemsList, targetItems.ToList());
                        }
                        else
                        {
                            copySimplestCase = true;
                        }
                    }
                    else
                    {
                        copySimplestCase = true;
                    }

                    // Copy the only measure.
                    if (copySimplestCase)
                    {
                        var copyMeasure = sourceItems.First().Measure;

                        // If there are many items in target mode, copy the measure
                        // for all the items in the target mode.
                        CopyMeasureTo(targetItems, copyMeasure.Value);
                    }
                }
            }
        }

        private static void CopyMeasureTo(IEnumerable<OperatingModeEntry> targets, double newMeasure)
        {
            foreach (var item in targets)
            {
                item.Measure = newMeasure;
            }
        }

        private SortedSet<int> FindComingFromPumpCount(OperatingModeEntry entry, Dictionary<LevelStates, OperatingModeEntry> candidateEntries)
        {
            var set = new SortedSet<int>();

            // Only add the pump count for the [Comingfrom] states.
            if (entry.ComingFrom != LevelStates.None)
            {
                foreach (var state in LevelStatesHelper.EnumerateStatesIn(entry.ComingFrom))
                {
                    OperatingModeEntry candidateEntry;

                    if (candidateEntries.TryGetValue(state, out candidateEntry))
                    {
                        set.Add(candidateEntry.RunningPumpsCount);
                    }
                }
            }

            return set;
        }

        private static bool HasAnyMeasure(IEnumerable<OperatingModeEntry> entries)
        {
            foreach (var entry in entries)
            {
                if (entry.Measure != null)
                    return true;
            }

            return false;
        }

        private bool HasMultipleDistinctMeasures(List<OperatingModeEntry> entries)
        {
            if (entries.Count > 1)
            {
                double? lastMeasure = entries[0].Measure;

                // compare the measure of each entry with the first measure
                // to see if it has a different value
                foreach (var entry in entries)
                {
                    if (entry.Measure != lastMeasure)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private Dictionary<LevelStates, OperatingModeEntry> SourcesByState
        {
            get
            {
                if (sourcesByState == null)
                {
                    sourcesByState = sourceMode.Entries.ToDictionary(x => x.State);
                }

                return sourcesByState;
            }
        }

        private Dictionary<LevelStates, OperatingModeEntry> TargetsByState
        {
            get
            {
                if (targetsByState == null)
                {
                    targetsByState = targetMode.Entries.ToDictionary(x => x.State);
                }

                return targetsByState;
            }
        }
    }
}
