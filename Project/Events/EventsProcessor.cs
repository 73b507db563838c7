/*
 * Runs a project's events through one processing pass and passes the resulting
 * ProjectProcessingInfo to the registered callbacks. Callbacks given to Run are chained only for
 * that run. Callbacks given to RegisterCallback or CombineActions stay chained for the object's
 * life. The three-argument Run does the work: it gets options from the project callback, builds
 * fresh processing info, pushes it down the callback chain, then walks the setup with a visitor
 * that calls the per-event action and reports progress.
 */
namespace BriraRa.Project.Events
{
    using BriraRa.Project.Context;
    using BriraRa.Project.Events.Decoder;
    using BriraRa.Project.Events.Processing;
    using BriraRa.Project.EventsData;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public sealed class EventsProcessor : IDisposable
    {
        /// <summary>
        /// A clone of the given context, owned by this object and disposed in Dispose.
        /// </summary>
        private readonly IProjectContext context;

        private readonly Func<EventsDataType, ProjectProcessingInfo, CurrentEventInfo> createEventInfo;

        /// <summary>
        /// Null until the first Run; each Run replaces it before any event is processed.
        /// </summary>
        private ProjectProcessingInfo processingInfo;

        /// <summary>
        /// A chain of setters; each link forwards the info to the earlier links first, then sets
        /// one callback's ProcessingInfo.
        /// </summary>
        private Action<ProjectProcessingInfo> setProcessingInfo;
        public EventsProcessor(IProjectContext context, Func<EventsDataType, ProjectProcessingInfo, CurrentEventInfo> createEventInfo)
        {
            this.context = context.Clone();
            this.createEventInfo = createEventInfo;
        }

        /// <summary>
        /// Chains the callback for good, unlike Run's callback. Each event goes to the given action
        /// first and is then applied to the callback. ProcessEvent is not called here, so the given
        /// action must do that if needed.
        /// </summary>
        public Action<CurrentEventInfo> CombineActions(Action<CurrentEventInfo> currentEventAction, ApplyCallback applyCallback)
        {
            this.AddCallbackToSetProcessingInfo(applyCallback);
            return (currentEvent) =>
            {
                currentEventAction(currentEvent);
                currentEvent.Helper.Apply(applyCallback);
            };
        }

        public static Func<double, bool> CreateProgressAction(BackgroundWorker backgroundWorker, DoWorkEventArgs args)
        {
            // Starts at -1 so the first call always reports, even at 0 percent.
            int lastProgress = -1;
            return (double progress) =>
            {
                // The fraction is truncated: 0.257 becomes 25 and 1.0 becomes 100, so only a
                // change of whole percent reaches ReportProgress.
                int progressPercent = (int)(progress * 100);
                if (progressPercent != lastProgress)
                {
                    backgroundWorker.ReportProgress(progressPercent);
                    lastProgress = progressPercent;
                }
                // False is the stop signal; setting args.Cancel makes the worker finish as
                // cancelled.
                if (backgroundWorker.CancellationPending)
                {
                    args.Cancel = true; 
                    return false;
                }
                return true;
            };
        }

        public IEnumerable<CurrentEventInfo> EnumerateEventsInPage(EventsDataPage page)
        {
            // Uses its own info with default options, separate from the one Run builds, so no
            // prior run is needed; nothing executes until enumeration starts.
            var pi = ProjectProcessingInfo.Create(context, ProjectProcessingOptions.Default);

            var info = this.createEventInfo(page.EventsDataType, pi);
            info.CurrentPage = page;
            while (info.MoveNext())
            {
                // The same object is yielded each time and advanced in place by MoveNext, so
                // collecting the sequence gives repeated references to one object.
                yield return info;
            }
        }

        public ProjectProcessingInfo ProcessingInfo {
            get { return this.processingInfo; }
        }

        public void RegisterCallback(ApplyCallback callback)
        {
            this.AddCallbackToSetProcessingInfo(callback);
        }
        public void Run(ApplyCallback applyCallback, BackgroundWorker backgroundWorker, DoWorkEventArgs args)
        {
            this.Run(applyCallback, CreateProgressAction(backgroundWorker, args));
        }
        public void Run(ApplyCallback applyCallback, Func<double, bool> reportProgress)
        {
            Action<CurrentEventInfo> currentEvent;
            IProjectProcessingCallback projectCallback;
            // Saved so the callback chained below is removed when this run ends, even if the run
            // throws.
            var previousSetProcessingInfo = this.setProcessingInfo;
            if (applyCallback != null)
            {
                this.AddCallbackToSetProcessingInfo(applyCallback);
                currentEvent = (currentEventInfo) =>
                {
                    this.processingInfo.ProcessEvent(currentEventInfo);
                    currentEventInfo.Helper.Apply(applyCallback);
                };
                projectCallback = applyCallback.ProjectProcessing;
            }
            else
            {
                // Without a callback, events are only processed, and the inner Run swaps the null
                // project callback for a do-nothing one.
                currentEvent = (currentEventInfo) =>
                {
                    this.processingInfo.ProcessEvent(currentEventInfo);
                };
                projectCallback = null;
            }
            try
            {
                this.Run(currentEvent, projectCallback, reportProgress);
            }
            finally
            {
                this.setProcessingInfo = previousSetProcessingInfo;
            }
        }
        public void Run(Action<CurrentEventInfo> currentEventAction, IProjectProcessingCallback processingCallback, Func<double, bool> reportProgress)
        {
            // The lock is static, so only one run at a time executes across all instances.
            lock (globalLock)
            {
                var globalProgress = new GlobalProgress(reportProgress);

                if (processingCallback == null)
                {
                    processingCallback = new DoNothingProjectProcessingCallback();       
                }
                var args = new BeginProjectProcessingArgs(context); 
                // The callback sees the args before options are read from them; a null from
                // CreateOptions falls back to the defaults.
                processingCallback.BeginProjectProcessing(args);
                var options = args.CreateOptions() ?? ProjectProcessingOptions.Default;
                this.processingInfo = ProjectProcessingInfo.Create(context, options);
                if (this.setProcessingInfo != null)
                {
                    // Every chained callback gets the new info before the visitor handles any
                    // event.
                    this.setProcessingInfo(this.processingInfo);
                }
                using (var visitor = new EventsProcessorVisitor(context.EventsDatabase, options, this.processingInfo, this.createEventInfo, currentEventAction, processingCallback, globalProgress))
                {
                    globalProgress.Reset();
                    context.Setup.Accept(visitor);
                    if (globalProgress.IsCancelled)
                    {
                        this.processingInfo.SetCancelled();
                        processingCallback.ProcessingCancelledByUser();
                    }
                    else
                    {
                        globalProgress.SetCompleted();
                    }
                }
                // Reached after both cancellation and completion, but skipped if the visitor
                // throws.
                processingCallback.EndProjectProcessing();
            }
        }

        public void Dispose()
        {
            context.Dispose();
        }

        /// <summary>
        /// Earlier callbacks are served first: after A then B is registered, a set assigns A's
        /// ProcessingInfo, then B's. A null callback leaves the chain unchanged.
        /// </summary>
        private void AddCallbackToSetProcessingInfo(ApplyCallback applyCallback)
        {
            if (applyCallback != null)
            {
                var previousSetProcessingInfo = this.setProcessingInfo;
                this.setProcessingInfo = (info) =>
                {
                    if (previousSetProcessingInfo != null)
                    {
                        previousSetProcessingInfo(info);
                    }
                    applyCallback.ProcessingInfo = info;
                };
            }
        }

        private static object globalLock = new object();
    }
        
}
