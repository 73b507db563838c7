/*
 * Capacitor charge event that holds a 16-bit raw value at offset 1. Its static conversion is also
 * used by the capacitor initial-state event.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class CapacitorChargeHelper : MermaidAnalogEventHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetAnalogCallback(this)?.HandleCapacitorCharge(this);
    }

    /// <summary>
    /// Each raw unit is 1/256 V, so raw 512 is 2.0 V and the maximum raw value of 65535 is just
    /// under 256 V.
    /// </summary>
    public static double ConvertRawToVoltage(ushort rawValue)
    {
      return rawValue * (1.0 / 256.0);
    }

    public override double GetValue()
    {
      return GetVoltage();
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      ushort raw = GetUShortAt(1);

      v1 = "Capacitor";
      v2 = string.Format("Raw: {0:N0}", raw);
    }

    public double GetVoltage()
    {
      return ConvertRawToVoltage(GetUShortAt(1));
    }
  }
}
