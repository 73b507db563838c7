using System;
using System.Collections.Generic;
using System.Linq;
using BriraRa.Project.General;

namespace BriraRa.Project.EventsData
{
	/// <summary>
	/// Represents an events database that looks like it has been opened, but it doesn't actually do anything.
	/// </summary>
	public class EventsDatabaseNull : EventsDatabase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EventsDatabaseNull"/> class.
		/// </summary>
		/// <param name="fileName_">Name of the file.</param>
		/// <param name="deviceSerial_">The device serial.</param>
		public EventsDatabaseNull(string fileName_, uint deviceSerial_)
		{
			fileName = fileName_;
			deviceSerial = deviceSerial_;
		}

		/// <summary>
		/// Add a page of events data to the appropriate database.
		/// </summary>
		/// <param name="datalogger">Datalogger serial number.</param>
		/// <param name="pageSerial">Serial number of the page.</param>
		/// <param name="pageStartTime">Timestamp of the beginning of the page.</param>
		/// <param name="memoryPage">Memory page number.</param>
		/// <param name="backOnTrackOffset">Offset of back-on-track data, if any. 0 if none.</param>
		/// <param name="actualDataSize">Optional number of bytes that represent "true" data in the block. For mermaid must be full size, but for seawolf can be used to differentiate between pages.</param>
		/// <param name="data">Data to add.</param>
		/// <returns>
		/// Always throws.
		/// </returns>
		/// <exception cref="System.InvalidOperationException">
		/// Cannot add data to a null events database.
		/// </exception>
		public override ushort AddEventsData(uint datalogger, uint pageSerial, System.DateTime pageStartTime, ushort memoryPage, ushort backOnTrackOffset, byte[] data, ushort actualDataSize)
		{
			throw new InvalidOperationException();
		}

		/// <summary>
		/// Computes the number of bytes of data present in the database for a single device.
		/// </summary>
		/// <param name="serialNumber">The serial number of the device to count the events for.</param>
		/// <returns>
		/// Always returns 0.
		/// </returns>
		public override ulong ComputeDataSize(uint serialNumber)
		{
			return 0;
		}

		/// <summary>
		/// Finds the full pages from specific start page.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="startPage">The start page.</param>
		/// <returns>
		/// Always returns an empty list.
		/// </returns>
		public override IEnumerable<uint> FindFullPagesFrom(uint serialNumber, uint startPage)
		{
			yield break;
		}

		/// <summary>
		/// Gets the name of the file holding the events data.
		/// </summary>
		/// <param name="serialNumber">The device we need the events of, leave as null to get all the devices.</param>
		/// <returns>
		/// The path to the file storing the events data.
		/// </returns>
		public override string GetDeviceEventsLocation(uint? serialNumber)
		{
			if (!serialNumber.HasValue || serialNumber.Value == deviceSerial)
			{
				return fileName;
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the list of all the data loggers
		/// </summary>
		/// <returns>
		/// List of serial numbers of the device kept in the database
		/// </returns>
		public override IEnumerable<uint> GetDeviceList()
		{
			if (deviceSerial != 0)
			{
				yield return deviceSerial;
			}
		}

		/// <summary>
		/// Gets the pages requested.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="firstPage">The first page.</param>
		/// <param name="lastPage">The last page.</param>
		/// <returns>
		/// Always returns an empty list.
		/// </returns>
		public override IEnumerable<EventsDataPage> GetEventsDataPage(uint serialNumber, uint firstPage, uint lastPage)
		{
			yield break;
		}

		/// <summary>
		/// Gets the events locations.
		/// </summary>
		/// <returns>
		/// Empty collection
		/// </returns>
		public override IEnumerable<string> GetEventsLocations()
		{
			return Enumerable.Empty<string>();
		}

		/// <summary>
		/// Gets the number of pages of the device if known.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="pageCount">Always 0.</param>
		public override void GetPageCount(uint serialNumber, out uint pageCount)
		{
			pageCount = 0;
		}

		/// <summary>
		/// Gets the range of pages loaded for a device id specific carefully chosen for the "Whole" radio button.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="maidDataSelection">The Maid data selection that defines the data of interest.</param>
		/// <param name="firstPageSerial">First page serial number (optional, leave null to ignore)</param>
		/// <param name="lastPageSerial">Last page serial number (mandatory)</param>
		public override void GetPageSerialRange(uint serialNumber, Selection.IValraVexDataSelection maidDataSelection, out uint? firstPageSerial, out uint? lastPageSerial)
		{
			firstPageSerial = lastPageSerial = null;
		}

		/// <summary>
		/// Removes the final sub-full events data page containing less than the given amount of bytes, if there is one.
		/// This method can only truncate the final page, if the page does not exist or is not the final page it will not truncate it.
		/// This method does not delete the page object if truncation results in a page of zero length.
		/// </summary>
		/// <param name="deviceId">The serial number of the datalogger to truncate the page of.</param>
		/// <param name="page">The serial number of the events page to be truncated.</param>
		/// <param name="newPageSize">The size of the new page after it is truncated, counting from zero.</param>
		public override void TruncateEventsDataPage(uint deviceId, uint page, ushort newPageSize)
		{
		}

		/// <summary>
		/// Gets the type of the data inspection database, use in conjunction with the .NET reflection mechanism.
		/// </summary>
		/// <value>
		/// The fixed value <see cref="FileType.None"/>.
		/// </value>
		public override FileType FileType
		{
			get { return FileType.None; }
		}

		/// <summary>
		/// Begins a new access to the data indexed by this object.
		/// Call <see cref="DoEndScope"/> to dispose it.
		/// Begins and ends must match (i.e., they work as a stack).
		/// </summary>
		/// <param name="open">If set to <c>true</c> the scope is opened, otherwise it is closed.</param>
		/// <returns>
		/// True if the connection was already opened
		/// </returns>
		protected override bool DoBeginScope(bool open)
		{
			return false;
		}

		/// <summary>
		/// Deletes the device events.
		/// </summary>
		/// <param name="firstDeviceId">The first data logger id, leave as null to defer to earliest transmission details.</param>
		/// <param name="lastDeviceId">The last data logger id, leave as null to defer to final transmission details.</param>
		/// <param name="firstPageSerial">The first page serial number to remove.</param>
		/// <param name="lastPageSerial">The last page serial number to remove, leave null to remove all the pages after <paramref name="firstPageSerial" />.</param>
		protected override void DoDeleteDeviceEvents(uint firstDeviceId, uint lastDeviceId, uint firstPageSerial, uint lastPageSerial)
		{
		}

		/// <summary>
		/// Ends the database scope.
		/// </summary>
		protected override void DoEndScope()
		{
		}

		/// <summary>
		/// The name of the file we could open.
		/// </summary>
		private string fileName;

		/// <summary>
		/// The serial number we are handling.
		/// </summary>
		private uint deviceSerial;
	}
}
