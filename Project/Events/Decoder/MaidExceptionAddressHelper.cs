/*
 * Decodes an exception-address event carrying a 32-bit address at offset 1, shown as hex and
 * excluded from working-device events.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidExceptionAddressHelper : ValraVexHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			var cb = callback.GetValraVexCallback(this);
			if (cb != null)
				cb.HandleMaidExceptionAddress(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			// Always eight hex digits, e.g. 0x1F0 prints as "0x000001F0".
			v1 = string.Format("0x{0:X8}", GetAddress());
		}

		public override bool IsWorkingDeviceEvent()
		{
			// no debug event is intended for MAIDscope users
			return false;
		}

		private uint GetAddress()
		{
			return GetUIntAt(1);
		}
	}
}
