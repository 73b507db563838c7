/*
 * Holds the settings a device uses to reach its power meters, and converts them to and from one
 * fixed-size binary block. GetRawData builds the block: EncodeInfo packs the pump count and global
 * flag into one byte, and FillWattNodes fills the per-slot meter arrays. LoadRawData goes the
 * other way and hands the meter part to LoadWattNodes, which replaces PumpCount, PowerMeasureMode
 * and the per-pump settings. Per-pump settings live in a dictionary keyed by pump rank, and the
 * master meter sits in a lazily created field. Both GetPumpPowerModule and the MasterPowerModule
 * getter store a default when nothing is set, so reading them changes the object's state.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using BriraRa.Common;
using BriraRa.Project.Products;

namespace BriraRa.Project.Configuration
{
    /// <summary>
    /// Device port settings and pump power meter settings.
    /// </summary>
    /// <remarks>
    /// Used to encapsulate the serialization and deserialization logic of <see cref="BLOCK_ID.Modbus"/>.
    /// </remarks>
    public class ModbusConfiguration
    {
        /// <summary>
        /// Expected length of the raw data passed to LoadRawData. A different length is only
        /// reported to the validation callback, and parsing still goes ahead.
        /// </summary>
        private const int version1Size = 28;
        /// <summary>
        /// Null until first read or set. It is written to block slot 0 only in global mode.
        /// </summary>
        private WattNodeConfiguration masterPowerModule;
        /// <summary>
        /// Keyed by pump rank. Only keys 1 to PumpCount reach the serialized block; other keys stay
        /// in memory but are never written.
        /// </summary>
        private Dictionary<int, WattNodeConfiguration> wattNodes;

        /// <summary>
        /// Constructor that maps default values.
        /// </summary>
        public ModbusConfiguration()
        {
            ClientMode = ModbusClientMode.Serial485;
            SerialTCPBridgeIP = DefaultSerialTCPBridgeIP;
            wattNodes = new Dictionary<int, WattNodeConfiguration>();
        }

        /// <summary>
        /// Describes the connection type to Moody, it could be `Serial485`(hardwired RJ-45), `USBFTDI` (USB, deprecated), `Wifi` (UART Bridge mode), `SoftAP` (Wifi, deprecated).
        /// </summary>
        public ModbusClientMode ClientMode { get; set; }

        /// <summary>
        /// Creates a deep copy of this configuration.
        /// </summary>
        public ModbusConfiguration Clone()
        {
            // Reading MasterPowerModule here runs its lazy getter, so the source gets a default
            // master meter if it had none, and the clone always has one.
            var clone = new ModbusConfiguration {
                ClientMode = ClientMode,
                MasterPowerModule = MasterPowerModule?.Clone(),
                PowerMeasureMode = PowerMeasureMode,
                PumpCount = PumpCount,
                wattNodes = new Dictionary<int, WattNodeConfiguration>()
            };
            foreach (var item in wattNodes) {
                clone.wattNodes.Add(item.Key, item.Value.Clone());
            }

            // Copies through the address bytes so the clone never shares an IPAddress instance
            // with the source. If the source address is null, the clone keeps the constructor's
            // default address.
            if (SerialTCPBridgeIP != null) {
                clone.SerialTCPBridgeIP = new IPAddress(SerialTCPBridgeIP.GetAddressBytes());
            }

            return clone;
        }

        /// <summary>
        /// Returns the default device TCP address where the Ethernet/485 to modbus/TCP bridge
        /// can be found.
        /// </summary>
        /// <remarks>
        /// This is the private IPV4 address `192.168.8.7`.
        /// </remarks>
        /// <seealso cref="IPAddress"/>
        public static IPAddress DefaultSerialTCPBridgeIP {
            // A new instance on every read, so changing one returned address never affects
            // another.
            get { return new IPAddress(new byte[] { 192, 168, 8, 7 }); }
        }

        /// <summary>
        /// Returns default power meter parameters
        /// </summary>
        /// <remarks>
        /// It's a newly instantiated WattNodeConfiguration with a CT size of 100, and phase offset mode = Zero.
        /// </remarks>
        public static WattNodeConfiguration DefaultWattNodeConfiguration {
            // A new instance on every read. GetPumpPowerModule and the MasterPowerModule getter
            // store it, so each pump can be edited separately.
            get { return new WattNodeConfiguration {
                CurrentTransformerSize = 100,
                PhaseOffsetMode = WattNodePhaseOffsetMode.SinglePhase
            };}
        }

        /// <summary>
        /// Compares this configuration with another one.
        /// </summary>
        public bool Equals(ModbusConfiguration other)
        {
            var equal = other != null
                && ClientMode == other.ClientMode
                && PowerMeasureMode == other.PowerMeasureMode
                && PumpCount == other.PumpCount
                && wattNodes.Count == other.wattNodes.Count
                && SerialTCPBridgeIP.Equals(other.SerialTCPBridgeIP);
            if (equal) {
                // Compares the backing fields, not the property. A master meter that was never
                // read counts as absent, even though the getter would return a default.
                if (masterPowerModule != null) {
                    equal = other.masterPowerModule != null && MasterPowerModule.Equals(other.masterPowerModule);
                } else {
                    equal = other.masterPowerModule == null;
                }
            }

            if (equal) {
                // The counts are already equal and dictionary keys are unique, so finding every
                // key in the other dictionary proves both key sets are identical.
                foreach (KeyValuePair<int, WattNodeConfiguration> item in wattNodes) {
                    if (
                        !other.wattNodes.TryGetValue(item.Key, out WattNodeConfiguration otherWattNode)
                        || !item.Value.Equals(otherWattNode)
                    ) {
                        equal = false;
                        break;
                    }
                }
            }

            return equal;
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as ModbusConfiguration);

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Uses only scalar fields that Equals also compares, so two equal configurations
            // always get the same hash.
            return ClientMode.GetHashCode()
                ^ PowerMeasureMode.GetHashCode()
                ^ PumpCount.GetHashCode();
        }

        /// <summary>
        /// Retrieve power meter settings for this pump.
        /// </summary>
        /// <param name="pump">The index/rank number of the pump to look for settings.</param>
        /// <returns><see cref="DefaultWattNodeConfiguration"/> if there's no configuration for this index, previous settings otherwise.</returns>
        /// <remarks>
        /// When there's no configuration for this index, the default configuration is memorized for it.
        /// </remarks>
        public WattNodeConfiguration GetPumpPowerModule(int pump)
        {
            // Stores the default under this rank, so later changes to the returned object persist
            // and are serialized.
            if (!wattNodes.TryGetValue(pump, out WattNodeConfiguration ret)) {
                ret = DefaultWattNodeConfiguration;
                wattNodes.Add(pump, ret);
            }

            return ret;
        }

        /// <summary>
        /// Serializes this configuration into its raw configuration block.
        /// </summary>
        public byte[] GetRawData()
        {
            // The struct's marshalled size goes into the header as the used block size.
            int versionSize = Marshal.SizeOf(typeof(ModbusConfigurationBlock));
            var block = new ModbusConfigurationBlock {
                header = new ConfigurationBlockHeader {
                    blockId = BLOCK_ID.Modbus,
                    usedBlockSize = (ushort)versionSize,
                },

                modbusClientMode = this.ClientMode,
                align1 = 0,
                align2 = 0,
                align3 = 0,

                wattNodes = CreateWattNodesBlock()
            };
            // Converts the bridge address into the block's integer form through the shared IP
            // helper.
            block.tcpBridgeIP = FixedIPConfiguration.ToIPv4Address(SerialTCPBridgeIP);

            return SerializationHelper.RawSerialize(block);
        }

        /// <summary>
        /// Attempts to restore a previous configuration with backup data.
        /// </summary>
        /// <param name="header">Useless</param>
        /// <param name="data">The raw data of this configuration.</param>
        /// <param name="validationCallback">The callback that is notified if the backup data doesn't match the expected block size.</param>
        public void LoadRawData(ConfigurationBlockHeader header, byte[] data, IDeviceConfigurationValidation validationCallback)
        {
            // Only reports the mismatch; the unserialize call below still runs on the data as
            // given.
            if (data.Length != version1Size) {
                validationCallback.PreProcessInvalidDataLength(BLOCK_ID.Modbus, data.Length);
            }
            var block = SerializationHelper.RawUnserialize<ModbusConfigurationBlock>(data);

            // A block whose bridge address and mode are both zero is treated as never configured
            // and maps to Serial485. For example, an all-zero block yields Serial485 with bridge
            // 0.0.0.0.
            this.ClientMode = block.tcpBridgeIP == 0 && (byte)block.modbusClientMode == 0 ? ModbusClientMode.Serial485 : block.modbusClientMode;
            this.SerialTCPBridgeIP = new IPAddress(block.tcpBridgeIP);

            LoadWattNodes(ref block.wattNodes);
        }

        /// <summary>
        /// Validates that the device has any data to read.
        /// </summary>
        /// <value>`true` if the device uses power module and has power modules to talk to.</value>
        public bool HasData => UsePowerModules && PumpCount > 0;

        /// <summary>
        /// tells if the bridge address is a valid unicast IPV4 address (no 255.255.255.255 or 0.0.0.0)
        /// </summary>
        /// <param name="address">The unicast address to test for validity</param>
        /// <returns>`true` if modbus/TCP can use the address, `false` otherwise.</returns>
        public static bool IsValidTCPBridgeAddress(IPAddress address)
        {
            return !address.Equals(IPAddress.Any) && !address.Equals(IPAddress.None);
        }

        /// <summary>
        /// the power meter that measures the global power draw.
        /// </summary>
        /// <value>A WattNode configuration. If this property is undefined, it returns `ModbusConfiguration.DefaultWattNodeConfiguration`</value>
        /// <remarks>
        /// Only significant if the device uses global power measurement, as opposed to per pump.
        /// </remarks>
        public WattNodeConfiguration MasterPowerModule {
            get {
                // The getter never returns null. Setting the property to null only means the next
                // read creates and keeps a fresh default.
                if (masterPowerModule == null) {
                    masterPowerModule = DefaultWattNodeConfiguration;
                }
                return masterPowerModule;
            }
            set {
                masterPowerModule = value;
            }
        }

        /// <summary>
        /// Tells how many pump the device is configured for.
        /// </summary>
        public int PumpCount { get; set; }

        /// <summary>
        /// Power measurement mode.
        /// </summary>
        /// <remarks>
        /// Whenever <see cref="PowerMeasureMode"/> is not equal to `none`, Moody expects to communicate with power meters.
        /// </remarks> 
        public PumpMeasureMode PowerMeasureMode { get; set; }

        /// <summary>
        /// The IP Address for the Modbus TCP bridge
        /// </summary>
        /// <value>192.168.8.7 by default</value>
        public IPAddress SerialTCPBridgeIP { get; set; }

        /// <summary>
        /// Sets power module configuration for this pump
        /// </summary>
        /// <param name="pump">The index/rank number of the pump to encode settings for.</param>
        /// <param name="config">The object that hold wattmeter settings.</param>
        /// <seealso cref="GetPumpPowerModule"/>
        public void SetPumpPowerModule(int pump, WattNodeConfiguration config)
        {
            // Adds the rank or replaces the entry already there. It stores the given instance, not
            // a copy.
            wattNodes[pump] = config;
        }

        /// <summary>
        /// Is the device optimized for a global power measurement.
        /// </summary>
        /// <value>`true` when power measurements are global, `false` otherwise.</value>
        public bool SinglePowerModule => PowerMeasureMode == PumpMeasureMode.Global;

        /// <summary>
        /// Is the device setup to use power module?
        /// </summary>
        /// <value>false when `PowerMeasureMode` is `None`</value>
        public bool UsePowerModules => PowerMeasureMode != PumpMeasureMode.None;

        /// <summary>
        /// Reads the same index from both parallel arrays. Index 0 holds the master meter, and
        /// indexes 1 to PumpCount hold pumps by rank.
        /// </summary>
        private WattNodeConfiguration CreateWattNode(ref WattNodesBlock wattNodesBlock, int index)
        {
            return new WattNodeConfiguration {
                CurrentTransformerSize = wattNodesBlock.ctSize[index],
                PhaseOffsetMode = wattNodesBlock.phaseOffsetMode[index]
            };
        }

        /// <summary>
        /// normalizes the WattNode configurations into the structure that maps the original device configuration.
        /// </summary>
        /// <returns>The normalized output</returns>
        private WattNodesBlock CreateWattNodesBlock()
        {
            // Both arrays come from one pass, so the current transformer size and phase mode for a
            // slot always describe the same meter.
            FillWattNodes(out ushort[] ctSizes, out WattNodePhaseOffsetMode[] phaseOffsetModes);
            var ret = new WattNodesBlock {
                ctSize = ctSizes,
                info = EncodeInfo(),
                phaseOffsetMode = phaseOffsetModes
            };

            return ret;
        }

        /// <summary>
        /// encodes the configuration global parameters
        /// </summary>
        /// <returns>1 byte bitfield, number of pump in the low bits, the global power measurement flag in bit 7.</returns>
        /// <seealso cref="GetPumpPowerModule"/>
        private byte EncodeInfo()
        {
            // Stays 0 when power modules are off or there are no pumps. With PumpCount 3 the byte
            // is 0x03 in per-pump mode and 0x83 in global mode. LoadWattNodes reads back only the
            // low three bits, so only counts from 0 to 7 round-trip.
            byte ret = 0;
            if (UsePowerModules && PumpCount > 0) {
                ret = (byte)PumpCount;
                if (SinglePowerModule) {
                    ret |= 0x80;
                }
            }

            return ret;
        }

        private void FillWattNodes(out ushort[] ctSizes, out WattNodePhaseOffsetMode[] phaseOffsetModes)
        {
            // Slot 0 is for the master meter, and pump ranks use their own index. Any slot that is
            // not filled stays zero in the block.
            ushort[] ct = new ushort[5];
            var modes = new WattNodePhaseOffsetMode[5];

            Action<int, WattNodeConfiguration> fill = (index, data) => {
                ct[index] = data.CurrentTransformerSize;
                // PhaseOffsetMode is nullable, and Value requires it to be set for every meter
                // written.
                modes[index] = data.PhaseOffsetMode.Value;
            };

            // With power modules off or no pumps, both arrays are written as all zeros, matching
            // an info byte of 0.
            if (UsePowerModules && PumpCount > 0) {
                if (SinglePowerModule) {
                    fill(0, MasterPowerModule);
                } else {
                    foreach (KeyValuePair<int, WattNodeConfiguration> pair in wattNodes) {
                        int rank = pair.Key;
                        // Skips rank 0, which is reserved for the master slot, and ranks beyond
                        // PumpCount. Settings left over from a larger pump count are therefore
                        // never written.
                        if (rank > 0 && rank <= PumpCount) {
                            fill(rank, pair.Value);
                        }
                    }
                }
            }

            ctSizes = ct;
            phaseOffsetModes = modes;
        }

        /// <summary>
        /// Unmaps the normalized structure stored in the device memory onto WattNodeConfiguration
        /// </summary>
        /// <param name="wattNodesBlock">The raw data that represents <see cref="CreateWattNodesBlock"/></param>
        /// <remarks>
        /// Based on the info field, updates the internal `PumpCount` and `PowerMeasureMode`. Any existing memorized per pump settings
        /// are removed.
        /// </remarks>
        private void LoadWattNodes(ref WattNodesBlock wattNodesBlock)
        {
            // For example, info 0x83 gives global mode with PumpCount 3, and 0x02 gives per-pump
            // mode with two pumps.
            bool globalMode = (wattNodesBlock.info & 0x80) == 0x80;
            PumpCount = wattNodesBlock.info & 0x7;

            // Clearing first means the loaded block fully replaces any per-pump settings in
            // memory. In global mode the dictionary stays empty.
            wattNodes.Clear();

            if (globalMode) {
                // The global flag wins even when the count bits are zero, although EncodeInfo only
                // sets the flag when PumpCount is above zero.
                MasterPowerModule = CreateWattNode(ref wattNodesBlock, 0);
                PowerMeasureMode = PumpMeasureMode.Global;
            } else if (PumpCount > 0) {
                // Loads slots 1 to PumpCount, which mirrors the rank range FillWattNodes writes in
                // per-pump mode.
                for (int i = 1; i <= PumpCount; ++i) {
                    WattNodeConfiguration data = CreateWattNode(ref wattNodesBlock, i);
                    SetPumpPowerModule(i, data);
                }

                PowerMeasureMode = PumpMeasureMode.PerPump;
            } else {
                PowerMeasureMode = PumpMeasureMode.None;
            }
        }
    }
}
