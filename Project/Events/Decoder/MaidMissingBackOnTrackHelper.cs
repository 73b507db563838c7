/*
 * Reports a missing back-on-track event, with an optional offset supplied at construction rather
 * than read from event bytes; when the offset is null, GetValues reports that the page has none.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MaidMissingBackOnTrackHelper : ValraVexHelper
	{
		readonly ushort? botOffset;

		public MaidMissingBackOnTrackHelper(ushort? botOffset_)
		{
			botOffset = botOffset_;
		}

		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidMissingBackOnTrack(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			if(botOffset.HasValue)
				v1 = $"Offset: {botOffset:N0}";
			else
				v1 = "Not BOT in this page";
		}

		public override bool IsWorkingDeviceEvent()
		{
			return false;
		}
	}
}
