namespace BriraRa.Common.Utilities
{
	/// <summary>
	/// Bit operations on the masks that the device stores.
	/// </summary>
	public static class BinaryEncoding
	{
		#region Methods

		public static int CountBitSet(ushort value)
		{
			return CountBitSet((uint)value);
		}

		public static int CountBitSet(byte value)
		{
			return CountBitSet((ushort)value);
		}

		public static int CountBitSet(uint value)
		{
			int count = 0;
			for (; value != 0; value &= value - 1) {
				++count;
			}
			return count;
		}

		public static bool HasMultipleBitSet(ushort value)
		{
			return (value & (value - 1)) != 0;
		}

		/// <summary>
		/// Returns the lowest bit set of the value, 0 when none is.
		/// </summary>
		public static ushort RightMostBit(ushort value)
		{
			return (ushort)(value & -value);
		}

		public static byte RightMostBit(byte value)
		{
			return (byte)(value & -value);
		}

		/// <summary>
		/// Reverses the order of the 4 bytes of the value (big endian to little endian and back).
		/// </summary>
		public static void SwapEndian(ref uint value)
		{
			value = (value >> 24) | ((value >> 8) & 0x0000FF00) | ((value << 8) & 0x00FF0000) | (value << 24);
		}

		/// <summary>
		/// Reverses the order of the 8 bits of the value.
		/// </summary>
		public static byte ReverseBits(byte value)
		{
			byte result = 0;
			for (int i = 0; i != 8; ++i) {
				result = (byte)((result << 1) | ((value >> i) & 1));
			}
			return result;
		}
		#endregion
	}
}
