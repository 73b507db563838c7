/*
 * Reads a header event that describes a device and its data file, with each field at a fixed
 * offset. These are a 22-byte name at 1, the serial number at 23, board options at 27, hardware
 * and software versions at 31 and 33, the product id at 35, the initial time at 36 and a file
 * options byte at 40. Several fields use 0xFA bytes to mark a missing value, which the properties
 * turn into None or null. ProductId also decides whether the serial number's byte order is
 * swapped, and GetValues reports this using the same test.
 */
using System;
using BriraRa.Common.Utilities;
using BriraRa.Project.Products;

namespace BriraRa.Project.Events.Decoder
{
	public class MaidHeaderEventHelper : ValraVexHelper
	{
		[Flags]
		public enum BoardOptions : uint
		{
			chargeur_12v = 4194304,
			Debordemetre = 0x00000002,
			EE400 = 0x00000001,
			Ethernet = 65536,
			ISOEM = 262144,
			LevelMaid = 0x00000008,
			Master10 = 32768,
			Master2 = 0x00000080,
			Master3 = 0x00000100,
			Master4 = 0x00000200,
			Master5 = 0x00000400,
			Master6 = 0x00000800,
			Master7 = 0x00001000,
			Master8 = 0x00002000,
			Master9 = 0x00004000,
			Membrane = 1048576,
			Option10 = 268435456,
			Option11 = 536870912,
			Option12 = 1073741824,
			Option13 = 2147483648,
			Option5 = 8388608,
			Option6 = 16777216,
			Option7 = 33554432,
			Option8 = 67108864,
			Option9 = 134217728,
			PressureMaid = 0x00000004,
			Rt = 2097152,
			SensorMaid = 0x00000010,
			Volucalc = 0x00000020,
			VolucalcVS = 0x00000040,
			Wifi = 131072,
			XTR117 = 524288,
		}

		[Flags]
		public enum DataFileOptions
		{
			None = 0x00,
			FileSplit = 0x01,
		}

		private const int offsetDeviceName = 1;
		private const int sizeDeviceName = 22;

		private const int offsetSerialNumber = 23;
		
		private const int offsetBoardOptions = 27;
		private const int offsetHardwareVersion = 31;
		private const int offsetSoftwareVersion = 33;

		private const int offsetProductId = 35;
		private const int offsetInitialTime = 36;

		private const int offsetFileOptions = 40;

		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidHeaderEvent(this);
		}

		/// <summary>
		/// The stored bits are inverted, so a cleared bit means the option is present: a raw
		/// 0xFFFFFFFE becomes 0x00000001, which is EE400.
		/// </summary>
		public BoardOptions Options { get { return (BoardOptions)~CurrentEventInfo.GetEventUIntAt(offsetBoardOptions); } }

		public string DeviceName
		{
			get
			{
				return CurrentEventInfo.GetEventAnsiStringAt(offsetDeviceName, sizeDeviceName);
			}
		}

		public DataFileOptions FileOptions
		{
			get { return FileOptionsOrNull ?? DataFileOptions.None; }
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = DeviceName;
			string isSwapped = ((byte)ProductId == 0) ? " (swapped)" : string.Empty;
			v2 = $"SN: {SerialNumber:N0}{isSwapped}; HW: {HardwareVersion:N0}; SW: {SoftwareVersion:N0}, PID: {ProductId}";
			v3 = Options.ToString();

			DateTime? initialTime = InitialTime;
			v4 = (initialTime.HasValue) ? initialTime.Value.ToLocalTime().ToString() : "no time (padding)";
		}

		public ushort HardwareVersion { get { return CurrentEventInfo.GetEventUShortAt(offsetHardwareVersion); } }

		/// <summary>
		/// Testing None always returns true, because any value ANDed with 0 equals 0.
		/// </summary>
		public bool HasFileOption(DataFileOptions testOption)
		{
			return (FileOptions & testOption) == testOption;
		}

		public DateTime? InitialTime
		{
			get
			{
				uint seconds = CurrentEventInfo.GetEventUIntAt(offsetInitialTime);
				// An all-0xFA value means there is no time, and GetValues shows it as padding; any
				// other value converts as seconds with zero hundredths.
				return (seconds == 0xFAFAFAFA) ? null : (DateTime?)TimeConverter.FromSecondsAndHundredths(seconds, 0);
			}
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}

		public ProductId ProductId
		{
			get
			{
				byte id = CurrentEventInfo.GetEventByteAt(offsetProductId);
				// The raw byte 0xFA maps to ProductId.None; every other byte is cast directly.
				return (id == 0xFA ? ProductId.None : (ProductId)id);
			}
		}

		public uint SerialNumber
		{
			get
			{
				uint value = CurrentEventInfo.GetEventUIntAt(offsetSerialNumber);
				// The bytes are swapped only when the decoded product id has value 0, the same
				// test that adds " (swapped)" in GetValues.
				if((byte)ProductId == 0)
					BinaryEncoding.SwapEndian(ref value);

				return value;
			}
		}

		public ushort SoftwareVersion { get { return CurrentEventInfo.GetEventUShortAt(offsetSoftwareVersion); } }

		DataFileOptions? FileOptionsOrNull
		{
			get
			{
				byte options = GetByteAt(offsetFileOptions);
				// A byte of 0xFA means no options were recorded, which FileOptions reports as
				// None.
				return options == 0xFA ? null : (DataFileOptions?)options;
			}
		}
	}
}
