/*
 * Decodes a configuration-data event carrying part of a configuration block: a ushort block id at
 * offset 2, a packed byte at 4 with flags in its low nibble and the change reason in its high
 * nibble, and a ushort modified offset at 5. The changed raw bytes start 7 bytes into the event
 * data, and their count is the size byte minus the 5 header bytes.
 */
using System;

using BriraRa.Project.Configuration;

namespace BriraRa.Project.Events.Decoder
{
	public class MaidConfigurationDataHelper : MaidConfigurationBaseHelper
	{

		[Flags]
		public enum ConfigurationFlags : byte
		{
			None = 0,

			LastBlockPart = 1,
		}

		private const int configurationInfoSize = 5;

		private const int configurationFlagsBits = 4;
		/// <summary>
		/// Low-nibble mask 0x0F, with reasonMask 0xF0; e.g. byte 0x21 gives LastBlockPart and
		/// reason 2 (USB).
		/// </summary>
		private const byte configurationFlagsMask = unchecked((byte)~(0xFF << configurationFlagsBits));

		private const byte reasonMask = unchecked((byte)(0xFF << configurationFlagsBits));

		/// <summary>
		/// Added to EventDataOffset, so unlike GetByteAt offsets the result points into the whole
		/// event buffer.
		/// </summary>
		private const int configurationDataOffset = 7;

		public override void Apply(ApplyCallback callback)
		{
			var cb = callback.GetValraVexCallback(this);
			if (cb != null)
				cb.HandleMaidConfigurationData(this);
		}

		public BLOCK_ID GetBlockId()
		{
			return (BLOCK_ID)GetUShortAt(2);
		}

		public int GetConfigurationRawDataOffset()
		{
			return CurrentEventInfo.EventDataOffset + configurationDataOffset;
		}

		public ConfigurationFlags GetConfigurationFlags()
		{
			return (ConfigurationFlags)(byte)(GetByteAt(4) & configurationFlagsMask);
		}

		public UInt16 GetModifiedDataOffset()
		{
			return GetUShortAt(5);
		}

		/// <summary>
		/// Example: a size byte of 12 leaves 7 modified data bytes.
		/// </summary>
		public int GetModifiedDataSize()
		{
			return GetByteAt(1) - configurationInfoSize;
		}

		public ChangeReason GetReason()
		{
			return (ChangeReason)(byte)((GetByteAt(4) & reasonMask) >> configurationFlagsBits);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = GetBlockId().ToString();

			v2 = string.Format("{0:N0}; {1:N0}", GetModifiedDataOffset(), GetModifiedDataSize());
			v3 = GetReason().ToString();
			v4 = GetConfigurationFlags().ToString();
		}

		public bool IsLastBlockPart
		{
			get { return ((GetConfigurationFlags() & ConfigurationFlags.LastBlockPart) == ConfigurationFlags.LastBlockPart); }
		}
	}
}
