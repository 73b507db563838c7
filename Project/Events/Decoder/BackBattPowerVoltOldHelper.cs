/*
 * Old-format backup battery voltage event in which the one-byte base fills v2–v4 and v1 is then
 * labelled "Backup".
 */
namespace BriraRa.Project.Events.Decoder
{
  public class BackBattPowerVoltOldHelper : BattPowerVoltBaseOldHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetAnalogCallback(this)?.HandleBackBattPowerVoltOld(this);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      base.GetValues(ref v1, ref v2, ref v3, ref v4);
      v1 = "Backup";
    }
  }
}
