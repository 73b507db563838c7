/*
 * Holds a fixed block of eleven custom name and unit byte buffers and converts it to and from raw
 * bytes. The constructor builds a zero-filled block, and SetValue writes single entries padded to
 * their fixed widths. HasData reports whether any byte has been set. GetRawData and LoadRawData go
 * through SerializationHelper, using the marshaling layout declared on the nested struct and on
 * DeviceCustomName.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace BriraRa.Project.Configuration
{
    /// <summary>
    /// Class manages custom names and unit configuration
    /// </summary>
    public class CustomizationConfiguration
    {
        private CustomNamesConfigurationBlock config;

        private const ushort blockSize = 445;

        public const byte maxNameSize = 30;
        public const byte maxUnitSize = 10;
        public const byte customNamesCount = 11;

        public CustomizationConfiguration()
        {
            config = new CustomNamesConfigurationBlock
            {
                header = new ConfigurationBlockHeader { blockId = BLOCK_ID.CustomNames, usedBlockSize = blockSize },
                version = 1,
                NamesConfig = new DeviceCustomName[customNamesCount],
            };
            // Each slot gets arrays of exactly 30 and 10 bytes, matching the SizeConst values, so
            // the block serializes to its fixed layout and HasData compares arrays of equal
            // length.
            for (byte i = 0; i < config.NamesConfig.Length; ++i)
                config.NamesConfig[i] = new DeviceCustomName(maxNameSize, maxUnitSize);
        }

        public CustomNamesConfigurationBlock Config
        {
            get { return config; }
        }

        /// <summary>
        /// Compares every entry against all-zero buffers of full width and returns true at the
        /// first name or unit holding any nonzero byte, so a freshly constructed block gives false.
        /// </summary>
        public bool HasData
        {
            get
            {
                byte[] invalidName = new byte[maxNameSize];
                byte[] invalidUnit = new byte[maxUnitSize];
                for (byte i = 0; i < config.NamesConfig.Length; ++i)
                {
                    if (!config.NamesConfig[i].customName.SequenceEqual(invalidName))
                        return true;
                    if (!config.NamesConfig[i].customUnit.SequenceEqual(invalidUnit))
                        return true;
                }
                return false;
            }
        }

        public byte[] GetRawData()
        {
            return SerializationHelper.RawSerialize(config);
        }

        public void LoadRawData(ConfigurationBlockHeader header, byte[] data, IDeviceConfigurationValidation validationCallback)
        {
            config.header = header;
            // A length other than blockSize is only reported to the callback, and deserialization
            // still runs on the given bytes afterwards.
            if(data.Length != blockSize)
                validationCallback.PreProcessInvalidDataLength(BLOCK_ID.CustomNames, data.Length, null);

            config = SerializationHelper.RawUnserialize<CustomNamesConfigurationBlock>(data);
        }

        /// <summary>
        /// NameOrUnit true writes the name and false writes the unit. Input longer than the field
        /// is rejected with false, and shorter input is padded with zero bytes, so a 4-byte name
        /// becomes 30 bytes ending in 26 zeros. position must be below customNamesCount, or the
        /// array access throws.
        /// </summary>
        public bool SetValue(byte position, bool NameOrUnit, byte[] value)
        {
            if (NameOrUnit)
            {
                if (value.Length > maxNameSize)
                    return false;

                Array.Resize(ref value, maxNameSize);
                config.NamesConfig[position].customName = value;
            }
            else
            {
                if (value.Length > maxUnitSize)
                    return false;

                Array.Resize(ref value, maxUnitSize);
                config.NamesConfig[position].customUnit = value;
            }
            return true;
        }

        public struct CustomNamesConfigurationBlock
        {
            public ConfigurationBlockHeader header;
            public byte version;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = customNamesCount)]
            public DeviceCustomName[] NamesConfig;
        
        }
    }


    /// <summary>
    /// Size 40 is the 30-byte name followed by the 10-byte unit.
    /// </summary>
    [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 40)]
    public struct DeviceCustomName
    {
        //which is which cannot be changed
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=30)]
        public byte[] customName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] customUnit;

        public DeviceCustomName(byte maxNameSize, byte maxUnitSize)
        {
            customName = new byte[maxNameSize];
            customUnit = new byte[maxUnitSize];
        }
    }
}
