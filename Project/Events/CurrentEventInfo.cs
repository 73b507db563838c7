using BriraRa.Common.Utilities;
using BriraRa.Project.EventsData;
using BriraRa.Project.Events.Decoder;
using BriraRa.Project.Events.Processing;
using System;
using System.Text;

namespace BriraRa.Project.Events {
    using EventFile = EventsDataPage;

    /// <summary>
    /// Information about one event in the events file.
    /// </summary>
    /// <remarks>
    /// On construction will read from the raw block the event type (header
    /// time, invalid month change, invalid data, meter event, etc) calling for
    /// specialized helpers (<see cref="HeaderTimeHelper"/> for example) to
    /// perform actual computations when needed.
    /// <para>
    /// The information computed in the constructor is the size of event, and
    /// maybe used for skipping. This excludes some expensive computations such
    /// as computing the time of a monthly device event. Conversely, constructing
    /// this class requires a minimum amount of work if a simple skip is
    /// intended.
    /// </para>
    /// </remarks>
    public abstract class CurrentEventInfo {
        private readonly Decoder.Configuration configuration = new Decoder.Configuration();
        /// <summary>
        /// Temporarily buffer to only allocate it once for efficiency (the 'GC'
        /// will be used less).
        /// </summary>
        private readonly byte[] tempFloat = new byte[sizeof(float)];

        /// <summary>
        /// The helper corresponding to this event.
        /// </summary>
        protected BaseHelper currentHelper;

        /// <summary>
        /// The page currently enumerated.
        /// </summary>
        protected EventFile currentPage;

        /// <summary>
        /// The end of page event was requested.
        /// </summary>
        protected bool endOfPageEventReturned;

        /// <summary>
        /// Offset at which the event can be 'splitted' between two pages.
        /// </summary>
        protected UInt16 eventHexSplitOffset;

        /// <summary>
        /// The subset of the <c>Data</c> that has the data for the current
        /// event.
        /// </summary>
        protected ushort eventOffset;

        /// <summary>
        /// The offset where the actual event (in eventOffset) begins.
        /// </summary>
        protected ushort eventStartOffset;

        /// <summary>
        /// Contains the time of certain events such as the monthly event that
        /// would otherwise be invalidated be the 'null function time'.
        /// </summary>
        protected long? lastTimeChangeBefore;

        /// <summary>
        /// Next event offset relative to Data page.
        /// </summary>
        protected UInt16 nextEventOffset;

        /// <summary>
        /// Size of current page.
        /// </summary>
        protected UInt16 pageSize;

        /// <summary>
        /// The page prior to current one.
        /// </summary>
        protected EventFile previousPage;

        /// <summary>
        /// Time of the event as hundredths from '1980-01-01T0:00:00.00'.
        /// </summary>
        protected long timeAsHundredths;

        /// <summary>
        /// Project processing information.
        /// </summary>
        private ProjectProcessingInfo processingInfo;

        /// <summary>
        /// The processing options provided by the client. If this reference is
        /// non-null, the Processing property will not support write operations.
        /// </summary>
        private ProjectProcessingOptions processingOptions;

        private byte[] rawBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentEventInfo"/> class.
        /// </summary>
        protected CurrentEventInfo() {
        }

        /// <summary>
        /// Gets the size of all data in the event, excluding event code and the
        /// time field.
        /// </summary>
        public abstract ushort EventDataSize {
            get;
        }

        /// <summary>
        /// Gets the method name for making a default name of an element.
        /// </summary>
        /// <remarks>
        /// The description is the reference or name for the component.
        /// </remarks>
        public abstract string EventDefaultName {
            get;
        }

        /// <summary>
        /// Copy raw data from events to destination.
        /// </summary>
        public void CopyDataTo(ushort index, byte[] destination, int destinationIndex, int length) {
            Array.Copy(rawBlock, eventOffset + index, destination, destinationIndex, length);
        }

        public Decoder.Configuration GetConfiguration()
        {
            return configuration;
        }

        /// <summary>
        /// Extract a string, ignoring white spaces, from the event raw data.
        /// </summary>
        /// <param name="index">Index to data.</param>
        /// <param name="count">Size of string.</param>
        public string GetEventAnsiStringAt(ushort index, ushort count)
        {
            return GetBlockAnsiStringAt((ushort)(this.eventOffset + index), count);
        }

        /// <summary>
        /// Extract a byte from the event raw data.
        /// </summary>
        /// <param name="index">Index in event data.</param>
        public byte GetEventByteAt(ushort index)
        {
            return GetBlockByteAt((ushort)(this.eventOffset + index));
        }

        /// <summary>
        /// Extract a 24-bit floating point number stored in the format used by
        /// the TelveTia.
        /// </summary>
        /// <param name="index">Index in event data.</param>
        public float GetEventFloat24At(ushort index)
        {
            return GetBlockFloat24At((ushort)(this.eventOffset + index));
        }

        /// <summary>
        /// On a row of project data returns the result of evaluating the event
        /// in consideration with current project information (whether it be
        /// before the start of the project, after, or during the project).
        /// </summary>
        /// <returns>The status or null if not applicable (if project timing
        /// information is missing).</returns>
        public EventTiming? GetEventTiming()
        {
            if (this.EventDataSize > 0 && this.processingInfo != null)
            {
                bool hasProjectStartTime = this.processingInfo.ProjectStartTime.HasValue;
                bool hasProjectEndTime = this.processingInfo.ProjectEndTime.HasValue;
                if (hasProjectStartTime || hasProjectEndTime)
                {
                    var eventTime = TimeConverter.FromHundredths(this.timeAsHundredths);
                    if (hasProjectStartTime) {
                        if (eventTime < this.processingInfo.ProjectStartTime.Value) {
                            return EventTiming.BeforeProject;
                        }
                    }
                    if (hasProjectEndTime) {
                        if (eventTime >= this.processingInfo.ProjectEndTime.Value) {
                            return EventTiming.AfterProject;
                        }
                    }
                }
            }
            
            return EventTiming.InProject;
        }

        /// <summary>
        /// Extract a unsigned int from the event data.
        /// </summary>
        /// <param name="index">Index in event data.</param>
        public uint GetEventUIntAt(ushort index)
        {
            return GetBlockUIntAt((ushort)(this.eventOffset + index));
        }

        /// <summary>
        /// Extract an unsigned short from an event in file.
        /// </summary>
        /// <param name="index">Index in event data.</param>
        /// <returns>The value of the byte at offset.</returns>
        public ushort GetEventUShortAt(ushort index)
        {
            return GetBlockUShortAt((ushort)(this.eventOffset + index));
        }

        /// <summary>
        /// Gets/sets the page being scanned.
        /// </summary>
        /// <remarks>
        /// Use this property to set the page to enumerate.
        /// </remarks>
        public EventFile CurrentPage
        {
            get
            {
                return this.currentPage;
            }

            set
            {
                if (timeAsHundredths == 0)
                {
                    this.timeAsHundredths = TimeConverter.ToHundredths(value.InitialTime);
                }

                this.previousPage = this.currentPage;
                this.currentPage = value;
                this.rawBlock = this.currentPage.DataBlock;
                this.pageSize = this.currentPage.DataSize;
                this.eventOffset = 0;
                this.nextEventOffset = 0;
                this.endOfPageEventReturned = false;
            }
        }

        /// <summary>
        /// Gets an instance of an <see cref="CurrentEventInfo"/> representing the state before the first valid event.
        /// </summary>
        public static CurrentEventInfo Empty
        {
            get {
                return new EmptyEventInfo();
            }
        }

        /// <summary>
        /// Gets event data offset in event file page.
        /// </summary>
        public UInt16 EventDataOffset
        {
            get { return this.eventOffset; }
        }

        /// <summary>
        /// Gets size of event.
        /// </summary>
        public UInt16 EventSize
        {
            get { return (UInt16) (this.nextEventOffset - this.eventOffset); }
        }

        /// <summary>
        /// Gets event overall start offset.
        /// </summary>
        public UInt16 EventStartOffset
        {
            get { return  this.eventStartOffset; }
        }

        /// <summary>
        /// Gets the helper for the current event.
        /// </summary>
        public BaseHelper Helper
        {
            get { return this.currentHelper; }
        }

        /// <summary>
        /// Gets a value indicating whether the current page is a header page.
        /// </summary>
        /// <remarks>
        /// This is <c>false</c> for this class but may be overriden.
        /// </remarks>
        public virtual bool IsHeaderPage
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the current event is a header time.
        /// </summary>
        /// <remarks>
        /// This is <c>false</c> for this class but may be overriden.
        /// </remarks>
        public virtual bool IsHeaderTime
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the current event happened before the
        /// time-range that the project covers (the project start and end
        /// times).
        /// </summary>
        /// <remarks>
        /// This is <c>false</c> for this class but may be overriden.
        /// </remarks>
        public virtual bool IsOldEvent
        {
            get { return false; }
        }

        /// <summary>
        /// Gets data size used by current page.
        /// </summary>
        public UInt16 PageDataSize
        {
            get { return this.currentPage.DataSize; }
        }

        /// <summary>
        /// Gets/sets the project processing information related to this event
        /// information instance.
        /// </summary>
        /// <exception cref="InvalidOperationException">Attempting to set the
        /// value <i>more</i> than once.</exception>
        public ProjectProcessingInfo ProcessingInfo
        {
            get
            {
                return this.processingInfo;
            }

            set
            {
                if (this.processingInfo != null || this.processingOptions != null) {
                    throw new InvalidOperationException();
                }
                this.processingInfo = value;
                if (value != null) {
                    this.processingOptions = value.ProcessingOptions;
                }
            }
        }

        /// <summary>
        /// The processing options taken from the processing information. Used for efficiency.
        /// </summary>
        public ProjectProcessingOptions ProcessingOptions
        {
            get { return this.processingOptions;  }
        }

        /// <summary>
        /// Gets the raw data in the current event.
        /// </summary>
        public byte[] RawData
        {
            get { return this.rawBlock; }
        }

        /// <summary>
        /// Gets the hex textual representation of the current event. May split
        /// the textual format in two if the event is split between two data
        /// blocks.
        /// </summary>
        public virtual string RawDataAsHexString
        {
            get
            {
                string digits = "0123456789ABCDEF";
                StringBuilder result = new StringBuilder();

                for (int i = this.eventStartOffset; i != this.nextEventOffset; i++)
                {
                    if (i == this.eventHexSplitOffset) {
                        result.Append(" / ");
                    }
                    else if (result.Length != 0) {
                        result.Append(" ");
                    }
                    byte b = this.rawBlock[i];
                    result.Append(digits[b / 16]);
                    result.Append(digits[b % 16]);
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// Gets the object used to process the device configuration event and
        /// generate a new setup.
        /// </summary>
        /// <remarks>
        /// This will be null if the current event is not a configuration event.
        /// </remarks>
        public virtual MaidConfigBlockSetupGenerator SetupGenerator
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the time of an event as hundredths from '1980-01-01T0:00:00.00'.
        /// </summary>
        public long TimeAsHundredths
        {
            get { return timeAsHundredths; }
        }

        /// <summary>
        /// Extract a string from the event raw data.
        /// </summary>
        /// <remarks>
        /// If at block index the code starts after or before the block
        /// the full string may be divided present in two blocks.
        /// </remarks>
        /// <param name="index">Index to data.</param>
        /// <param name="count">Size of string.</param>
        protected string GetBlockAnsiStringAt(ushort index, ushort count)
        {
            var builder = new StringBuilder();
            for (int i = 0; i != count; i++)
            {
                var b = this.rawBlock[index + i];
                if (b == 0)
                {
                    break;
                }
                builder.Append((char)b);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Extract a byte from the device raw data.
        /// </summary>
        /// <param name="index">Index in event data.</param>
        protected byte GetBlockByteAt(ushort index)
        {
            return this.rawBlock[index];
        }

        /// <summary>
        /// Extract a 24-bit floating point number stored in the format used by
        /// the TelveTia.
        /// </summary>
        /// <param name="index">Index in event data.</param>
        protected float GetBlockFloat24At(ushort index)
        {
            tempFloat[1] = this.rawBlock[index + 2];
            tempFloat[2] = this.rawBlock[index + 1];
            tempFloat[3] = this.rawBlock[index];

            return BitConverter.ToSingle(tempFloat, 0);
        }

        /// <summary>
        /// Extract a unsigned int from the device data.
        /// </summary>
        /// <param name="index">Index in event data.</param>
        protected uint GetBlockUIntAt(ushort index)
        {
            return (
                this.rawBlock[index] * 16777216U +
                this.rawBlock[index + 1] * 65536U +
                this.rawBlock[index + 2] * 256U +
                this.rawBlock[index + 3]);
        }

        /// <summary>
        /// Extract an unsigned short from the device data.
        /// </summary>
        /// <param name="index">Index in event data.</param>
        protected ushort GetBlockUShortAt(ushort index)
        {
            return (UInt16) (
                this.rawBlock[index] * 256 +
                this.rawBlock[index + 1]);
        }

        /// <summary>
        /// While processing the page confirms the occurrence an end of page event.
        /// </summary>
        protected void MakeEndOfPageEvent()
        {
            this.currentHelper = new EndOfPageHelper();
            this.currentHelper.CurrentEventInfo = this;
            this.endOfPageEventReturned = true;
            ResetCurrentInfo();
        }

        /// <summary>
        /// While processing the page confirms the occurrence or the end of the
        /// <see cref="previousPage"/> event.
        /// </summary>
        protected void MakeEndOfPreviousPageEvent()
        {
            this.nextEventOffset = this.currentPage.BackOnTrackOffset;
            this.currentHelper = new EndOfPreviousPageHelper(this.nextEventOffset);
            this.currentHelper.CurrentEventInfo = this;
            ResetCurrentInfo();
        }

        /// <summary>
        /// Confirms the invalid page event while parsing the image file.
        /// </summary>
        /// <param name="size">The size of invalid data.</param>
        protected void MakeInvalidEvent(UInt16 size)
        {
            this.nextEventOffset += size;
            this.currentHelper = new InvalidDataHelper(size);
            this.currentHelper.CurrentEventInfo = this;
            ResetCurrentInfo();
            ResetAccumulatedInfo();
        }

        /// <summary>
        /// Confirms the invalid month change event while parsing the image file.
        /// </summary>
        /// <param name="lastTime">
        /// The project time of the preceeding event prior to invalid data.
        /// </param>
        /// <param name="endOfPreviousMonthFound">
        /// True if a valid end-of-month event was found before an invalid month
        /// change event.
        /// </param>
        /// <param name="isFileSplit">True if previous event was
        /// incomplete due to a file split.</param>
        protected void MakeInvalidMonthChangeEvent(long lastTime, bool endOfPreviousMonthFound, bool isFileSplit)
        {
            MaidInvalidMonthChangeHelper helper =
                new MaidInvalidMonthChangeHelper(lastTime, endOfPreviousMonthFound, isFileSplit);
            currentHelper = helper;
            helper.CurrentEventInfo = this;
        }

        /// <summary>
        /// Confirms the invalid missing page event while parsing the image file.
        /// </summary>
        /// <param name="firstPage">The first invalid page number.</param>
        /// <param name="firstPageOffset">The offset in the file that the handed
        /// back on track event started.</param>
        protected void MakeMissingPageEvent(uint firstPage, UInt16 firstPageOffset)
        {
            this.currentHelper = new MissingPageHelper(
                firstPage, firstPageOffset, this.currentPage.PageSerial, this.currentPage.BackOnTrackOffset);
            this.currentHelper.CurrentEventInfo = this;
            this.previousPage = null;
            ResetCurrentInfo();
            ResetAccumulatedInfo();
        }

        /// <summary>
        /// Confirms a partial event while parsing the image.
        /// </summary>
        /// <remarks>
        /// Used near the end of the events file, where no next page exists, or
        /// in contiguous data splits such as end of file logging and presently
        /// also for the cannot-split events.
        /// </remarks>
        /// <param name="minimumExpectedSize">Minimum expected size that the
        /// event will have.</param>
        protected void MakePartialEvent(UInt16 minimumExpectedSize)
        {
            UInt16 splitSize = (UInt16)(this.pageSize - this.nextEventOffset);

            this.nextEventOffset = this.pageSize;
            this.currentHelper = new PartialEventHelper(splitSize, minimumExpectedSize);
            this.currentHelper.CurrentEventInfo = this;
            ResetAccumulatedInfo();
        }

        /// <summary>
        /// Reset processor info that was accumulated during the current parsing operation.
        /// </summary>
        protected virtual void ResetAccumulatedInfo()
        {
            lastTimeChangeBefore = null;
        }

        /// <summary>
        /// Resets last known information about an event.
        /// </summary>
        protected virtual void ResetCurrentInfo()
        {
        }

        /// <summary>
        /// Advance to next event.
        /// </summary>
        /// <returns>
        /// True if a new event was recognized.
        /// </returns>
        public abstract bool MoveNext();
    }
}
