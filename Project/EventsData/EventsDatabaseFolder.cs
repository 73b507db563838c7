using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using BriraRa.Project.General;

namespace BriraRa.Project.EventsData
{
	/// <summary>
	/// Represents a folder containing events databases for multiple devices
	/// </summary>
	public class EventsDatabaseFolder : EventsDatabase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EventsDatabaseFolder"/> class.
		/// </summary>
		/// <param name="folderName">Name of the folder to access.</param>
		/// <param name="fileType">Type of the database.</param>
		/// <param name="extension">Extension of the files in the folder.</param>
		/// <param name="serverName">Name of the SQL server.</param>
		/// <param name="userInstance">Setting of the "User Instance" property of the connecion. See MSDN for more info.</param>
		/// <param name="creator">Delegate to call to create new databases if necessary.</param>
		public EventsDatabaseFolder(string folderName_, FileType fileType_, string extension_, string serverName_, bool? userInstance_, CreateEventsDatabaseForDeviceDelegate creator_)
		{
			folderName = folderName_;
			fileType = fileType_;
			extension = extension_;
			serverName = serverName_;
			creator = creator_;
			userInstance = userInstance_;
			lockObject = new object();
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
		/// File ID of the changed or added record.
		/// </returns>
		/// <exception cref="System.ArgumentException">pageSerial is already defined in this datalogger</exception>
		public override ushort AddEventsData(uint datalogger, uint pageSerial, System.DateTime pageStartTime, ushort memoryPage, ushort backOnTrackOffset, byte[] data, ushort actualDataSize)
		{
			EventsDatabase database = GetEventsDatabase(datalogger, true);
			return database.AddEventsData(datalogger, pageSerial, pageStartTime, memoryPage, backOnTrackOffset, data, actualDataSize);
		}

		/// <summary>
		/// Computes the number of bytes of data present in the database for a single device.
		/// </summary>
		/// <param name="serialNumber">The serial number of the device to count the events for.</param>
		/// <returns>Number of bytes of data</returns>
		public override ulong ComputeDataSize(uint serialNumber)
		{
			return GetEventsDatabase(serialNumber, false).ComputeDataSize(serialNumber);
		}

		/// <summary>
		/// Finds the full pages from specific start page.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="startPage">The start page.</param>
		/// <returns>List of full pages, starting with highest number since startPage</returns>
		public override IEnumerable<uint> FindFullPagesFrom(uint serialNumber, uint startPage)
		{
			return GetEventsDatabase(serialNumber, false).FindFullPagesFrom(serialNumber, startPage);
		}

		/// <summary>
		/// Gets the name of the file holding the events data.
		/// </summary>
		/// <param name="serialNumber">The device we need the events of, leave as null to get all the devices.</param>
		/// <returns>The path to the file storing the events data.</returns>
		public override string GetDeviceEventsLocation(uint? serialNumber)
		{
			string mask = serialNumber.HasValue ? serialNumber.ToString() : "*";
			return Path.ChangeExtension(Path.Combine(folderName, mask), extension);
		}

		/// <summary>
		/// Gets the list of all the data loggers
		/// </summary>
		/// <returns>
		/// List of serial numbers of the device kept in the database
		/// </returns>
		public override IEnumerable<uint> GetDeviceList()
		{
			DirectoryInfo dir = new DirectoryInfo(folderName);
			if (dir.Exists)
			{
				string pattern = string.Format("*.{0}", extension);
				FileInfo[] files = dir.GetFiles(pattern);
				foreach (FileInfo file in files)
				{
					uint deviceSerial;
					uint.TryParse(Path.GetFileNameWithoutExtension(file.Name), out deviceSerial);
					if (deviceSerial != 0 && deviceSerial != uint.MaxValue)
					{
						yield return deviceSerial;
					}
				}
			}
		}

		/// <summary>
		/// Gets the pages requested.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="firstPage">The first page.</param>
		/// <param name="lastPage">The last page.</param>
		/// <returns>The events data.</returns>
		/// <exception cref="System.ArgumentException">Invalid page starting point</exception>
		public override IEnumerable<EventsDataPage> GetEventsDataPage(uint serialNumber, uint firstPage, uint lastPage)
		{
			return GetEventsDatabase(serialNumber, false).GetEventsDataPage(serialNumber, firstPage, lastPage);
		}

		/// <summary>
		/// Gets the events locations.
		/// </summary>
		/// <returns>Locations of the events data source</returns>
		public override IEnumerable<string> GetEventsLocations()
		{
			foreach (uint device in GetDeviceList())
			{
				yield return GetDeviceEventsLocation(device);
			}
		}

		/// <summary>
		/// Gets the number of pages of the device if known.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="pageCount">Output: The number of pages occupied by the device.</param>
		public override void GetPageCount(uint serialNumber, out uint pageCount)
		{
			GetEventsDatabase(serialNumber, false).GetPageCount(serialNumber, out pageCount);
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
			GetEventsDatabase(serialNumber, false).GetPageSerialRange(serialNumber, maidDataSelection, out firstPageSerial, out lastPageSerial);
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
			GetEventsDatabase(deviceId, false).TruncateEventsDataPage(deviceId, page, newPageSize);
		}

		/// <summary>
		/// Gets the type of the data inspection database, use in conjunction with the .NET reflection mechanism.
		/// </summary>
		/// <value>
		/// The type of the file.
		/// </value>
		public override FileType FileType
		{
			get { return fileType; }
		}

		/// <summary>
		/// Closes the database scope.
		/// </summary>
		/// <param name="disposing">If set to <c>true</c>, the method was called from Dispose, otherwise from the finaliser.</param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				DoClose();
			}
		}

		/// <summary>
		/// Begins a new access to the data indexed by this object.
		/// Call <see cref="DoEndScope"/> to dispose it.
		/// Begins and ends must match (i.e., they work as a stack).
		/// </summary>
		/// <param name="open">If set to <c>true</c> the scope is opened, otherwise it is closed.</param>
		/// <returns>True if the connection was already opened</returns>
		protected override bool DoBeginScope(bool open)
		{
			lock (lockObject)
			{
				openedCount++;
				return false;
			}
		}

		/// <summary>
		/// Deletes the device events.
		/// </summary>
		/// <param name="firstDeviceId">The first data logger id, leave as null to defer to earliest transmission details.</param>
		/// <param name="lastDeviceId">The last data logger id, leave as null to defer to final transmission details.</param>
		/// <param name="firstPageSerial">The first page serial number to remove.</param>
		/// <param name="lastPageSerial">The last page serial number to remove, leave null to remove all the pages after <paramref name="firstPageSerial"/>.</param>
		protected override void DoDeleteDeviceEvents(uint firstDeviceId, uint lastDeviceId, uint firstPageSerial, uint lastPageSerial)
		{
			foreach (uint device in GetDeviceList())
			{
				if (device >= firstDeviceId && device <= lastDeviceId)
				{
					EventsDatabase database = GetEventsDatabase(device, false);
					database.DeleteDeviceEventsData(device, firstPageSerial, lastPageSerial);
				}
			}
		}

		/// <summary>
		/// Ends the database scope.
		/// </summary>
		protected override void DoEndScope()
		{
			lock (lockObject)
			{
				if (--openedCount == 0)
				{
					DoClose();
				}
			}
		}

		/// <summary>
		/// Closes this instance.
		/// </summary>
		private void DoClose()
		{
			foreach (KeyValuePair<uint, DatabaseInfo> pair in eventsDatabases)
			{
				if (pair.Value.IsOpenFromHere)
				{
					pair.Value.EventsDatabase.EndScope();
					pair.Value.IsOpenFromHere = false;
				}
			}
		}

		/// <summary>
		/// Gets the events database for the specified serial.
		/// </summary>
		/// <param name="serial">The serial.</param>
		/// <param name="autoCreate">If set to <c>true</c>, it creates a database if it doesn't already exists.</param>
		/// <returns>The events database object</returns>
		private EventsDatabase GetEventsDatabase(uint serial, bool autoCreate)
		{
			lock (lockObject)
			{
				DatabaseInfo info;
				EventsDatabase result;
				if (eventsDatabases.TryGetValue(serial, out info))
				{
					result = info.EventsDatabase;
				}
				else
				{
					string file = GetDeviceEventsLocation(serial);
					if (autoCreate || File.Exists(file))
					{
						result = creator(file, fileType, serverName, userInstance, serial);
						info = new DatabaseInfo() { EventsDatabase = result };
						eventsDatabases.Add(serial, info);
					}
					else
					{
						result = new EventsDatabaseNull(file, serial);
					}
				}

				if (info != null && openedCount > 0 && !info.IsOpenFromHere)
				{
					info.EventsDatabase.BeginScope(false);
					info.IsOpenFromHere = true;
				}
				return result;
			}
		}

		/// <summary>
		/// This information describes an entry in the eventsDatabases collection.
		/// </summary>
		private class DatabaseInfo
		{
			/// <summary>
			/// Gets or sets the events database.
			/// </summary>
			/// <value>
			/// The events database.
			/// </value>
			public EventsDatabase EventsDatabase { get; set; }

			/// <summary>
			/// Gets or sets a value indicating whether this instance is open from here.
			/// </summary>
			/// <value>
			/// <c>true</c> if this instance is open from here; otherwise, <c>false</c>.
			/// </value>
			public bool IsOpenFromHere { get; set; }
		}

		/// <summary>
		/// The delegate object used to create a new events database connection.
		/// </summary>
		private CreateEventsDatabaseForDeviceDelegate creator;

		/// <summary>
		/// The type of events database we use.
		/// </summary>
		private FileType fileType;

		/// <summary>
		/// The events databases we hold.
		/// </summary>
		private Dictionary<uint, DatabaseInfo> eventsDatabases = new Dictionary<uint, DatabaseInfo>();

		/// <summary>
		/// Computed extension of the events database we access.
		/// </summary>
		private string extension;

		/// <summary>
		/// Name of the folder of the database we access.
		/// </summary>
		private string folderName;

		/// <summary>
		/// Name of the SQL server holding the database.
		/// </summary>
		private string serverName;

		/// <summary>
		/// True if we connect to the SQL server using the "User Instance" trick. See MSDN for more info.
		/// </summary>
		private bool? userInstance;

		/// <summary>
		/// The object used to lock concurrent access to the database.
		/// </summary>
		private object lockObject;

		/// <summary>
		/// Begin-End balance counter.
		/// </summary>
		private int openedCount;
	}
}
