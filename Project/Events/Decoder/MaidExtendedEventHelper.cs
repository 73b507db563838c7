/*
 * Decodes an extended event with a code byte at offset 2 followed by text; GetValues keeps the
 * base values and puts the code name in v3 and the text in v4.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidExtendedEventHelper : ValraVexHelper
	{
		enum Code { Text, IPAddress, RawData }

		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidExtendedEvent(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			base.GetValues(ref v1, ref v2, ref v3, ref v4);
			v3 = GetCode().ToString();
			v4 = GetText();
		}

		private Code GetCode()
		{
			return (Code)GetByteAt(2);
		}

		private string GetText()
		{
			// The text length is one less than the byte at 1, matching text that starts after the
			// code byte, so a value of 5 reads 4 bytes from offset 3; the byte must be at least 1.
			int textSize = CurrentEventInfo.GetEventByteAt(1) - 1;
			return GetAnsiStringAt(3, (ushort)textSize);
		}
	}
}
