/*
 * Digital event for the charge switch turning off, reported Off under the ChargeSwitchOn start
 * code it shares with the On event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class ChargeSwitchOffHelper : DigitalHelper
  {
    public ChargeSwitchOffHelper() :
      base("Charge Switch", MermaidEventType.ChargeSwitchOn, false)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleChargeSwitchOff(this);
    }
  }
}
