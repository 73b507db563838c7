/*
 * Decodes a relay or output state event from two bytes. The byte at offset 1 holds the output type
 * in its top two bits and the output id in its low six. The byte at offset 2 holds the open or
 * closed state in bit 7 and the reason in its low seven bits. GetValues shows all four fields.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidRelayStateHelper : ValraVexHelper
	{
		const byte maskRelayReason = 0x7F;
		const byte maskRelayState = 0x80;
		const byte outputIdMask = 0x3F;
		const byte outputTypeMask = 0xC0;

		public enum OutputType { Relay = 0x00, PumpCtrl = 0x40, VdcOut = 0x80 }

		public enum RelayReason : byte
		{
			Invalid = 0x00,
			EndTesting = 0x01,
			AlarmMin = 0x02,
			AlarmMax = 0x03,
			FromServer = 0x04,
			Testing = 0x05,
			CumulativeVolume_Obsolete = 0x05,
			ExternalPowerControl = 0x06,
			Wakeup = 0x07,
			ChargeInternalBatteriesStart = 0x08,
			ChargeInternalBatteriesEnd = 0x09,
			EthernetCommunication = 0x0A,
			ForceClose = 0x0B,
			ForceOpen = 0x0C,
			VolumeOut = 0x0D,
			VolumeIn = 0x0E,
			VolumeGeneric = 0x0F,
			ManualControl = 0x10,

			Invalid_Obsolete = 0xFF,
		}

		public enum RelayState : byte { Closed = 0x00, Open = 0x80 }

		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidRelayState(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = GetOutputType().ToString();
			v2 = GetOutputId().ToString("N0");
			v3 = GetState().ToString();
			v4 = GetReason().ToString();
		}

		public int GetOutputId()
		{
			// Byte 0x43 gives id 3 here and type PumpCtrl (0x40) in GetOutputType.
			return GetByteAt(1) & outputIdMask;
		}

		public OutputType GetOutputType()
		{
			// The top-bit pattern 0xC0 has no OutputType name, so it prints as 192.
			return (OutputType)(GetByteAt(1) & outputTypeMask);
		}

		public RelayReason GetReason()
		{
			return (RelayReason)(byte)(GetByteAt(2) & maskRelayReason);
		}

		public RelayState GetState()
		{
			// Byte 0x8B gives Open here and reason ForceClose (0x0B) in GetReason.
			return (RelayState)(byte)(GetByteAt(2) & maskRelayState);
		}
	}
}
