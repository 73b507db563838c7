using System;

namespace BriraRa.Project.General
{
#if false // built from ProjectBase.cs, where DeletedObjectType stands too
    /// <summary>
    /// The type of "setting" which was deleted.
    /// </summary>
    public enum DeletedObjectType
    {
        Sensors,
        Installation,
        Station,
        Layout
    }
#endif

    /// <summary>
    /// Event args for a deletion operation.
    /// </summary>
    public class DeletedObjectEventArgs : EventArgs
    {
        public DeletedObjectEventArgs(int objectId_, DeletedObjectType objectType_)
        {
            this.objectId = objectId_;
            this.objectType = objectType_;
        }

        public int ObjectId
        {
            get { return objectId; }
        }
        private int objectId;

        public DeletedObjectType ObjectType
        {
            get { return objectType; }
        }
        private DeletedObjectType objectType;
    }

    public class InstallationSettingSavedEventArgs : SettingSavedEventArgs
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="installationId">the IDKEY of the modified installation</param>
        /// <param name="key">the key of the setting which was edited</param>
        /// <param name="value">the new value of the setting</param>
        public InstallationSettingSavedEventArgs(
            int installationId,
            string key,
            string value)
            : base(key, value)
        {
            this.InstallationId = installationId;
        }

        public int InstallationId { get; private set; }
    }

    /// <summary>
    /// Event args for key-value pair information.
    /// </summary>
    public class SettingSavedEventArgs : EventArgs
    {
        public SettingSavedEventArgs(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        public string Key { get; private set; }
        public string Value { get; private set; }
    }

#if false // built from ProjectBase.cs, where SetupSaveType stands too
    /// <summary>
    /// The type of save operation which was done. This is used in the manager_OnSetupSaved
    /// events to let subscribers know more about the operation.
    /// </summary>
    public enum SetupSaveType
    {
        Save,
        SaveAs,
    }
#endif

    public class SetupSavedEventArgs : EventArgs
    {
        public SetupSavedEventArgs()
        {
        }

        public ProjectSetup ProjectSetup { get; set; }

        public SetupSaveType SaveType { get; set; }
    }

    /// <summary>
    /// Event args for a settings save operation.
    /// </summary>
    public class StationSettingSavedEventArgs : SettingSavedEventArgs
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="stationId">the IDKEY of the modified station</param>
        /// <param name="key">the key of the setting which was edited</param>
        /// <param name="value">the new value of the setting</param>
        public StationSettingSavedEventArgs(
            int stationId,
            string key,
            string value)
            : base(key, value)
        {
            this.StationId = stationId;
        }

        public int StationId { get; private set; }
    }
}
