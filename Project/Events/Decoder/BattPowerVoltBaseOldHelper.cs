/*
 * Shared decoding for old one-byte battery voltage events. Raw 0, 1, 2 and 255 are fixed points
 * with their own labels, and raw 3–254 are interpolated linearly between 1.8 V and 3.2 V.
 */
namespace BriraRa.Project.Events.Decoder
{
  public abstract class BattPowerVoltBaseOldHelper : MermaidAnalogEventHelper
  {
    public override double GetValue()
    {
      return GetVoltage();
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      byte raw = GetByteAt(1);

      // The fixed cases here pair with the fixed values returned by GetVoltage, so a change to one
      // switch needs the matching change in the other.
      switch (raw)
      {
        case 0x00:
          v2 = "<= 1.000V";
          v3 = "No Batteries";
          break;
        case 0x01:
          v2 = "<= 1.800V";
          v3 = "Very Low";
          break;
        case 0x02:
          v2 = "1.804V";
          v3 = "Ok";
          break;
        case 0xff:
          v2 = ">= 3.200V";
          v3 = "Full ()";
          break;
        default:
          v2 = string.Format("{0:N3}V", GetVoltage());
          v3 = "Ok";
          break;
      }
      v4 = string.Format("Raw: {0:N0}", raw);
    }

    public double GetVoltage()
    {
      byte raw = GetByteAt(1);
      switch (raw)
      {
        case 0x00: return 0.000;
        case 0x01: return 1.800;
        case 0x02: return 1.804;
        case 0xff: return 3.200;
        // Raw 3 gives 1.800 + 1.4 × 1 / 253 ≈ 1.806 V, and raw 254 gives about 3.194 V, just below
        // the 3.200 V returned for 255.
        default: return 1.800 + (3.200 - 1.800) * (raw - 2) / 253.0;
      }
    }
  }
}
