using System.Linq;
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
            Assert.Empty(new OperationModeConflictsFinder(mode.Entries, 2).FindConflicts());

            // From S1 both S3 and S4 would now start one pump: the device could not tell which level comes next.
            OperatingModeEntry top = mode.Entries.Single(x => x.State == LevelStates.S4);
            top.RunningPumpsCount = 1;
            top.ComingFrom |= LevelStates.S1;

            var conflict = new OperationModeConflictsFinder(mode.Entries, 2).FindConflicts().Single();
            Assert.Equal(LevelStates.S1, conflict.SourceState);
            Assert.Equal(LevelStates.S3 | LevelStates.S4, conflict.TargetStates);
            Assert.Equal(1, conflict.RunningPumpCount);
        }
    }
}
