using System;
using System.Linq;

namespace BriraRa.Project.EventsData
{
    /// <summary>
    /// Represents a page of the events data table.
    /// One datalogger occupies several pages, and some pages might exist in more than one version.
    /// </summary>
    public class EventsDataPage
    {
        /// <summary>
        /// The number of bytes in a full page.
        /// </summary>
        public const ushort FullPageSize = 512;
        /// <summary>
        /// The maximum number of bytes in an allocated page.
        /// </summary>
        public const ushort AllocPageSize = 528;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventsDataPage" /> class using a page of the events database via data reader.
        /// </summary>
        /// <param name="mainPage">The main page to build the events data page from.</param>
        public EventsDataPage(DbReaderDataPage mainPage)
        {
            backOnTrackOffset = mainPage.BackOnTrackOffset;
            datalogger = mainPage.Datalogger;
            dataSize = mainPage.DataSize;
            memoryPage = mainPage.MemoryPage;
            pageSerial = mainPage.PageSerial;
            initialTime = mainPage.InitialTime;
            if (dataSize == FullPageSize)
            {
                data = new byte[AllocPageSize];
                mainPage.GetData(data, 0, dataSize);
            }
            else
            {
                data = mainPage.GetDataCopy();
            }
            EventsDataType = EventsDataType.Mermaid;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventsDataPage"/> class.
        /// </summary>
        public EventsDataPage(uint datalogger_, uint pageSerial_, ushort page_, ushort backOnTrackOffset_, DateTime initialTime_, byte[] data_, ushort? dataSize_, EventsDataType eventsDataType, int fileId = 0)
        {
            this.fileId = fileId;
            backOnTrackOffset = backOnTrackOffset_;
            datalogger = datalogger_;
            this.dataSize = dataSize_ ?? (ushort)data_.Length;
            memoryPage = page_;
            pageSerial = pageSerial_;
            initialTime = initialTime_;
            data = data_;
            this.EventsDataType = eventsDataType;
        }

        /// <summary>
        /// Completes the page using next page: the second page contains the back-on-track data.
        /// </summary>
        /// <param name="nextPage">The next page.</param>
        public void CompleteWithNextPage(EventsDataPage nextPage)
        {
            if (EventsDataType == nextPage.EventsDataType && Revision <= maxMergeRevision)
            {
                Array.Copy(nextPage.DataBlock, 0, data, FullPageSize, nextPage.BackOnTrackOffset);
                dataSize += nextPage.BackOnTrackOffset;
            }
        }

        /// <summary>
        /// Gets the number of bytes where actual data is found. This is the end of the back-on-track data, if any, or the end of the actual data if there is no back-on-track data.
        /// </summary>
        /// <value>
        /// The zero-based offset of the bytes of actual data.
        /// </value>
        public ushort BackOnTrackOffset
        {
            get { return backOnTrackOffset; }
        }

        /// <summary>
        /// Gets the number of bytes the organizer must read from the next page to complete this data.
        /// </summary>
        /// <value>
        /// The bytes from next page.
        /// </value>
        public ushort BytesFromNextPage
        {
            get { return (ushort)(dataSize <= FullPageSize ? 0 : dataSize - FullPageSize); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is the last of a uncertain number of pages. This is the case when the data size is a full page, but the buffer is allocated with a length greater than a full page.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance could be a partial page; otherwise, <c>false</c>.
        /// </value>
        public bool CouldBePartial
        {
            get { return dataSize == FullPageSize && dataSize < data.Length; }
        }

        /// <summary>
        /// Gets the block of data retrieved from this page.
        /// </summary>
        /// <value>
        /// The data block.
        /// </value>
        public byte[] DataBlock
        {
            get { return data; }
        }

        /// <summary>
        /// Gets the serial number of the datalogger this page belongs to.
        /// </summary>
        /// <value>
        /// The datalogger.
        /// </value>
        public uint Datalogger
        {
            get { return datalogger; }
        }

        /// <summary>
        /// Gets the number of bytes in this page. A value less than <see cref="FullPageSize" /> indicates this is the last page of this events type.
        /// </summary>
        /// <value>The size of the data.</value>
        public ushort DataSize
        {
            get { return dataSize; }
        }

        /// <summary>
        /// Gets the type of the events data.
        /// </summary>
        /// <value>
        /// The type of the events data.
        /// </value>
        public EventsDataType EventsDataType { get; private set; }

        /// <summary>
        /// Gets the database ID of the record. Only meaningful inside the same instance of the Maid software.
        /// </summary>
        /// <value>
        /// The database identifier.
        /// </value>
        public int FileId { get { return fileId; } }

        /// <summary>
        /// Gets the initial time of this data block. This is the timestamp at the position of the first element in the block.
        /// </summary>
        /// <value>
        /// The initial time.
        /// </value>
        public DateTime InitialTime
        {
            get { return initialTime; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a full page.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is full; otherwise, <c>false</c>.
        /// </value>
        public bool IsFull
        {
            get { return dataSize >= FullPageSize; }
        }

        /// <summary>
        /// Gets the memory page of the datalogger this page describes. This value does not exist for mermaids.
        /// </summary>
        /// <value>
        /// The memory page.
        /// </value>
        public ushort MemoryPage
        {
            get { return memoryPage; }
        }

        /// <summary>
        /// Gets the page serial of the datalogger this page describes.
        /// </summary>
        /// <value>
        /// The page serial.
        /// </value>
        public uint PageSerial
        {
            get { return pageSerial; }
        }

        /// <summary>
        /// Gets the revision number of the page. A page with a higher revision number is a reread of a page with a lower revision number which had some bad bits in it, so should be used instead.
        /// </summary>
        /// <value>
        /// The revision.
        /// </value>
        public ushort Revision
        {
            get
            {
                return (ushort)(data[backOnTrackOffset + revisionOffset] & revisionMask);
            }
        }

        /// <summary>
        /// The database ID of the record.
        /// </summary>
        private readonly int fileId;

        /// <summary>
        /// The negative offset of the back-on-track data.
        /// </summary>
        private readonly ushort backOnTrackOffset;

        /// <summary>
        /// The data associated with this page. It might contain more than a single page (where a mermaid is used after a permanent press).
        /// </summary>
        private readonly byte[] data;

        /// <summary>
        /// The serial of the datalogger this data belongs to.
        /// </summary>
        private readonly uint datalogger;

        /// <summary>
        /// The computed initial time of this page.
        /// </summary>
        private readonly DateTime initialTime;

        /// <summary>
        /// The memory page where this data is stored, only valid for datalogger, not for mermaid. 0xFF/FF for mermaid.
        /// </summary>
        private readonly ushort memoryPage;

        /// <summary>
        /// The serial number of this page.
        /// </summary>
        private readonly uint pageSerial;

        /// <summary>
        /// The actual size of data in this page.
        /// </summary>
        private ushort dataSize;

        /// <summary>
        /// The maximum accepted revision level to merge.
        /// </summary>
        private const ushort maxMergeRevision = 2;
        /// <summary>
        /// The revision mask.
        /// </summary>
        private const byte revisionMask = 0x0F;
        /// <summary>
        /// The offset within the page of the revision number.
        /// </summary>
        private const int revisionOffset = 4;
    }
}
