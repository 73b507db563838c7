/*
 * Time-related back-on-track event whose only display value is the low four bits of byte 4,
 * prefixed with R.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class BackOnTrackHelper : BaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetTimeCallback(this)?.HandleBackOnTrack(this);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      // Byte 0x27 masks to 7 and shows as R7.
      v1 = string.Format("R{0}", GetByteAt(4) & 0x0f);
    }

    public override bool IsWorkingDeviceEvent()
    {
      return false;
    }
  }
}
