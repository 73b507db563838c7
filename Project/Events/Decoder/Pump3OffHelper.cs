/*
 * Digital off-event labelled "Motor 3", sharing the Pump3Detect type with state false, routed to
 * HandlePump3Off.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class Pump3OffHelper : DigitalHelper
	{
		public Pump3OffHelper() : base("Motor 3", MermaidEventType.Pump3Detect, false)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			DigitalCallback getDigitalCallback = callback.GetDigitalCallback(this);
			if (getDigitalCallback != null)
			{
				getDigitalCallback.HandlePump3Off(this);
			}
		}
	}
}
