/*
 * Describes a gap in the stored pages, running from the first missing page and offset to the next
 * available page and offset, all supplied at construction. Apply sends it to the processing
 * callback rather than a device callback, and GetValues prints both ends of the gap.
 */
namespace BriraRa.Project.Events.Decoder
{
	public class MissingPageHelper : SpecialEventsBaseHelper
	{
		private uint firstMissingPage;
		private uint nextAvailablePage;
		private ushort firstMissingPageOffset;
		private ushort nextAvailablePageOffset;

		public MissingPageHelper(uint firstMissingPage, ushort firstMissingPageOffset, uint nextAvailablePage, ushort nextAvailablePageOffset)
		{
			this.firstMissingPage = firstMissingPage;
			this.firstMissingPageOffset = firstMissingPageOffset;
			this.nextAvailablePage = nextAvailablePage;
			this.nextAvailablePageOffset = nextAvailablePageOffset;
		}

		public override void Apply(ApplyCallback callback)
		{
			callback.GetProcessingCallback(this)?.HandleMissingPage(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			// The escaped braces print as literal braces, so page 12 at offset 40 shows as "From
			// {12; 40}".
			v1 = $"From {'{'}{firstMissingPage:N0}; {firstMissingPageOffset:N0}{'}'}";
			v2 = $"To {'{'}{nextAvailablePage:N0}; {nextAvailablePageOffset:N0}{'}'}";
		}

		public uint FirstMissingPage { get { return firstMissingPage; } }
		public ushort FirstMissingPageOffset { get { return firstMissingPageOffset; } }
		/// <summary>
		/// A next page of 120 gives 119; because the values are unsigned, a next page of 0 wraps to
		/// 4,294,967,295.
		/// </summary>
		public uint LastMissingPage { get { return nextAvailablePage - 1; } }
		public uint NextAvailablePage { get { return nextAvailablePage; } }
		public ushort NextAvailablePageOffste { get { return nextAvailablePageOffset; } }
	}
}
