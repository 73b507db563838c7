/*
 * Declares the shared contracts of the project layer. These are a scope for holding storage open,
 * a visitor over the project setup types, and the ISetupManager that loads, saves, counts and
 * deletes setups and raises events as they change. The enums select projects, describe deletions,
 * name file types and mark which setup parts a save covers. SaveSetup takes SetupSaveType flags
 * naming the parts to save.
 */
using System;

namespace BriraRa.Project.General
{
    public interface IScope : IDisposable
    {
        bool BeginScope(bool open = true);
        void EndScope();
    }

    /// <summary>
    /// There is one Visit overload per project setup type. Adding a setup type means adding an
    /// overload here and implementing it in every visitor.
    /// </summary>
    public interface IProjectVisitor
    {
        void Visit(LiftStation.LayoutProjectSetup element);
        void Visit(Sensors.SensorsProjectSetup element);
        void Visit(Device.DeviceProjectSetup element);
        void Visit(Installation.InstallationProjectSetup element);
        void Visit(Location.LocationProjectSetup element);
        void Visit(EmptyProjectSetup element);
        void Visit(MaidDataFilesProject element);
    }

    public enum ProjectSelectionType
    {
        None,
        Device,
        Installation,
        Layout,
        Location,
        Sensors,
        MaidDataFiles,
    }

    public enum SelectedProjectStatus
    {
        NotFound,
        Mermaid2012,
        Implicit,
        Explicit,
        MaidVirtual
    }

    public enum DeletedObjectType
    {
        None,
        Installation,
        Layout,
        Sensors,
        Station,
    }

    [Flags]
    public enum SetupSaveType
    {
        None = 0x00,
        Device = 0x01,
        Installation = 0x02,
        Sensors = 0x04,
        Station = 0x08,
        Layout = 0x10,

        DataloggerAll = Device + Installation + Sensors,
        StationAll = Station + Layout,
        All = Device + Installation + Sensors + Station + Layout,
    }
    
    /// <summary>
    /// Gives access to stored project setups: getters by id or serial number, deletes, saves,
    /// counts, and events raised around changes.
    /// </summary>
    public interface ISetupManager
    {
        bool SupportStorage { get; }

        string ProjectFile { get; }

        /// <summary>
        /// The counts come back through ref parameters, so the caller must assign all five
        /// variables before the call.
        /// </summary>
        void CountItems(ref int locations, ref int layouts, ref int installations, ref int devices, ref int sensors);

        void DeleteInstallation(int installationId);

        void DeleteLayout(int layoutId);

        void DeleteSensors(int sensorsId);

        void DeleteStation(int stationId);

        // creates an IScope to keep a connection to the storage (measured SQLite database) open;
        // until the scope is disposed
        IDisposable CreateConnectionScope(bool open = true);

        Installation.InstallationProjectSetup GetDefaultDataloggerSetup();

        LiftStation.StationSetup GetDefaultStationSetup();

        Device.DeviceProjectSetup GetDeviceProjectSetup(uint serialNumber);

        Device.DataloggerDeviceSetup GetDeviceSetup(uint serialNumber);

        Installation.InstallationProjectSetup GetInstallationProjectSetup(int installationId);

        LiftStation.StationLayoutSetup GetLayout(int layoutId);

        LiftStation.LayoutProjectSetup GetLayoutProjectSetup(int layoutId);

        Location.LocationProjectSetup GetLocationProjectSetup(int locationId, int projectId = 0);

        ProjectSetup GetSelectedProjectSetup(out SelectedProjectStatus status);

        Sensors.SensorsProjectSetup GetSensorsProjectSetup(int sensorsId);

        LiftStation.StationSetup GetStationGeneralInformation(int stationId);

        LiftStation.StationSetup GetStationWithLayouts(int stationId);

        void SaveAsDefaultProject(ProjectSetup setup);

        void SaveDeviceSetup(ProjectSetup setup);

        /// <summary>
        /// saveType may combine flags, such as SetupSaveType.StationAll to cover both station and
        /// layout.
        /// </summary>
        void SaveSetup(ProjectSetup setup, SetupSaveType saveType);

        event EventHandler<DeletedObjectEventArgs> OnSensorsDeleted;

        event EventHandler<GlobalSettingSavedEventArgs> OnGlobalSettingSaved;

        event EventHandler<DeletedObjectEventArgs> OnInstallationDeleted;

        event EventHandler<InstallationSettingSavedEventArgs> OnInstallationSettingSaved;

        event EventHandler<SetupSavedEventArgs> OnSetupSaved;

        event EventHandler<DeletedObjectEventArgs> OnStationDeleted;

        event EventHandler<DeletedObjectEventArgs> OnStationLayoutDeleted;

        event EventHandler<StationSettingSavedEventArgs> OnStationSettingSaved;

        /// <summary>
        /// OnSetupChanging and OnSetupChanged use the plain EventHandler, unlike the other events,
        /// which carry typed argument classes.
        /// </summary>
        event EventHandler OnSetupChanging;

        event EventHandler OnSetupChanged;
    }

    public enum FileType
    {
        None,
        SqlCe,
        SqlExpress,
        SQLite,
        Mermaid1Sync,
        ZipFile,
        Mermaid1Mdl,
        RawEventsFile,
        ValraVexConfig,
        ValraVexData
    }

    /// <summary>
    /// With no access modifier, this interface is internal to its assembly.
    /// </summary>
    interface IAnyChanges
    {
        bool AnyChanges { get; }
    }
}
