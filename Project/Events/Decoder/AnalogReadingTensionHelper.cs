/*
 * Decodes a tension reading from the 16-bit value at offset 1, scaling 0–1023 onto 0–5 V for both
 * the numeric value and the display strings.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class AnalogReadingTensionHelper : AnalogReadingHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetAnalogCallback(this)?.HandleAnalogReadingTension(this);
    }

    public override double GetValue()
    {
      return GetVoltage();
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      ushort raw = GetUShortAt(1);

      v1 = GetVoltage().ToString("N3");
      v2 = "V";
      v3 = string.Format("Raw: {0}", raw.ToString("N0"));
    }

    /// <summary>
    /// Raw 1023 gives 5.000 V and raw 512 gives about 2.502 V.
    /// </summary>
    public double GetVoltage()
    {
      return GetUShortAt(1) * (5.0 / 1023.0);
    }
  }
}
