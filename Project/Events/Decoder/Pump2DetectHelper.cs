/*
 * Digital on-event labelled "Motor 2" under the Pump2Detect type with state true, routed to the
 * digital callback's HandlePump2Detect.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class Pump2DetectHelper : DigitalHelper
	{
		public Pump2DetectHelper() : base("Motor 2", MermaidEventType.Pump2Detect, true)
		{
		}

		public override void Apply(ApplyCallback callback)
		{
			DigitalCallback getDigitalCallback = callback.GetDigitalCallback(this);
			if (getDigitalCallback != null)
			{
				getDigitalCallback.HandlePump2Detect(this);
			}
		}
	}
}
