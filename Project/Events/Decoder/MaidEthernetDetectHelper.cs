/*
 * Decodes an Ethernet-detect event whose byte 1 tells whether a cable is connected, and routes it
 * to its callback handler.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidEthernetDetectHelper : ValraVexHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			var cb = callback.GetValraVexCallback(this);
			if (cb != null)
				cb.HandleMaidEthernetDetect(this);
		}

		public bool Connected
		{
			get
			{
				// Any non-zero byte counts as connected.
				return GetByteAt(1) != 0;
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = Connected.ToString();
		}
	}
}
