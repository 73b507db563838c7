/*
 * Formats the threshold description of an alarm. Boolean events get an empty text. Low, High,
 * InsideRange and FastReadingBeforeOverflow get their format filled with both thresholds and the
 * unit. Every other type falls back to the automatic condition text.
 */
namespace BriraRa.Project.Alarms {
  using System;
  using BriraRa.Common.Units;
  using BriraRa.Common.Units.Converters;

  public static class ThresholdsDescriptionHelper
  {
    public static String BuildDescription(AlarmItem item, AlarmEventType info, UnitManager unitManager) {
      String description = null;
      if (info != null && info.Category == AlarmEventType.Categories.Boolean) {
        description = String.Empty;
      } else {
        String format = GetThresholdFormatString(item);
        if (format != null) {
          String unit = String.Empty;
          double? threshold1 = item.Threshold1;
          double? threshold2 = item.Threshold2;

          // Without event info, the thresholds stay unconverted and the unit stays empty.
          if (info != null) {
            IUnitConverter converter = unitManager.GetConverter(info.MeasureType);
            unit = converter.UnitSymbol;
            threshold1 = converter.ConvertTo(threshold1);
            threshold2 = converter.ConvertTo(threshold2);
          }

          // The format receives threshold1 as {0}, threshold2 as {1} and the unit as {2}; Trim
          // removes the spaces left at the ends by empty values.
          description = String.Format(format, GetThresholdText(threshold1), GetThresholdText(threshold2), unit).Trim();
        }
      }

      return description ?? AlarmsResources.AutomaticAlarmCondition;
    }

    private static string GetThresholdText(double? threshold) {
      if (!threshold.HasValue) {
        return string.Empty;
      }

      // G5 keeps five significant digits in the current culture: 12.345678 gives 12.346, and
      // 123456 gives 1.2346E+05.
      return threshold.Value.ToString("G5");
    }

    public static String BuildDescription(AlarmTypeInfo alarmTypeInfo, UnitManager unitManager) {
      String description = null;
      // Unlike the item overload, this one returns null for Numeric types, and an empty text for
      // any category value not listed.
      switch (alarmTypeInfo.SupportedCategories) {
        case AlarmEventType.Categories.Boolean:
          description = String.Empty;
          break;
        case AlarmEventType.Categories.None:
          description = AlarmsResources.AutomaticAlarmCondition;
          break;
        case AlarmEventType.Categories.Numeric:
          break;
        default:
          description = String.Empty;
          break;
      }

      return description;
    }

    private static String GetThresholdFormatString(AlarmItem item) {
      String format = null;
      switch (item.AlarmType) {
        case AlarmType.Low:
          format = AlarmsResources.FormatThresholdLow;
          break;
        case AlarmType.High:
          format = AlarmsResources.FormatThresholdHigh;
          break;
        case AlarmType.InsideRange:
          format = AlarmsResources.FormatThresholdInside;
          break;
        case AlarmType.FastReadingBeforeOverflow:
          format = AlarmsResources.FormatThresholdBeforeOverflow;
          break;
      }

      return format;
    }
  }
}
