/*
 * Describes the binary alarm configuration. AlarmType, AlarmFlags and AlarmRelays give the codes
 * stored for each alarm. Four packed structs give two layouts each of the alarm block header and
 * of an alarm item: the plain layout uses one-byte count, size and offset fields, and the _V1
 * layout uses four-byte fields with explicit padding bytes. With Pack = 1 the marshaller places
 * fields in declaration order with no gaps, so only the dummy bytes keep the wider fields aligned.
 */
namespace BriraRa.Project.Alarms {
  using System;
  using System.Runtime.InteropServices;
  using BriraRa.Common.Utilities;
  using BriraRa.Project.Configuration;
  using BriraRa.Project.Events;

  /// <summary>
  ///   Define the type of an alarm.
  /// </summary>
  public enum AlarmType {
    Invalid = 0,
    High = 1,
    Low = 2,
    InsideRange = 3, 
    DeviceRestart = 4,
    InflowOutOfNormalRange = 5, 
    OutflowOutOfNormalRange = 6, 
    PumpCapacityChanged = 7, 
    AbnormalAlternance = 8, 
    ShortCycle = 9, 
    LongCycle = 10, 
    IndeterminatedLevelState = 11, 
    NoEthernetCommunication = 12,
    EthernetCommunicationSuccess = 13, 
    LevelFallWithNoPump = 14, 
    OperationLevelsChanged = 15, 
    LevelUnchanged = 16,
    ACPowerLost = 17,
    /// <summary>
    /// 255 is the largest value a Byte holds, so FastReadingBeforeOverflow (256) cannot be stored
    /// in the one-byte type field of AlarmItemData.
    /// </summary>
    LastPossibleTypeOnDevice = 255,
    FastReadingBeforeOverflow = 256,
  }

  /// <summary>
  /// Each member is a single bit, so members combine with |; for example, Active | FastRead is
  /// 0x11.
  /// </summary>
  [Flags]
  public enum AlarmFlags : UInt32 {
    None = 0x00000000,
    Active = 0x00000001,
    Critical = 0x00000002,
    Displayed = 0x00000004,
    Acknowledge = 0x00000008,
    FastRead = 0x00000010,
    MileTec = 0x00000020,
    StartAlert = 0x00000040,
    StopAlert = 0x00000080,
    ProtectTime = 0x00000100,
    ProtectUp = 0x00000200,
    ProtectMask = 0x00000400,
  }

  /// <summary>
  /// There is one bit per relay, from Relay1 = 1 up to Relay6 = 32, and the top two bits of the
  /// byte have no member; Relay1 | Relay3 is 5.
  /// </summary>
  [Flags]
  public enum AlarmRelays : byte {
    None = 0,
    Relay1 = 1,
    Relay2 = 2,
    Relay3 = 4,
    Relay4 = 8,
    Relay5 = 16,
    Relay6 = 32,
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  struct AlarmsBlock {
    public ConfigurationBlockHeader header;
    public Byte version;
    public Byte itemCount;
    public Byte itemSize;
    public Byte itemDataOffset;
  }

  /// <summary>
  /// After the four-byte header, version sits at offset 4, and dummy1 to dummy3 push itemCount to
  /// offset 8.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  struct AlarmsBlock_V1 {
    public ConfigurationBlockHeader header;
    public Byte version;
    public Byte dummy1;
    public Byte dummy2;
    public Byte dummy3;
    public UInt32 itemCount;
    public UInt32 itemSize;
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  struct AlarmItemData {
    public Byte slotIndex;
    public ValraVexEvent dataType;
    public Byte type;
    public Byte extendedEventType;
    public AlarmFlags flags;
    public AlarmRelays relays;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 23)]
    public String name;
    public Single limitValue;
    public Single limit2Value;
    public UInt32 startDelay;
    public UInt32 endDelay;
    public UInt32 inactiveDelay;
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  struct AlarmItemData_V1 {
    public Byte slotIndex;
    public Byte dummy1;
    public Byte dummy2;
    public Byte dummy3;
    public UInt32 alarmType;
    public UInt32 dataType;
    public Byte flags;
    public AlarmRelays relays;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
    public String name;
    public Byte dummy4;
    public Byte dummy5;
    public Single limitValue;
    public UInt32 startDelay;
    public UInt32 endDelay;
    public UInt32 holdDelay;
    public Single limit2Value;
  }

}
