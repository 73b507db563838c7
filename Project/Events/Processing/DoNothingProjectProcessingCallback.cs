/*
 * Implements every processing callback with an empty body, so processing can run with nothing
 * reacting to pages, setup changes or installations. The one member with an effect is
 * HandleDeviceConfigurationChange, which turns setup generation off. Because of it, when this
 * callback drives CurrentEventInfoEnumerator, a reported configuration produces no location,
 * layout, installation, device or sensors callbacks, and no installation is begun or ended.
 * Members with ref parameters other than that one leave their values as passed, so
 * AdjustPagesRange keeps the page serial range unchanged.
 */
using System;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Location;
using BriraRa.Project.Device;
using BriraRa.Project.Configuration;
using BriraRa.Project.EventsData;
using BriraRa.Project.Events.Decoder;
using BriraRa.Project.Sensors;
using BriraRa.Project.Installation;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;


namespace BriraRa.Project.Events.Processing
{
    /// <summary>
    /// This class implements the IProjectProcessingCallback interface
    /// and simply does nothing for every callback.
    /// </summary>
    internal class DoNothingProjectProcessingCallback : IProjectProcessingCallback
    {
        public void AdjustPagesRange(ref uint firstPageSerial, ref uint lastPageSerial) {}
        public void BeginIgnoreEvents(EventTiming timing) {}
        public void BeginInstallationProcessing(BeginInstallationProcessingArgs helper) {}
        public void BeginMaidDataPartialProcessing(DateTime time) {}
        public void BeginProjectProcessing(BeginProjectProcessingArgs args) {}
        public void DeviceProcessingRestarted(uint deviceId) {}
        public void EndIgnoreEvents() {}
        public void EndInstallationProcessing(EndInstallationProcessingArgs helper) {}
        public void EndMaidDataPartialProcessing(DateTime time) {}
        public void EndProjectProcessing() {}
        public void HandleDefaultLayout() {}
        public void HandleDefaultStation() {}
        public void HandleDeviceChange(DateTime? time, DataloggerDeviceSetup dataloggerDeviceSetup) {}
        /// <summary>
        /// CurrentEventInfoEnumerator.HandlePendingConfiguration passes its generateSetup flag
        /// here; setting it to false makes that method skip GenerateSetups and all the setup change
        /// callbacks that depend on the result.
        /// </summary>
        public void HandleDeviceConfigurationChange(DateTime? time, DeviceConfiguration configuration, ref bool generateLegacySetup)
        {
            generateLegacySetup = false;
        }
        public void HandleEventsDataTypeChange(EventsDataType dataType) {}
        public void HandleInstallationChange(InstallationChangeArgs args) {}
        public void HandleInstallationConflict(InstallationProjectSetup installation) {}
        public void HandleLayoutChange(DateTime? time, StationLayoutSetup layout) {}
        public void HandleLayoutConflict(StationLayoutSetup layout) {}
        public void HandleLocationChange(DateTime? time, LocationInformation location) {}
        public void HandleMonthlyFileChange(int fileId) {}
        public void HandleDeviceDataDecodingDone(DateTime time, uint device) {}
        public void HandleDeviceDataDecodingEmpty(uint device) {}
        public void HandleDeviceDataDecodingStarted(DateTime time, uint device) {}
        public void HandleDeviceDataDecodingStopped(DateTime time, uint device) {}
        public void HandleMissingDataForInstallation(InstallationProjectSetup installation, DateTime? fromTime, DateTime? toTime,
                                                     MissingDataPosition position) {}
        public void HandleSensorsChange(DateTime? time, DataloggerSensorsSetup dataloggerSensorsSetup) {}
        public void HandleUnknownConfigurationBlocksFound(DateTime? time) {}
        public void PostProcessPage(EventsDataPage page) {}
        public void PreHandleInstallationConflict(InstallationProjectSetup installation) {}
        public void PreHandleLayoutConflict(StationLayoutSetup layout) {}
        public void PreProcessPage(EventsDataPage page) {}
        public void ProcessingCancelledByUser() {}
    }
}
