/*
 * Base for old-format analog readings, whose raw value is the single byte at offset 1.
 */
namespace BriraRa.Project.Events.Decoder
{
  public abstract class AnalogReadingOldHelper : MermaidAnalogEventHelper
  {
    public const ushort MaxRawReading = 255;

    public byte GetRawReading()
    {
      return GetByteAt(1);
    }

    protected AnalogReadingOldHelper()
    { }
  }
}
