/*
 * Collects the distinct device, installation, sensors, location and layout setups found in any
 * number of visited project setups, keyed by their ids, so callers can ask whether an object is
 * already covered. An entry is added only when its key is not present yet, so the first setup seen
 * for an id is kept and later ones are ignored. Location and layout setups add their station, that
 * station's layouts, and each listed installation together with its device and sensors. Device and
 * installation setups also add their own station. A visited MaidDataFilesProject is not split up;
 * it is kept whole as ProjectDataSelection, and a later one replaces it.
 */
using BriraRa.Project.Device;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Location;
using BriraRa.Project.Sensors;
using System.Collections.Generic;

namespace BriraRa.Project.General
{
	public class FindSubObjectsVisitor : IProjectVisitor
	{
		/// <summary>
		/// Devices are keyed by serial number, while the other dictionaries are keyed by int ids.
		/// </summary>
		private Dictionary<uint, DataloggerDeviceSetup> devices
			= new Dictionary<uint, DataloggerDeviceSetup>();

		private Dictionary<int, DataloggerInstallationSetup> installations
			= new Dictionary<int, DataloggerInstallationSetup>();

		private Dictionary<int, StationLayoutSetup> layouts 
			= new Dictionary<int, StationLayoutSetup>();

		private Dictionary<int, LocationInformation> locations
			= new Dictionary<int, LocationInformation>();

		private Dictionary<int, DataloggerSensorsSetup> sensors
			= new Dictionary<int, DataloggerSensorsSetup>();

		public void Visit(EmptyProjectSetup element)
		{
		}

        /// <summary>
        /// These properties return the live dictionaries rather than copies, so their contents grow
        /// with later visits.
        /// </summary>
        public IDictionary<uint, DataloggerDeviceSetup> Devices
        {
            get { return devices; }
        }

        public IDictionary<int, DataloggerInstallationSetup> Installations
        {
            get { return installations; }
        }

        public IDictionary<int, StationLayoutSetup> Layouts
        {
            get { return layouts; }
        }

        public IDictionary<int, LocationInformation> Locations
        {
            get { return locations; }
        }

        public MaidDataFilesProject ProjectDataSelection
        {
            get;
            private set;
        }

        public IDictionary<int, DataloggerSensorsSetup> Sensors
		{
			get { return sensors; }
		}

		public bool HasDevice(uint serial)
		{
			return devices.ContainsKey(serial);
		}

		public bool HasInstallation(int installationId)
		{
			return installations.ContainsKey(installationId);
		}

		public bool HasLayout(int layoutId)
		{
			return layouts.ContainsKey(layoutId);
		}

		public bool HasLocation(int locationId)
		{
			return locations.ContainsKey(locationId);
		}

		public bool HasSensorsConfiguration(int sensorsId)
		{
			return sensors.ContainsKey(sensorsId);
		}

		public void Visit(MaidDataFilesProject element)
        {
            ProjectDataSelection = element;
        }
        
        public void Visit(DeviceProjectSetup element)
		{
			AddWithDepedencies(element, true);
		}

		public void Visit(InstallationProjectSetup element)
		{
			AddWithDepedencies(element, true);
		}

		public void Visit(LayoutProjectSetup element)
		{
			AddLocationWithDepedencies(element);

		}
		public void Visit(LocationProjectSetup element)
		{
			AddLocationWithDepedencies(element);
		}

		public void Visit(SensorsProjectSetup element)
		{
			if (!sensors.ContainsKey(element.SensorsId))
				sensors.Add(element.SensorsId, element.Sensors);
		}

		private void AddLocationWithDepedencies(LocationProjectSetupBase element)
		{
			AddStationAndLayouts(element.Station);

			// Passing false means these installations add their device, installation and sensors
			// but not their stations; only the location's own station is collected.
			foreach (InstallationProjectSetup setup in element.Installations)
			{
				AddWithDepedencies(setup, false);
			}
		}

		private void AddWithDepedencies(SimpleProjectSetupBase baseProject, bool addStation)
		{
			// The key is DataloggerInstallationId, and a setup without an installation adds
			// nothing here.
			if (baseProject.Installation != null && !installations.ContainsKey(baseProject.Installation.DataloggerInstallationId))
			{
				installations.Add(baseProject.Installation.DataloggerInstallationId, baseProject.Installation);
			}

			// null Device setups are allowed!
			if (baseProject.Device != null)
			{
				// DeviceSerialNumber is derived from the device, so it is read only once the
				// device is known to be non-null.
				uint serial = baseProject.DeviceSerialNumber;
				if (!devices.ContainsKey(serial))
				{
					devices.Add(baseProject.DeviceSerialNumber, baseProject.Device);
				}
			}

			// null Sensors setups are allowed!
			if (baseProject.Sensors != null)
			{
				// Sensors are keyed by the configuration id inside their Configuration.
				int configId = baseProject.Sensors.Configuration.DataloggerConfigurationId;
				if (!sensors.ContainsKey(configId))
				{
					sensors.Add(configId, baseProject.Sensors);
				}
			}

			// null Station setups are allowed!
			if (addStation && baseProject.Station != null)
			{
				AddStationAndLayouts(baseProject.Station);
			}
		}

		private void AddStationAndLayouts(StationSetup stationSetup)
		{
			// null Station setups are allowed!
			if (stationSetup != null)
			{
				// A station without an id is filed under 0, so every such station shares one entry
				// and only the first one seen is kept.
				int locationId = stationSetup.StationId ?? 0;

				// Layouts are collected only the first time their station is added. Layouts
				// without a StationConfigurationId are skipped.
				if (!locations.ContainsKey(locationId))
				{
					locations.Add(locationId, stationSetup.Location);

					foreach (StationLayoutSetup layoutSetup in stationSetup.Layouts)
					{
						if (layoutSetup.StationConfigurationId != null)
						{
							layouts.Add(layoutSetup.StationConfigurationId.Value, layoutSetup);
						}
					}
				}
			}
		}
	}
}
