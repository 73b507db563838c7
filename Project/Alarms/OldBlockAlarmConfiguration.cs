/*
 * Keeps one legacy min/max alarm and converts it to and from the obsolete alarm block. GetRawData
 * fills an OldBlockAlarmDetails tagged Alarm_Obsolete, always at version 1, and serializes it.
 * LoadRawData unserializes a block into the four properties and keeps the loaded values. Along the
 * way it reports an unexpected length, a newer version or non-zero padding to the validation
 * callback.
 */
namespace BriraRa.Project.Alarms {
  using System;
  using System.Runtime.InteropServices;
  using BriraRa.Common.Utilities;
  using BriraRa.Project.Configuration;

  /// <summary>
  ///   Define the type of alarms used on the device.
  /// </summary>
  // ReSharper disable InconsistentNaming
  internal enum OldBlockAlarmType : byte {
    ALARM_OFF = 0,
    ALARM_MIN_ONLY = 1,
    ALARM_MAX_ONLY = 2,
    ALARM_MIN_MAX = 3,
    ALARM_REMOTE = 4
  }

  /// <summary>
  ///   Old version of the alarms configuration.<para />
  ///   This configuration is deprecated and is still supported for compatibility with old maid count.
  /// </summary>
  internal class OldBlockAlarmConfiguration {
    private const uint currentAlarmBlockVersion = 1u;

    public byte[] GetRawData() {
      var alarms = new OldBlockAlarmDetails();
      alarms.header.blockId = BLOCK_ID.Alarm_Obsolete;
      // The size covers the whole packed struct including its header: 4 + 4 + 4 + 4 + 4 + 1 + 3 =
      // 24 bytes.
      alarms.header.usedBlockSize = (ushort) Marshal.SizeOf(alarms);
      alarms.alarmEnabled = MainAlarmType;
      alarms.alarmMax = MainAlarmMaxValue;
      alarms.alarmMin = MainAlarmMinValue;
      // The cast drops fractional seconds, so a 90.7 s delay is stored as 90.
      alarms.alarmMinTime = (uint) MainAlarmMinDelay.TotalSeconds;
      // The dummy bytes keep their default of 0, so a block written here passes the padding check
      // in LoadRawData.
      alarms.version = currentAlarmBlockVersion;

      return SerializationHelper.RawSerialize(alarms);
    }
    public bool HasData => MainAlarmType != OldBlockAlarmType.ALARM_OFF;
    public void LoadRawData(ConfigurationBlockHeader header, byte[] data, IDeviceConfigurationValidation validationCallback) {
      // A 21-byte block lacks the three trailing dummy bytes. Copying it into a zeroed 24-byte
      // array makes those bytes 0, so it also passes the padding check below.
      if (data.Length == blockSizeVersion1a) {
        // Tweak data to add the missing bytes
        var modifiedData = new Byte[blockSizeVersion1b];
        Array.Copy(data, modifiedData, data.Length);
        data = modifiedData;
      }

      if (data.Length != blockSizeVersion1b) {
        validationCallback.PreProcessInvalidDataLength(header.blockId, data.Length);
      }

      var alarms = SerializationHelper.RawUnserialize<OldBlockAlarmDetails>(data);

      MainAlarmType = alarms.alarmEnabled;
      MainAlarmMaxValue = alarms.alarmMax;
      MainAlarmMinValue = alarms.alarmMin;
      MainAlarmMinDelay = new TimeSpan(0, 0, (int) alarms.alarmMinTime);

      // The version is checked after the values are assigned, so a newer block still loads and is
      // only reported.
      if (alarms.version > currentAlarmBlockVersion) {
        validationCallback.PreProcessInvalidDataVersion(header.blockId, alarms.version);
      }

      // Padding is only checked for version 1 blocks; other versions skip this test.
      if (alarms.version == currentAlarmBlockVersion) {
        if (alarms.dummy1 != 0 || alarms.dummy2 != 0 || alarms.dummy3 != 0) {
          validationCallback.PreProcessInvalidDataValue(header.blockId, alarms.OffsetOf(x => x.dummy1));
        }
      }
    }
    public Single MainAlarmMaxValue { get; set; }
    public TimeSpan MainAlarmMinDelay { get; set; }
    public Single MainAlarmMinValue { get; set; }
    public OldBlockAlarmType MainAlarmType { get; set; }

    /// <summary>
    /// 21 is the size of the details struct without its three dummy bytes, and 24 is the size of
    /// the full struct.
    /// </summary>
    private Int32 blockSizeVersion1a = 21;
    private Int32 blockSizeVersion1b = 24;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct OldBlockAlarmDetails {
      public ConfigurationBlockHeader header;
      public UInt32 version;
      public Single alarmMin;
      public Single alarmMax;
      public UInt32 alarmMinTime;
      public OldBlockAlarmType alarmEnabled;
      public Byte dummy1;
      public Byte dummy2;
      public Byte dummy3;
    }
  }

}
