/*
 * Decodes an older 16-bit motor reading: bits 13-14 give the motor and bits 11-12 the phase, where
 * code 3 becomes 0 and shows as "All phases". Bits 9-10 pick the scale for the 9-bit reading. E.g.
 * 0x2A05 yields motor 1, phase 2 and 512 + 5 × 2 = 522 A; scale code 0 gives 0 A.
 */
namespace BriraRa.Project.Events.Decoder
{
	public abstract class MotorReadingOldHelper : BaseHelper
	{
		public void DecodeAmplitudes(out int motor, out int phase, out double amperage)
		{
			ushort uShortAt = base.GetUShortAt(0);
			motor = (uShortAt & 24576) >> 13;
			int phaseCode = (uShortAt & 6144) >> 11;
			phase = ((phaseCode != 3) ? (phaseCode + 1) : 0);
			ushort reading = (ushort)(uShortAt & 511);
			ushort range = (ushort)(uShortAt & 1536);
			if (range != 512)
			{
				if (range != 1024)
				{
					if (range != 1536)
					{
						amperage = 0.0;
					}
					else
					{
						amperage = 0.1 * reading;
					}
				}
				else
				{
					amperage = 1.0 * reading;
				}
			}
			else
			{
				amperage = 512.0 + reading * 2.0;
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			int motor;
			int phase;
			double amperage;
			this.DecodeAmplitudes(out motor, out phase, out amperage);
			v1 = string.Format("Motor {0}", motor);
			v2 = ((phase == 0) ? "All phases" : string.Format("Phase {0}", phase));
			v3 = string.Format("Amperage: {0:N1}A", amperage);
		}
	}
}
