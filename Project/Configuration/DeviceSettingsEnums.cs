/*
 * Option bits and the language code kept in the device settings. Each GeneralFlags value is a
 * single bit of a uint, so options can be combined, and None means no option is set.
 */
namespace BriraRa.Project.Configuration {
  using System;
  using BriraRa.Project.Alarms;
  using BriraRa.Common.Utilities;
  using BriraRa.Project.Events;
  using BriraRa.Project.Functions;
  using BriraRa.Project.Hardware;
  using BriraRa.Project.Products;
  using BriraRa.Project.Sensors;
  using BriraRa.Project.VolumetricFlow;

  [Flags]
  public enum GeneralFlags : uint {
    None = 0x00000000,
    DataSimulationMode = 0x00000001,
    AnalogInputEnabled = 0x00000002,
    EthernetCommDisabled = 0x00000004,
    ExternalBattery = 0x00000008,
    PressureOverride = 0x00000010,
    LevelOverride = 0x00000020,
    InternalBatteries = 0x00000040,
    ACPower = 0x00000080,
    LithiumBattery = 0x00000100,
    ROIPAddresses = 0x00000200,
  }

  /// <summary>
  /// Stored in one byte.
  /// </summary>
  public enum DeviceLanguage : byte {
    French = 0,
    English = 1
  }

}
