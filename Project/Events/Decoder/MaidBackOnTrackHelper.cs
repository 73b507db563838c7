/*
 * Back-on-track event that shows the revision byte at offset 1 and is flagged as not a
 * working-device event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class MaidBackOnTrackHelper : ValraVexHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetValraVexCallback(this)?.HandleMaidBackOnTrack(this);
    }

    public byte GetRevision()
    {
      return GetByteAt(1);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      v1 = string.Format("Revision {0:N0}", GetRevision());
    }

    public override bool IsWorkingDeviceEvent()
    {
      return false;
    }
  }
}
