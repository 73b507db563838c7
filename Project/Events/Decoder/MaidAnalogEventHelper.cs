/*
 * Analog event whose value is a 24-bit float at offset 1, with event codes counted from 128 mapped
 * to relative indexes. When a measure type is known, a unit manager loaded from settings converts
 * the value for display.
 */
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Events.Decoder
{
  public class MaidAnalogEventHelper : ValraVexHelper
  {
    /// <summary>
    /// With the offset of 128, relative indexes 0–95 correspond to codes 128–223.
    /// </summary>
    public const int AnalogEventReservedCount = 96;
    private const int firstAnalogEventOffset = 128;

    /// <summary>
    /// Each instance builds its own UnitManager and loads it from settings in the constructor.
    /// </summary>
    private Common.Units.UnitManager unitManager =
        new Common.Units.UnitManager();

    public MaidAnalogEventHelper()
    {
      unitManager.UpdateFromSettings();
    }

    public override void Apply(ApplyCallback callback)
    {
      callback.GetAnalogCallback(this)?.HandleMaidAnalogEvent(this);
    }

    public static ValraVexEvent FromRelativeIndex(int index)
    {
      // The byte cast wraps: index 0 gives code 128, while index 130 gives 258, which wraps to 2.
      return (ValraVexEvent)((byte)(index + firstAnalogEventOffset));
    }

    public int GetAnalogEventRelativeIndex()
    {
      return ToRelativeIndex(GetEventType());
    }

    public double GetValue()
    {
      return CurrentEventInfo.GetEventFloat24At(1);
    }

    public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
    {
      double value = GetValue();

      v1 = value.ToString("N3");

      // Without a description, or with the default measure type, v2–v4 stay as passed in and only
      // the raw value is shown.
      if (Description != null && Description.MeasureType != default(MeasureType))
      {
        var converter = unitManager.GetConverter(Description.MeasureType);

        v2 = converter.MeasureName;
        v3 = converter.ConvertTo(value).ToString("N3");
        v4 = converter.UnitSymbol;
      }
    }

    public static int ToRelativeIndex(ValraVexEvent eventType)
    {
      return ((byte)eventType - firstAnalogEventOffset);
    }
  }
}
