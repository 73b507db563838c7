/*
 * Holds a device project setup that pairs a datalogger device with optional installation, sensors
 * and station setups, accepts project visitors, and takes its display name from the device.
 */
using System;
using BriraRa.Project.General;
using BriraRa.Project.Installation;
using BriraRa.Project.LiftStation;
using BriraRa.Project.Sensors;

namespace BriraRa.Project.Device
{
	public sealed class DeviceProjectSetup : SimpleProjectSetupBase, ICloneable
	{
		public DeviceProjectSetup(DataloggerDeviceSetup device, DataloggerInstallationSetup installation = null, DataloggerSensorsSetup sensors = null, StationSetup station = null)
			: base(ProjectSelectionType.Device)
		{
			Installation = installation;
			Device = device;
			Sensors = sensors;
			Station = station;
		}

		public override void Accept(IProjectVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override ProjectSetup Clone()
		{
			return new DeviceProjectSetup(this);
		}

		public override String DisplayName
		{
			get
			{
				return Device.DisplayName;
			}
		}

		Object ICloneable.Clone()
		{
			return new DeviceProjectSetup(this);
		}

		/// <summary>
		/// Copying is done entirely by the base copy constructor; this class adds no fields of its
		/// own.
		/// </summary>
		private DeviceProjectSetup(DeviceProjectSetup other)
			: base(other)
		{
		}
	}
}
