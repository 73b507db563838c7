/*
 * Digital event for a high level starting, reported On under the HighLevelStart code it shares
 * with the stop event.
 */
namespace BriraRa.Project.Events.Decoder
{
 public class HighLevelStartHelper : DigitalHelper
  {
    public HighLevelStartHelper() :
      base("High Level", MermaidEventType.HighLevelStart, true)
    { }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetDigitalCallback(this)?.HandleHighLevelStart(this);
    }
  }
}
