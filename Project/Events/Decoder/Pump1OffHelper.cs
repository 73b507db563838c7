/*
 * Digital off-event labelled "Motor 1", sharing the Pump1Detect type with state false, routed to
 * HandlePump1Off.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class Pump1OffHelper : DigitalHelper
	{
		public Pump1OffHelper() : base("Motor 1", MermaidEventType.Pump1Detect, false)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			DigitalCallback getDigitalCallback = callback.GetDigitalCallback(this);
			if (getDigitalCallback != null)
			{
				getDigitalCallback.HandlePump1Off(this);
			}
		}
	}
}
