/*
 * Digital off-event labelled "Motor 2", sharing the Pump2Detect type with state false, routed to
 * HandlePump2Off.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class Pump2OffHelper : DigitalHelper
	{
		public Pump2OffHelper() : base("Motor 2", MermaidEventType.Pump2Detect, false)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			DigitalCallback getDigitalCallback = callback.GetDigitalCallback(this);
			if (getDigitalCallback != null)
			{
				getDigitalCallback.HandlePump2Off(this);
			}
		}
	}
}
