/*
 * Digital event for the power antenna turning on, registered under the PowerAntennaOn type with
 * state true and dispatched to HandlePowerAntennaOn.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class PowerAntennaOnHelper : DigitalHelper
	{
		public PowerAntennaOnHelper() : base("Power Antenna", MermaidEventType.PowerAntennaOn, true)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			DigitalCallback getDigitalCallback = callback.GetDigitalCallback(this);
			if (getDigitalCallback != null)
			{
				getDigitalCallback.HandlePowerAntennaOn(this);
			}
		}
	}
}
