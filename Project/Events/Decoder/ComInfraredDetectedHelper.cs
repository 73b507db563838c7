/*
 * Digital event for an infrared link being detected, reported On under the ComInfraredDetected
 * start code it shares with the disconnect event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class ComInfraredDetectedHelper : DigitalHelper
  {
    public ComInfraredDetectedHelper() :
      base("Infrared", MermaidEventType.ComInfraredDetected, true)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleComInfraredDetected(this);
    }
  }
}
