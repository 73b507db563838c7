/*
 * Processing marker for the end of a page, routed to the processing callback.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class EndOfPageHelper : SpecialEventsBaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetProcessingCallback(this)?.HandleEndOfPage(this);
    }
  }
}
