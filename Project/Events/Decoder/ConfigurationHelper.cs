/*
 * Miscellaneous configuration event that shows two bytes as whole numbers: a software value at
 * offset 1 and a hardware value at offset 2.
 */
namespace BriraRa.Project.Events.Decoder
{
  public class ConfigurationHelper : BaseHelper
  {
    public override void Apply(ApplyCallback callback)
    {
      callback.GetMiscellaneousCallback(this)?.HandleConfiguration(this);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      byte sw = GetByteAt(1);
      byte hw = GetByteAt(2);

      v1 = string.Format("SW: {0}", sw.ToString("N0"));
      v2 = string.Format("HW: {0}", hw.ToString("N0"));
    }
  }
}
