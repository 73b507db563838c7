/*
 * Clock diagnostic event that shows the 16-bit ratio at offset 1 both as a raw number and as a
 * frequency.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class ClockInformationHelper : BaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetDiagnosticCallback(this)?.HandleClockInformation(this);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      ushort rratio = GetUShortAt(1);
      // Dividing by 30.517578125 equals multiplying by 0.032768, so a ratio of 122 gives 3.998MHz.
      double mhz = rratio * (1.0 / 30.517578125);

      v1 = string.Format("Ratio: {0:N0}", rratio);
      v2 = string.Format("{0:N3}MHz", mhz);
    }

    public override bool IsWorkingDeviceEvent()
    {
      return false;
    }
  }
}
