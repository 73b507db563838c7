/*
 * Decodes motor dephasing events whose ushort at offset 1 is a delay in units of 1/32768 s. The
 * shared base shows the raw value and the delay in milliseconds. Each subclass sets its motor pair
 * label in v1 and sends itself to its own handler on the wave callback.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MotorDephasing1_2Helper : MotorDephasingHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			callback.GetWaveCallback(this)?.HandleMotorDephasing1_2(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			base.GetValues(ref v1, ref v2, ref v3, ref v4);
			v1 = "M1 -> M2";
		}
	}

	public class MotorDephasing1_3Helper : MotorDephasingHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			callback.GetWaveCallback(this)?.HandleMotorDephasing1_3(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			base.GetValues(ref v1, ref v2, ref v3, ref v4);
			v1 = "M1 -> M3";
		}
	}


	public abstract class MotorDephasingHelper : BaseHelper
	{
		public double GetDelayInSeconds()
		{
			// Raw 16384 gives 0.5 s, which GetValues shows as 500ms; the largest raw value, 65535,
			// stays just under 2 s.
			return GetUShortAt(1) / 32768.0;
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			ushort raw = GetUShortAt(1);

			double delay = 1000.0 * GetDelayInSeconds();
			v2 = string.Format("Raw: {0:N0}", raw);
			v3 = string.Format("Delay: {0:N0}ms", delay);
		}
	}
}
