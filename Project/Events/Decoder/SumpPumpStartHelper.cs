
/*
 * Sump pump start digital event, built with the true flag, handed to the digital callback's start
 * handler.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class SumpPumpStartHelper : DigitalHelper
	{
		public SumpPumpStartHelper()
			: base("Sump Pump", MermaidEventType.SumpPumpStart, true)
		{
		}

		public override void Apply(
			ApplyCallback callback)
		{
			var handler = callback.GetDigitalCallback(this);

			if(handler != null)
			{
				handler.HandleSumpPumpStart(this);
			}
		}
	}
}
