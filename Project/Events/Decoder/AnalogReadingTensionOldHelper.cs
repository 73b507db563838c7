/*
 * Old-format tension reading that takes one byte at offset 1 and scales 0–255 onto 0–5 V, shown
 * with two decimals.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class AnalogReadingTensionOldHelper : AnalogReadingOldHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetAnalogCallback(this)?.HandleAnalogReadingTensionOld(this);
    }

    public override double GetValue()
    {
      return GetVoltage();
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      byte raw = GetByteAt(1);

      v1 = GetVoltage().ToString("N2");
      v2 = "V";
      v3 = string.Format("Raw: {0}", raw.ToString("N0"));
    }

    /// <summary>
    /// Raw 128 gives 128 × 5 / 255 ≈ 2.51 V.
    /// </summary>
    public double GetVoltage()
    {
      return GetByteAt(1) * (5.0 / 255.0);
    }
  }
}
