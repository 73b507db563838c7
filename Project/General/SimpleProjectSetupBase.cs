/*
 * Base for setups that hold at most one device, installation, sensors and station setup, any of
 * which may be null. The copy constructor clones each part that is present. Assigning Sensors or
 * Station also writes their ids into the current installation, so the installation must be set
 * first for those ids to be stored. Equals compares the parts only, while GetHashCode also mixes
 * in the selection type.
 */
using BriraRa.Project.Device;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Sensors;

namespace BriraRa.Project.General
{
	public abstract class SimpleProjectSetupBase : ProjectSetup
	{
		#region Private Fields
		private DataloggerDeviceSetup device = null;
		private DataloggerInstallationSetup installation = null;
		private DataloggerSensorsSetup sensors = null;
		private StationSetup station = null;
		#endregion Private Fields

		#region Public Constructors
		public SimpleProjectSetupBase(ProjectSelectionType selectionType)
			: base(selectionType)
		{
		}

		/// <summary>
		/// Absent parts stay null in the copy instead of being cloned.
		/// </summary>
		protected SimpleProjectSetupBase(SimpleProjectSetupBase other)
			: base(other)
		{
			if (other.device != null)
			{
				this.device = other.device.Clone();
			}
			if (other.installation != null)
			{
				this.installation = other.installation.Clone();
			}
			if (other.sensors != null)
			{
				this.sensors = other.sensors.Clone();
			}
			if (other.station != null)
			{
				this.station = other.station.Clone();
			}
		}
		#endregion Public Constructors

		#region Public Methods
		public bool Equals(SimpleProjectSetupBase other)
		{
			// Null and non-null parts are matched first, and the installation is compared here.
			// For example, if one side has a device and the other does not, the result is false
			// before any part's Equals is called. The remaining parts are compared below, only
			// while the result is still true.
			var equals =
				other != null &&
				device == null == (other.device == null) &&
				sensors == null == (other.sensors == null) &&
				station == null == (other.station == null) &&
				(installation != null ? installation.Equals(other.installation) : other.installation == null);
			if (equals && device != null)
			{
				equals = device.Equals(other.device);
			}
			if (equals && sensors != null)
			{
				equals = sensors.Equals(other.sensors);
			}
			if (equals && station != null)
			{
				equals = station.Equals(other.station);
			}
			return equals;
		}

		public override int GetHashCode()
		{
			// Parts are combined with XOR, and absent parts contribute nothing to the hash.
			var hashCode = SelectionType.GetHashCode();
			if (installation != null)
			{
				hashCode ^= installation.GetHashCode();
			}
			if (device != null)
			{
				hashCode ^= device.GetHashCode();
			}
			if (sensors != null)
			{
				hashCode ^= sensors.GetHashCode();
			}
			if (station != null)
			{
				hashCode ^= station.GetHashCode();
			}
			return hashCode;
		}
		#endregion Public Methods

		#region Public Properties
        public override DataloggerDeviceSetup Device
        {
			get
			{
				return device;
			}
			set
			{
                device = value;
			}
        }
        
        public override uint DeviceSerialNumber
        {
            // Without a device the serial is 0, and visitors then use 0 as the device key or id.
            get { return device != null ? device.DataloggerDeviceId : 0u; }
        }

        public override DataloggerInstallationSetup Installation
        {
			get
			{
				return installation;
			}
			set
			{
                installation = value;
			}
        }

        public override DataloggerSensorsSetup Sensors
        {
			get
			{
				return sensors;
			}
			set
			{
				sensors = value;

				// A configuration id of 0 counts as unset. For example, sensors with id 17 store
				// 17 in the installation, while sensors with id 0, or null sensors, clear the
				// installation's DataloggerConfigurationId to null.
				if (installation != null && sensors != null && sensors.Configuration.DataloggerConfigurationId != 0)
				{
					installation.DataloggerConfigurationId = sensors.Configuration.DataloggerConfigurationId;
				}
				else if (installation != null)
				{
					installation.DataloggerConfigurationId = null;
				}
			}
        }

        public override StationSetup Station
        {
			get
			{
				return station;
			}
			set
			{
				station = value;

				// The station's StationId is copied as is, which may itself be null. Clearing the
				// station clears the installation's link as well.
				if (installation != null && station != null)
				{
					installation.StationId = station.StationId;
				}
				else if (installation != null)
				{
					installation.StationId = null;
				}
			}
        }

        public override int? StationId
        {
			get
			{
				return station != null ? station.StationId : (int?)null;
			}
        }
        #endregion Public Properties
    }
}
