/*
 * Reads the shutdown state from the byte at offset 1 and sends the event to the diagnostic
 * callback when one is provided.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class ShutdownStatusHelper : BaseHelper
	{
		public enum ShutdownState
		{
			Unknown,
			Prepare,
			StopPeriphericals,
			CompleteStop,
			ResumePeriphericals,
			Cancel,
			PowerDetectedReset
		}

		public override void Apply(ApplyCallback callback)
		{
			DiagnosticCallback getDiagnosticCallback = callback.GetDiagnosticCallback(this);
			if (getDiagnosticCallback != null)
			{
				getDiagnosticCallback.HandleShutdownStatus(this);
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			ShutdownStatusHelper.ShutdownState state = this.GetState();
			v1 = state.ToString();
			v2 = string.Format("Code: {0:N0}", (int)state);
		}

		public ShutdownStatusHelper.ShutdownState GetState()
		{
			// The byte is cast without a range check, so codes above 6 show as the bare number,
			// e.g. byte 9 gives "9" and "Code: 9".
			return (ShutdownStatusHelper.ShutdownState)base.GetByteAt(1);
		}
	}
}
