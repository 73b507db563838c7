/*
 * Decodes a firmware version event, showing the ushort at offset 1 as a number in v1; it is not
 * counted as a working device event.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidFirmwareVersionHelper : ValraVexHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidFirmwareVersion(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = GetUShortAt(1).ToString("N0");
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}
	}
}
