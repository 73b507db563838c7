/*
 * Names the reset cause stored in the byte at offset 1 and routes the event to the diagnostic
 * callback when one is provided.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class ResetInformationHelper : BaseHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			DiagnosticCallback getDiagnosticCallback = callback.GetDiagnosticCallback(this);
			if (getDiagnosticCallback != null)
			{
				getDiagnosticCallback.HandleResetInformation(this);
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			byte byteAt = base.GetByteAt(1);
			v1 = string.Format("Reason: {0}", byteAt);
			// Codes 0 to 8 get a name in v2; any other code leaves v2 unchanged and shows only the
			// number in v1, e.g. 12 gives "Reason: 12".
			switch (byteAt)
			{
			case 0:
				v2 = "Unknown";
				return;
			case 1:
				v2 = "Power On Reset";
				return;
			case 2:
				v2 = "Master Clear Normal";
				return;
			case 3:
				v2 = "Master Clear Power Managed";
				return;
			case 4:
				v2 = "Brown Out Reset";
				return;
			case 5:
				v2 = "Reset Instruction";
				return;
			case 6:
				v2 = "Stack Full";
				return;
			case 7:
				v2 = "Stack Underflow";
				return;
			case 8:
				v2 = "Watch Dog Timer";
				return;
			default:
				return;
			}
		}
	}
}
