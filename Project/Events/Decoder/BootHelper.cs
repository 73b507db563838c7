/*
 * Boot diagnostic event with no decoded values, flagged as not a working-device event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class BootHelper : BaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetDiagnosticCallback(this)?.HandleBoot(this);
    }

    public override bool IsWorkingDeviceEvent()
    {
      return false;
    }
  }
}
