/*
 * Decodes the pair of events logged around a device clock change. The shared base reads an
 * optional reason byte and a simulated flag, which excludes the event from working-device events;
 * the after-change helper can also carry the clock value before the change, in hundredths,
 * converted on demand to a DateTime or ticks. Each helper routes itself to the time callback.
 */
using System;

namespace BriraRa.Project.Events.Decoder
{
	public class TimeChangeAfterHelper : TimeChangeBaseHelper
	{
		/// <summary>
		/// Null when the earlier time is unknown; every derived property then returns null.
		/// </summary>
		private Int64? previousTimeAsHundredths;

		public TimeChangeAfterHelper()
			: base(false)
		{
		}

		public TimeChangeAfterHelper(Int64? previousTimeAsHundredths_)
			: base(false)
		{
			this.previousTimeAsHundredths = previousTimeAsHundredths_;
		}

		public TimeChangeAfterHelper(Int64? previousTimeAsHundredths_, bool isSimulatedEvent_)
			: base(isSimulatedEvent_)
		{
			this.previousTimeAsHundredths = previousTimeAsHundredths_;
		}

		public override void Apply(
			ApplyCallback callback)
		{
			var handler = callback.GetTimeCallback(this);

			if(handler != null)
			{
				handler.HandleTimeChangeAfter(this);
			}
		}

		public DateTime? TimeBeforeChange
		{
			get
			{
				DateTime? result = null;

				if(previousTimeAsHundredths != null)
				{
					result = Common.Utilities.TimeConverter.FromHundredths(previousTimeAsHundredths.Value);
				}

				return result;
			}
		}

		public Int64? TimeBeforeChangeAsHundredths
		{
			get
			{
				return previousTimeAsHundredths;
			}
		}

		public Int64? TimeBeforeChangeAsTicks
		{
			get
			{
				Int64? result = null;

				if(previousTimeAsHundredths != null)
				{
					// TimeBeforeChange is non-null here because it is null only when this field
					// is.
					result = TimeBeforeChange.Value.Ticks;
				}

				return result;
			}
		}
	}

	public abstract class TimeChangeBaseHelper : BaseHelper
	{
		private bool isSimulatedEvent;

		protected TimeChangeBaseHelper(bool isSimilatedEvent_)
		{
			this.isSimulatedEvent = isSimilatedEvent_;
		}

		public byte? GetRawReasonCode()
		{
			byte? result = null;

			// Byte 1 is read only when the data holds more than one byte; otherwise the reason is
			// null and v1 shows an empty string.
			if(DataSize > 1)
			{
				result = GetByteAt(1);
			}

			return result;
		}

		public override void GetValues(
			ref string v1,
			ref string v2,
			ref string v3,
			ref string v4)
		{
			v1 = GetRawReasonCode().ToString();
			v2 = (IsSimulatedEvent)
				? "Simulated event"
				: "Actual event";
		}

		public bool IsSimulatedEvent
		{
			get
			{
				return isSimulatedEvent;
			}
		}

		public override bool IsWorkingDeviceEvent()
		{
			return (base.IsWorkingDeviceEvent() && !IsSimulatedEvent);
		}
	}

	public class TimeChangeBeforeHelper : TimeChangeBaseHelper
	{
		public TimeChangeBeforeHelper()
			: base(false)
		{
		}

		public override void Apply(
			ApplyCallback callback)
		{
			var handler = callback.GetTimeCallback(this);

			if(handler != null)
			{
				handler.HandleTimeChangeBefore(this);
			}
		}
	}
}
