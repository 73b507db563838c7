/*
 * Routes a software upgrade event to the diagnostic callback when one is provided, and excludes it
 * from working-device events.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class SoftwareUpgradeHelper : BaseHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			DiagnosticCallback getDiagnosticCallback = callback.GetDiagnosticCallback(this);
			if (getDiagnosticCallback != null)
			{
				getDiagnosticCallback.HandleSoftwareUpgrade(this);
			}
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}
	}
}
