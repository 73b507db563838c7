namespace BriraRa.Project.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Reads and writes the blocks of a configuration file, each a <see cref="ConfigurationBlockHeader"/> followed by its data,
    /// and converts the packed structures of the blocks to and from raw bytes.
    /// </summary>
    public class SerializationHelper
    {
        readonly List<KeyValuePair<BLOCK_ID, ConfigurationBlockInfo>> blocks = new List<KeyValuePair<BLOCK_ID, ConfigurationBlockInfo>>();

        /// <summary>
        /// Registers a block; blocks are saved in the order they are added.
        /// </summary>
        public void Add(BLOCK_ID blockId, ConfigurationBlockInfo info)
        {
            blocks.Add(new KeyValuePair<BLOCK_ID, ConfigurationBlockInfo>(blockId, info));
        }

        /// <summary>
        /// Reads every block of the stream, handing each registered one to its <see cref="ConfigurationBlockInfo.Unserialize"/>
        /// and the others to <paramref name="unknownBlock"/>. The data handed on holds the header.
        /// </summary>
        public void LoadBlocks(BinaryReader reader, Action<ConfigurationBlockHeader, byte[]> unknownBlock)
        {
            int headerSize = Marshal.SizeOf(typeof(ConfigurationBlockHeader));
            Stream stream = reader.BaseStream;
            while (stream.Position < stream.Length)
            {
                byte[] headerData = reader.ReadBytes(headerSize);
                if (headerData.Length < headerSize)
                {
                    throw new InvalidConfigurationFileException(BLOCK_ID.None, InvalidConfigurationFileException.ErrorCode.InvalidSize, headerData.Length);
                }
                ConfigurationBlockHeader header = RawUnserialize<ConfigurationBlockHeader>(headerData);
                if (header.usedBlockSize < headerSize || stream.Length - stream.Position < header.usedBlockSize - headerSize)
                {
                    throw new InvalidConfigurationFileException(header.blockId, InvalidConfigurationFileException.ErrorCode.InvalidSize, header.usedBlockSize);
                }
                byte[] data = new byte[header.usedBlockSize];
                Array.Copy(headerData, data, headerSize);
                reader.Read(data, headerSize, data.Length - headerSize);

                ConfigurationBlockInfo info = blocks.Find(x => x.Key == header.blockId).Value;
                if (info != null)
                {
                    info.Unserialize(header, data);
                }
                else
                {
                    unknownBlock(header, data);
                }
            }
        }

        /// <summary>
        /// Writes each registered block that should be saved, then the extra blocks as they are.
        /// </summary>
        public void SaveBlocks(BinaryWriter writer, IEnumerable<byte[]> extraBlocks)
        {
            foreach (var block in blocks)
            {
                if (block.Value.ShouldSave())
                {
                    byte[] data = block.Value.Serialize();
                    if (data != null)
                    {
                        writer.Write(data);
                    }
                }
            }
            foreach (byte[] data in extraBlocks)
            {
                writer.Write(data);
            }
        }

        public static byte[] RawSerialize<T>(T value) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            byte[] data = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(value, buffer, false);
                Marshal.Copy(buffer, data, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return data;
        }

        public static T RawUnserialize<T>(byte[] data) where T : struct
        {
            return RawUnserializeAtOffset<T>(data, 0);
        }

        public static T RawUnserializeAtIndex<T>(byte[] data, int index) where T : struct
        {
            return RawUnserializeAtOffset<T>(data, index * Marshal.SizeOf(typeof(T)));
        }

        public static T RawUnserializeAtOffset<T>(byte[] data, int offset) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            if (offset < 0 || data.Length - offset < size)
            {
                throw new ArgumentException("Not enough data for " + typeof(T).Name, "data");
            }
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(data, offset, buffer, size);
                return (T)Marshal.PtrToStructure(buffer, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Reads a structure from at most <paramref name="availableSize"/> bytes, the missing bytes read as zeroes
        /// (an older, shorter version of the structure).
        /// </summary>
        /// <param name="usedSize">The count of bytes read from <paramref name="data"/>.</param>
        public static T RawUnserializeAtOffsetExpandWithZeroes<T>(byte[] data, int offset, int availableSize, out int usedSize) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            usedSize = Math.Max(0, Math.Min(size, Math.Min(availableSize, data.Length - offset)));
            byte[] expanded = new byte[size];
            Array.Copy(data, offset, expanded, 0, usedSize);
            return RawUnserialize<T>(expanded);
        }

        /// <summary>
        /// Blocks store a missing value as NaN. A value is widened through its shortest text, so that it reads as typed (0.1, not 0.100000001490116).
        /// </summary>
        public static double? ToDoubleOrNull(float value)
        {
            return float.IsNaN(value) ? (double?)null : double.Parse(value.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        public static float ToFloatOrNaN(double? value)
        {
            return value.HasValue ? (float)value.Value : float.NaN;
        }
    }
}
