/*
 * Decodes a precise digital event from the byte at offset 1: bit 0 is the on/off state, and the
 * upper seven bits give a time in units of 1/200 s.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidPreciseDigitalEventHelper : ValraVexHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			// The bad-header flag is set before the handler runs, and only when a nonzero time is
			// not a valid event time.
			if(TimeAsHundredths != 0 && !HasValidEventTime && callback.ProcessingInfo != null)
				callback.ProcessingInfo.SetBadMLDataHeader();

			callback.GetValraVexCallback(this)?.HandleMaidPreciseDigitalEvent(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			byte firstByte = CurrentEventInfo.GetEventByteAt(1);
			// Masking removes the state bit: byte 101 gives 100 / 200.0 = 0.50 s, with State On.
			v1 = $"{((firstByte & 254) / 200.0):N2} s";
			v2 = State ? "On" : "Off";
		}

		public bool State { get { return (CurrentEventInfo.GetEventByteAt(1) & 1) != 0; } }
	}
}
