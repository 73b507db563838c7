/*
 * Processing marker for the end of the previous page. It carries a remaining size given to its
 * constructor, not one read from the event bytes.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class EndOfPreviousPageHelper : SpecialEventsBaseHelper
  {
    private ushort remainingSize;

    public EndOfPreviousPageHelper(ushort remainingSize_)
    {
      remainingSize = remainingSize_;
    }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetProcessingCallback(this)?.HandleEndOfPreviousPage(this);
    }

    public ushort RemainingSize
    {
      get { return remainingSize; }
    }
  }
}
