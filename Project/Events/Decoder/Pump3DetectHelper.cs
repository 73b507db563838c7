/*
 * Digital on-event labelled "Motor 3" under the Pump3Detect type with state true, routed to the
 * digital callback's HandlePump3Detect.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class Pump3DetectHelper : DigitalHelper
	{
		public Pump3DetectHelper() : base("Motor 3", MermaidEventType.Pump3Detect, true)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			DigitalCallback getDigitalCallback = callback.GetDigitalCallback(this);
			if (getDigitalCallback != null)
			{
				getDigitalCallback.HandlePump3Detect(this);
			}
		}
	}
}
