/*
 * Describes what reaching a state of the operating mode does to the pumps, by comparing the pumps
 * it runs with those of the states it is reached from: it starts pumps, stops some or all of
 * them, or keeps the same number running. The entries are read when a description is asked for,
 * so edits of the list show at once.
 */
using System.Collections.Generic;
using BriraRa.Project.VolumetricFlow;

namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
    internal class StateDescriptionHelper
    {
        private readonly List<OperatingModeEntry> entries;

        public StateDescriptionHelper(List<OperatingModeEntry> entries)
        {
            this.entries = entries;
        }

        public string GetDescription(OperatingModeEntry entry)
        {
            int pumps = entry.RunningPumpsCount;
            if (pumps == 0)
            {
                return VolumetricFlowResources.StateDescriptionStopAll;
            }

            bool fromFewer = false;
            bool fromMore = false;
            foreach (OperatingModeEntry source in this.entries)
            {
                if (source != entry && (entry.ComingFrom & source.State) != LevelStates.None)
                {
                    fromFewer |= source.RunningPumpsCount < pumps;
                    fromMore |= source.RunningPumpsCount > pumps;
                }
            }

            string format = VolumetricFlowResources.StateDescriptionRunning;
            if (fromFewer && !fromMore)
            {
                format = VolumetricFlowResources.StateDescriptionStart;
            }
            else if (fromMore && !fromFewer)
            {
                format = VolumetricFlowResources.StateDescriptionStop;
            }
            return string.Format(format, pumps);
        }
    }
}
