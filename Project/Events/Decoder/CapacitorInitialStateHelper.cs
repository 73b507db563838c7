/*
 * Diagnostic event carrying the capacitor's raw 16-bit charge at offset 1 and, at offset 3, a
 * delay in seconds between the measurement and the event time.
 */
using System;

namespace BriraRa.Project.Events.Decoder
{
  public class CapacitorInitialStateHelper : BaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetDiagnosticCallback(this)?.HandleCapacitorInitialState(this);
    }

    /// <summary>
    /// Subtracts the delay from the event Time, so a 30 s delay on an event at 12:00:30 estimates
    /// 12:00:00. Because the delay is one byte, it is at most 255 s.
    /// </summary>
    public DateTime EstimateMeasureTime()
    {
      byte delay = GetByteAt(3);
      return Time.AddSeconds(-delay);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      ushort raw = GetUShortAt(1);
      byte delay = GetByteAt(3);

      v1 = "Capacitor";
      v2 = string.Format("Raw: {0:N0}", raw);
      v3 = string.Format("Delay: {0:N0}s", delay);
    }

    public double GetVoltage()
    {
      return CapacitorChargeHelper.ConvertRawToVoltage(GetUShortAt(1));
    }

    public override bool IsWorkingDeviceEvent()
    {
      return false;
    }
  }
}
