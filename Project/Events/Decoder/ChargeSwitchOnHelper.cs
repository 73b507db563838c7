/*
 * Digital event for the charge switch turning on, reported On under the ChargeSwitchOn start code
 * it shares with the Off event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class ChargeSwitchOnHelper : DigitalHelper
  {
    public ChargeSwitchOnHelper() :
      base("Charge Switch", MermaidEventType.ChargeSwitchOn, true)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleChargeSwitchOn(this);
    }
  }
}
