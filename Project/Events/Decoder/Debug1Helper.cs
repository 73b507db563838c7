/*
 * First debug diagnostic event; it has no decoded values and is flagged as not a working-device
 * event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class Debug1Helper : BaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetDiagnosticCallback(this)?.HandleDebug1(this);
    }

    public override bool IsWorkingDeviceEvent()
    {
      return false;
    }
  }
}
