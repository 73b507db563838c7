/*
 * Digital event for the power antenna going off: it shares the PowerAntennaOn event type with
 * state false and is dispatched to HandlePowerAntennaOff.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class PowerAntennaOffHelper : DigitalHelper
	{
		public PowerAntennaOffHelper() : base("Power Antenna", MermaidEventType.PowerAntennaOn, false)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			DigitalCallback getDigitalCallback = callback.GetDigitalCallback(this);
			if (getDigitalCallback != null)
			{
				getDigitalCallback.HandlePowerAntennaOff(this);
			}
		}
	}
}
