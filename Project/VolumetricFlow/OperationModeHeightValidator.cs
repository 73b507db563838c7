/*
 * Checks operating-mode entries for heights that contradict their pump sets. Each entry with a
 * measure and a pump need within pumpCount is compared with each state in its ComingFrom mask,
 * other than its own, that has an entry. When the running counts differ and the smaller set of
 * available pumps is contained in the larger, the entry with more pumps is expected to sit higher.
 * Heights converted to a from-bottom scale that do not differ that way by more than the tolerance
 * are yielded as ValidationResult items. Lookups by state and the converted heights are cached on
 * first use.
 */
using System.Collections.Generic;
using System.Linq;
using BriraRa.Project.LiftStation;

namespace BriraRa.Project.VolumetricFlow
{
    public class OperationModeHeightValidator
    {
        /// <summary>
        /// Caches filled on first use from the entries list and never rebuilt, so later changes to
        /// that list are not seen.
        /// </summary>
        private Dictionary<LevelStates, OperatingModeEntry> entriesByState;
        private Dictionary<LevelStates, double?> measuresFromBottomByState;
        private List<OperatingModeEntry> entries;
        private RunningPumps availablePumps;
        private LevelMeasurementMode measurementMode;
        private double measureTolerance;
        private int pumpCount;

        /// <summary>
        /// One contradiction: ExpectedComparison is 1 when ToState should be higher than FromState
        /// and -1 when it should be lower.
        /// </summary>
        public class ValidationResult
        {
            public ValidationResult(OperatingModeEntry from, OperatingModeEntry to, int expectedComparison)
            {
                FromState = from;
                ToState = to;
                ExpectedComparison = expectedComparison;
            }

            public int ExpectedComparison { get; private set; }
            public OperatingModeEntry FromState { get; private set; }
            public OperatingModeEntry ToState { get; private set; }
        }

        public OperationModeHeightValidator(List<OperatingModeEntry> entries, LevelMeasurementMode measurementMode, int pumpCount, double measureTolerance)
        {
            this.entries = entries;
            this.measurementMode = measurementMode;
            this.measureTolerance = measureTolerance;
            this.pumpCount = pumpCount;
            // Entry pump masks are ANDed with this mask before being counted or compared.
            this.availablePumps = RunningPumpsHelper.GetMaskForPumpCount(pumpCount);
        }

        public IEnumerable<ValidationResult> FindHeightConflicts()
        {
            foreach (var targetEntry in entries)
            {
                // Targets without a measure, or needing more pumps than pumpCount, are skipped;
                // sources are not filtered this way and are only checked for a missing height
                // later.
                if (IsValidStateForPumpCount(targetEntry))
                {
                    var comingFromStates = LevelStatesHelper.EnumerateStatesIn(targetEntry.ComingFrom);
                    foreach (var sourceState in comingFromStates)
                    {
                        // A state that lists itself as a source is not compared, and sources with
                        // no entry are ignored; the ToDictionary in GetEntryFor throws if two
                        // entries share a State.
                        if (sourceState != targetEntry.State)
                        {
                            var sourceEntry = GetEntryFor(sourceState);
                            if (sourceEntry != null)
                            {
                                var conflict = GetConflictInfo(sourceEntry, targetEntry);
                                if (conflict != null)
                                {
                                    yield return conflict;
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool IsValidStateForPumpCount(OperatingModeEntry entry)
        {
            bool isValid = false;

            if (entry.Measure.HasValue)
            {
                if ((entry.RunningPumpsCount <= pumpCount) && (RunningPumpsHelper.CountPumps(entry.RunningPumpsMask & availablePumps) <= pumpCount))
                {
                    isValid = true;
                }
            }
            return isValid;
        }

        private int CompareStatesExpectedHeight(OperatingModeEntry sourceEntry, OperatingModeEntry targetEntry)
        {
            int comparisonSign = 0;
            // An expectation exists only when the counts differ and the smaller masked pump set is
            // contained in the larger. Source pumps {1} against target {1, 2} gives 1 (target
            // higher), the reverse gives -1, and {1} against {2, 3} gives 0.
            if (sourceEntry.RunningPumpsCount != targetEntry.RunningPumpsCount)
            {
                RunningPumps filteredSourcePumpsMask = sourceEntry.RunningPumpsMask & availablePumps;
                RunningPumps filteredTargetPumpMask = targetEntry.RunningPumpsMask & availablePumps;

                if (sourceEntry.RunningPumpsCount < targetEntry.RunningPumpsCount)
                {
                    if ((filteredSourcePumpsMask & filteredTargetPumpMask) == filteredSourcePumpsMask)
                    {
                        comparisonSign = 1;
                    }
                }
                else
                {
                    if ((filteredSourcePumpsMask & filteredTargetPumpMask) == filteredTargetPumpMask)
                    {
                        comparisonSign = -1;
                    }
                }
            }
            return comparisonSign;
        }

        private int CompareHeights(double? measure1, double? measure2)
        {
            if (measure1.HasValue && measure2.HasValue)
            {
                // A difference within the tolerance, or a missing value, counts as equal: with
                // tolerance 0.05, 1.00 against 1.04 gives 0 and 1.00 against 1.10 gives 1.
                if (measure2.Value > measure1.Value + measureTolerance)
                {
                    return 1;
                }
                if (measure1.Value > measure2.Value + measureTolerance)
                {
                    return -1;
                }
            }
            return 0;
        }

        private ValidationResult GetConflictInfo(OperatingModeEntry sourceEntry, OperatingModeEntry targetEntry)
        {
            int expectedHeigthComparisonSign = CompareStatesExpectedHeight(sourceEntry, targetEntry);
            if (expectedHeigthComparisonSign != 0)
            {
                double? sourceMeasure = GetMeasureFromBottomFor(sourceEntry.State);
                double? targetMeasure = GetMeasureFromBottomFor(targetEntry.State);
                int heightComparisonSign = CompareHeights(sourceMeasure, targetMeasure);
                // A missing source height is never reported, but a missing target height compares
                // as 0 and is reported whenever an expectation exists.
                if (sourceMeasure.HasValue && heightComparisonSign != expectedHeigthComparisonSign)
                {
                    return new ValidationResult(sourceEntry, targetEntry, expectedHeigthComparisonSign);
                }
            }

            return null;
        }

        private OperatingModeEntry GetEntryFor(LevelStates state)
        {
            if (entriesByState == null)
            {
                entriesByState = entries.ToDictionary(x => x.State);
            }
            OperatingModeEntry entry;
            entriesByState.TryGetValue(state, out entry);
            return entry;
        }

        private double? GetMeasureFromBottomFor(LevelStates state)
        {
            if (measuresFromBottomByState == null)
            {
                measuresFromBottomByState = new Dictionary<LevelStates, double?>();
                // BetweenLevels sums the measures in list order, so one null makes that height and
                // all later ones null; measures 1.0, 0.5, 2.0 give 1.0, 1.5, 3.5. TotalFromTop is
                // negated so a greater depth compares as lower. An unmatched mode leaves the cache
                // empty, and Add throws on a duplicate State.
                switch (measurementMode)
                {
                    case LevelMeasurementMode.BetweenLevels:
                        double? previousMeasure = 0;
                        foreach (var entry in entries)
                        {
                            previousMeasure = previousMeasure + entry.Measure;
                            measuresFromBottomByState.Add(entry.State, previousMeasure);
                        }
                        break;
                    case LevelMeasurementMode.TotalFromBottom:
                        foreach (var entry in entries)
                        {
                            measuresFromBottomByState.Add(entry.State, entry.Measure);
                        }
                        break;
                    case LevelMeasurementMode.TotalFromTop:
                        foreach (var entry in entries)
                        {
                            measuresFromBottomByState.Add(entry.State, entry.Measure.HasValue ? -entry.Measure.Value : (double?)null);
                        }
                        break;
                }
            }
            double? measureFromBottomValue;
            measuresFromBottomByState.TryGetValue(state, out measureFromBottomValue);
            return measureFromBottomValue;
        }
    }
}
