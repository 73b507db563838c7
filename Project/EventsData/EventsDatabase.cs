/*
 * Abstract base for storing event data pages downloaded from dataloggers. All public AddEventsData
 * overloads reduce their arguments to one abstract AddEventsData call, and both delete methods
 * turn their optional arguments into inclusive device and page ranges for a single
 * DoDeleteDeviceEvents. FindFirstPageToDownloadFrom builds on the derived FindFullPagesFrom: it
 * walks the returned serials to find where the unbroken run of full pages ends. Scope handling and
 * disposal are thin public wrappers over protected hooks that derived classes implement. This
 * class holds no state of its own.
 */
namespace BriraRa.Project.EventsData
{
    #region Using Directives

    using BriraRa.Project.Selection;
    using System;
    using System.Collections.Generic;
    using General;

    #endregion

    /// <summary>Abstract events data base.</summary>
    public abstract class EventsDatabase : IScope, IDisposable
    {
        #region Public methods

        /// <summary>Add new events data in the database.</summary>
        /// <param name="sqlPage">Series Command containing the data of the datalogger</param>
        /// <returns>Number of row added</returns>
        public ushort AddEventsData(DbReaderDataPage sqlPage)
        {
            // Passes the array returned by GetDataCopy and no size, so the six-argument overload
            // below takes that array's full length as the actual data size.
            return this.AddEventsData(sqlPage.Datalogger, sqlPage.PageSerial, sqlPage.InitialTime, sqlPage.MemoryPage, sqlPage.BackOnTrackOffset, sqlPage.GetDataCopy());
        }

        /// <summary>Add new events data in the database.</summary>
        /// <param name="dataPage">A series of event data</param>
        /// <returns>Number of row added</returns>
        public ushort AddEventsData(EventsDataPage dataPage)
        {
            // Unlike the overload above, DataSize is passed separately from DataBlock. The stored
            // size can therefore be smaller than the buffer, for example a 256-byte block that
            // holds 180 bytes of events.
            return this.AddEventsData(dataPage.Datalogger, dataPage.PageSerial, dataPage.InitialTime, dataPage.MemoryPage, dataPage.BackOnTrackOffset, dataPage.DataBlock, dataPage.DataSize);
        }

        /// <summary>Add new events data in the database.</summary>
        /// <remarks>This add data without original data size.</remarks>
        /// <param name="datalogger">Datalogger serial number.</param>
        /// <param name="pageSerial">Page serial number.</param>
        /// <param name="pageStartTime">The initial time when the first event of the page occurs.</param>
        /// <param name="memoryPage">The memory page where the data is saved in the datalogger internal flash memory.</param>
        /// <param name="backOnTrackOffset">A back-on-track time offset.</param>
        /// <param name="data">Events data buffer.</param>
        /// <returns>Number of row added</returns>
        public ushort AddEventsData(uint datalogger, uint pageSerial, DateTime pageStartTime, ushort memoryPage, ushort backOnTrackOffset, byte[] data)
        {
            // The buffer length becomes the actual size, so it matches the ushort parameter
            // exactly only for buffers of at most 65535 bytes. A null data array makes the Length
            // access throw NullReferenceException before the abstract method runs.
            return this.AddEventsData(datalogger, pageSerial, pageStartTime, memoryPage, backOnTrackOffset, data, (ushort)data.Length);
        }

        /// <summary>Add new events data in the database.</summary>
        /// <param name="datalogger">Datalogger serial number.</param>
        /// <param name="pageSerial">Page serial number.</param>
        /// <param name="pageStartTime">The initial time when the first event of the page occurs.</param>
        /// <param name="memoryPage">The memory page where the data is saved in the datalogger internal flash memory.</param>
        /// <param name="backOnTrackOffset">A back-on-track time offset.</param>
        /// <param name="data">Events data buffer.</param>
        /// <param name="actualDataSize">Real data size.</param>
        /// <returns>Number of row added</returns>
        public abstract ushort AddEventsData(uint datalogger, uint pageSerial, DateTime pageStartTime, ushort memoryPage, ushort backOnTrackOffset, byte[] data, ushort actualDataSize);

        /// <summary>Compute the total data size, in bytes for all events.</summary>
        /// <param name="serialNumber">The serial number of the datalogger to search for the total data size for.</param>
        /// <returns>
        /// <para>The total number of data bytes for that device.</para>
        /// <para>This is the sum of all events data matching the provided device id.</para>
        /// </returns>
        public abstract ulong ComputeDataSize(uint serialNumber);

        /// <summary>Removes the events of all devices.</summary>
        public void DeleteAllDeviceEventsData()
        {
            // The ranges 0 to uint.MaxValue cover every possible device id and page serial, so
            // every stored page is removed through the same path as deletion for a single device.
            this.DoDeleteDeviceEvents(0, uint.MaxValue, 0, uint.MaxValue);
        }

        /// <summary>Removes the events from the specified device and series of pages.</summary>
        /// <param name="deviceId">Working condition</param>
        /// <param name="firstPage">Page in series</param>
        /// <param name="lastPage">Page in series</param>
        public void DeleteDeviceEventsData(uint deviceId, uint? firstPage = null, uint? lastPage = null)
        {
            // Using the same id for both ends of the device range limits deletion to one device.
            // An omitted firstPage or lastPage widens to 0 or uint.MaxValue, so
            // DeleteDeviceEventsData(7) removes all pages of device 7, and
            // DeleteDeviceEventsData(7, 10) removes its pages from 10 onward.
            this.DoDeleteDeviceEvents(deviceId, deviceId, firstPage ?? 0, lastPage ?? uint.MaxValue);
        }

        /// <summary>Search for all events from the specified device.</summary>
        /// <param name="serialNumber">The serial number of the device to search for event from..</param>
        /// <param name="firstPage">The first page serial of the range.</param>
        /// <param name="lastPage">The last page serial of the range.</param>
        /// <returns>
        /// <para>The list of desired event for the desired range of pages,</para>
        /// <para>The list may be empty.</para>
        /// </returns>
        public abstract IEnumerable<EventsDataPage> GetEventsDataPage(uint serialNumber, uint firstPage, uint lastPage);

        /// <summary>
        /// <para>Gets the exact page serial in the events database that are associated with the device with the specified serial number.</para>
        /// </summary>
        /// <param name="serialNumber">Serial number of the datalogger.</param>
        /// <param name="startPage">The page serial to start searching from.</param>
        /// <returns>The serials of the full pages found.</returns>
        public abstract IEnumerable<uint> FindFullPagesFrom(uint serialNumber, uint startPage);

        /// <summary>Finds the first page to download, following the sequence of full pages read from the first available page.</summary>
        /// <param name="datalogger">Serial number of the datalogger</param>
        /// <param name="firstAvailablePage">The first page available for download</param>
        /// <returns>Returns the page of the sequence</returns>
        public virtual uint FindFirstPageToDownloadFrom(uint datalogger, uint firstAvailablePage)
        {
            // The walk below expects these serials in ascending order. The first serial above the
            // expected one ends the scan, so a sequence out of order yields an earlier page.
            var fullPageIds = this.FindFullPagesFrom(datalogger, firstAvailablePage);

            // nextPage is the serial that the unbroken run expects next. If no full pages are
            // found, it stays at firstAvailablePage, and the download starts there.
            var nextPage = firstAvailablePage;

            foreach (var current in fullPageIds)
            {
                // A gap means the expected page is not stored as full and must be downloaded. For
                // example, with firstAvailablePage 5 and full pages 5, 6 and 8, nextPage goes to 6
                // and then 7; then 8 > 7 stops the scan and 7 is returned.
                if (current > nextPage)
                {
                    // Incomplete sequence.
                    break;
                }

                // Serials below nextPage, such as a repeated serial or one under
                // firstAvailablePage, match neither test. They are skipped without ending the run.
                if (current == nextPage)
                {
                    // Corresponds to the next expected page;
                    nextPage++;
                }
            }

            // The result is one past the last page of the unbroken run of full pages, which is the
            // first page not yet fully held.
            return nextPage;
        }

        /// <summary>Search for the events data location of the specified id.</summary>
        /// <param name="serialNumber">
        ///     <para>A nullable id corresponding to the configuration of a device.</para>
        ///     <para>If is <see langword="null"/>, the main events location is retrieved.</para>
        /// </param>
        /// <returns>
        /// <para>The events location of the device settings with the specified id, or <see langword="null"/> if that specified id does not exists.</para>
        /// </returns>
        public abstract string GetDeviceEventsLocation(uint? serialNumber);

        /// <summary>Get a list of all serial number for all devices in the events database.</summary>
        /// <returns>
        /// <para>A list of unique serial number where each serial number represents a device.</para>
        /// </returns>
        public abstract IEnumerable<uint> GetDeviceList();

        /// <summary>Get a list with all the events locations registred in the database.</summary>
        /// <returns>
        ///     <para>List of events locations. <see langword="null"/> if not found.</para>
        /// </returns>
        public abstract IEnumerable<string> GetEventsLocations();

        /// <summary>Find the exact pages count in events database that are associated with the device with the specified serial number.</summary>
        /// <param name="serialNumber">Serial number of the datalogger.</param>
        /// <param name="pageCount">The exact count of the pages.</param>
        public abstract void GetPageCount(uint serialNumber, out uint pageCount);

        /// <summary>Find the page serial range of the currently used filter for the device with the specified serial number.</summary>
        /// <param name="serialNumber">Serial number of the datalogger.</param>
        /// <param name="maidDataSelection">The interface holding the selection</param>
        /// <param name="firstPageSerial">The first page serial in the range.</param>
        /// <param name="lastPageSerial">The last page serial in the range.</param>
        public abstract void GetPageSerialRange(uint serialNumber, IValraVexDataSelection maidDataSelection, out uint? firstPageSerial, out uint? lastPageSerial);

        /// <summary>Truncate events data.</summary>
        /// <param name="deviceId">The device ID.</param>
        /// <param name="page">The pageSerial</param>
        /// <param name="newPageSize">New data size.</param>
        public abstract void TruncateEventsDataPage(uint deviceId, uint page, ushort newPageSize);

        #endregion

        #region Public properties

        /// <summary>Gets the E.D.B. Main location.</summary>
        public string MainEventsLocation
        {
            get
            {
                // A null serial number asks the derived class for the main location rather than a
                // device's location.
                return this.GetDeviceEventsLocation(null);
            }
        }

        #endregion

        #region IDisposable/IScope and static members

        #region IDisposable

        /// <summary>Dispose the main database object.</summary>
        public void Dispose()
        {
            // Passing true lets an override of Dispose(bool) release managed resources as well.
            // The base implementation does nothing.
            this.Dispose(true);

            // Tells the garbage collector that this object needs no finalization once it has been
            // disposed.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IScope

        /// <summary>Opens a connection to the database, or close it.</summary>
        /// <param name="open"><see langword="true"/> to start or stop a scope for this event data base.</param>
        /// <returns>
        ///     <para><see langword="true"/> if success.</para>
        /// </returns>
        public bool BeginScope(bool open = true)
        {
            // Forwards the flag unchanged. What true and false open or close is decided by the
            // derived DoBeginScope, whose result is returned as the success value.
            return this.DoBeginScope(open);
        }

        /// <summary>Closes the open connection to the database.</summary>
        public void EndScope()
        {
            // Closing is left to the derived class. Nothing in this class tracks whether a scope
            // is open, so callers must pair BeginScope with EndScope themselves.
            this.DoEndScope();
        }

        #endregion

        /// <summary>Releases unmanaged resources and performs other cleanup operations before the <see cref="EventsDatabase" /> is reclaimed by garbage collection.</summary>
        /// <param name="disposing">
        /// <para><see langword="true"/> to release managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.</para>
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Do nothing...
        }

        #endregion

        #region Protected abstract properties and methods

        /// <summary>Gets a value indicating the type of the database, as set by the individual derived classes.</summary>
        public abstract FileType FileType { get; }

        /// <summary>Attempts to open a connection to the database.</summary>
        /// <param name="open">
        ///     <para><see langword="true"/> to open the data base for writting, <see langword="false"/> to close it.</para>
        /// </param>
        /// <returns><see langword="true"/> if the connection is opened, <see langword="false"/> if an error occurs.</returns>
        protected abstract bool DoBeginScope(bool open);

        /// <summary>Removes the events from the specified device and series of pages.</summary>
        /// <param name="firstDeviceId">The id of the from range device to delete event from or '0' to start from the beggining of the range.</param>
        /// <param name="lastDeviceId">The id of the to range device to delete event from or <see cref="uint.MaxValue"/> to finish in the end of the range.</param>
        /// <param name="firstPageSerial">The first page in series or '0' to delete from the start of events.</param>
        /// <param name="lastPageSerial">The last page in series or <see cref="uint.MaxValue"/> to delete up to the end of events.</param>
        protected abstract void DoDeleteDeviceEvents(uint firstDeviceId, uint lastDeviceId, uint firstPageSerial, uint lastPageSerial);

        /// <summary>Closes the database connection.</summary>
        protected abstract void DoEndScope();

        #endregion
    }
}
