using System;

using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace BriraRa.Project.Configuration {
    /// <summary>
    /// Indicates the mode of the powers sources for touch screen devices.
    /// </summary>
    [Flags]
    public enum PowerSources : int {
        None = 0,
        InternalBatteries = 0x01,
        ACAdaptor = 0x02,
        ExternalBattery = 0x04,
        ACWithBatteryBackup = 0x08,
        ExternalLithiumBattery = 0x10,
        ACWithLithiumBatteryBackup = 0x20,
    }

    /// <summary>
    /// Indicates the values of phase offset for WattNode device, one per input.
    /// </summary>
    public enum WattNodePhaseOffsetMode : byte {
        SinglePhase = 0,
        ThreePhaseGroundedDelta = 60,
        FourWireDelta = 90,
        ThreePhase = 120,
        SinglePhaseThreeWire = 180,
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct WattNodesBlock {
        public const int savedWattNodes = 5;
        public const byte singleMasterNodeMask = 0x80;
        public const byte unusedBitsMask = 0x78;
        public const byte numberOfDevicesMask = 0x07;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = WattNodesBlock.savedWattNodes)]
        public ushort[] ctSize;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = WattNodesBlock.savedWattNodes)]
        public WattNodePhaseOffsetMode[] phaseOffsetMode;

        public byte info;
    }
}
