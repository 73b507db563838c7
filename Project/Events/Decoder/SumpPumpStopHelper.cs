
/*
 * Sump pump stop digital event, built with the start event type and the false flag, handed to the
 * stop handler.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class SumpPumpStopHelper : DigitalHelper
	{
		public SumpPumpStopHelper()
			: base("Sump Pump", MermaidEventType.SumpPumpStart, false)
		{
		}

		public override void Apply(
			ApplyCallback callback)
		{
			var handler = callback.GetDigitalCallback(this);

			if(handler != null)
			{
				handler.HandleSumpPumpStop(this);
			}
		}
	}
}
