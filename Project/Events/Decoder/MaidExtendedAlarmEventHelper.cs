/*
 * Decodes an extended alarm event whose layout is chosen by the size byte at offset 1. A size of 7
 * selects the version 1 layout: a ushort alarm code at offset 2 and a state byte at 4. A size of 2
 * selects the version 2 layout: a slot byte at 2 and a state byte at 3. GetIdAndState returns
 * these fields as an Id plus an AlarmState for the handlers reached through Apply, and GetValues
 * formats the same fields as text.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidExtendedAlarmEventHelper : ValraVexHelper
	{
		public enum AlarmId_V1 : ushort
		{
			InvalidCode, HighLevel, LowLevel, EthernetError, DeviceRestart, InflowOutOfNormalRange, OutflowOutOfNormalRange, InflowOutOfLimitRange, OutflowOutOfLimitRange, PumpCapacityChanged,
			AbnormalAlternance, ShortCycle, LongCycle, IndeterminateLevelState
		}

		public enum AlarmState : byte { End, Begin, NoEnd }

		/// <summary>
		/// Holds either a version 1 alarm code or a slot number; the unused half keeps its
		/// sentinel, -1 for the slot or InvalidCode for the code.
		/// </summary>
		public struct Id
		{
			private const short invalidSlotId = -1;
			private AlarmId_V1 version1Id;
			private short slotId;

			public Id(AlarmId_V1 version1Id)
			{
				this.version1Id = version1Id;
				this.slotId = invalidSlotId;
			}

			public Id(short slotId)
			{
				this.version1Id = AlarmId_V1.InvalidCode;
				this.slotId = slotId;
			}

			/// <summary>
			/// A default struct would leave slotId at 0, which UsingSlot treats as a real slot, so
			/// the sentinel -1 is set explicitly.
			/// </summary>
			internal static Id Invalid { get { return new Id() { slotId = invalidSlotId, version1Id = AlarmId_V1.InvalidCode }; } }

			public int Slot { get { return slotId; } }
			public bool UsingSlot { get { return slotId != invalidSlotId; } }
			public bool UsingVersion1Id { get { return version1Id != AlarmId_V1.InvalidCode; } }
			public AlarmId_V1 Version1Id { get { return version1Id; } }

			public override int GetHashCode()
			{
				// Puts the slot in the high bits and the code in the low 16 bits: slot 3 gives
				// 196608, and HighLevel with slot -1 gives -65536 + 1 = -65535.
				return (slotId << 16) + (ushort)version1Id;
			}

			public override string ToString()
			{
				return UsingSlot ? slotId.ToString("N0") : version1Id.ToString();
			}
		}

		const int dataSize_V1 = 7;
		const int dataSize_V2 = 2;

		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidExtendedAlarm(this);
		}

		public Id GetIdAndState(out AlarmState state)
		{
			switch (GetAlarmDataSize())
			{
			case dataSize_V2:
				state = GetState_V2();
				return new Id(GetSlotId());
			case dataSize_V1:
				state = GetState_V1();
				return new Id(GetAlarmId_V1());
			// Any other size falls back to an invalid id with state Begin, so callers still
			// receive a defined state.
			default:
				state = AlarmState.Begin;
				return Id.Invalid;
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			switch (GetAlarmDataSize())
			{
			case dataSize_V2:
				v1 = "V2";
				v2 = $"Slot {GetSlotId():N0}";
				v3 = GetState_V2().ToString();
				break;
			case dataSize_V1:
				v1 = "V1";
				v2 = GetAlarmId_V1().ToString();
				v3 = GetState_V1().ToString();
				break;
			default:
				v1 = "unknown version";
				break;
			}
		}

		private AlarmId_V1 GetAlarmId_V1()
		{
			return (AlarmId_V1)GetUShortAt(2);
		}

		public int GetAlarmDataSize()
		{
			return GetByteAt(1);
		}

		private short GetSlotId()
		{
			return GetByteAt(2);
		}

		private AlarmState GetState_V1()
		{
			return (AlarmState)GetByteAt(4);
		}

		private AlarmState GetState_V2()
		{
			return (AlarmState)GetByteAt(3);
		}
	}
}
