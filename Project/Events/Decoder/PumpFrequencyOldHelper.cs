/*
 * Treats the byte at offset 1 as a whole frequency in Hz, with 255 read as 0 Hz. GetValues adds
 * the period only for bytes 1 to 254, e.g. 50 gives 20 ms.
 */
namespace BriraRa.Project.Events.Decoder
{
	public abstract class PumpFrequencyOldHelper : MermaidAnalogEventHelper
	{
		public double GetFrequency()
		{
			byte byteAt = base.GetByteAt(1);
			if (byteAt == 255)
			{
				return 0.0;
			}
			return byteAt;
		}

		public override double GetValue()
		{
			return this.GetFrequency();
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			byte byteAt = base.GetByteAt(1);
			v2 = string.Format("{0}Hz", byteAt);
			if (byteAt != 0)
			{
				if (byteAt != 255)
				{
					v3 = string.Format("{0}ms", 1000.0 / byteAt);
				}
			}
		}
	}
}
