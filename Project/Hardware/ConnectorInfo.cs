/*
 * Groups the positions of one connector under its id and indexes them two ways: by their order in
 * the constructor arguments and by each position's settings position.
 */
using BriraRa.Project.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.Hardware
{
    public class ConnectorInfo
    {
        private ConnectorPositionInfo[] connections;
        /// <summary>
        /// Built once in the constructor. If two positions share a settings position, the later one
        /// overwrites the earlier here while both stay in connections, so Count still counts both.
        /// </summary>
        private Dictionary<IOSettingsPosition, ConnectorPositionInfo> infoFromSettings;
        private ConnectorId id;

        public ConnectorInfo(ConnectorId id, params ConnectorPositionInfo[] connections)
        {
            this.connections = connections;
            this.id = id;

            infoFromSettings = new Dictionary<IOSettingsPosition, ConnectorPositionInfo>(connections.Length);
            foreach (var c in connections)
            {
                infoFromSettings[c.SettingsPosition] = c;
            }
        }

        public int Count
        {
            get { return connections.Length; }
        }

        public ConnectorId Id
        {
            get { return id; }
        }

        public IEnumerable<ConnectorPositionInfo> Items
        {
            get { return connections.AsEnumerable(); }
        }

        public ConnectorPositionInfo this[int index]
        {
            get { return connections[index]; }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown position; use TryGetValue to test first.
        /// </summary>
        public ConnectorPositionInfo this[IOSettingsPosition position]
        {
            get { return infoFromSettings[position]; }
        }

        public bool TryGetValue(IOSettingsPosition position, out ConnectorPositionInfo value)
        {
            return infoFromSettings.TryGetValue(position, out value);
        }
    }
}
