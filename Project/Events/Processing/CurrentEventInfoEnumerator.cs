/*
 * Walks a sequence of events-data pages and exposes their decoded events one at a time through a
 * CurrentEventInfo, which is rebuilt whenever the page data type changes. MoveNext first drains
 * the current event info, then finishes the page (post-processing callback, progress counting,
 * possible cancellation) and takes the next page, joining a possibly partial page with its
 * successor when their serials are consecutive. A configuration reported by the setup generator
 * only sets a pending flag; the next MoveNext, or the end of pages, turns it into setup generation
 * and an ordered series of change callbacks, including ending and beginning installation
 * processing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BriraRa.Project.Configuration;
using BriraRa.Project.EventsData;
using BriraRa.Project.Events.Decoder;
using BriraRa.Project.Sensors;
using BriraRa.Project.Location;
using BriraRa.Project.Device;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Installation;

namespace BriraRa.Project.Events.Processing
{
    internal class CurrentEventInfoEnumerator : IEnumerator<CurrentEventInfo>
    {
        /// <summary>
        /// The page enumerator is obtained at once; the other arguments are kept for MoveNext,
        /// Reset and Dispose. initialPageAction runs a single time, when the first page is taken.
        /// </summary>
        public CurrentEventInfoEnumerator(ProjectProcessingOptions processingOptions, ProjectProcessingInfo processingInfo,
            IEnumerable<EventsDataPage> pages, Func<EventsDataType, ProjectProcessingInfo, CurrentEventInfo> createEventInfo,
            IProjectProcessingCallback processingCallback, InstallationDeviceProcessInfo deviceInfo, GlobalProgress globalProgress,
            Action initialPageAction)
        {
            pagesEnumerator = pages.GetEnumerator();
            this.createEventInfo = createEventInfo;
            this.processingCallback = processingCallback;
            this.processingInfo = processingInfo;
            this.processingOptions = processingOptions;
            this.deviceInfo = deviceInfo;
            this.globalProgress = globalProgress;
            this.initialPageAction = initialPageAction;
        }

        /// <summary>
        /// The same event info object serves every event of one data type; MoveNext advances it
        /// rather than replacing it per event, so callers should read Current before moving on.
        /// </summary>
        public CurrentEventInfo Current
        {
            get { return eventInfo; }
        }

        public void Dispose()
        {
            if (deviceInfo != null) {
                deviceInfo.Close();
            }
            if (pagesEnumerator != null) {
                pagesEnumerator.Dispose();
                pagesEnumerator = null;
            }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            // A configuration raised while decoding the previous event is handled before the next
            // event is read, so callbacks see the setup change before the events that follow it.
            if (pendingConfiguration) {
                HandlePendingConfiguration();
            }
            // Before the first page eventInfo is Empty, whose MoveNext returns false, so control
            // falls through to fetching pages.
            if (eventInfo.MoveNext()) {
                return true;
            }
            // The page is exhausted: it is post-processed and counted. If AdvanceOnePage returns
            // false, processing stops: eventInfo becomes Empty, the pending configuration is
            // dropped, cancelled blocks further pages below and the device is marked completed.
            if (currentPage != null) {
                processingCallback.PostProcessPage(currentPage);
                currentPage = null;
                deviceInfo.Processed++;
                if (!globalProgress.AdvanceOnePage()) {
                    eventInfo = CurrentEventInfo.Empty;
                    setupGenerator = null;
                    pendingConfiguration = false;
                    cancelled = true;
                    deviceInfo.SetCompleted();
                }
            }

            // Pages that yield no event are skipped by looping to the next page.
            while (true) {
                if (!cancelled && MoveNextPage()) {
                    // lastFileId is null before the first page, so GetValueOrDefault gives 0; a
                    // first page with FileId 7 raises HandleMonthlyFileChange(7), while one with
                    // FileId 0 does not.
                    if (currentPage.FileId != lastFileId.GetValueOrDefault()) {
                        processingCallback.HandleMonthlyFileChange(currentPage.FileId);
                    }
                    lastFileId = currentPage.FileId;
                    if (initialPageAction != null) {
                        initialPageAction();
                        initialPageAction = null;
                    }
                    // A new data type gets a new event info from createEventInfo; a configuration
                    // still pending from the old generator is discarded, and the new generator, if
                    // any, is hooked up.
                    if (currentPage.EventsDataType != lastEventsDataType) {
                        deviceInfo.EventsDataType = lastEventsDataType = currentPage.EventsDataType;
                        processingCallback.HandleEventsDataTypeChange(lastEventsDataType);
                        eventInfo = createEventInfo(lastEventsDataType, processingInfo);
                        setupGenerator = eventInfo.SetupGenerator;
                        pendingConfiguration = false;
                        if (setupGenerator != null) {
                            // The action only marks the configuration pending and passes it to
                            // processingInfo; the setup callbacks run later, from MoveNext via
                            // HandlePendingConfiguration.
                            setupGenerator.NewConfigurationAction = () => {
                                pendingConfiguration = true;
                                if (processingInfo != null) {
                                    processingInfo.ProcessConfiguration(setupGenerator.Configuration);
                                }
                            };
                        }
                    }
                    // The page is attached and announced to the callback before its first event is
                    // decoded.
                    eventInfo.CurrentPage = currentPage;
                    processingCallback.PreProcessPage(currentPage);
                    if (eventInfo.MoveNext()) {
                        return true;
                    }
                    continue;
                }
                // A configuration raised by the last decoded event is still handled before
                // reporting the end.
                if (pendingConfiguration) {
                    HandlePendingConfiguration();
                }
                return false;
            }
        }

        /// <summary>
        /// Clears all per-run state and rewinds the pages, which requires the page enumerator to
        /// support Reset. initialPageAction is not restored, so it does not run again after a
        /// reset.
        /// </summary>
        public void Reset()
        {
            lastFileId = null;
            currentPage = null;
            nextPage = null;
            cancelled = false;
            pendingConfiguration = false;
            setupGenerator = null;
            lastDataInstallationInfo = null;
            lastEventsDataType = EventsDataType.None;
            eventInfo = CurrentEventInfo.Empty;
            pagesEnumerator.Reset();
            globalProgress.DeviceProcessingRestarted(deviceInfo);
            processingCallback.DeviceProcessingRestarted(deviceInfo.DeviceId);
        }

        /// <summary>
        /// Clearing the field before the callback means an installation is ended only once, whether
        /// by a newer installation or by the end of pages.
        /// </summary>
        private void EndPreviousInstallationProcessing()
        {
            var endHelper = new EndInstallationProcessingArgs(lastDataInstallationInfo, false);
            lastDataInstallationInfo = null;
            processingCallback.EndInstallationProcessing(endHelper);
        }

        /// <summary>
        /// The callback may set generateSetup to false to skip setup generation and every callback
        /// below. Otherwise the order is: unknown blocks, location, layout, installation change,
        /// device, sensors, then beginning the new installation.
        /// </summary>
        private void HandlePendingConfiguration()
        {
            pendingConfiguration = false;
            bool generateSetup = true;
            processingCallback.HandleDeviceConfigurationChange(setupGenerator.ConfigurationTime, setupGenerator.Configuration, ref generateSetup);
            if (generateSetup)
            {
                var generateResult = setupGenerator.GenerateSetups();
                var time = setupGenerator.ConfigurationTime;
                if (generateResult.UnknownBlocksFound)
                {
                    processingCallback.HandleUnknownConfigurationBlocksFound(time);
                }
                if (generateResult.StationSetupModified)
                {
                    processingCallback.HandleLocationChange(time, generateResult.StationSetup.Location);
                }
                if (generateResult.LayoutSetupModified)
                {
                    processingCallback.HandleLayoutChange(time, generateResult.LayoutSetup);
                }
                bool startAfterStationAndLayout = true;
                InstallationProcessInfo installationInfo = null;
                if (generateResult.InstallationSetupModified) 
                {
                    // When an installation is already active, it ends before the new one is
                    // announced and startAfterStationAndLayout becomes false; with no active
                    // installation it stays true.
                    if (lastDataInstallationInfo != null) 
                    {
                        startAfterStationAndLayout = false;
                        EndPreviousInstallationProcessing();
                    }
                    installationInfo = new InstallationProcessInfo {
                        DeviceConfiguration = setupGenerator.Configuration,
                        DeviceInfo = deviceInfo,
                        EffectiveStartTime = time,
                        SubProject = generateResult.InstallationProjectSetup,
                    };
                    lastDataInstallationInfo = installationInfo;
                    processingCallback.HandleInstallationChange(new InstallationChangeArgs(lastDataInstallationInfo, generateResult.StationProjectSetup, generateResult.StationSetupModified,
                                                                                           generateResult.LayoutSetupModified, generateResult.DeviceSetupModified, generateResult.SensorsSetupModified,
                                                                                           startAfterStationAndLayout));
                }
                if (generateResult.DeviceSetupModified) {
                    processingCallback.HandleDeviceChange(time, generateResult.DeviceSetup);
                }
                if (generateResult.SensorsSetupModified) {
                    processingCallback.HandleSensorsChange(time, generateResult.SensorsSetup);
                }
                // Beginning is reported only for an installation created in this call, and only
                // after the device and sensors callbacks.
                if (installationInfo != null)
                {
                    processingCallback.BeginInstallationProcessing(new BeginInstallationProcessingArgs(lastDataInstallationInfo, false));
                }
            }
        }

        /// <summary>
        /// A page read ahead earlier is used before asking the enumerator. When pages run out, any
        /// open installation is ended here, so that happens before MoveNext returns false.
        /// </summary>
        private bool MoveNextPage()
        {
            if (nextPage != null) {
                currentPage = nextPage;
                nextPage = null;
            } else {
                if (pagesEnumerator.MoveNext()) {
                    currentPage = pagesEnumerator.Current;
                } else {
                    currentPage = null;
                    if (lastDataInstallationInfo != null) {
                        EndPreviousInstallationProcessing();
                    }
                    return false;
                }
            }
            // A page that could be partial looks one page ahead; the two are joined only when the
            // next page has BackOnTrackOffset > 0 and its serial is exactly one more, e.g. 41 then
            // 42. The look-ahead page is kept in nextPage either way and becomes the next current
            // page.
            if (currentPage.CouldBePartial && pagesEnumerator.MoveNext()) {
                nextPage = pagesEnumerator.Current;
                if (nextPage.BackOnTrackOffset > 0 && nextPage.PageSerial == currentPage.PageSerial + 1) {
                    currentPage.CompleteWithNextPage(nextPage);
                }
            }
            return true;
        }

        private ProjectProcessingInfo processingInfo;
        private ProjectProcessingOptions processingOptions;
        private IEnumerator<EventsDataPage> pagesEnumerator;
        private Func<EventsDataType, ProjectProcessingInfo, CurrentEventInfo> createEventInfo;
        private IProjectProcessingCallback processingCallback;
        private InstallationDeviceProcessInfo deviceInfo;
        private GlobalProgress globalProgress;
        private Action initialPageAction;
        /// <summary>
        /// Installation begun by HandlePendingConfiguration and not yet ended; null when none is
        /// active.
        /// </summary>
        private InstallationProcessInfo lastDataInstallationInfo;
        private MaidConfigBlockSetupGenerator setupGenerator;
        private EventsDataType lastEventsDataType;
        private EventsDataPage currentPage;
        private EventsDataPage nextPage;
        /// <summary>
        /// Null until the first page is taken, and again after Reset.
        /// </summary>
        private int? lastFileId;
        private bool cancelled;
        /// <summary>
        /// Set by the generator's NewConfigurationAction closure and cleared by
        /// HandlePendingConfiguration or a data type change.
        /// </summary>
        private bool pendingConfiguration;
        private CurrentEventInfo eventInfo = CurrentEventInfo.Empty;
    }
}
