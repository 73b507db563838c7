/*
 * Lays out the general settings block of a device configuration and the unit, Ethernet and open
 * channel flow settings inside it as fixed binary layouts, so the block can be marshalled to and
 * from raw bytes field by field. Device_Settings holds UNITS, EthernetOptions and
 * OpenChannelFlowSettings by value, so the sizes of these structs fix the offsets of every field
 * after them. Helper members test flag bits and convert stored second counts to TimeSpan values.
 * Others copy unit codes from a UnitManager and, before saving, zero flow and overflow values that
 * the device or the overflow type does not use.
 */
namespace BriraRa.Project.Configuration
{
    using System;
    using System.Runtime.InteropServices;

    using BriraRa.Common.Units;
    using BriraRa.Project.Flow;
    using BriraRa.Project.Products;

    /// <summary>
    /// The general settings block of a device configuration (632 bytes). The older, shorter versions of this block are
    /// expanded by <see cref="DeviceConfiguration"/>: 432 bytes ended after 9 I/O setups, the current one holds 14.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct Device_Settings
    {
        /// <summary>
        /// With Pack = 1 no padding is inserted, so each field starts where the previous one ends;
        /// changing a field's type or order moves every later offset and the 632-byte total.
        /// </summary>
        public ConfigurationBlockHeader header;             // 0
        public byte version;                                // 4
        public ProductId productID;                         // 5
        public GeneralFlags flags;                          // 6
        /// <summary>
        /// The 22 bytes cover offsets 10 to 31; as marshalled, the string keeps room for its
        /// terminating null, so at most 21 characters are stored.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 22)]
        public string deviceName;                           // 10
        public UNITS units;                                 // 32
        public UserOptions userOptions;                     // 42
        public EthernetOptions ethernetOptions;             // 58
        public RegionalConfiguration.Data regionalData;     // 68
        /// <summary>
        /// The three reserved words fill offsets 72 to 95, so the flow settings start at 96.
        /// </summary>
        public ulong reserved1;                             // 72
        public ulong reserved2;                             // 80
        public ulong reserved3;                             // 88
        public OpenChannelFlowSettings openChannelFlowSettings; // 96
        /// <summary>
        /// Stored as raw bytes, 32 for each I/O setup, rather than as structs; the older 432-byte
        /// block ended right after this data, since 144 + 9 × 32 = 432.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = DeviceConfiguration.ConfigSensorCount * 32)]
        public byte[] ioSettingsData;                       // 144
        public float pressureOverrideValue;                 // 592
        public float levelOverrideValue;                    // 596
        public ExternalBatteryConfiguration.Data externalBatteryData; // 600
        public ushort reportSendInterval;                   // 626
        public uint minEventDurationInReports;              // 628

        /// <summary>
        /// Returns true only when every bit of flag is set, so a combined mask needs all of its
        /// bits, and a zero flag always gives true.
        /// </summary>
        public bool HasGeneralFlag(GeneralFlags flag)
        {
            return (this.flags & flag) == flag;
        }
    }

    /// <summary>
    /// The user units saved with the configuration, one code each.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UNITS
    {
        public byte length;
        public byte area;
        public byte volume;
        public byte temperature;
        public byte rain;
        public byte flow;
        public byte pressure;
        public byte volumeEfficiency;
        public byte greenhouseGas;
        public byte reserved;

        /// <summary>
        /// Copies each converter's user unit code into its matching byte; the reserved byte is left
        /// as it was.
        /// </summary>
        public void UpdateUnitsFrom(UnitManager unitManager)
        {
            this.length = unitManager.LengthUnitConverter.UserUnitCode;
            this.area = unitManager.AreaUnitConverter.UserUnitCode;
            this.volume = unitManager.VolumeUnitConverter.UserUnitCode;
            this.temperature = unitManager.TemperatureUnitConverter.UserUnitCode;
            this.rain = unitManager.RainUnitConverter.UserUnitCode;
            this.flow = unitManager.FlowUnitConverter.UserUnitCode;
            this.pressure = unitManager.PressureUnitConverter.UserUnitCode;
            this.volumeEfficiency = unitManager.VolumeEfficiencyUnitConverter.UserUnitCode;
            this.greenhouseGas = unitManager.GreenhouseGasUnitConverter.UserUnitCode;
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EthernetOptions
    {
        public EthernetOptionsFlags flags;
        public uint delayMileTecInSeconds;
        public uint delayDataAndConfigInSeconds;

        public TimeSpan DelayMileTec
        {
            get { return TimeSpan.FromSeconds(this.delayMileTecInSeconds); }
            // The cast drops fractional seconds, so 2.9 seconds is stored as 2.
            set { this.delayMileTecInSeconds = (uint)value.TotalSeconds; }
        }

        public TimeSpan DelayDataAndConfig
        {
            get { return TimeSpan.FromSeconds(this.delayDataAndConfigInSeconds); }
            set { this.delayDataAndConfigInSeconds = (uint)value.TotalSeconds; }
        }

        /// <summary>
        /// Like HasGeneralFlag, this needs all bits of option to be set.
        /// </summary>
        public bool HasOption(EthernetOptionsFlags option)
        {
            return (this.flags & option) == option;
        }
    }

    /// <summary>
    /// The level and open channel flow settings of the device.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct OpenChannelFlowSettings
    {
        public FlowFormulaId flowFormulaID;
        public OverflowType flowType;
        /// <summary>
        /// Reserved; held the reversed level sensor option in version 6 of the settings.
        /// </summary>
        public byte dummy1;
        public byte dummy2;
        public float levelOffset;
        public float overflowLevel;
        public float waterDepth;
        public OpenChannelFlowParameters flowParameters;

        public bool AnalogOverflow
        {
            // Tests only the Analog bit; the setter sets or clears just that bit and keeps the
            // others, Digital included.
            get { return (this.flowType & OverflowType.Analog) != 0; }
            set { this.flowType = value ? this.flowType | OverflowType.Analog : this.flowType & ~OverflowType.Analog; }
        }

        public bool DigitalOverflow
        {
            get { return (this.flowType & OverflowType.Digital) != 0; }
            set { this.flowType = value ? this.flowType | OverflowType.Digital : this.flowType & ~OverflowType.Digital; }
        }

        public void Reset()
        {
            // Assigning a new value to this zeroes every field, the nested flowParameters
            // included.
            this = new OpenChannelFlowSettings();
        }

        /// <summary>
        /// Clears the flow formula, keeping the level and overflow settings.
        /// </summary>
        public void ClearFlowSettings()
        {
            this.flowFormulaID = FlowFormulaId.None;
            this.waterDepth = 0;
            this.flowParameters = new OpenChannelFlowParameters();
        }

        /// <summary>
        /// Without open channel flow support, the formula, water depth and parameters are cleared.
        /// Separately, the overflow level is zeroed whenever the Analog bit is clear, so a
        /// digital-only overflow setup saves a level of 0.
        /// </summary>
        public void AdjustForSave(bool supportsOpenChannelFlow)
        {
            if (!supportsOpenChannelFlow)
            {
                ClearFlowSettings();
            }
            if (!this.AnalogOverflow)
            {
                this.overflowLevel = 0;
            }
        }
    }
}
