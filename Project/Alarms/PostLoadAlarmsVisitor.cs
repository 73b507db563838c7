/*
 * Converts the alarm settings of configurations whose settings version is 6 or lower into
 * AlarmItem entries. Each Visit overload routes a product kind to the level, pressure or Volucalc
 * path, or to nothing. Those paths turn the legacy min/max alarm from configuration.OldAlarm into
 * Low and High alarms, and turn the external battery threshold margin into a fast-read High alarm.
 * Converted items collect in a list created on first use and reach an AlarmsConfiguration only
 * when UpdateAlarms is called after visiting. Converting the margin also clears it in the external
 * battery configuration.
 */
namespace BriraRa.Project.Alarms {
  using System;
  using System.Collections.Generic;
  using BriraRa.Project.Configuration;
  using BriraRa.Project.Events;
  using BriraRa.Project.Functions;
  using BriraRa.Project.Products;

  /// <summary>
  /// This visitor is used to create compatible alarm configuration from previous versions
  /// </summary>
  internal class PostLoadAlarmsVisitor: IProductVisitor {
    private DeviceConfiguration configuration;
    /// <summary>
    /// Stays null until the first alarm is converted; UpdateAlarms treats null as nothing to add.
    /// </summary>
    private List<AlarmItem> convertedOldAlarms;

    private const byte lastVersionWithOldAlarms = 6;
    
    public PostLoadAlarmsVisitor(DeviceConfiguration configuration) {
      this.configuration = configuration;
    }

    /// <summary>
    /// Update the final configuration to add the alarms
    /// </summary>
    public void UpdateAlarms(AlarmsConfiguration configuration) {
      // The list is never cleared, so calling this twice adds each converted alarm twice. The
      // parameter hides the field of the same name.
      if (convertedOldAlarms != null) {
        foreach (var item in convertedOldAlarms) {
          configuration.AddAlarm(item);
        }
      }
    }

    public void Visit(EE_400Features element) {
      // no alarms
    }
    public void Visit(FlowMaidFeatures element) {
      VisitLevelDevice(element);
    }
    public void Visit(LevelMaidFeatures element) {
      VisitLevelDevice(element);
    }
    public void Visit(MermaidFeatures element) {
      // no alarms
    }
    public void Visit(PressureMaidFeatures element) {
      VisitPressureDevice(element);
    }
    public void Visit(SensorMaidFeatures element) {
      // no alarms
    }
    public void Visit(VolucalcHybridFeatures element) {
      VisitVolucalc(element);
    }
    public void Visit(VolucalcRTFeatures element) {
      VisitVolucalc(element);
    }
    public void Visit(VolucalcScadaFeatures element) {
      VisitVolucalc(element);
    }
    public void Visit(VolucalcVSFeatures element) {
      VisitVolucalc(element);
    }

    private void AddAlarm(AlarmItem itemToAdd) {
      if (convertedOldAlarms == null) {
        convertedOldAlarms = new List<AlarmItem>();
      }

      convertedOldAlarms.Add(itemToAdd);
    }

    /// <summary>
    /// Builds an active alarm whose relays are every Maid relay currently set to DigitalOutAlarm.
    /// </summary>
    private void AddAlarm(AlarmType alarmType, ValraVexEvent eventType,  float threshold, TimeSpan startDelay) {
      var item = new AlarmItem {
        AlarmType = alarmType,
        EventType = ValraVexExtendedEvent.From(eventType),
        Threshold1 = threshold,
        Flags = AlarmFlags.Active,
        Relays = FindRelaysConfiguredForAlarms(),
        StartDelay = startDelay
      };
      AddAlarm(item);
    }

    private void ConvertAlarm(ValraVexEvent eventType) {
      var lowAdded = false;
      var highAdded = false;
      var oldAlarm = configuration.OldAlarm;
      // MIN_ONLY gives a Low alarm, MAX_ONLY a High alarm and MIN_MAX both. OFF, REMOTE, a missing
      // old alarm or an invalid event give none, which also keeps a null oldAlarm from being read
      // below.
      if (oldAlarm != null && eventType != ValraVexEvent.InvalidEvent) {
        switch (oldAlarm.MainAlarmType) {
          case OldBlockAlarmType.ALARM_OFF:
          break;
          case OldBlockAlarmType.ALARM_REMOTE:
          break;
          case OldBlockAlarmType.ALARM_MAX_ONLY:
            highAdded = true;
          break;
          case OldBlockAlarmType.ALARM_MIN_MAX:
            highAdded = true;
            lowAdded = true;
          break;
          case OldBlockAlarmType.ALARM_MIN_ONLY:
            lowAdded = true;
          break;
        }
      }

      // Low is added before High, and both take MainAlarmMinDelay as their start delay. For
      // example, MIN_MAX with min 1.5, max 3 and 30 s gives Low at 1.5 and High at 3, each after
      // 30 s.
      if (lowAdded) {
        AddAlarm(AlarmType.Low, eventType, oldAlarm.MainAlarmMinValue, oldAlarm.MainAlarmMinDelay);
      }
      if (highAdded) {
        AddAlarm(AlarmType.High, eventType, oldAlarm.MainAlarmMaxValue, oldAlarm.MainAlarmMinDelay);
      }

    }

    private void ConvertFastReading(ValraVexEvent eventCode) {
      var externalBattery = configuration.ExternalBatteryConfiguration;
      if (externalBattery != null && externalBattery.IsThresholdSet && eventCode != ValraVexEvent.InvalidEvent) {
        // Unlike the other AddAlarm path, this alarm keeps the default relays and start delay.
        var itemToAdd = new AlarmItem {
          AlarmType = AlarmType.High,
          EventType = ValraVexExtendedEvent.From(eventCode),
          Flags = AlarmFlags.Active | AlarmFlags.FastRead,
          Threshold1 = externalBattery.ThresholdMargin
        };
        AddAlarm(itemToAdd);
        // Clearing the margin after copying it moves the threshold from the battery settings into
        // the alarm list.
        externalBattery.ThresholdMargin = null;
      }
    }

    /// <summary>
    /// Returns the event of the first IO, in ActualDeviceIOs order, whose function is in the
    /// Pressure group and maps to a valid event; if none does, it returns PressureTap.
    /// </summary>
    private ValraVexEvent FindPressureEventType(ValraVexFeaturesBase product) {
      foreach (var io in product.ActualDeviceIOs) {
        var function = io.CurrentFunction.Function;
        if (function.Group == FunctionGroup.Pressure) {
          ValraVexEvent eventType = ValraVexEventHelper.From(function.Code);
          if (eventType != ValraVexEvent.InvalidEvent) {
            return eventType;
          }
        }
      }

      return ValraVexEvent.PressureTap;
    }

    /// <summary>
    /// Only IOs set to DigitalOutAlarm at a Maid position count, and their position index is read
    /// as IOSettingsZenviLia; for example, Relay2 plus Relay5 give 2 | 16 = 18. Mermaid positions
    /// and non-relay indices add nothing.
    /// </summary>
    private AlarmRelays FindRelaysConfiguredForAlarms() {
      var relays = AlarmRelays.None;
      foreach (var io in configuration.SelectedProduct.ActualDeviceIOs) {
        if (io.CurrentFunctionCode == FunctionCode.DigitalOutAlarm) {
          // ReSharper disable once SwitchStatementMissingSomeCases
          switch (io.CurrentConnector.SettingsPosition.PositionType) {
            case IOSettingsPositionType.Maid: {
              switch ((IOSettingsZenviLia)io.CurrentConnector.SettingsPosition.Index) {
                case IOSettingsZenviLia.Relay1:
                  relays |= AlarmRelays.Relay1;
                  break;
                case IOSettingsZenviLia.Relay2:
                  relays |= AlarmRelays.Relay2;
                  break;
                case IOSettingsZenviLia.Relay3:
                  relays |= AlarmRelays.Relay3;
                  break;
                case IOSettingsZenviLia.Relay4:
                  relays |= AlarmRelays.Relay4;
                  break;
                case IOSettingsZenviLia.Relay5:
                  relays |= AlarmRelays.Relay5;
                  break;
                case IOSettingsZenviLia.Relay6:
                  relays |= AlarmRelays.Relay6;
                  break;
              }
              break;
            }
          }
        }
      }

      return relays;
    }

    private void HandleLevelFastReadingOptions() {
      // The level fast-read threshold is converted only when analog overflow is off.
      if (!configuration.dSettings.openChannelFlowSettings.AnalogOverflow) {
        ConvertFastReading(ValraVexEvent.Level);
      }
    }

    private Boolean HasFastReadingThreshold {
      get {
        var externalBattery = configuration.ExternalBatteryConfiguration;
        return externalBattery != null && externalBattery.IsThresholdSet;
      }
    }
    private Boolean HasOldAlarm {
      get {
        var oldAlarm = configuration.OldAlarm;
        // HasData excludes ALARM_OFF, and ALARM_REMOTE is excluded too, since ConvertAlarm makes
        // no alarm from either.
        return oldAlarm != null && oldAlarm.HasData && oldAlarm.MainAlarmType != OldBlockAlarmType.ALARM_REMOTE;
      }
    }
    private Boolean NeedUpdate {
      get { return configuration.dSettings.version <= lastVersionWithOldAlarms; }
    }

    private void VisitLevelDevice(ValraVexFeaturesBase element) {
      if (NeedUpdate) {
        ConvertAlarm(ValraVexEvent.Level);
        HandleLevelFastReadingOptions();
      }
    }
    private void VisitPressureDevice(ValraVexFeaturesBase element) {
      if (NeedUpdate) {
        // The pressure event is only searched for when there is something to convert, and both
        // conversions then use that same event.
        if ((HasOldAlarm || HasFastReadingThreshold)) {
          ValraVexEvent eventType = FindPressureEventType(element);
          ConvertAlarm(eventType);
          ConvertFastReading(eventType);
        }
      }
    }
    private void VisitVolucalc(VolucalcFeaturesBase element) {
      if (NeedUpdate) {
        var volucalcConfiguration = configuration.VolucalcConfiguration;
        // Volumetric maps to Inflow; any other algorithm, or no Volucalc configuration, maps to
        // OutflowTotal.
        ValraVexEvent eventType = volucalcConfiguration != null && volucalcConfiguration.MainAlgorithm == FlowAlgorithm.Volumetric ? ValraVexEvent.Inflow : ValraVexEvent.OutflowTotal;
        ConvertAlarm(eventType);

        // The fast-read threshold still goes to the Level event, not to the flow event chosen
        // above.
        HandleLevelFastReadingOptions();
      }
    }
  }

}
