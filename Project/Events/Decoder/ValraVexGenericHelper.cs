/*
 * Fallback helper for events without dedicated decoding, routed to a generic handler.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class ValraVexGenericHelper : ValraVexHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			var cb = callback.GetValraVexCallback(this);
			if (cb != null)
				cb.HandleValraVexGenericEvent(this);
		}
	}
}
