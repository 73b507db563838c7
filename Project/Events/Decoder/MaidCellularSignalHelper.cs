/*
 * Cellular signal event whose byte 1 holds a signal strength, shown as a number when it is valid.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class MaidCellularSignalHelper : ValraVexHelper
  {
    private const byte signalNotConnected = 99;

    public override void Apply(ApplyCallback callback)
    {
      callback.GetValraVexCallback(this)?.HandleMaidCellularSignal(this);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      v1 = SignalStrength != null ?
        SignalStrength.Value.ToString("N0") :
        RawSignalStrength == signalNotConnected ? "Not connected" : "Invalid strength";
    }

    /// <summary>
    /// Only raw values 0–31 count as a strength. Raw 99 shows as "Not connected" and any other
    /// value as "Invalid strength", and null is returned in both of those cases.
    /// </summary>
    public int? SignalStrength
    {
      get
      {
        byte raw = RawSignalStrength;
        if (raw < 32) { return raw; }
        return null;
      }
    }

    private byte RawSignalStrength
    {
      get { return GetByteAt(1); }
    }
  }
}
