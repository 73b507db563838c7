/*
 * Digital event for an intrusion starting, reported On under the IntrusionStart code it shares
 * with the stop event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class IntrusionStartHelper : DigitalHelper
  {
    public IntrusionStartHelper() :
      base("Intrusion", MermaidEventType.IntrusionStart, true)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleIntrusionStart(this);
    }
  }
}
