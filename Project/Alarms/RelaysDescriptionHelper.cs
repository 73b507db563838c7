/*
 * Builds display text for a set of alarm relays from the labels that RelayMappingHelper reads from
 * the selected product. Both methods walk the AlarmRelays values in ascending order, skip None and
 * take each bit that is set. Both return null for None.
 */
namespace BriraRa.Project.Alarms {
  using System;
  using System.Text;
  using BriraRa.Project.Configuration;
  using BriraRa.Project.Hardware;
  using BriraRa.Project.Products;

  public class RelaysDescriptionHelper {

    public static String MermaidRelayName {
      get { return IOLabelResources.MermaidRelay; }
    }

    public static String BuildRelayText(DeviceConfiguration context, RelayMappingHelper relayMappingHelper, AlarmRelays alarmRelays) {
      if (alarmRelays != AlarmRelays.None) {
        String lastName = null;
        var builder = new StringBuilder();
        var separator = AlarmsResources.RelaysSeparator;
        foreach (AlarmRelays value in System.Enum.GetValues(typeof(AlarmRelays))) {
          if (value != AlarmRelays.None && (value & alarmRelays) == value) {
            String name;
            String shortName;
            Boolean available;
            // Each name after the first is held back until another follows, so the last one gets
            // RelaysLastSeparator. For relays with short names R1, R2 and R3: R1 is appended, R2
            // is held, then the separator and R2 are appended with R3 held, and finally the last
            // separator and R3 are appended.
            if (relayMappingHelper.GetRelayDisplayName(context.SelectedProduct, value, out name, out shortName, out available)) {
              if (lastName != null) {
                builder.Append(separator);
                builder.Append(lastName);
                lastName = shortName;
              } else if (builder.Length == 0) {
                builder.Append(shortName);
              } else {
                lastName = shortName;
              }
            }
          }
        }
        if (lastName != null) {
          builder.Append(AlarmsResources.RelaysLastSeparator);
          builder.Append(lastName);
        }

        // Returns an empty string when no selected relay is visible.
        return builder.ToString();
      }

      return null;
    }

    public static String BuildRelayTooltip(DeviceConfiguration context, RelayMappingHelper relayMappingHelper, AlarmRelays alarmRelays) {
      if (alarmRelays != AlarmRelays.None) {
        var builder = new StringBuilder();
        foreach (AlarmRelays value in System.Enum.GetValues(typeof(AlarmRelays))) {
          if (value != AlarmRelays.None && (value & alarmRelays) == value) {
            String name;
            String shortName;
            Boolean available;
            // Unlike the text, the tooltip lists full names, only for relays set to
            // DigitalOutAlarm, one per line.
            if (relayMappingHelper.GetRelayDisplayName(context.SelectedProduct, value, out name, out shortName, out available) && available) {
              builder.AppendLine(name);
            }
          }
        }

        return builder.ToString();
      }

      return null;

    }
  }
}
