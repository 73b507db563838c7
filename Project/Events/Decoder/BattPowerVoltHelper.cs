/*
 * Main battery voltage event in which the 16-bit base fills v2–v4 and this override only labels v1
 * as "Main".
 */
namespace BriraRa.Project.Events.Decoder
{
  public class BattPowerVoltHelper : BattPowerVoltBaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetAnalogCallback(this)?.HandleBattPowerVolt(this);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      base.GetValues(ref v1, ref v2, ref v3, ref v4);
      v1 = "Main";
    }
  }
}
