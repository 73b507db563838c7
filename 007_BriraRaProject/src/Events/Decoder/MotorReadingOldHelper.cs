namespace BriraRa.Project.Events.Decoder
{
	public abstract class MotorReadingOldHelper : BaseHelper
	{
		public void DecodeAmplitudes(out int motor, out int phase, out double amperage)
		{
			ushort uShortAt = base.GetUShortAt(0);
			motor = (int)((uShortAt & 24576) >> 13);
			int num = (int)((uShortAt & 6144) >> 11);
			phase = ((num != 3) ? (num + 1) : 0);
			ushort num2 = (ushort)(uShortAt & 511);
			ushort num3 = (ushort)(uShortAt & 1536);
			if (num3 != 512)
			{
				if (num3 != 1024)
				{
					if (num3 != 1536)
					{
						amperage = 0.0;
					}
					else
					{
						amperage = 0.1 * (double)num2;
					}
				}
				else
				{
					amperage = 1.0 * (double)num2;
				}
			}
			else
			{
				amperage = 512.0 + (double)num2 * 2.0;
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			int num;
			int num2;
			double num3;
			this.DecodeAmplitudes(out num, out num2, out num3);
			v1 = string.Format("Motor {0}", num);
			v2 = ((num2 == 0) ? "All phases" : string.Format("Phase {0}", num2));
			v3 = string.Format("Amperage: {0:N1}A", num3);
		}
	}
}
