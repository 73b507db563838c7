/*
 * A rain gauge pulse with no decoded payload: it goes to the miscellaneous callback when one is
 * present and always displays the fixed labels "Rain" and "Pulse".
 */
namespace BriraRa.Project.Events.Decoder
{
	public class RainGaugeClickHelper : BaseHelper
	{
		public override void Apply(ApplyCallback callback)
		{
			MiscellaneousCallback getMiscellaneousCallback = callback.GetMiscellaneousCallback(this);
			if (getMiscellaneousCallback != null)
			{
				getMiscellaneousCallback.HandleRainGaugeClick(this);
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = "Rain";
			v2 = "Pulse";
		}
	}
}
