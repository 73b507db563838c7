/*
 * Digital event for an intrusion stopping, reported Off under the IntrusionStart code it shares
 * with the start event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class IntrusionStopHelper : DigitalHelper
  {
    public IntrusionStopHelper() :
      base("Intrusion", MermaidEventType.IntrusionStart, false)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleIntrusionStop(this);
    }
  }
}
