/*
 * Shared decoding for 16-bit battery voltage events, where each raw unit is 4 mV; v1 is left for
 * the subclasses to label.
 */
namespace BriraRa.Project.Events.Decoder
{
  public abstract class BattPowerVoltBaseHelper : MermaidAnalogEventHelper
  {
    public override double GetValue()
    {
      return GetVoltage();
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      ushort raw = GetUShortAt(1);

      // A raw value of 0 means no batteries, and v2 is then left as the caller passed it. Raw 750
      // shows as 3.000V with status Ok.
      if(raw != 0)
      {
        v2 = string.Format("{0:N3}V", GetVoltage());
        v3 = "Ok";
      }
      else
      {
        v3 = "No Batteries";
      }

      v4 = string.Format("Raw: {0:N0}", raw);
    }

    public double GetVoltage()
    {
      return GetUShortAt(1) * 0.004;
    }
  }
}
