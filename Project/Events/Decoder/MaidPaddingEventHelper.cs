/*
 * Represents a padding event; GetValues shows only its data size in bytes, and it is not counted
 * as a working device event.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidPaddingEventHelper : ValraVexHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidPaddingEvent(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = $"Padding: {CurrentEventInfo.EventDataSize:N0} bytes";
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}
	}
}
