/*
 * Maps each of the six alarm relays between its number 1 to 6, its AlarmRelays bit and its
 * IOSettingsZenviLia position, and uses that table to fetch the labels of the IO behind a relay.
 * Every lookup compares for equality and returns null when nothing matches.
 */
namespace BriraRa.Project.Alarms {
  using System;
  using BriraRa.Project.Configuration;
  using BriraRa.Project.Functions;
  using BriraRa.Project.Hardware;
  using BriraRa.Project.Products;

  public class RelayMapping {
    public RelayMapping(int relayNumber, AlarmRelays alarmRelay, IOSettingsZenviLia zenviLia) {
      this.AlarmRelay = alarmRelay;
      this.RelayNumber = relayNumber;
      this.ZenviLia = zenviLia;
    }

    public AlarmRelays AlarmRelay { get; private set; }
    public IOSettingsZenviLia ZenviLia { get; private set; }
    public int RelayNumber { get; private set; }
  }

  public class RelayMappingHelper {
    public RelayMappingHelper() {
      this.relaysMapping = new[] {
        new RelayMapping(1, AlarmRelays.Relay1, IOSettingsZenviLia.Relay1),
        new RelayMapping(2, AlarmRelays.Relay2, IOSettingsZenviLia.Relay2),
        new RelayMapping(3, AlarmRelays.Relay3, IOSettingsZenviLia.Relay3),
        new RelayMapping(4, AlarmRelays.Relay4, IOSettingsZenviLia.Relay4),
        new RelayMapping(5, AlarmRelays.Relay5, IOSettingsZenviLia.Relay5),
        new RelayMapping(6, AlarmRelays.Relay6, IOSettingsZenviLia.Relay6)
      };
    }

    /// <summary>
    /// alarmRelay must be exactly one relay bit. None, or a combination such as Relay1 | Relay2 =
    /// 3, matches no mapping, so GetRelayMapping returns null. A hidden IO returns false with null
    /// names, and available is true only when the IO is set to DigitalOutAlarm.
    /// </summary>
    public Boolean GetRelayDisplayName(AbstractDevicesFeatures product, AlarmRelays alarmRelay, out String name, out String shortName, out Boolean available) {
      // NOTE: We don't support mermaid relays for alarms
      var position = IOSettingsPosition.From(GetRelayMapping(alarmRelay).ZenviLia);
      var io = product.AllDeviceIOs[position.Index];
      if (io.Visible) {
        name = io.MainLabel.Text;
        shortName = io.MainLabel.ShortText;
        available = io.CurrentFunctionCode == FunctionCode.DigitalOutAlarm;
        return true;
      }
      name = null;
      shortName = null;
      available = false;
      return false;
    }
    /// <summary>
    /// Relay numbers run from 1 to 6, so 0 or 7 return null.
    /// </summary>
    public RelayMapping GetRelayMapping(Int32 relayNumer) {
      foreach (var mapping in relaysMapping) {
        if (mapping.RelayNumber == relayNumer) {
          return mapping;
        }
      }
      return null;
    }
    public RelayMapping GetRelayMapping(AlarmRelays alarmRelay) {
      foreach (var mapping in relaysMapping) {
        if (mapping.AlarmRelay == alarmRelay) {
          return mapping;
        }
      }
      return null;
    }
    public RelayMapping GetRelayMapping(IOSettingsZenviLia? position) {
      // A null position returns null without searching.
      if (position != null) {
        var findPosition = position.Value;
        foreach (var mapping in relaysMapping) {
          if (mapping.ZenviLia == findPosition) {
            return mapping;
          }
        }
      }
      return null;
    }

    private readonly RelayMapping[] relaysMapping;
  }

}
