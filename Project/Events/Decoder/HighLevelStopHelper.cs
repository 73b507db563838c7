/*
 * Digital event for a high level stopping, reported Off under the HighLevelStart code it shares
 * with the start event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class HighLevelStopHelper : DigitalHelper
  {
    public HighLevelStopHelper() :
      base("High Level", MermaidEventType.HighLevelStart, false)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleHighLevelStop(this);
    }
  }
}
