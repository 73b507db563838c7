/*
 * Tracks overall processing progress as a fraction from 0 to 1 and reports it through a callback,
 * where a false return cancels the work. Initialization sets a fixed step per page from the total
 * page count, and AdvanceOnePage adds one step, capped at 1. When a device restarts or finishes
 * early, the step is recomputed so that the remaining progress spreads over the adjusted number of
 * remaining pages. The reported progress does not move back when this happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.Events.Processing
{
    class GlobalProgress
    {
        bool cancelled;
        double progressDone;
        double progressPerPage;
        /// <summary>
        /// Receives the progress value; returning false marks the work cancelled, and Reset does
        /// not clear that.
        /// </summary>
        Func<double, bool> reportProgress;

        public GlobalProgress(Func<double, bool> reportProgress)
        {
            this.reportProgress = reportProgress;
        }

        public bool AdvanceOnePage()
        {
            progressDone += progressPerPage;
            if (progressDone > 1) {
                progressDone = 1;
            }
            if (!reportProgress(progressDone)) {
                cancelled = true;
            }
            return !cancelled;
        }

        // de momento global e incremental
        public void InitializeFrom(IEnumerable<InstallationDeviceProcessInfo> enumerable)
        {
            // Counts are added as long values rather than uint. For counts 3 and 5 there are 8
            // pages, so each page is worth 0.125. With no pages the step is 0, and advancing
            // leaves progress where it is.
            long pageCount = enumerable.Sum(x => (long)x.Count);
            progressPerPage = (pageCount > 0) ? (1.0 / pageCount) : 0.0;
        }

        public void InitializeFromPageCount(uint pageCount)
        {
            progressPerPage = (pageCount > 0) ? (1.0 / pageCount) : 0.0;
        }

        public bool IsCancelled { get { return cancelled; } }
        public void SetCompleted()
        {
            progressDone = 1;
            reportProgress(progressDone);
        }

        public void ReadjustForCompletedDeviceProcessing(InstallationDeviceProcessInfo deviceInfo)
        {
            ReadjustDeviceProgress(deviceInfo, deviceInfo.Count);
        }

        public void Reset()
        {
            progressDone = 0;
            reportProgress(progressDone);
        }

        public void DeviceProcessingRestarted(InstallationDeviceProcessInfo deviceInfo)
        {
            ReadjustDeviceProgress(deviceInfo, 0);
        }

        void ReadjustDeviceProgress(InstallationDeviceProcessInfo deviceInfo, uint newProcessedPage)
        {
            if (newProcessedPage < 0) {
                // should never happen
                newProcessedPage = 0;
            }
            else if (newProcessedPage > deviceInfo.Count) {
                // should never happen
                newProcessedPage = deviceInfo.Count;
            }
            if (newProcessedPage != deviceInfo.Processed) {
                if (progressPerPage > 0) {
                    double deviceProcessingPageDelta;
                    if (newProcessedPage < deviceInfo.Processed) {
                        // deviceProcessedPage is greater: add progress
                        deviceProcessingPageDelta = deviceInfo.Processed - newProcessedPage;
                    }
                    else {
                        // deviceProcessedPage is smaller: subtract progress
                        deviceProcessingPageDelta = -1.0 * (newProcessedPage - deviceInfo.Processed);
                    }

                    // recalcular progressPerPage
                    double progressRemaining = 1.0 - progressDone;
                    // Example: progress 0.5 at a step of 0.05 leaves 10 pages. A restarted device
                    // that had processed 4 pages adds 4, giving 14 pages and a step of 0.5/14,
                    // about 0.036. A device with 6 of 10 pages done that is marked complete
                    // removes 4, giving 6 pages and a step of about 0.083.
                    double totalProgressPages = progressRemaining / progressPerPage;
                    totalProgressPages += deviceProcessingPageDelta;
                    if (totalProgressPages <= 0) {
                        // should never happen
                        progressPerPage = 0;
                    }
                    else {
                        double newProgressPerPage = progressRemaining / totalProgressPages;
                        progressPerPage = newProgressPerPage;
                    }
                }
                deviceInfo.Processed = newProcessedPage;
            }
        }

    }
}
