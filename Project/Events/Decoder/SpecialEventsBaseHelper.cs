/*
 * Base for special events: the default name is built with false passed to GetDefaultNameImpl, and
 * these events never count as working-device events.
 */
namespace BriraRa.Project.Events.Decoder
{
	public abstract class SpecialEventsBaseHelper : BaseHelper
	{
		public override string GetDefaultName()
		{
			return base.GetDefaultNameImpl(false);
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}
	}
}
