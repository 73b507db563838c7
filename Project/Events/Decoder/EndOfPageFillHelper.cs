/*
 * Diagnostic marker for page fill; it shows a fixed label and is flagged as not a working-device
 * event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class EndOfPageFillHelper : BaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetDiagnosticCallback(this)?.HandleEndOfPageFill(this);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      v1 = "End Of Page Fill";
    }

    public override bool IsWorkingDeviceEvent()
    {
      return false;
    }
  }
}
