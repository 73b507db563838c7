/*
 * Replays decoded device events in time order and interleaves them with callback actions queued by
 * timestamp, such as layout, installation, device and sensor changes, missing-data notices and
 * ignore windows. Each Visit overload picks a project shape. Station layouts are queued first,
 * then installations are sorted, each device's page range is resolved, and each installation's
 * events are enumerated in order. DoEnumerateEvents merges the event stream with
 * specificTimeActions, running every queued action whose time the next event has reached before
 * handing that event on. The queue and each device's enumerator persist across installations, and
 * the constructor's database scope stays open until Dispose ends it once.
 */
using BriraRa.Project.EventsData;
using BriraRa.Project.Events.Processing.StationManagement;
using BriraRa.Project.Installation;
using System;
using System.Collections.Generic;
using System.Linq;
using BriraRa.Common.Utilities;
using BriraRa.Project.General;
using BriraRa.Project.Events.Decoder;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Sensors;
using BriraRa.Project.Device;
using BriraRa.Project.Location;
using BriraRa.Project.Selection;

namespace BriraRa.Project.Events.Processing
{
	internal sealed class EventsProcessorVisitor : IProjectVisitor, IDisposable
	{
		private EventsDatabase eventsDatabase;

		private Action<CurrentEventInfo> currentEventAction;

		private IProjectProcessingCallback processingCallback;

		private ProjectProcessingInfo processingInfo;

		private ProjectProcessingOptions processingOptions;

		private GlobalProgress globalProgress;

		private Func<EventsDataType, ProjectProcessingInfo, CurrentEventInfo> createEventInfo;

		private bool activeEventsDatabaseScope;

		/// <summary>
		/// Time-ordered action queue shared by every installation processed by this visitor. A
		/// key's list is removed as soon as its last action is taken, so any key present has at
		/// least one action, which First() in the pop methods relies on.
		/// </summary>
		private SortedDictionary<DateTime, LinkedList<Action>> specificTimeActions = new SortedDictionary<DateTime, LinkedList<Action>>();

		/// <summary>
		/// Decides where an action goes when its time already has a list: High goes to the head and
		/// Normal to the tail. Two High actions at one time therefore run in reverse order of
		/// queuing.
		/// </summary>
		private enum ActionPriority
		{

			Normal,

			High
		}

		/// <summary>
		/// Opens a database scope that stays open for the visitor's life. The flag set right after
		/// it lets Dispose end the scope exactly once.
		/// </summary>
		public EventsProcessorVisitor(EventsDatabase eventsDatabase, ProjectProcessingOptions processingOptions, ProjectProcessingInfo processingInfo, Func<EventsDataType, ProjectProcessingInfo, CurrentEventInfo> createEventInfo, Action<CurrentEventInfo> currentEventAction, IProjectProcessingCallback processingCallback, GlobalProgress globalProgress)
		{
			this.eventsDatabase = eventsDatabase;
			this.processingInfo = processingInfo;
			this.processingOptions = processingOptions;
			this.createEventInfo = createEventInfo;
			this.currentEventAction = currentEventAction;
			this.processingCallback = processingCallback;
			this.globalProgress = globalProgress;
			eventsDatabase.BeginScope(false);
			activeEventsDatabaseScope = true;
		}

		public void Visit(EmptyProjectSetup element)
		{
		}

		/// <summary>
		/// Processes only the first device returned by the database. LINQ First() throws if the
		/// list is empty. The inner AutomaticScope is separate from the scope opened by the
		/// constructor.
		/// </summary>
		public void Visit(MaidDataFilesProject element)
		{
			using (new AutomaticScope(eventsDatabase, true))
			{
				uint deviceSerialNumber = eventsDatabase.GetDeviceList().First();
				EnumerateDeviceEvents(deviceSerialNumber, element.Selection);
			}
		}

		public void Visit(DeviceProjectSetup element)
		{
			EnumerateDeviceEvents(element.DeviceSerialNumber);
		}

		/// <summary>
		/// Layouts are filtered to this installation's period before its events are processed as a
		/// one-element installation list.
		/// </summary>
		public void Visit(InstallationProjectSetup element)
		{
			DataloggerInstallationSetup installation = element.Installation;
			ProcessStation(element.Station, installation.PeriodStart, installation.PeriodEnd);
			InstallationProjectSetup[] allInstallations = new InstallationProjectSetup[1]
			{
				element
			};
			ProcessAllInstallations(allInstallations);
		}

		public void Visit(LayoutProjectSetup element)
		{
			ProcessLocationOrLayoutProject(element);
		}

		public void Visit(LocationProjectSetup element)
		{
			ProcessLocationOrLayoutProject(element);
		}

		public void Visit(SensorsProjectSetup element)
		{
		}

		/// <summary>
		/// Clearing the flag before EndScope makes a second Dispose call do nothing.
		/// </summary>
		public void Dispose()
		{
			if (activeEventsDatabaseScope)
			{
				activeEventsDatabaseScope = false;
				eventsDatabase.EndScope();
			}
		}

		/// <summary>
		/// A null time means the action has no place on the timeline, so it runs at once instead of
		/// being queued.
		/// </summary>
		private void AddActionAt(DateTime? actionTime, Action action, ActionPriority priority = ActionPriority.Normal)
		{
			if (actionTime.HasValue)
			{
				AddActionAt(actionTime.Value, action, priority);
			}
			else
			{
				action();
			}
		}

		private void AddActionAt(DateTime actionTime, Action action, ActionPriority priority = ActionPriority.Normal)
		{
			// DateTime equality compares ticks only, so relabeling the Kind never merges or splits
			// keys. It only affects the Kind of a key later converted by GetNextActionHundredths.
			if (actionTime.Kind == DateTimeKind.Unspecified)
			{
				actionTime = DateTime.SpecifyKind(actionTime, DateTimeKind.Utc);
			}
			LinkedList<Action> actions;
			// Example: a list at 10:00 already holds [A]. Queuing Normal B gives [A, B], and then
			// queuing High C gives [C, A, B].
			if (specificTimeActions.TryGetValue(actionTime, out actions))
			{
				if (priority == ActionPriority.High)
				{
					actions.AddFirst(action);
				}
				else
				{
					actions.AddLast(action);
				}
			}
			else
			{
				actions = new LinkedList<Action>();
				actions.AddLast(action);
				specificTimeActions.Add(actionTime, actions);
			}
		}

		/// <summary>
		/// Lets the callback narrow the page range but never widen it. Example: first 10, last 20,
		/// count 15; the callback returns 12 and 25. first becomes 12, 25 is rejected so last stays
		/// 20, and the inclusive count 20+1-12 = 9 replaces 15. The count only ever decreases.
		/// Nothing changes unless both serials are known.
		/// </summary>
		private void AdjustPagesRange(ref uint? firstPageSerial, ref uint? lastPageSerial, ref uint pageCount)
		{
			if (firstPageSerial.HasValue && lastPageSerial.HasValue)
			{
				uint first = firstPageSerial.Value;
				uint last = lastPageSerial.Value;
				processingCallback.AdjustPagesRange(ref first, ref last);
				if (first >= firstPageSerial.Value)
				{
					firstPageSerial = first;
				}
				if (last <= lastPageSerial.Value)
				{
					lastPageSerial = last;
				}
				uint adjustedCount = lastPageSerial.Value + 1 - firstPageSerial.Value;
				if (adjustedCount < pageCount)
				{
					pageCount = adjustedCount;
				}
			}
		}

		/// <summary>
		/// Each page is worth 1/total of the progress. Example: devices with 30 and 70 pages give
		/// 0.01 per page. A total of zero returns 0 instead of dividing by zero.
		/// </summary>
		private static double ComputeProgressPerPage(Dictionary<uint, InstallationDeviceProcessInfo> devicesInfo)
		{
			long totalCount = devicesInfo.Sum((KeyValuePair<uint, InstallationDeviceProcessInfo> x) => (long)x.Value.Count);
			if (totalCount <= 0)
			{
				return 0.0;
			}
			return 1.0 / totalCount;
		}

		/// <summary>
		/// Expects the enumerator to be positioned on a valid event already. Because the comparison
		/// is &gt;=, an action at the same hundredth as the event runs before that event.
		/// </summary>
		private void DoEnumerateEvents(InstallationDeviceProcessInfo deviceInfo, InstallationProcessInfo installationInfo, Func<bool> shouldStop)
		{
			IEnumerator<CurrentEventInfo> enumerator = deviceInfo.Enumerator;
			CurrentEventInfo current = deviceInfo.Enumerator.Current;
			// An empty queue yields long.MaxValue, so events keep flowing with no action check.
			long nextActionHundredths = GetNextActionHundredths();
			while (true)
			{
				if (current.TimeAsHundredths >= nextActionHundredths)
				{
					if (globalProgress.IsCancelled)
					{
						return;
					}
					RemoveAndExecuteNextAction();
					nextActionHundredths = GetNextActionHundredths();
					// On stop, the current event goes only to processingInfo and not to
					// currentEventAction. The enumerator stays on it, so the next installation
					// that shares this device starts by feeding this same event.
					if (shouldStop())
					{
						if (processingInfo != null)
						{
							processingInfo.ProcessEvent(current);
						}
						return;
					}
				}
				else
				{
					currentEventAction(current);
					if (!enumerator.MoveNext())
					{
						break;
					}
					current = enumerator.Current;
				}
			}
			// Reached only when the data runs out. Decoding is reported done at the last event's
			// time, and for an installation a gap from that time to PeriodEnd is reported right
			// away, because no later event can fill it. A stop or a cancellation returns before
			// this point.
			processingCallback.HandleDeviceDataDecodingDone(current.Helper.Time, deviceInfo.DeviceId);
			deviceInfo.SetCompleted();
			if (installationInfo != null)
			{
				VerifyInstallationFinalData(installationInfo, current);
			}
		}

		/// <summary>
		/// Device and maid-file projects have no installation. The selection's period, if there is
		/// one, bounds the events, progress is based on this single device, and the using block
		/// disposes the device info.
		/// </summary>
		private void EnumerateDeviceEvents(uint deviceSerialNumber, IValraVexDataSelection maidDataSelection = null)
		{
			using (InstallationDeviceProcessInfo installationDeviceProcessInfo = FillDeviceInfo(deviceSerialNumber, maidDataSelection))
			{
				List<InstallationDeviceProcessInfo> devices = new List<InstallationDeviceProcessInfo>();
				devices.Add(installationDeviceProcessInfo);
				globalProgress.InitializeFrom(devices);
				EnumerateDeviceOrInstallationEvents(installationDeviceProcessInfo, null, maidDataSelection?.PeriodStart, maidDataSelection?.PeriodEnd, false, true);
			}
		}

		/// <summary>
		/// Runs one installation, or one whole device when installationInfo is null. An
		/// installation's own period overrides the time arguments.
		/// </summary>
		private void EnumerateDeviceOrInstallationEvents(InstallationDeviceProcessInfo deviceInfo, InstallationProcessInfo installationInfo, DateTime? effectiveStartTime = null, DateTime? effectiveEndTime = null, bool canRestoreState = false, bool isMaidDataFilesProject = false)
		{
			if (installationInfo != null)
			{
				effectiveStartTime = installationInfo.EffectiveStartTime;
				effectiveEndTime = installationInfo.SubProject.Installation.PeriodEnd;
			}
			bool restoreState = false;
			Action beginInstallationProcessingAction = null;
			if (installationInfo != null)
			{
				// The begin callback is passed to the enumerator as its first-page action. Each
				// delegate nulls the variable after running, so the check below runs it only if it
				// has not run yet. restoreState is read when the delegate runs, so it is still
				// false if the delegate runs before it is set below.
				beginInstallationProcessingAction = delegate
				{
					processingCallback.BeginInstallationProcessing(new BeginInstallationProcessingArgs(installationInfo, restoreState));
					beginInstallationProcessingAction = null;
				};
			}
			else if (effectiveStartTime.HasValue)
			{
				beginInstallationProcessingAction = delegate
				{
					processingCallback.BeginMaidDataPartialProcessing(effectiveStartTime.Value);
					beginInstallationProcessingAction = null;
				};
			}
			bool firstTime = false;
			EnsureEventsEnumeratorCreated(deviceInfo, beginInstallationProcessingAction, out firstTime);
			// The enumerator was just created, so it is advanced onto its first event. If there is
			// none, the device counts as completed.
			if (firstTime && !deviceInfo.Enumerator.MoveNext())
			{
				deviceInfo.SetCompleted();
			}
			if (beginInstallationProcessingAction != null)
			{
				// State is restored only when the caller allows it, meaning the previous
				// installation used another device, and this device still has events left.
				restoreState = (canRestoreState && !deviceInfo.ProcessCompleted);
				beginInstallationProcessingAction();
			}
			bool doneForThisInstallation = false;
			// With no events left, the first visit reports empty decoding. An installation gets a
			// whole-period missing-data notice queued at its start.
			if (deviceInfo.ProcessCompleted)
			{
				if (firstTime)
				{
					processingCallback.HandleDeviceDataDecodingEmpty(deviceInfo.DeviceId);
				}
				if (installationInfo != null)
				{
					AddActionAt(effectiveStartTime, delegate
					{
						processingCallback.HandleMissingDataForInstallation(installationInfo.SubProject, effectiveStartTime, effectiveEndTime, MissingDataPosition.WholeInstallation);
					});
				}
			}
			else
			{
				CurrentEventInfo current = deviceInfo.Enumerator.Current;
				if (firstTime)
				{
					// FirstEventTime is recorded only on the first visit, so for a device shared
					// by several installations it keeps the device's earliest event.
					deviceInfo.FirstEventTime = current.Helper.Time;
					processingCallback.HandleDeviceDataDecodingStarted(current.Helper.Time, deviceInfo.DeviceId);
				}
				if (effectiveStartTime.HasValue)
				{
					int comparison = current.Helper.Time.CompareTo(effectiveStartTime.Value);
					if (comparison != 0)
					{
						// Events earlier than the start are wrapped in an ignore window from the
						// current event's time to the start. EndIgnoreEvents is queued High so it
						// runs before the installation change queued at the same start time.
						if (comparison < 0)
						{
							AddActionAt(current.Helper.Time, delegate
							{
								processingCallback.BeginIgnoreEvents(EventTiming.BeforeProject);
							});
							AddActionAt(effectiveStartTime.Value, delegate
							{
								processingCallback.EndIgnoreEvents();
							}, ActionPriority.High);
						}
						else if (installationInfo != null)
						{
							VerifyInstallationInitialData(installationInfo);
						}
					}
				}
			}
			// Both end actions are queued High. Actions queued later at the same time, such as the
			// maid-partial end below, go ahead of the flag action. When final old events are
			// decoded in maid mode, no stop flag is set: events past the end are ignored, not cut
			// off.
			if (effectiveEndTime.HasValue)
			{
				if (isMaidDataFilesProject && processingInfo != null && processingInfo.ProcessingOptions.DecodeFinalOldEvents)
				{
					AddActionAt(effectiveEndTime.Value, delegate
					{
						processingCallback.BeginIgnoreEvents(EventTiming.AfterProject);
					}, ActionPriority.High);
				}
				else
				{
					AddActionAt(effectiveEndTime.Value, delegate
					{
						doneForThisInstallation = true;
					}, ActionPriority.High);
				}
				if (installationInfo == null)
				{
					AddActionAt(effectiveEndTime.Value, delegate
					{
						processingCallback.EndMaidDataPartialProcessing(effectiveEndTime.Value);
					}, ActionPriority.High);
				}
			}
			if (!deviceInfo.ProcessCompleted)
			{
				DoEnumerateEvents(deviceInfo, installationInfo, () => doneForThisInstallation);
			}
			// If the events ran out before the end time, the queued actions up to the flag are
			// still run. Those past it stay queued for the next installation.
			if (!globalProgress.IsCancelled && !doneForThisInstallation)
			{
				ExecuteRemainingActions(() => doneForThisInstallation);
			}
		}

		/// <summary>
		/// Creates the enumerator once per device, and later installations of the same device reuse
		/// it. Unknown serials default to the full range, from 0 to uint.MaxValue.
		/// </summary>
		private void EnsureEventsEnumeratorCreated(InstallationDeviceProcessInfo deviceInfo, Action firstPageAction, out bool firstTime)
		{
			firstTime = false;
			if (!deviceInfo.ProcessCompleted && deviceInfo.Enumerator == null)
			{
				firstTime = true;
				IEnumerable<EventsDataPage> eventsDataPage = eventsDatabase.GetEventsDataPage(deviceInfo.DeviceId, deviceInfo.FirstSerial.GetValueOrDefault(), deviceInfo.LastSerial.GetValueOrDefault(uint.MaxValue));
				deviceInfo.Enumerator = new CurrentEventInfoEnumerator(processingOptions, processingInfo, eventsDataPage, createEventInfo, processingCallback, deviceInfo, globalProgress, firstPageAction);
			}
		}

		/// <summary>
		/// Pops actions in time order without any events. Stop and cancel are checked before each
		/// action, so an action that sets the stop flag is the last one run.
		/// </summary>
		private void ExecuteRemainingActions(Func<bool> shouldStop)
		{
			while (specificTimeActions.Any())
			{
				if (shouldStop() || globalProgress.IsCancelled)
				{
					break;
				}
				KeyValuePair<DateTime, LinkedList<Action>> keyValuePair = specificTimeActions.First();
				LinkedListNode<Action> first = keyValuePair.Value.First;
				// Taking the last node removes the whole key, so no empty list is left behind.
				if (first.Next == null)
				{
					specificTimeActions.Remove(keyValuePair.Key);
				}
				else
				{
					first.List.RemoveFirst();
				}
				first.Value.Invoke();
			}
		}

		/// <summary>
		/// When the device has no pages, the serials stay null and Count is 0.
		/// </summary>
		private InstallationDeviceProcessInfo FillDeviceInfo(uint deviceId, IValraVexDataSelection maidDataSelection = null)
		{
			InstallationDeviceProcessInfo installationDeviceProcessInfo = new InstallationDeviceProcessInfo
			{
				DeviceId = deviceId
			};
			uint pageCount;
			eventsDatabase.GetPageCount(deviceId, out pageCount);
			if (pageCount > 0)
			{
				uint? firstPageSerial;
				uint? lastPageSerial;
				eventsDatabase.GetPageSerialRange(deviceId, maidDataSelection, out firstPageSerial, out lastPageSerial);
				AdjustPagesRange(ref firstPageSerial, ref lastPageSerial, ref pageCount);
				installationDeviceProcessInfo.FirstSerial = firstPageSerial;
				installationDeviceProcessInfo.LastSerial = lastPageSerial;
			}
			installationDeviceProcessInfo.Count = pageCount;
			return installationDeviceProcessInfo;
		}

		/// <summary>
		/// One device info per serial number is shared by all installations of that device, so its
		/// enumerator and completion state carry from one installation to the next. Installations
		/// keep the sorted order of the input list.
		/// </summary>
		private void FillInformationsForInstallations(List<Tuple<DateTime?, InstallationProjectSetup>> filteredInstallations, out LinkedList<InstallationProcessInfo> installationsInfo, out Dictionary<uint, InstallationDeviceProcessInfo> devicesInfo)
		{
			installationsInfo = new LinkedList<InstallationProcessInfo>();
			devicesInfo = new Dictionary<uint, InstallationDeviceProcessInfo>();
			foreach (Tuple<DateTime?, InstallationProjectSetup> filteredInstallation in filteredInstallations)
			{
				DateTime? effectiveStartTime = filteredInstallation.Item1;
				InstallationProjectSetup subProject = filteredInstallation.Item2;
				uint deviceSerialNumber = subProject.DeviceSerialNumber;
				InstallationDeviceProcessInfo deviceInfo;
				if (!devicesInfo.TryGetValue(deviceSerialNumber, out deviceInfo))
				{
					deviceInfo = FillDeviceInfo(deviceSerialNumber);
					devicesInfo.Add(deviceSerialNumber, deviceInfo);
				}
				InstallationProcessInfo installationInfo = new InstallationProcessInfo
				{
					DeviceInfo = deviceInfo,
					EffectiveStartTime = effectiveStartTime,
					SubProject = subProject
				};
				installationsInfo.AddLast(installationInfo);
			}
		}

		private long GetNextActionHundredths()
		{
			long result = long.MaxValue;
			if (specificTimeActions.Count > 0)
			{
				result = TimeConverter.ToHundredths(specificTimeActions.First().Key);
			}
			return result;
		}

		/// <summary>
		/// Looks at every later node, not just the next one, for the same device info instance.
		/// </summary>
		private static bool IsDeviceReused(LinkedListNode<InstallationProcessInfo> currentDeviceInitialNode)
		{
			InstallationDeviceProcessInfo deviceInfo = currentDeviceInitialNode.Value.DeviceInfo;
			bool result = false;
			for (LinkedListNode<InstallationProcessInfo> linkedListNode = currentDeviceInitialNode.Next; linkedListNode != null; linkedListNode = linkedListNode.Next)
			{
				if (linkedListNode.Value.DeviceInfo == deviceInfo)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Queues the notices for one installation's start and end. Device and sensor changes are
		/// judged against the previous node only, and the first node counts both as changed. A null
		/// effective start runs these notices at once.
		/// </summary>
		private void PreProcessStationInstallation(LinkedListNode<InstallationProcessInfo> processInfo)
		{
			InstallationProcessInfo currentInfo = processInfo.Value;
			DateTime? effectiveStartTime = currentInfo.EffectiveStartTime;
			InstallationProjectSetup subProject = currentInfo.SubProject;
			DataloggerInstallationSetup installation = subProject.Installation;
			bool sensorsChanged = true;
			bool deviceChanged = true;
			bool firstInstallation = true;
			if (processInfo.Previous != null)
			{
				firstInstallation = false;
				InstallationProjectSetup previousSubProject = processInfo.Previous.Value.SubProject;
				if (previousSubProject.DeviceSerialNumber == subProject.DeviceSerialNumber)
				{
					deviceChanged = false;
				}
				if (previousSubProject.Sensors.Configuration.DataloggerConfigurationId == subProject.Sensors.Configuration.DataloggerConfigurationId)
				{
					sensorsChanged = false;
				}
			}
			InstallationChangeArgs args = new InstallationChangeArgs(currentInfo, null, false, false, deviceChanged, sensorsChanged, firstInstallation);
			AddActionAt(effectiveStartTime, delegate
			{
				processingCallback.HandleInstallationChange(args);
			});
			if (deviceChanged)
			{
				AddActionAt(effectiveStartTime, delegate
				{
					processingCallback.HandleDeviceChange(effectiveStartTime, subProject.Device);
				});
			}
			if (sensorsChanged)
			{
				AddActionAt(effectiveStartTime, delegate
				{
					processingCallback.HandleSensorsChange(effectiveStartTime, subProject.Sensors);
				});
			}
			// The last installation gets a final change at its end. Any other installation gets a
			// hole notice only if the next one starts strictly after this one ends. Example: an
			// end at 12:00 and a next start at 14:00 queue a hole from 12:00 to 14:00, while a
			// next start at 12:00 queues nothing.
			DateTime? periodEnd = installation.PeriodEnd;
			if (periodEnd.HasValue)
			{
				if (processInfo.Next == null)
				{
					periodEnd = installation.PeriodEnd;
					AddActionAt(periodEnd.Value, delegate
					{
						processingCallback.HandleInstallationChange(InstallationChangeArgs.CreateFinalChange(installation.PeriodEnd.Value));
					});
				}
				else
				{
					InstallationProjectSetup nextSubProject = processInfo.Next.Value.SubProject;
					periodEnd = nextSubProject.Installation.PeriodStart;
					DateTime dateTime = installation.PeriodEnd.Value;
					if (periodEnd.HasValue && periodEnd.GetValueOrDefault() > dateTime)
					{
						periodEnd = installation.PeriodEnd;
						AddActionAt(periodEnd.Value, delegate
						{
							processingCallback.HandleInstallationChange(InstallationChangeArgs.CreateHole(installation.PeriodEnd.Value, nextSubProject.Installation.PeriodStart.Value));
						});
					}
				}
			}
		}

		/// <summary>
		/// Conflicts are announced at once and then queued again at their own start. The finally
		/// block closes every device info even when processing throws.
		/// </summary>
		private void ProcessAllInstallations(IEnumerable<InstallationProjectSetup> allInstallations)
		{
			List<Tuple<DateTime?, InstallationProjectSetup>> sortedInstallations;
			List<InstallationProjectSetup> conflicts;
			InstallationsHelper.SortAndFilterInstallations(allInstallations, out sortedInstallations, out conflicts);
			foreach (InstallationProjectSetup installationConflict in conflicts)
			{
				processingCallback.PreHandleInstallationConflict(installationConflict);
			}
			LinkedList<InstallationProcessInfo> installationsInfo;
			Dictionary<uint, InstallationDeviceProcessInfo> devicesInfo;
			FillInformationsForInstallations(sortedInstallations, out installationsInfo, out devicesInfo);
			try
			{
				foreach (InstallationProjectSetup conflict in conflicts)
				{
					AddActionAt(conflict.Installation.PeriodStart, delegate
					{
						processingCallback.HandleInstallationConflict(conflict);
					});
				}
				globalProgress.InitializeFrom(devicesInfo.Values);
				ProcessStationEventsFromNode(installationsInfo.First);
			}
			finally
			{
				foreach (KeyValuePair<uint, InstallationDeviceProcessInfo> deviceEntry in devicesInfo)
				{
					deviceEntry.Value.Close();
				}
			}
		}

		/// <summary>
		/// The overall time range of the installations decides which layouts are kept.
		/// </summary>
		private void ProcessLocationOrLayoutProject(LocationProjectSetupBase element)
		{
			DateTime? startTime;
			DateTime? endTime;
			InstallationsHelper.GetInstallationsTimeRange(element.Installations, out startTime, out endTime);
			ProcessStation(element.Station, startTime, endTime);
			List<InstallationProjectSetup> installations = element.Installations;
			ProcessAllInstallations(installations);
		}

		/// <summary>
		/// Null entries in the sorted layouts trigger the default layout at once, while real
		/// layouts are queued at their effective date. A missing station gets a default station and
		/// a default layout.
		/// </summary>
		private void ProcessStation(StationSetup stationSetup, DateTime? startTime, DateTime? endTime)
		{
			if (stationSetup != null)
			{
				processingCallback.HandleLocationChange(null, stationSetup.Location);
				List<StationLayoutSetup> sortedLayouts;
				List<StationLayoutSetup> conflicts;
				LayoutsHelper.SortAndFilterLayouts(stationSetup.Layouts, startTime, endTime, out sortedLayouts, out conflicts);
				foreach (StationLayoutSetup layoutConflict in conflicts)
				{
					processingCallback.PreHandleLayoutConflict(layoutConflict);
				}
				foreach (StationLayoutSetup layout in sortedLayouts)
				{
					if (layout == null)
					{
						processingCallback.HandleDefaultLayout();
					}
					else
					{
						AddActionAt(layout.Configuration.EffectiveDate, delegate
						{
							processingCallback.HandleLayoutChange(layout.Configuration.EffectiveDate, layout);
						});
					}
				}
				foreach (StationLayoutSetup conflict in conflicts)
				{
					AddActionAt(conflict.Configuration.EffectiveDate, delegate
					{
						processingCallback.HandleLayoutConflict(conflict);
					});
				}
			}
			else
			{
				processingCallback.HandleDefaultStation();
				processingCallback.HandleDefaultLayout();
			}
		}

		private void ProcessStationEventsFromNode(LinkedListNode<InstallationProcessInfo> currentNode)
		{
			while (currentNode != null)
			{
				PreProcessStationInstallation(currentNode);
				if (globalProgress.IsCancelled)
				{
					break;
				}
				InstallationProcessInfo installationInfo = currentNode.Value;
				// State may be restored only when the previous installation used a different
				// device, so this device's enumeration is resuming after a pause.
				bool canRestoreState = currentNode.Previous != null && currentNode.Previous.Value.DeviceInfo != installationInfo.DeviceInfo;
				EnumerateDeviceOrInstallationEvents(installationInfo.DeviceInfo, installationInfo, null, null, canRestoreState);
				if (globalProgress.IsCancelled)
				{
					break;
				}
				InstallationDeviceProcessInfo deviceInfo = currentNode.Value.DeviceInfo;
				bool shouldRestoreState = false;
				// If the device appears again later, it stays open. State is flagged for restoring
				// when the very next installation switches to another device while data remains.
				if (IsDeviceReused(currentNode))
				{
					if (currentNode.Next.Value.DeviceInfo != deviceInfo && !deviceInfo.ProcessCompleted)
					{
						shouldRestoreState = true;
					}
				}
				else
				{
					globalProgress.ReadjustForCompletedDeviceProcessing(deviceInfo);
					if (!deviceInfo.ProcessCompleted)
					{
						DateTime? periodEnd = currentNode.Value.SubProject.Installation.PeriodEnd;
						// An unfinished device here means it stopped at the flag queued at
						// PeriodEnd, because with no end it would have run to exhaustion. That is
						// why PeriodEnd has a value on this line.
						processingCallback.HandleDeviceDataDecodingStopped(periodEnd.Value, deviceInfo.DeviceId);
						deviceInfo.SetCompleted();
					}
				}
				processingCallback.EndInstallationProcessing(new EndInstallationProcessingArgs(installationInfo, shouldRestoreState));
				currentNode = currentNode.Next;
			}
			if (!globalProgress.IsCancelled)
			{
				// After the last installation, every remaining action runs, with no stop
				// condition.
				ExecuteRemainingActions(() => false);
			}
		}

		/// <summary>
		/// Requires a non-empty queue, because First() throws otherwise. It pops the same way as
		/// ExecuteRemainingActions, without its checks.
		/// </summary>
		private void RemoveAndExecuteNextAction()
		{
			KeyValuePair<DateTime, LinkedList<Action>> keyValuePair = specificTimeActions.First();
			LinkedListNode<Action> first = keyValuePair.Value.First;
			if (first.Next == null)
			{
				specificTimeActions.Remove(keyValuePair.Key);
			}
			else
			{
				first.List.RemoveFirst();
			}
			first.Value();
		}

		/// <summary>
		/// The notice is sent at once, not queued, because the event stream has already ended.
		/// </summary>
		private void VerifyInstallationFinalData(InstallationProcessInfo installationInfo, CurrentEventInfo currentEvent)
		{
			DateTime? periodEnd = installationInfo.SubProject.Installation.PeriodEnd;
			if (periodEnd.HasValue)
			{
				DateTime time = currentEvent.Helper.Time;
				processingCallback.HandleMissingDataForInstallation(installationInfo.SubProject, time, periodEnd.Value, MissingDataPosition.EndOfInstallation);
			}
		}

		/// <summary>
		/// Reached only after the current event was found to be later than a non-null effective
		/// start. A first event at or after PeriodEnd means the whole installation is missing.
		/// Otherwise a later first event gives a gap at the start. Example: start 08:00, end 12:00
		/// and first event 09:30 give a begin gap from 08:00 to 09:30.
		/// </summary>
		private void VerifyInstallationInitialData(InstallationProcessInfo info)
		{
			DateTime? effectiveStartTime = info.EffectiveStartTime;
			DateTime? effectiveEndTime = info.SubProject.Installation.PeriodEnd;
			DateTime firstEventTime = info.DeviceInfo.FirstEventTime.Value;
			if (effectiveEndTime.HasValue && firstEventTime >= effectiveEndTime.Value)
			{
				AddActionAt(effectiveStartTime, delegate
				{
					processingCallback.HandleMissingDataForInstallation(info.SubProject, effectiveStartTime, effectiveEndTime, MissingDataPosition.WholeInstallation);
				});
				return;
			}
			DateTime startTime = effectiveStartTime.Value;
			if (firstEventTime > startTime)
			{
				AddActionAt(effectiveStartTime, delegate
				{
					processingCallback.HandleMissingDataForInstallation(info.SubProject, effectiveStartTime, firstEventTime, MissingDataPosition.BeginOfInstallation);
				});
			}
		}
	}
}
