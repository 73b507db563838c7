/*
 * Represents an incomplete event: Apply hands it to the processing callback if there is one.
 * GetValues shows the current event's default name and leaves v1 unchanged when no event info is
 * set.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class PartialEventHelper : SpecialEventsBaseHelper
	{
		private ushort size;

		public ushort? MinimumExpectedSize
		{
			get;
		}

		public PartialEventHelper(ushort size_, ushort? minimumExpectedSize)
		{
			this.size = size_;
			this.MinimumExpectedSize = minimumExpectedSize;
		}

		public override void Apply(ApplyCallback callback)
		{
			ProcessingCallback getProcessingCallback = callback.GetProcessingCallback(this);
			if (getProcessingCallback != null)
			{
				getProcessingCallback.HandlePartialEvent(this);
			}
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			if (this.CurrentEventInfo != null)
			{
				v1 = this.CurrentEventInfo.EventDefaultName;
			}
		}
	}
}
