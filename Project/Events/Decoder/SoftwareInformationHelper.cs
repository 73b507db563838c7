/*
 * Decodes a software information record: byte 1 selects the item and bytes 2 to 4 carry up to
 * three values. GetValues formats them per item into v1 to v4, and unknown codes show the code
 * plus the raw bytes. The event goes to the diagnostic callback and is not counted as a
 * working-device event.
 */
using System;

namespace BriraRa.Project.Events.Decoder
{
	public class SoftwareInformationHelper : BaseHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			DiagnosticCallback getDiagnosticCallback = callback.GetDiagnosticCallback(this);
			if (getDiagnosticCallback != null)
			{
				getDiagnosticCallback.HandleSoftwareInformation(this);
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			byte code = base.GetByteAt(1);
			byte[] data = new byte[3];
			data[0] = base.GetByteAt(2);
			data[1] = base.GetByteAt(3);
			data[2] = base.GetByteAt(4);
			switch (code)
			{
			case 0:
				v1 = "Invalid";
				return;
			case 1:
			{
				v1 = "Compile Date";
				// The byte order is day, month, then a two-digit year counted from 2000. A month
				// outside 1-12 or an impossible day makes the DateTime constructor throw.
				DateTime dateTime = new DateTime(2000 + data[2], data[1], data[0]);
				v2 = dateTime.ToShortDateString();
				return;
			}
			case 2:
				v1 = "Compile Mode";
				v2 = data[0].ToString();
				v3 = data[1].ToString();
				v4 = data[2].ToString();
				return;
			case 3:
				v1 = "Internal Version";
				// Minor and patch are the high and low nibbles of data[1], e.g. bytes 1 and 0x25
				// give "SW: 1.2.5".
				v2 = string.Format("SW: {0}.{1}.{2}", data[0], data[1] >> 4, data[1] & 15);
				v3 = string.Format("Defined HW: {0}", data[2]);
				return;
			case 4:
				v1 = "External Version";
				v2 = string.Format("SW: {0}.{1}.{2}", data[0], data[1] >> 4, data[1] & 15);
				v3 = string.Format("Forced HW: {0}", data[2]);
				return;
			case 5:
			{
				v1 = "Clock Speed";
				// Unlike the settings dump, these values are big-endian, e.g. 0x3D, 0x09, 0x00
				// gives 4,000,000 Hz; the serial values below use the same order.
				uint clockSpeed = (uint)(data[0] * 65536 + data[1] * 256 + data[2]);
				v2 = string.Format("{0:N0}Hz", clockSpeed);
				return;
			}
			case 6:
				v1 = "Debug Options";
				v2 = data[0].ToString();
				v3 = data[1].ToString();
				v4 = data[2].ToString();
				return;
			case 7:
			{
				v1 = "Serial Low";
				ushort serialLow = (ushort)(data[0] * 256 + data[1]);
				v2 = string.Format("Value: {0}", serialLow);
				v3 = string.Format("Actual HW: {0}", data[2]);
				return;
			}
			case 8:
			{
				v1 = "Serial High";
				ushort serialHigh = (ushort)(data[0] * 256 + data[1]);
				v2 = string.Format("Value: {0}", serialHigh);
				v3 = string.Format("Extra: {0}", data[2]);
				return;
			}
			default:
				v1 = string.Format("Code #{0}", code);
				v2 = data[0].ToString();
				v3 = data[1].ToString();
				v4 = data[2].ToString();
				return;
			}
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}
	}
}
