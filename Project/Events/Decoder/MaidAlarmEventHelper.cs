/*
 * Alarm event in which byte 1 is the state and byte 2 is the reason, both cast directly to small
 * enums.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class MaidAlarmEventHelper : ValraVexHelper
  {
    public enum AlarmState { Stop, Start };
    public enum AlarmReason { Minimum, Maximum };

    public override void Apply(ApplyCallback callback)
    {
      callback.GetValraVexCallback(this)?.HandleMaidAlarm(this);
    }

    public AlarmReason Reason
    {
      // Byte value 1 reads as Maximum and 0 as Minimum. Any other value becomes an unnamed enum
      // value that prints as its number.
      get { return (AlarmReason)GetByteAt(2); }
    }

    public AlarmState State
    {
      get { return (AlarmState)GetByteAt(1); }
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      v1 = State.ToString();
      v2 = Reason.ToString();
    }
  }
}
