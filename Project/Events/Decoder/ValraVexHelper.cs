/*
 * Shared base for these event decoders: holds the event description, reports its type, supplies a
 * raw byte dump as default display and tightens the event-time check.
 */
using System;
using System.Text;


namespace BriraRa.Project.Events.Decoder
{
	public abstract class ValraVexHelper : BaseHelper
	{
		public ValraVexEvent GetEventType()
		{
			// Without a description the event counts as InvalidEvent.
			return ((Description != null)
				? Description.EventType
				: ValraVexEvent.InvalidEvent);
		}

		/// <summary>
		/// Byte 0 is skipped; e.g. size 3 with bytes 5 and 7 after it gives "5; 7" and "Data bytes:
		/// 2", while size 1 leaves v2 unchanged.
		/// </summary>
		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			var sb = new StringBuilder();
			for (int i = 1; i < CurrentEventInfo.EventDataSize; ++i)
			{
				if (sb.Length > 0)
					sb.Append("; ");

				sb.Append(CurrentEventInfo.GetEventByteAt((UInt16)i));
			}

			v1 = sb.ToString();

			var optionalSize = CurrentEventInfo.EventDataSize - 1;
			if (optionalSize != 0)
				v2 = string.Format("Data bytes: {0:N0}", optionalSize);
		}

		public ValraVexEventDescription Description
		{
			get;
			set;
		}

		public override bool HasValidEventTime
		{
			get
			{
				// Also requires TimeAsHundredths to be at least 100.
				return (base.HasValidEventTime && (this.TimeAsHundredths >= 100));
			}
		}
	}
}
