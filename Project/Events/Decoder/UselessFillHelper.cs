/*
 * Diagnostic filler event routed to the diagnostic callback and never counted as a working-device
 * event.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class UselessFillHelper : BaseHelper
	{
		public override void Apply(
			ApplyCallback callback)
		{
			var handler = callback.GetDiagnosticCallback(this);

			if(handler != null)
			{
				handler.HandleUselessFill(this);
			}
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}
	}
}
