/*
 * Diagnostic reset event passed to the diagnostic callback's HandleVolontaryReset handler.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class VolontaryResetHelper : BaseHelper
	{
		public override void Apply(
			ApplyCallback callback)
		{
			var handler = callback.GetDiagnosticCallback(this);

			if(handler != null)
			{
				handler.HandleVolontaryReset(this);
			}
		}
	}
}
