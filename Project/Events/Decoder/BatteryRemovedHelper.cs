/*
 * Digital event for batteries going off. It shares the BatteryReplaced start code with its On
 * counterpart and reports state Off.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class BatteryRemovedHelper : DigitalHelper
  {
    public BatteryRemovedHelper() :
      base("Batteries", MermaidEventType.BatteryReplaced, false)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleBatteryRemoved(this);
    }
  }
}
