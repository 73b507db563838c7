/*
 * Builds lift station operating modes for a two-pump cylindrical well with OperatingModeFactory,
 * checks them with OperationModeConflictsFinder, and derives volumes both between a well's levels
 * and from a piecewise volume formula table. Each entry of a mode carries a level state, the
 * states it is entered from, and a running pump count. A conflict is a source state from which
 * several target states would run the same number of pumps.
 */
using System.Linq;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.LiftStation;
using BriraRa.Project.VolumetricFlow;
using Xunit;

namespace BriraRa.Tests.Model
{
    public class OperatingModeTests
    {
        [Fact]
        public void TheFactoryGivesAModeWithoutConflictsAndTheFinderFindsTheOneMadeByHand()
        {
            var well = new WellDimensionsData { PumpCount = 2, Geometry = WellGeometryType.Cylinder, DimensionMeasurementA = 2.0 };

            LiftStationOperatingMode mode = OperatingModeFactory.CreateAndAdjust(2, well, 5.0, null, LiftStationOperatingModeId.DistinctStartsAndStops);

            Assert.Equal(LiftStationOperatingModeId.DistinctStartsAndStops, mode.Id);
            Assert.Equal(new[] { 0, 1, 1, 2 }, mode.Entries.Select(x => x.RunningPumpsCount));
            // The finder takes the entries and the pump count, and it must find nothing in the
            // generated mode.
            Assert.Empty(new OperationModeConflictsFinder(mode.Entries, 2).FindConflicts());

            // From S1 both S3 and S4 would now start one pump: the device could not tell which level comes next.
            OperatingModeEntry top = mode.Entries.Single(x => x.State == LevelStates.S4);
            top.RunningPumpsCount = 1;
            top.ComingFrom |= LevelStates.S1;

            // Single also asserts that the edit produced exactly one conflict.
            var conflict = new OperationModeConflictsFinder(mode.Entries, 2).FindConflicts().Single();
            Assert.Equal(LevelStates.S1, conflict.SourceState);
            Assert.Equal(LevelStates.S3 | LevelStates.S4, conflict.TargetStates);
            Assert.Equal(1, conflict.RunningPumpCount);
        }

        [Fact]
        public void ACustomModeWithLevelsKeepsThemAsVolumesWhenVolumesAreForced()
        {
            var well = new WellDimensionsData { PumpCount = 2, Geometry = WellGeometryType.Cylinder, DimensionMeasurementA = 2.0 };
            LiftStationOperatingMode mode = OperatingModeFactory.CreateAndAdjust(2, well, 5.0, null, LiftStationOperatingModeId.DistinctStartsAndStops);
            // Gives the four entries the measures 1, 2, 3 and 4, so the custom mode below starts
            // from values set by hand.
            for (int i = 0; i < mode.Entries.Count; i++)
                mode.Entries[i].Measure = 1.0 + i;

            // The edited mode is passed as the base and Volume is forced as the measure type; the
            // custom mode must keep every one of its entries.
            LiftStationOperatingMode custom = OperatingModeFactory.CreateAndAdjust(2, well, 5.0, mode, LiftStationOperatingModeId.Custom, null, MeasureType.Volume);

            Assert.Equal(MeasureType.Volume, custom.DataMeasureType);
            Assert.Equal(mode.Entries.Count, custom.Entries.Count);
        }

        [Fact]
        public void TheVolumesBetweenLevelsMeasuredFromTheBottomArePositive()
        {
            var levels = new[] { new Levels(1, false), new Levels(2, true), new Levels(3, true) };
            levels[0].Measurement[0] = 10.0;
            levels[1].Measurement[0] = 7.0;
            // Measured from the bottom, the levels 10, 7 and 4 lie 3 apart, so the three levels
            // give two volumes between them.
            levels[2].Measurement[0] = 4.0;
            var well = new WellDimensionsData { PumpCount = 2, Geometry = WellGeometryType.Cylinder, DimensionMeasurementA = 2.0, MeasurementMode = LevelMeasurementMode.TotalFromBottom, Levels = levels };

            // Cylinder of diameter 2 (area pi, scaled by 1000) between levels 3 apart
            Assert.Equal(2, well.ActualVolumes.Count());
            Assert.All(well.ActualVolumes, v => Assert.Equal(3000 * System.Math.PI, v.Value, 6));
        }

        [Fact]
        public void AVolumeFormulaTableUsesTheEntryTheHeightLiesIn()
        {
            var formulas = new VolumeFormulaEntries();
            formulas.AddEntry(new VolumeFormulaEntry { FromLevel = 0, C = 1000 });
            formulas.AddEntry(new VolumeFormulaEntry { FromLevel = 2, C = 500, D = 1000 });

            // A height of 1.5 lies in the entry from 0, whose C of 1000 gives 1000 × 1.5 = 1500; a
            // height of 3 lies in the entry from 2 and must give 2500.
            Assert.Equal(1500, formulas.ComputeVolumeAtHeight(1.5).Value, 6);
            Assert.Equal(2500, formulas.ComputeVolumeAtHeight(3).Value, 6);
        }
    }
}
