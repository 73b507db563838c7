using System;


using BriraRa.Project.Configuration;
using BriraRa.Project.EventsData;
using BriraRa.Project.General;

namespace BriraRa.Project.Events {
    /// <summary>
    /// Describes how data of a project should be analyzed.
    /// </summary>
    public interface IProjectProcessingCallback {
        /// <summary>
        /// Method to edit range to process before process layout data.
        /// </summary>
        void AdjustPagesRange(ref uint firstPageSerial, ref uint lastPageSerial);

        /// <summary>
        /// Handles the start of an installation processing.
        /// </summary>
        /// <param name="helper">Installation details.</param>
        void BeginInstallationProcessing(BeginInstallationProcessingArgs helper);

        /// <summary>
        /// Handles the end of installation processing.
        /// </summary>
        /// <param name="helper">Installation details.</param>
        void EndInstallationProcessing(EndInstallationProcessingArgs helper);

        /// <summary>
        /// Handles the start of a project processing.
        /// </summary>
        void BeginProjectProcessing(BeginProjectProcessingArgs args);

        /// <summary>
        /// Handles the end of a project processing.
        /// </summary>
        void EndProjectProcessing();

        /// <summary>
        /// Indicates a change on the type of events on this projecy.
        /// </summary>
        void HandleEventsDataTypeChange(EventsDataType dataType);

        /// <summary>
        /// Handles the instalaltion change.
        /// </summary>
        /// <param name="args">Data about this instalaltion change.</param>
        void HandleInstallationChange(InstallationChangeArgs args);

        /// <summary>
        /// Handles the location change.
        /// </summary>
        /// <param name="time">When this configuration change begins.</param>
        /// <param name="location">The information.</param>
        void HandleLocationChange(DateTime? time, BriraRa.Project.Location.LocationInformation location);

        /// <summary>
        /// Handles the device configuration change.
        /// </summary>
        /// <param name="time">When this configuration change begins.</param>
        /// <param name="configuration">The configuration.</param>
        void HandleDeviceConfigurationChange(DateTime? time, DeviceConfiguration configuration, ref bool generateLegacySetup);

        /// <summary>
        /// Handles the device change at this time inside the installation.
        /// </summary>
        /// <param name="time">When this configuration change begins.</param>
        /// <param name="dataloggerDeviceSetup">The device information.</param>
        void HandleDeviceChange(DateTime? time, BriraRa.Project.Device.DataloggerDeviceSetup dataloggerDeviceSetup);

        /// <summary>
        /// Handles a missing data situation.
        /// </summary>
        /// <param name="installation">The installation where data is missing.</param>
        /// <param name="fromTime">The time where the missing data starts (null for to the beginning).</param>
        /// <param name="toTime">The time where the missing data finish (null for to the end).</param>
        /// <param name="position">Position of missing data inside the installation.</param>
        void HandleMissingDataForInstallation(BriraRa.Project.Installation.InstallationProjectSetup installation, DateTime? fromTime, DateTime? toTime, MissingDataPosition position);

        /// <summary>
        /// Informs that unknown configuration blocks were found.
        /// </summary>
        /// <param name="time">When this configuration change begins.</param>
        void HandleUnknownConfigurationBlocksFound(DateTime? time);

        /// <summary>
        /// Handles the layout change.
        /// </summary>
        /// <param name="time">When this configuration change begins.</param>
        /// <param name="layout">The layout.</param>
        void HandleLayoutChange(DateTime? time, LiftStation.StationLayoutSetup layout);

        /// <summary>
        /// Handles a layout conflict.
        /// </summary>
        /// <param name="layout">The layout.</param>
        void HandleLayoutConflict(LiftStation.StationLayoutSetup layout);

        /// <summary>
        /// Handles a layout conflict before it is handled.
        /// </summary>
        /// <param name="layout">The layout.</param>
        void PreHandleLayoutConflict(LiftStation.StationLayoutSetup layout);

        /// <summary>
        /// Handles the sensors change.
        /// </summary>
        /// <param name="time">When this configuration change begins.</param>
        /// <param name="dataloggerSensorsSetup">The sensors.</param>
        void HandleSensorsChange(DateTime? time, Sensors.DataloggerSensorsSetup dataloggerSensorsSetup);

        /// <summary>
        /// Handles a default layout installed.
        /// </summary>
        void HandleDefaultLayout();

        /// <summary>
        /// Handles a default station installed.
        /// </summary>
        void HandleDefaultStation();

        /// <summary>
        /// Handles a conflict when decoding events.
        /// </summary>
        /// <param name="installation">Reference to main station to allows the changes.</param>
        void HandleInstallationConflict(Installation.InstallationProjectSetup installation);

        /// <summary>
        /// Handles a conflict when decoding events.
        /// </summary>
        /// <param name="installation">Reference to main station to allows the changes.</param>
        void PreHandleInstallationConflict(Installation.InstallationProjectSetup installation);

        /// <summary>
        /// Declares the start of processing events of the Maid identified by the serial number.
        /// </summary>
        /// <param name="deviceId">The serial number of the processed event.</param>
        void DeviceProcessingRestarted(uint deviceId);

        /// <summary>
        /// Handles the start of events processing for a ValraVex.
        /// </summary>
        /// <param name="time">Time when processing will be started.</param>
        /// <param name="device">The serial number of the device.</param>
        void HandleDeviceDataDecodingStarted(DateTime time, uint device);

        /// <summary>
        /// Handles the end of events processing for a ValraVex.
        /// </summary>
        /// <param name="time">Time when processing will be completed.</param>
        /// <param name="device">The serial number of the device.</param>
        void HandleDeviceDataDecodingDone(DateTime time, uint device);

        /// <summary>
        /// Handles the end of events processing for a ValraVex that has no events.
        /// </summary>
        /// <param name="device">The serial number of the device.</param>
        void HandleDeviceDataDecodingEmpty(uint device);

        /// <summary>
        /// Handles the end (or pause) of events processing for a ValraVex.
        /// </summary>
        /// <param name="time">Time when processing will be stopped.</param>
        /// <param name="device">The serial number of the device.</param>
        void HandleDeviceDataDecodingStopped(DateTime time, uint device);

        /// <summary>
        /// Handles the start of events processing for a partial event (as a track).
        /// </summary>
        /// <param name="time">Time when processing will be started.</param>
        void BeginMaidDataPartialProcessing(DateTime time);

        /// <summary>
        /// Handles the end of events processing for a partial event.
        /// </summary>
        /// <param name="time">Time when processing will be stopped.</param>
        void EndMaidDataPartialProcessing(DateTime time);

        /// <summary>
        /// Handles the change to a new monthly file.
        /// </summary>
        /// <param name="fileId">Index of file that has changed.</param>
        void HandleMonthlyFileChange(int fileId);

        /// <summary>
        /// Handles a page before it is processed.
        /// </summary>
        void PreProcessPage(EventsDataPage page);

        /// <summary>
        /// Handles a page after it is processed.
        /// </summary>
        void PostProcessPage(EventsDataPage page);

        /// <summary>
        /// Handles the start of a range of ignored events.
        /// </summary>
        /// <param name="timing">Where is the process: before, in or after.</param>
        void BeginIgnoreEvents(Decoder.EventTiming timing);

        /// <summary>
        /// Handles the end of a range of ignored events.
        /// </summary>
        void EndIgnoreEvents();

        void ProcessingCancelledByUser();
    }
}

namespace BriraRa.Project.EventsData {
    /// <summary>
    /// Delegate to create or attach the events database of a device.
    /// </summary>
    /// <param name="fileName">The name of file to attach.</param>
    /// <param name="fileType">The type of file to create or attach.</param>
    /// <param name="serverName">Name of SQL Server to connect.</param>
    /// <param name="userInstance">True to attach the database by single instance to a file.</param>
    /// <returns>The database class attached by this method.</returns>
    public delegate EventsDatabase CreateEventsDatabaseForDeviceDelegate(string fileName, FileType fileType, string serverName, bool? userInstance, uint deviceSerialNumber);
}
