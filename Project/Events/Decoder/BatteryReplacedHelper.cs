/*
 * Digital event for batteries coming on, reported with state On under the BatteryReplaced start
 * code it shares with the removal event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class BatteryReplacedHelper : DigitalHelper
  {
    public BatteryReplacedHelper() :
      base("Batteries", MermaidEventType.BatteryReplaced, true)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleBatteryReplaced(this);
    }
  }
}
