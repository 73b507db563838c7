/*
 * Digital event for an RS-232 link being detected, reported On under the ComRS232Detected start
 * code it shares with the disconnect event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class ComRS232DetectedHelper : DigitalHelper
  {
    public ComRS232DetectedHelper() :
      base("Rs-232", MermaidEventType.ComRS232Detected, true)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleComRS232Detected(this);
    }
  }
}
