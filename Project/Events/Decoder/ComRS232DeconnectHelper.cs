/*
 * Digital event for the RS-232 link disconnecting, reported Off under the ComRS232Detected start
 * code it shares with the detect event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class ComRS232DeconnectHelper : DigitalHelper
  {
    public ComRS232DeconnectHelper() :
      base("Rs-232", MermaidEventType.ComRS232Detected, false)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleComRS232Deconnect(this);
    }
  }
}
