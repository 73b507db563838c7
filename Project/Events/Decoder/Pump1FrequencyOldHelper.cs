/*
 * Motor 1 frequency event in the older one-byte format, routed to HandlePump1FrequencyOld; v1 is
 * set after the base formatting so the motor label overrides it.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class Pump1FrequencyOldHelper : PumpFrequencyOldHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			WaveCallback getWaveCallback = callback.GetWaveCallback(this);
			if (getWaveCallback != null)
			{
				getWaveCallback.HandlePump1FrequencyOld(this);
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			base.GetValues(ref v1, ref v2, ref v3, ref v4);
			v1 = "Motor 1";
		}
	}
}
