/*
 * Visits one project setup and records the ids of a single device, installation, sensors
 * configuration, location and layout that it refers to. Any id it cannot find stays null. When a
 * location or layout setup lists several installations, or a station holds several layouts, the
 * Mode passed to the constructor picks the first or the last entry. Use a fresh visitor for each
 * setup: values from an earlier visit stay in place, and a later visit overwrites only the ids
 * that the new setup supplies.
 */
using BriraRa.Project.Device;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Location;
using BriraRa.Project.Sensors;
using System.Linq;

namespace BriraRa.Project.General
{
	public class FindSingleSelectionVisitor : IProjectVisitor
	{
		public enum Mode
		{ 
			First,
			Last
		}

		private Mode mode;
		private bool nullOnMultipleChoices;

		public FindSingleSelectionVisitor(Mode mode = Mode.First, bool nullOnMultipleChoices = false)
		{
			this.mode = mode;
			this.nullOnMultipleChoices = nullOnMultipleChoices;
		}

		public uint? DeviceId { get; private set; }

		public int? InstallationId { get; private set; }

		public int? LayoutId { get; private set; }

		public int? LocationId { get; private set; }

		public int? SensorsId { get; private set; }

		public void Visit(EmptyProjectSetup element)
		{
		}

		public void Visit(MaidDataFilesProject element)
		{
		}

		public void Visit(DeviceProjectSetup element)
		{
			DeviceId = element.DeviceSerialNumber;
			// The serial number is always taken, but the installation, sensors and station ids are
			// read only when the device has a default installation.
			if (element.Device.DefaultInstallationId.HasValue)
			{
				var installationSetup = element.Installation;
				InstallationId = installationSetup.DataloggerInstallationId;
				SensorsId = installationSetup.DataloggerConfigurationId;

				// The station is looked at only when the installation links to one, so LocationId
				// and LayoutId stay null otherwise.
				if (installationSetup.StationId.HasValue)
				{
					var stationSetup = element.Station;
					ProcessStation(stationSetup);
				}
			}
		}

		public void Visit(InstallationProjectSetup element)
		{
			var installationSetup = element.Installation;
			DeviceId = installationSetup.DataloggerDeviceId;
			InstallationId = installationSetup.DataloggerInstallationId;
			SensorsId = installationSetup.DataloggerConfigurationId;

			if (installationSetup.StationId.HasValue)
			{
				ProcessStation(element.Station);
			}
		}

		public void Visit(LayoutProjectSetup element)
		{
			ProcessLocationProject(element);
		}

		public void Visit(LocationProjectSetup element)
		{
			ProcessLocationProject(element);
		}

		public void Visit(SensorsProjectSetup element)
		{
			SensorsId = element.SensorsId;
		}

		private void ProcessLocationProject(LocationProjectSetupBase element)
		{
			var stationSetup = element.Station;
			ProcessStation(stationSetup);

			if (element.Installations != null)
			{
				var count = element.Installations.Count;
				if (count > 0)
				{
					// With three installations, Mode.First reads index 0 and Mode.Last reads index
					// 2. A null or empty list leaves the device, installation and sensors ids as
					// they were.
					var key = (mode == Mode.First ? element.Installations[0] : element.Installations[count - 1]).Installation;
					DeviceId = key.DataloggerDeviceId;
					InstallationId = key.DataloggerInstallationId;
					SensorsId = key.DataloggerConfigurationId;
				}
			}
		}

        private void ProcessStation(StationSetup station)
        {
            // LocationId copies StationId and may be null. When the station has no layouts,
            // LayoutId keeps its earlier value.
            LocationId = station.StationId;
            var count = station.Layouts.Count;
            if (count > 0)
            {
                var layout = mode == Mode.First ? station.Layouts.First() : station.Layouts.Last();
                LayoutId = layout.Configuration.LayoutId;
            }
        }
    }
}
