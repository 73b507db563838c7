/*
 * Digital on-event labelled "Motor 1" under the Pump1Detect type with state true, routed to the
 * digital callback's HandlePump1Detect.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class Pump1DetectHelper : DigitalHelper
	{
		public Pump1DetectHelper() : base("Motor 1", MermaidEventType.Pump1Detect, true)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			DigitalCallback getDigitalCallback = callback.GetDigitalCallback(this);
			if (getDigitalCallback != null)
			{
				getDigitalCallback.HandlePump1Detect(this);
			}
		}
	}
}
