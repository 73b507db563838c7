/*
 * Forwards this event to the time callback when one is provided, and excludes it from
 * working-device events.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class NoEventsLongDelayHelper : BaseHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			TimeCallback getTimeCallback = callback.GetTimeCallback(this);
			if (getTimeCallback != null)
			{
				getTimeCallback.HandleNoEventsLongDelay(this);
			}
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}
	}
}
