/*
 * Decodes an internet status event whose bytes at offsets 1 to 4 form an IPv4 address, shown as
 * text in v1.
 */
using System.Net;

namespace BriraRa.Project.Events.Decoder
{
	public class MaidInternetStatusHelper : ValraVexHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidInternetStatus(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = GetAddress().ToString();
		}

		IPAddress GetAddress()
		{
			byte[] bytes = new byte[4];
			// The bytes are copied in order, so the byte at offset 1 becomes the first dotted
			// number of the address.
			for(int index = 0; index != 4; ++index)
				bytes[index] = GetByteAt((ushort)(index + 1));
			return new IPAddress(bytes);
		}
	}
}
