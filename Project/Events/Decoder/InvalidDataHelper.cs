/*
 * Processing marker that carries an invalid data size given to its constructor and is routed to
 * the processing callback.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class InvalidDataHelper : SpecialEventsBaseHelper
  {
    private ushort invalidDataSize;

    public InvalidDataHelper(ushort invalidDataSize_)
    {
      invalidDataSize = invalidDataSize_;
    }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetProcessingCallback(this)?.HandleInvalidData(this);
    }

    public ushort InvalidDataSize
    {
      get { return invalidDataSize; }
    }
  }
}
