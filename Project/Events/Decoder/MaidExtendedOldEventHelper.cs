/*
 * Unwraps an older event stored inside an extended one: a size byte at offset 1, a seconds time
 * value at offset 2, and the old event itself from offset 6, type byte first. GetOldEventData
 * copies the old event out and can rebuild a time prefix in front of it. GetValues shows the
 * stored time, the old event type and, for analog types, its value.
 */
using System;
using BriraRa.Common.Utilities;

namespace BriraRa.Project.Events.Decoder
{
	public class MaidExtendedOldEventHelper : ValraVexHelper
	{
		const int oldDataOffset = 6;
		const int oldEventTimeSize = 4;
		const int oldTimeOffset = 2;

		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidExtendedOldEvent(this);
		}

		public bool DecodeOldEvent { get; set; }

		public byte[] GetOldEventData(bool addTimeData, byte revision)
		{
			int oldDataSize = GetDataSize() - oldEventTimeSize;
			// With time data the buffer holds a marker byte, the revision, 4 time bytes, a zero
			// byte and then the old data. A size of 10 gives 6 old bytes and a buffer of 1+1+4+1+6
			// = 13.
			byte[] buffer = new byte[addTimeData ? GetDataSize() + 3 : oldDataSize];

			int destOffset = 0;
			if(addTimeData)
			{
				buffer[destOffset] = 249;
				++destOffset;

				buffer[destOffset] = revision;
				++destOffset;

				CurrentEventInfo.CopyDataTo(oldTimeOffset, buffer, destOffset, oldEventTimeSize);
				destOffset += oldEventTimeSize;

				buffer[destOffset] = 0;
				++destOffset;
			}

			CurrentEventInfo.CopyDataTo(oldDataOffset, buffer, destOffset, oldDataSize);
			return buffer;
		}

		public DateTime GetOldEventTime()
		{
			return TimeConverter.FromSeconds(GetUIntAt(oldTimeOffset));
		}

		public int GetOldEventRelativeOffset()
		{
			return oldDataOffset;
		}

		public ValraVexEvent GetOldEventType()
		{
			return (ValraVexEvent)GetByteAt(oldDataOffset);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			base.GetValues(ref v1, ref v2, ref v3, ref v4);
			DateTime oldTime = GetOldEventTime().ToLocalTime();
			v1 = oldTime.ToShortDateString();
			v2 = oldTime.ToLongTimeString();

			ValraVexEvent eventType = GetOldEventType();
			v3 = eventType.ToString();
			// Only types between RPM1 and AUXTemp3 in enum order carry a 24-bit float right after
			// the type byte.
			if(eventType >= ValraVexEvent.RPM1 && eventType <= ValraVexEvent.AUXTemp3)
				v4 = GetOldEventValue().ToString("N3");
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}

		int GetDataSize()
		{
			return GetByteAt(1);
		}

		double GetOldEventValue()
		{
			return CurrentEventInfo.GetEventFloat24At(oldDataOffset + 1);
		}
	}
}
