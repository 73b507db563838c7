  /*
   * Enumerations shared by the configuration code: block ids, Modbus and flow modes, flag sets and
   * the IO position tables. Several are stored in packed binary blocks, so their underlying types
   * and numbers fix the stored size and value of each field.
   */
  namespace BriraRa.Project.Configuration {
    using System;

    public enum BLOCK_ID : ushort {
      /// <summary>
      /// Block ids are two-byte values; Alarm_Obsolete is the block that OldBlockAlarmConfiguration
      /// writes.
      /// </summary>
      Device_Settings = 0xFFFF,
      None = 0x0000,
      Overflow_Table = 0x0001,
      PumpCurve = 0x0002,
      Alarm_Obsolete = 0x0003,
      Strings = 0x0004,
      Volucalc = 0x0005,
      Alarms = 0x0006,
      AdvancedTechnicianOptions = 0x0007,
      FixedIP = 0x0008,
      Modbus = 0x0009,
      CustomNames = 0x000A,
      FRB_ID = 0x00FF
    }

    public enum ModbusClientMode : byte {
      SerialTCP = 0,
      Serial485 = 1,
      None = 0xFF,
    }

    [Flags]
    public enum EthernetOptionsFlags : ushort {
      None = 0,
      MileTecBasicEvents = 1,
      DataAndConfigFiles = 2,
      ImportantChanges = 4,
    }

    public enum FlowAlgorithm : byte {
      None = 0,
      // ReSharper disable once InconsistentNaming
      CombinationsFlow = 1,
      External = 2,
      PumpCurves = 3,
      Volumetric = 4,
      VolumetricWithLevel = 5,
    }

    [Flags]
    public enum FlowAlgorithmOptions : UInt16 {
      None = 0,
      UsesSpecifiedCapacities = 1,
      AutoUpdateSpecifiedCapacities = 2,
    }

    /// <summary>
    ///   Define flags for hardware general configuration.
    /// </summary>
    [Flags]
    public enum IOFlags : byte {
      None = 0,
      ReservedForDevice = 0x01,
      InvertedSensor = 0x02,
      FieldCalibrate = 0x04
    }

    /// <summary>
    ///   Define the position of the ValraVex. This values are for the EWIC positions.
    /// </summary>
    public enum IOSettingsZenviLia {
      /// <summary>
      /// Members number on from AnalogOut1 = 0, so AnalogIn1 to AnalogIn6 are 1 to 6, Relay1 to
      /// Relay6 are 7 to 12, and MaidCount is 21. The alarm code casts an IO position index
      /// straight to this enum, so the order must not change.
      /// </summary>
      AnalogOut1 = 0,
      AnalogIn1, AnalogIn2, AnalogIn3, AnalogIn4, AnalogIn5, AnalogIn6,
      Relay1, Relay2, Relay3, Relay4, Relay5, Relay6,
      DigitalIn1, PowerOutput, ExternalBattery, MainPowerSource, BatteryStatus, PowerControl, AcOrBattSource,
      ExpansionPort,
      MaidCount /* Always keep at the end of the enum */,
    }
    public enum IOSettingsMerzenviLia {
      /// <summary>
      /// Numbering runs from 0, so MermaidCount is 23, the number of positions.
      /// </summary>
      MermaidPump1Phase1 = 0, MermaidPump1Phase2, MermaidPump1Phase3,
      MermaidPump2Phase1, MermaidPump2Phase2, MermaidPump2Phase3,
      MermaidPump3Phase1, MermaidPump3Phase2, MermaidPump3Phase3,
      MermaidPowerAntenna,
      MermaidAnalogInput, MermaidPulseInput,
      MermaidDigitalInput1, MermaidDigitalInput2, MermaidDigitalInput3,
      MermaidRelayOut,
      MermaidIrVcc, MermaidIrGnd,
      MermaidIrRx, MermaidIrTx, MermaidIrSht, MermaidIrIrd,
      MermaidStatusLed,
      MermaidCount /* Always keep at the end of the enum */,
    }

    /// <summary>
    /// Tells which position enum an IO index belongs to; alarm relays are read only from Maid
    /// positions.
    /// </summary>
    public enum IOSettingsPositionType {
      None = 0,
      Maid = 1,
      Mermaid = 2,
    }

    [Flags]
    public enum OverflowType : byte {
      None = 0,
      Digital = 0x01,
      Analog = 0x02
    }

  }
