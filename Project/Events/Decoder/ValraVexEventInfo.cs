using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using BriraRa.Common.Utilities;
using BriraRa.Project.EventsData;

namespace BriraRa.Project.Events.Decoder
{
	public class ValraVexEventInfo : CurrentEventInfo
	{
		#region Constructors

		public ValraVexEventInfo (MaidConfigBlockSetupGenerator setupGenerator)
		{
			this.setupGenerator = setupGenerator;
			this.emptyAction = () => { };
			this.preMoveAction = this.emptyAction;
			this.InitializeSharedHelpers ();
		}

		#endregion Constructors

		#region Static Methods

		public static EventsDataPage CreatePageFromData (uint serialNumber, uint pageSerial, byte[] data, int fileId = 0, uint pageSerialOffset = 0)
		{
			const byte headerCodeByte = 249;
			const byte paddingCodeByte = 251;

			// The header page would start with a variable number of padding bytes
			// We need to skip them to get to the header (that is always 512 bytes long)
			ushort pageStart = 0;
			while (pageStart < data.Length)
			{
				// Keep skipping until we hit something that does not look like padding
				if (data [pageStart] != paddingCodeByte) break;
				pageStart += PageSectionSize;
			}

			// We will have to scan ALL the blocks looking for the header
			ushort? firstHeaderIndex = null;
			uint? initialTimeSeconds = null;

			while (pageStart < data.Length)
			{
				// Check if it is actually a header
				if (data [pageStart] != headerCodeByte) break;

				// We need to peek at the bytes 2, 3, 4, and 5 of this section to get the beginning date
				if (pageStart + 6 >= data.Length) break;

				if (!firstHeaderIndex.HasValue)
				{
					firstHeaderIndex = pageStart;
				}

				// If we had not found a date earlier in this page, grab this one
				if (!initialTimeSeconds.HasValue)
				{
					// The type is 249 (header). Bytes 2-5 would grabbed as an int32 to get the Time in seconds
					initialTimeSeconds = (uint)(data [pageStart + 2] << 24 | data [pageStart + 3] << 16 | data [pageStart + 4] << 8 | data [pageStart + 5]);
				}

				pageStart += PageSectionSize;
			}

			var date = TimeConverter.FromSeconds(initialTimeSeconds.GetValueOrDefault());

			// No header was found in this page, this will make it appear as a 'data' page
			if (!firstHeaderIndex.HasValue)
			{
				firstHeaderIndex = (ushort)data.Length;
			}

			return new EventsDataPage(
				serialNumber, pageSerial + pageSerialOffset, (ushort)pageSerial,
				firstHeaderIndex.Value, date, data, (ushort)data.Length,
				EventsDataType.ValraVex, fileId);
		}

		#endregion Static Methods

		#region Public Methods

		/// <summary>
		/// Generates the next event and advances the CurrentEvent pointer.
		/// </summary>
		/// <returns>False if no next event is available.</returns>
		public override bool MoveNext ()
		{
			// Call the behavior specific to this call to MoveNext()
			this.preMoveAction ();

			// Assume that the event won't be from the Extended Event Description list
			this.currentEventDescription = null;

			this.eventStartOffset = this.eventOffset = this.nextEventOffset;

			if (this.nextEventOffset >= this.pageSize)
			{
				// We've reached the end of the page. 
				if (this.endOfPageEventReturned)
				{
					// No next event
					return false;
				}
				else
				{
					// We need to insert a faux event to announce the imminent page change
					this.MakeEndOfPageEvent ();
					return true;
				}
			}

			// We've determined already that we're not at the end of the page 
			byte code = this.processingOldEvent ? (byte)0 : this.GetEventByteAt (0);

			if (!this.processingOldEvent && this.nextEventOffset <= this.currentPage.BackOnTrackOffset)
			{
				if (this.previousPage != null)
				{
					if (!this.previousPage.IsFull)
					{
						// Report a missing data page event
						this.MakeMissingPageEvent (this.previousPage.PageSerial, this.previousPage.DataSize);
						return true;
					}
					else if (this.previousPage.PageSerial + 1 != this.currentPage.PageSerial)
					{
						// Report a missing data page event
						this.MakeMissingPageEvent (this.previousPage.PageSerial + 1, 0);
						return true;
					}
					else
					{
						// We've successfully moved on to the next page
						this.previousPage = null;
						this.missingBackOnTrackReturned = false;
					}
				}
				if (this.eventOffset == 0 && this.currentPage.BackOnTrackOffset != 0 && code != 0xFB && !this.missingBackOnTrackReturned)
				{
					this.MakeMissingBackOnTrackEvent ();
					return true;
				}
			}

			if (code < firstSpecialEventCode)
			{
				// Skip the time byte
				if (!this.processingOldEvent)
				{
					this.eventOffset += 1;
					if (code > 0)
					{
						// Increment the time by the specified number of seconds
						this.alignedTimeAsHundredths += (100 * code);
						this.timeAsHundredths = this.alignedTimeAsHundredths;
					}
				}
				if (this.eventOffset == this.pageSize)
				{
					// Special Case: A single byte is divided in two pages
					// This might also be a partial page (the event spans two pages)
					this.MakePartialEvent (true, 0);
					return true;
				}
				// Restart the code interpretation
				code = this.GetEventByteAt (0);
			}

			this.eventHexSplitOffset = this.eventOffset;

			// Find out what this event will be composed of
			this.currentEventDescription = ValraVexEventDescriptionList.GetDescriptionAt (code);
			if (this.currentEventDescription != null)
			{
				this.currentEventDataSize = this.currentEventDescription.DataSize;
				if (this.currentEventDescription.VariableEventSize && this.nextEventOffset + 1 < pageSize)
				{
					this.currentEventDataSize += this.GetEventByteAt (1);
				}
				if (this.eventOffset + this.currentEventDataSize > this.pageSize)
				{
					// Can happen if the byte right at the end of this page is the start of a multi-byte event
					// Could also happen if we're dealing with a partial event.
					this.MakePartialEvent (code < firstSpecialEventCode, this.currentEventDataSize);
					return true;
				}
				// Let the Event class do a bit of work to extract more information
				this.currentEventDescription.ProcessEvent (this);
				return true;
			}

			// There's No Event associated with this code.
			this.currentEventDataSize = 0;
			// Assume that it's padding and create an "invalid Operation" event.
			this.MakeInvalidEvent ((ushort)(this.pageSize - this.nextEventOffset));
			return true;
		}

		#endregion Public Methods

		#region Public Properties

		public override ushort EventDataSize
		{
			get { return (ushort)(this.nextEventOffset - this.eventOffset); }
		}

		public override string EventDefaultName
		{
			get
			{
				if (this.currentEventDescription != null)
				{
					return this.currentEventDescription.DefaultName;
				}
				return string.Empty;
			}
		}
		[Browsable (false)]
		public override bool IsHeaderPage
		{
			get { return this.isHeaderPage; }
		}
		[Browsable (false)]
		public override bool IsHeaderTime
		{
			get { return this.isHeaderTime; }
		}
		[Browsable (false)]
		public override bool IsOldEvent
		{
			get { return this.processingOldEvent; }
		}

		public override MaidConfigBlockSetupGenerator SetupGenerator
		{
			get { return this.setupGenerator; }
		}

		#endregion Public Properties

		#region Private Constants

		public const long MinValidHeaderEventTime = 100;

		public const ushort PageSectionSize = 512;
		public const ushort PageSize = PageSectionSize * 8;

		private const byte firstSpecialEventCode = 0xF8;

		#endregion Private Constants

		#region Internal Methods

		internal static void ProcessAlarmEvent (ValraVexEventInfo info)
		{
			info.SetHelperAndAdvance (info.alarmEventHelper);
		}

		internal static void ProcessBackOnTrackEvent (ValraVexEventInfo info)
		{
			long previousAlignedTimeAsHundredths = info.alignedTimeAsHundredths;
			long previousTimeAsHundredths = info.timeAsHundredths;
			info.lastRevision = info.GetEventByteAt (1);
			info.eventHexSplitOffset = (ushort)(info.eventOffset + 2);
			var seconds = info.GetEventUIntAt (2) * ValraVexEventInfo.MinValidHeaderEventTime;

			// Use 'this time' as a slightly inaccurate end of page time marker
			// Note: Can't use 0 since the end of the page event already used that
			if (seconds > 0)
			{
				info.isHeaderPage = false;
			}

			if (!info.isHeaderTime || seconds > 0)
			{	
				info.isHeaderTime = false;
				info.timeAsHundredths = info.alignedTimeAsHundredths = seconds;
			}
			if (info.timeAsHundredths < previousAlignedTimeAsHundredths)
			{
				// Time unwarranting if the back on track time is before the 'current time'
				// Step One: Generate a time un-warrant event.
				info.nextEventOffset = info.eventOffset;
				info.currentEventDescription = null;
				info.currentHelper = new TimeChangeAfterHelper (previousTimeAsHundredths, true);
				info.currentHelper.CurrentEventInfo = info;

				// Step Two: The next event will be a "back on track" event at the same time
				// info.nextEventOffset was already set to the correct value.
				// This override ensures that the next call to MoveNext() returns to this offset
				// BTW - This could *also* end up being a lost BBR! (time travels backwards. back on track event is BEFORE last record)
			}
			else
			{
				if (info.alignedTimeAsHundredths == previousAlignedTimeAsHundredths)
				{	// This will cause the resulting event to be like a simple 'back on track' event.
					info.timeAsHundredths = previousTimeAsHundredths;
				}
				info.SetHelperAndAdvance (info.backOnTrackHelper);
			}
		}

		internal static void ProcessCellularSignal (ValraVexEventInfo info)
		{
			// Not sure how to interpret the data at this point
			var historyEventHelper = new MaidCellularSignalHelper ();
			info.SetHelperAndAdvance (historyEventHelper);
		}

		internal static void ProcessCombinationInfo (ValraVexEventInfo info)
		{
			var helper = info.combinationInfoHelper;
			info.SetHelperAndAdvance (helper);
		}

		internal static void ProcessCommunicationStatusEvent (ValraVexEventInfo info)
		{
			var communicationStatusHelper = new MaidCommunicationStatusHelper ();
			info.SetHelperAndAdvance (communicationStatusHelper);
		}

		internal static void ProcessConfiguration (ValraVexEventInfo info)
		{
			var configEventHelper = new MaidConfigurationHelper ();
			info.SetHelperAndAdvance (configEventHelper);
			var generator = info.setupGenerator;
			if (generator != null)
			{
				generator.ProcessConfiguration (configEventHelper);
			}
			info.combinationInfoHelper.SetEfficiencyCorrectionFactor (
				info.ProcessingInfo != null ? info.ProcessingInfo.EfficiencyCorrectionFactor : double.NaN, (info.ProcessingOptions ?? ProjectProcessingOptions.Default).FixCombinationInfoEfficiency);
		}

		internal static void ProcessConfigurationData (ValraVexEventInfo info)
		{
			info.SetHelperAndAdvance (info.configurationDataHelper);
			var generator = info.setupGenerator;
			if (generator != null)
			{
				generator.ProcessConfigurationData (info.configurationDataHelper);
			}
		}

		internal static void ProcessDebugEvent (ValraVexEventInfo info)
		{
			var helper = new MaidDebugEventHelper ();
			info.SetHelperAndAdvance (helper);
		}

		internal static void ProcessDelayEvent (ValraVexEventInfo info)
		{	// This is always the same
			info.alignedTimeAsHundredths += 24800;
			info.timeAsHundredths = info.alignedTimeAsHundredths;
			info.SetHelperAndAdvance (info.defaultEventHelper);
		}

		internal static void ProcessEthernetDetectEvent (ValraVexEventInfo info)
		{
			var helper = new MaidEthernetDetectHelper ();
			info.SetHelperAndAdvance (helper);
		}

		internal static void ProcessExceptionAddress (ValraVexEventInfo info)
		{
			var exceptionAddressHelper = new MaidExceptionAddressHelper ();
			info.SetHelperAndAdvance (exceptionAddressHelper);
		}

		internal static void ProcessExtendedAlarm (ValraVexEventInfo info)
		{	// The exact type doesn't matter at this point
			info.SetHelperAndAdvance (info.extendedAlarmHelper);
		}

		internal static void ProcessExtendedEvent (ValraVexEventInfo info)
		{	// So far we haven't seen a code version that requires the tiny bit of analysis, so let's go with the default helper
			info.SetHelperAndAdvance (info.extendedEventHelper);
		}

		internal static void ProcessExtendedFlotEvent (ValraVexEventInfo info)
		{
			var extendedFlotHelper = info.extendedAnalogEventHelper;
			info.SetHelperAndAdvance (info.extendedAnalogEventHelper);
			// Replace the default description with the extended one for this event
			info.extendedAnalogEventHelper.Description = ValraVexEventDescriptionList.GetDescription (extendedFlotHelper.GetExtendedEventType ());
		}

		internal static void ProcessExtendedOldEvent (ValraVexEventInfo info)
		{
			// We need to store these values for when we return from this imbedded event
			var savedTime = info.timeAsHundredths;
			var savedAlignedTime = info.alignedTimeAsHundredths;

			info.SetHelperAndAdvance (info.extendedOldEventHelper);

			var oldEventTime = info.extendedOldEventHelper.GetOldEventTime ();
			var savedOffset = (ushort)(info.eventOffset + info.extendedOldEventHelper.GetOldEventRelativeOffset ());

			Action restoreAction = () =>
			{
				// Restore saved values
				info.timeAsHundredths = savedTime;
				info.alignedTimeAsHundredths = savedAlignedTime;
				info.processingOldEvent = false;
				info.preMoveAction = info.emptyAction;
			};

			Action enableOldEventProcessing = () =>
			{
				if (info.extendedOldEventHelper.DecodeOldEvent)
				{
					// We need to step back the "Next" event and restore as soon as it calls MoveNext ()
					info.nextEventOffset = savedOffset;
					info.timeAsHundredths = info.alignedTimeAsHundredths =
						TimeConverter.ToHundredths (oldEventTime);
					// We're going to process an event manually.
					info.processingOldEvent = true;
					info.preMoveAction = restoreAction;
				}
				else
				{
					info.preMoveAction = info.emptyAction;
				}
			};

			// If the user hasn't specified the ProcessingOptions, use the default options
            info.extendedOldEventHelper.DecodeOldEvent = (info.ProcessingOptions ?? ProjectProcessingOptions.Default).DecodeOldEvents;

			// We're about to process differently after the current event is Applied ...
			info.preMoveAction = enableOldEventProcessing;
		}

		internal static void ProcessFatalErrorEvent (ValraVexEventInfo info)
		{
			var errorDescriptionHelper = new MaidFatalErrorHelper ();
			info.SetHelperAndAdvance (errorDescriptionHelper);
		}

		internal static void ProcessGenericEvent (ValraVexEventInfo info)
		{
			info.SetHelperAndAdvance (info.defaultEventHelper);
		}

		internal static void ProcessHeaderPageEvent (ValraVexEventInfo info)
		{
			var headerEventHelper = new MaidHeaderEventHelper ();
			// Create a 'header' description (not _truly_ a 'first header', but 'close enough')
			headerEventHelper.CurrentEventInfo = info;
			headerEventHelper.Description = info.currentEventDescription;
			if (info.pendingMonthChangeHundredths.HasValue || (info.lastHeaderFileId.HasValue && info.CurrentPage.FileId != info.lastHeaderFileId.Value))
			{	// *** If this is a new file, we did not receive a header record in this file, BEFORE we SHOULD have gotten one
				// We're about to sneak in a header of our 'own making'
				var theCurrentTime = info.TimeAsHundredths;
				// Remember whether this was built as planned from the sequence of pages, or
				// it was built in anticipation of the first event received in this new file
				bool builtInAnticipation = info.pendingMonthChangeHundredths.HasValue;
				bool fileSplit = headerEventHelper.HasFileOption(MaidHeaderEventHelper.DataFileOptions.FileSplit);
				
				// Although the original intent might have been a 'file split', we *aren't* going to instruct the project to split the month here,
				// the reasoning being that, if the file actually *did* come from a month-end transition, we'd have _already_ seen the original header, and
				// would _already_ have split out the month.
				// On the other hand, if this is a *new* (not-seen-before) file, it could _only_ be the result of a device timechange (or somesuch mechanism besides the standard month-end)
				bool newFile = !headerEventHelper.InitialTime.HasValue ||
					!fileSplit || 
					(info.pendingMonthChangeHundredths != info.timeAsHundredths);
				if (newFile)
				{	// Log that the header was expected next
					// make up an 'invalid event' so that the time remains at the daily/monthly reset time, and does not disrupt any placement of channels on channel lines
					info.currentEventDescription = null; // No 'official' header record here
					info.MakeInvalidMonthChangeEvent(info.pendingMonthChangeHundredths ?? theCurrentTime, builtInAnticipation, fileSplit);
				}
				// Done with the pending month
				info.pendingMonthChangeHundredths = null;
				if (newFile)
				{	// Don't process this actual header - similar to a device with two headers in one file (no way for the server to instantly switch months, even though the device had)
					// Done
					info.lastHeaderFileId = info.CurrentPage.FileId;
					return;
				}
			}

			// There are two versions of the header event (with different bytes containing this useful date)
			info.lastHeaderFileId = info.CurrentPage.FileId;
			info.SetHelperAndAdvance (headerEventHelper);
			info.isHeaderPage = true;
			if ((info.ProcessingOptions ?? ProjectProcessingOptions.Default).FixHeaderEventsTime)
			{
				// Backup the header time
				if (headerEventHelper.InitialTime.HasValue)
				{
					info.isHeaderTime = true;
					info.alignedTimeAsHundredths = info.timeAsHundredths =
						TimeConverter.ToHundredths (headerEventHelper.InitialTime.Value);
				}
			}
			
			var generator = info.setupGenerator;
			if (generator != null)
			{
				generator.ProcessHeader (headerEventHelper);
			}
		}

		internal static void ProcessInternetStatusEvent (ValraVexEventInfo info)
		{
			var helper = new MaidInternetStatusHelper ();
			info.SetHelperAndAdvance (helper);
		}

		internal static void ProcessInvalidOperation (ValraVexEventInfo info)
		{
			throw new InvalidOperationException ();
		}

		internal static void ProcessKeyboardEvent (ValraVexEventInfo info)
		{
			info.SetHelperAndAdvance (info.keyboardEventHelper);
		}

		internal static void ProcessMonthCompletedEvent (ValraVexEventInfo info)
		{
			info.SetHelperAndAdvance (info.defaultEventHelper);
			info.pendingMonthChangeHundredths = info.timeAsHundredths;
		}

		internal static void ProcessPaddingEvent (ValraVexEventInfo info)
		{
			const byte paddingValue = 250;
			int maxSize = info.pageSize - info.eventOffset;
			while (maxSize > info.currentEventDataSize && info.GetEventByteAt (info.currentEventDataSize) == paddingValue)
			{
				info.currentEventDataSize++;
			}
			info.SetHelperAndAdvance (info.paddingEventHelper);
		}

		internal static void ProcessPreciseDigitalEvent (ValraVexEventInfo info)
		{
			// The data indicates whether this is on or off
			// Need to align the time to 500 milliseconds
			info.timeAsHundredths = info.alignedTimeAsHundredths + (info.GetEventByteAt (1) >> 1);

			info.SetHelperAndAdvance (info.preciseDigitalEventHelper);
		}


		internal static void ProcessRelayStateEvent (ValraVexEventInfo info)
		{
			info.SetHelperAndAdvance (info.relayStateEventHelper);
		}

		internal static void ProcessSimpleEvent (ValraVexEventInfo info)
		{
			info.SetHelperAndAdvance (info.defaultEventHelper);
		}

		internal static void ProcessTimeChangeAfterEvent (ValraVexEventInfo info)
		{
			info.eventHexSplitOffset = (ushort)(info.eventOffset + 1);
			info.alignedTimeAsHundredths = info.timeAsHundredths = (long)(info.GetEventUIntAt (1) * 100UL);
		
			var helper = new TimeChangeAfterHelper (info.lastTimeChangeBefore);
			info.lastTimeChangeBefore = null;
			info.isHeaderTime = false;
			
			info.SetHelperAndAdvance (helper);
		}

		internal static void ProcessTimeChangeBeforeEvent (ValraVexEventInfo info)
		{
			info.eventHexSplitOffset = (ushort)(info.eventOffset + 1);
			info.alignedTimeAsHundredths = info.timeAsHundredths = (long)(info.GetEventUIntAt (1) * 100UL);
			info.lastTimeChangeBefore = info.timeAsHundredths;
			info.isHeaderTime = false;

			var helper = new TimeChangeBeforeHelper ();
			info.SetHelperAndAdvance (helper);
		}

		internal static void ProcessFirmwareVersionEvent (ValraVexEventInfo info)
		{
			var helper = new MaidFirmwareVersionHelper ();
			info.SetHelperAndAdvance (helper);
		}

		internal static void ProcessUsb2DetectEvent (ValraVexEventInfo info)
		{	// Find out what's on the other side of the cable.
			var helper = new MaidUsb2DetectHelper ();
			info.SetHelperAndAdvance (helper);
		}

		internal static void ProcessValueEvent (ValraVexEventInfo info)
		{	// Tells the type of reading, and the value
			info.SetHelperAndAdvance (info.analogEventHelper);
		}

		#endregion Internal Methods

		#region Private Properties

		private bool DefaultDecodeOldEvent
		{
			get
			{
				return false;
			}
		}

		#endregion Private Properties

		#region Private Methods

		private void InitializeSharedHelpers ()
		{
			this.alarmEventHelper = new MaidAlarmEventHelper ();
			this.analogEventHelper = new MaidAnalogEventHelper ();
			this.backOnTrackHelper = new MaidBackOnTrackHelper ();
			this.combinationInfoHelper = new MaidCombinationInfoHelper ();
			this.configurationDataHelper = new MaidConfigurationDataHelper ();
			this.defaultEventHelper = new ValraVexGenericHelper ();
			this.extendedAlarmHelper = new MaidExtendedAlarmEventHelper ();
			this.extendedAnalogEventHelper = new MaidExtendedAnalogEventHelper ();
			this.extendedEventHelper = new MaidExtendedEventHelper ();
			this.extendedOldEventHelper = new MaidExtendedOldEventHelper ();
			this.keyboardEventHelper = new MaidKeyboardHelper();
			this.paddingEventHelper = new MaidPaddingEventHelper ();
			this.preciseDigitalEventHelper = new MaidPreciseDigitalEventHelper ();
			this.relayStateEventHelper = new MaidRelayStateHelper ();
		}

		private void MakeMissingBackOnTrackEvent ()
		{
			ushort? backOnTrackOffset = null;
			if (this.currentPage.BackOnTrackOffset < this.pageSize)
			{
				backOnTrackOffset = this.currentPage.BackOnTrackOffset;
			}
			var helper = new MaidMissingBackOnTrackHelper (backOnTrackOffset);
			this.SetHelperAndAdvance (helper);
			this.missingBackOnTrackReturned = true;
		}

		private void MakePartialEvent (bool hasTime, int dataSize)
		{
			int timeSize = hasTime ? 1 : 0;
			this.MakePartialEvent ((ushort)(timeSize + dataSize));
		}

		private void SetHelperAndAdvance (BaseHelper helper)
		{
            var deviceHelper = helper as ValraVexHelper;
            if (deviceHelper != null) {
                deviceHelper.Description = this.currentEventDescription;
            }
			this.currentHelper = helper;
			// Give the next object in the queue the same event info
			helper.CurrentEventInfo = this;
			this.nextEventOffset = (ushort)(this.currentEventDataSize + this.eventOffset);
		}

		#endregion Private Methods

		#region Private Fields

		private long alignedTimeAsHundredths;
		private ValraVexEventDescription currentEventDescription;

		// Event Helpers are created once, and reused

		private ValraVexHelper alarmEventHelper;
		private ValraVexHelper analogEventHelper;
		private ValraVexHelper backOnTrackHelper;
		private MaidCombinationInfoHelper combinationInfoHelper;
		private MaidConfigurationDataHelper configurationDataHelper;
		private ValraVexHelper defaultEventHelper;
		private ValraVexHelper extendedAlarmHelper;
		private MaidExtendedAnalogEventHelper extendedAnalogEventHelper;
		private ValraVexHelper extendedEventHelper;
		private MaidExtendedOldEventHelper extendedOldEventHelper;
		private ValraVexHelper keyboardEventHelper;
		private ValraVexHelper paddingEventHelper;
		private ValraVexHelper preciseDigitalEventHelper;
		private ValraVexHelper relayStateEventHelper;

		private MaidConfigBlockSetupGenerator setupGenerator;

		// We would like to support the moving of events around relicating old events.
		private readonly Action emptyAction;
		/// <summary>
		/// Specifies the action to execute before looking for the next event.
		/// </summary>
		private Action preMoveAction;

		// We're using the beginning of a new month to know that the end of the current month is here
		private long? pendingMonthChangeHundredths;

		/// <summary>
		/// Used to determine if, in anticipation of a month-change transition (i.e. pendingMonthChangeData), we're actually already in the next month (and hence should no longer require the header that we _thought_ was needed).
		/// </summary>
		private int? lastHeaderFileId;

		// Size of the data of the current event
		private ushort currentEventDataSize;

		// Byte saved from the Back on track event.
		private byte lastRevision;

		private bool isHeaderPage;
		private bool isHeaderTime;
		private bool missingBackOnTrackReturned;
		private bool processingOldEvent;

		#endregion Private Fields
	}
}
