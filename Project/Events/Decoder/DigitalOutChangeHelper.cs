/*
 * Decodes a digital output change from byte 1. Bit 0x04 is the new state, bit 0x08 is the old
 * state, and the upper four bits are a reason code read as Reason flags.
 */
using System;

namespace BriraRa.Project.Events.Decoder
{
  public class DigitalOutChangeHelper : BaseHelper
  {
    /// <summary>
    /// Flag values combine, so reason code 3 prints as "Alarm, TestingPort". A code with no named
    /// bits, such as 8, prints as the bare number.
    /// </summary>
    [Flags]
    public enum Reason
    {
      None = 0x00,
      Alarm = 0x01,
      TestingPort = 0x02,
      ComPortRequest = 0x04,
    }

    private const byte reasonShiftRight = 0x04;
    private const byte newStateMask = 0x04;
    private const byte oldStateMask = 0x08;

    public override void Apply(ApplyCallback callback)
    {
      callback.GetMiscellaneousCallback(this)?.HandleDigitalOutChange(this);
    }

    public bool GetCurrentState()
    {
      return ((GetByteAt(1) & newStateMask) == newStateMask);
    }

    public bool GetPreviousState()
    {
      return ((GetByteAt(1) & oldStateMask) == oldStateMask);
    }

    public DigitalOutChangeHelper.Reason GetReason()
    {
      return ((DigitalOutChangeHelper.Reason)GetReasonCodeRaw());
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      byte val = GetByteAt(1);
      bool state_old = ((val & oldStateMask) == oldStateMask);
      bool state_new = ((val & newStateMask) == newStateMask);

      v1 = string.Format("Reason: {0:N0}", GetReasonCodeRaw());
      v2 = GetReason().ToString();
      v3 = state_old ? "Old: On" : "Old: Off";
      v4 = state_new ? "New: On" : "New: Off";
    }

    /// <summary>
    /// Shifting right by four drops the state bits. For example, byte 0x34 gives reason 3, with the
    /// old state Off and the new state On.
    /// </summary>
    private byte GetReasonCodeRaw()
    {
      return (byte)(GetByteAt(1) >> reasonShiftRight);
    }
  }
}
