/*
 * Describes one position of a connector: its connector and position numbers, the settings position
 * it reads from and the one it saves to, plus an optional device I/O and label overrides assigned
 * after construction. Constructors taking one settings position use it for both reading and
 * saving, with saved defaulting to false. Constructors taking two positions always mark the entry
 * as saved.
 */
using BriraRa.Project.Configuration;

namespace BriraRa.Project.Hardware
{
    public class ConnectorPositionInfo
    {
        private int connectorId;
        private int position;
        private IOSettingsPosition settingsPosition;
        private IOSettingsPosition settingsSavePosition;
        private AbstractDeviceIO deviceIO;
        private bool saved;

        /// <summary>
        /// Converts the enum value with IOSettingsPosition.From and forwards to the general
        /// constructor; the next overload does the same for the other enum type.
        /// </summary>
        public ConnectorPositionInfo(int connectorId, int position, IOSettingsZenviLia settingsPosition, bool saved = false)
            : this(connectorId, position, IOSettingsPosition.From(settingsPosition), saved)
        {
        }

        public ConnectorPositionInfo(int connectorId, int position, IOSettingsMerzenviLia settingsPosition, bool saved = false)
            : this(connectorId, position, IOSettingsPosition.From(settingsPosition), saved)
        {
        }

        public ConnectorPositionInfo(int connectorId, int position, IOSettingsPosition settingsPosition, bool saved)
        {
            this.connectorId = connectorId;
            this.position = position;
            this.settingsPosition = settingsPosition;
            this.settingsSavePosition = settingsPosition;
            // Stays null until a caller assigns DeviceIO, so readers must handle the unassigned
            // case.
            this.deviceIO = null;
            this.saved = saved;
        }

        public ConnectorPositionInfo(int connectorId, int position, IOSettingsZenviLia settingsPosition,
                                     IOSettingsZenviLia settingsSavePosition)
            : this(connectorId, position, IOSettingsPosition.From(settingsPosition), IOSettingsPosition.From(settingsSavePosition))
        {
        }

        public ConnectorPositionInfo(int connectorId, int position, IOSettingsPosition settingsPosition, IOSettingsPosition settingsSavePosition)
        {
            this.connectorId = connectorId;
            this.position = position;
            this.settingsPosition = settingsPosition;
            this.settingsSavePosition = settingsSavePosition;
            this.deviceIO = null;
            // Passing a separate save position is what marks the entry as saved; this overload
            // gives no way to pass false.
            this.saved = true;
        }

        public int ConnectorId
        {
            get { return connectorId; }
        }

        public AbstractDeviceIO DeviceIO
        {
            get { return deviceIO; }
            set { deviceIO = value; }
        }

        /// <summary>
        /// Both label overrides stay null unless set.
        /// </summary>
        public LabelInfo MainLabelOverride { get; set; }
        public int Position
        {
            get { return position; }
        }

        public bool Saved
        {
            get { return saved; }
        }

        public LabelInfo SecondaryLabelOverride { get; set; }

        public IOSettingsPosition SettingsPosition
        {
            get { return settingsPosition; }
        }

        public IOSettingsPosition SettingsSavePosition
        {
            get { return settingsSavePosition; }
        }
    }
}
