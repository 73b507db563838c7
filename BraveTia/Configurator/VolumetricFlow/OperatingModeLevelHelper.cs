/*
 * Texts of the operating mode grid's columns for one state (entry): its name, the states it can
 * be reached from, the state its measure is taken from and the pumps it runs.
 */
using BriraRa.Project.LiftStation;
using BriraRa.Project.VolumetricFlow;

namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
    internal static class OperatingModeLevelHelper
    {
        public static string GetStateName(OperatingModeEntry entry)
        {
            return LevelStatesHelper.GetName(entry.State, true);
        }

        public static string GetComingFromText(OperatingModeEntry entry)
        {
            return LevelStatesHelper.GetName(entry.ComingFrom, false);
        }

        /// <summary>
        /// Between levels, each measure is taken from the state of the row before it, the first
        /// one from the bottom of the well; the other modes measure every state from one end.
        /// </summary>
        public static string GetMeasureFrom(OperatingModeEntry previous, LevelMeasurementMode? measurementMode)
        {
            if (measurementMode != LevelMeasurementMode.BetweenLevels)
            {
                return string.Empty;
            }
            return previous == null ? VolumetricFlowResources.MeasureFromBottom : GetStateName(previous);
        }

        public static string GetPumpMaskText(OperatingModeEntry entry, int totalPumps)
        {
            return entry.RunningPumpsMask.GetOperationModeName(entry.RunningPumpsCount, RunningPumpsHelper.GetMaskForPumpCount(totalPumps));
        }
    }
}
