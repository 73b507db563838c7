/*
 * Miscellaneous input status event with three fields: byte 1 is a bitmask of active inputs, byte 2
 * is a temperature offset by 60, and byte 3 is a raw analog reading.
 */
using System;

namespace BriraRa.Project.Events.Decoder
{
  public class InputInfoHelper : BaseHelper
  {
    /// <summary>
    /// The highest bit is AC and the lowest is Motor3, so 0xC0 prints as "AC, Batteries".
    /// </summary>
    [Flags]
    public enum Inputs : byte
    {
      None = 0x00,
      AC = 0x80,
      Batteries = 0x40,
      Digital1 = 0x20,
      Digital2 = 0x10,
      Digital3 = 0x08,
      Motor1 = 0x04,
      Motor2 = 0x02,
      Motor3 = 0x01,
    }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetMiscellaneousCallback(this)?.HandleInputInfo(this);
    }

    /// <summary>
    /// Scales raw 0–255 onto 0–20, so raw 127 gives about 9.96.
    /// </summary>
    public double GetAnalogReadingAsCurrent()
    {
      return GetRawAnalogReading() * 20.0 / 255.0;
    }

    public double GetAnalogReadingAsVoltage()
    {
      return GetRawAnalogReading() * 5.0 / 255.0;
    }

    public InputInfoHelper.Inputs GetInputsOn()
    {
      return ((InputInfoHelper.Inputs)GetByteAt(1));
    }

    public byte GetRawAnalogReading()
    {
      return GetByteAt(3);
    }

    private byte GetRawTemperature()
    {
      return GetByteAt(2);
    }

    public double GetTemperature()
    {
      // Raw 85 is 25 °C. Raw values below 60 give negative temperatures, down to -60 for raw 0.
      return GetRawTemperature() - 60.0;
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      byte val1 = GetByteAt(1);
      byte val2 = GetByteAt(2);
      byte val3 = GetByteAt(3);

      v1 = string.Format("Inputs: {0:N0}", val1);
      v2 = string.Format("{0:N0}°C", val2 - 60);
      v3 = string.Format("Raw Analog: {0:N0}", val3);
      v4 = GetInputsOn().ToString();
    }
  }
}
