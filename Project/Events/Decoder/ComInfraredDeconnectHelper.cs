/*
 * Digital event for the infrared link disconnecting, reported Off under the ComInfraredDetected
 * start code it shares with the detect event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class ComInfraredDeconnectHelper : DigitalHelper
  {
    public ComInfraredDeconnectHelper() :
      base("Infrared", MermaidEventType.ComInfraredDetected, false)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleComInfraredDeconnect(this);
    }
  }
}
