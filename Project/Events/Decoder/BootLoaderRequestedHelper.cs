/*
 * Boot-loader request diagnostic event with no decoded values, flagged as not a working-device
 * event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class BootLoaderRequestedHelper : BaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetDiagnosticCallback(this)?.HandleBootLoaderRequested(this);
    }

    public override bool IsWorkingDeviceEvent()
    {
      return false;
    }
  }
}
