namespace BriraRa.Project.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// The strings of the configuration (block <see cref="BLOCK_ID.Strings"/>): after the header, each string is
    /// its id, its length in bytes and its text in the configuration file encoding.
    /// </summary>
    public class StringsManager
    {
        public enum Id : byte
        {
            ServerName = 1,
            TimeZone = 2,
        }

        readonly SortedDictionary<Id, string> strings = new SortedDictionary<Id, string>();

        static Encoding Encoding
        {
            get { return Encoding.GetEncoding(DeviceConfiguration.DeviceConfigFileEncoding); }
        }

        public bool HasData
        {
            get { return strings.Count > 0; }
        }

        /// <summary>
        /// Gets the string of the id, or <c>null</c> when none is set.
        /// </summary>
        public string Get(Id id)
        {
            string value;
            return strings.TryGetValue(id, out value) ? value : null;
        }

        /// <summary>
        /// Sets the string of the id; a <c>null</c> value, or an empty one unless <paramref name="keepEmpty"/>, removes it.
        /// </summary>
        public void Update(Id id, string value, bool keepEmpty)
        {
            if (value == null || (value.Length == 0 && !keepEmpty))
            {
                strings.Remove(id);
            }
            else
            {
                strings[id] = value;
            }
        }

        public byte[] GetRawData()
        {
            var body = new List<byte>();
            foreach (var item in strings)
            {
                byte[] text = Encoding.GetBytes(item.Value);
                int length = Math.Min(text.Length, byte.MaxValue);
                body.Add((byte)item.Key);
                body.Add((byte)length);
                for (int i = 0; i < length; i++)
                {
                    body.Add(text[i]);
                }
            }
            var header = new ConfigurationBlockHeader
            {
                blockId = BLOCK_ID.Strings,
                usedBlockSize = (ushort)(Marshal.SizeOf(typeof(ConfigurationBlockHeader)) + body.Count),
            };
            var data = new List<byte>(SerializationHelper.RawSerialize(header));
            data.AddRange(body);
            return data.ToArray();
        }

        public void LoadRawData(ConfigurationBlockHeader header, byte[] data)
        {
            strings.Clear();
            int offset = Marshal.SizeOf(typeof(ConfigurationBlockHeader));
            while (offset + 2 <= data.Length)
            {
                Id id = (Id)data[offset];
                int length = data[offset + 1];
                offset += 2;
                if (offset + length > data.Length)
                {
                    throw new InvalidConfigurationFileException(BLOCK_ID.Strings, InvalidConfigurationFileException.ErrorCode.InvalidSize, length);
                }
                strings[id] = Encoding.GetString(data, offset, length);
                offset += length;
            }
        }
    }
}
