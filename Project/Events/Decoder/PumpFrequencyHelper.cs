/*
 * Reads a 16-bit period at offset 1 in units of 1/524288 s. For example, raw 8192 is 1/64 s,
 * giving 64 Hz and 15.625 ms. GetFrequency returns 0 Hz for raw 0 and for 65535.
 */
namespace BriraRa.Project.Events.Decoder
{
	public abstract class PumpFrequencyHelper : MermaidAnalogEventHelper
	{
		public double GetFrequency()
		{
			ushort uShortAt = base.GetUShortAt(1);
			if (uShortAt == 0 || uShortAt == 65535)
			{
				return 0.0;
			}
			double period = uShortAt / 524288.0;
			return 1.0 / period;
		}

		public override double GetValue()
		{
			return this.GetFrequency();
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			ushort uShortAt = base.GetUShortAt(1);
			v4 = string.Format("Raw: {0}", uShortAt);
			// Raw 65535 shows "Invalid" and leaves v3 unset; raw 0 leaves v2 unset but still shows
			// 0.000 ms.
			if (uShortAt == 65535)
			{
				v2 = "Invalid";
				return;
			}
			double period = uShortAt / 524288.0;
			if (uShortAt != 0)
			{
				v2 = string.Format("{0:N3}Hz", 1.0 / period);
			}
			v3 = string.Format("{0:N3}ms", period * 1000.0);
		}
	}
}
