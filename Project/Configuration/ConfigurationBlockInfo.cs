using System;

namespace BriraRa.Project.Configuration
{
    /// <summary>
    /// Serialize or unserialize a block.
    /// </summary>
    public class ConfigurationBlockInfo
    {
        /// <summary>
        /// Determines whether a block must be saved.
        /// </summary>
        public Func<bool> ShouldSave;
        /// <summary>
        /// Serializes the data of a block.
        /// </summary>
        public Func<byte[]> Serialize;
        /// <summary>
        /// Unserializes the data of a block.
        /// </summary>
        public Action<ConfigurationBlockHeader, byte[]> Unserialize;
    }
}
