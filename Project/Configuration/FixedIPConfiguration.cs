namespace BriraRa.Project.Configuration
{
    using System;
    using System.Net;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The fixed IP address settings of the device (block <see cref="BLOCK_ID.FixedIP"/>). An address left to
    /// the network is saved as <see cref="UnusedAddress"/>.
    /// </summary>
    public class FixedIPConfiguration
    {
        public static IPAddress UnusedAddress
        {
            get { return new IPAddress(0); }
        }

        /// <summary>
        /// The addresses proposed when the user first chooses custom ones.
        /// </summary>
        public static FixedIPConfiguration Defaults
        {
            get
            {
                return new FixedIPConfiguration
                {
                    IPAddress = new IPAddress(new byte[] { 192, 168, 1, 100 }),
                    SubnetMask = new IPAddress(new byte[] { 255, 255, 255, 0 }),
                    DefaultGateway = new IPAddress(new byte[] { 192, 168, 1, 1 }),
                    PrimaryDNSServer = new IPAddress(new byte[] { 192, 168, 1, 1 }),
                    SecondaryDNSServer = UnusedAddress,
                };
            }
        }

        public FixedIPConfiguration()
        {
            // All addresses start unset, so both IsCustomized properties are false until an
            // address is assigned.
            IPAddress = SubnetMask = DefaultGateway = PrimaryDNSServer = SecondaryDNSServer = UnusedAddress;
        }

        public bool UseFixedIP { get; set; }

        public IPAddress IPAddress { get; set; }
        public IPAddress SubnetMask { get; set; }
        public IPAddress DefaultGateway { get; set; }
        public IPAddress PrimaryDNSServer { get; set; }
        public IPAddress SecondaryDNSServer { get; set; }

        public bool IsCustomizedIPAddress
        {
            get { return !UnusedAddress.Equals(IPAddress); }
        }

        public bool IsCustomizedDNS
        {
            get { return !UnusedAddress.Equals(PrimaryDNSServer) || !UnusedAddress.Equals(SecondaryDNSServer); }
        }

        /// <summary>
        /// Only the UseFixedIP switch decides whether the block carries data; the addresses play no
        /// part.
        /// </summary>
        public bool HasData
        {
            get { return UseFixedIP; }
        }

        /// <summary>
        /// The address as the device stores it: its four bytes in network order.
        /// </summary>
        public static uint ToIPv4Address(IPAddress address)
        {
            // A null address is written as 0, the same value as an unset one.
            if (address == null)
            {
                return 0;
            }
            // BitConverter reads the network-order bytes in host byte order, and new
            // IPAddress(long) in LoadRawData expects that same layout, so an address round-trips.
            // Only the first four bytes are used.
            return BitConverter.ToUInt32(address.GetAddressBytes(), 0);
        }

        public byte[] GetRawData()
        {
            var block = new FixedIPBlock
            {
                header = new ConfigurationBlockHeader { blockId = BLOCK_ID.FixedIP, usedBlockSize = (ushort)Marshal.SizeOf(typeof(FixedIPBlock)) },
                ipAddress = ToIPv4Address(IPAddress),
                subnetMask = ToIPv4Address(SubnetMask),
                defaultGateway = ToIPv4Address(DefaultGateway),
                primaryDNSServer = ToIPv4Address(PrimaryDNSServer),
                secondaryDNSServer = ToIPv4Address(SecondaryDNSServer),
                useFixedIP = (byte)(UseFixedIP ? 1 : 0),
            };
            return SerializationHelper.RawSerialize(block);
        }

        public void LoadRawData(ConfigurationBlockHeader header, byte[] data, IDeviceConfigurationValidation validationCallback)
        {
            int usedSize;
            // A wrong length is reported but not rejected, and the block is still unserialized
            // from the bytes that are present.
            if (data.Length != Marshal.SizeOf(typeof(FixedIPBlock)))
            {
                validationCallback.PreProcessInvalidDataLength(BLOCK_ID.FixedIP, data.Length);
            }
            var block = SerializationHelper.RawUnserializeAtOffsetExpandWithZeroes<FixedIPBlock>(data, 0, data.Length, out usedSize);
            IPAddress = new IPAddress(block.ipAddress);
            SubnetMask = new IPAddress(block.subnetMask);
            DefaultGateway = new IPAddress(block.defaultGateway);
            PrimaryDNSServer = new IPAddress(block.primaryDNSServer);
            SecondaryDNSServer = new IPAddress(block.secondaryDNSServer);
            // Any nonzero byte turns fixed IP on.
            UseFixedIP = block.useFixedIP != 0;
        }
    }
}
