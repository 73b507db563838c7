/*
 * Reports a month change that did not match expectations, using values passed in at construction
 * rather than read from event bytes. GetValues shows the expected time, converted from hundredths,
 * and turns the two flags into words.
 */
using BriraRa.Common.Utilities;

namespace BriraRa.Project.Events.Decoder
{
	public class MaidInvalidMonthChangeHelper : ValraVexHelper
	{
		readonly long expectedTime;
		readonly bool hasPreviousMonthEnd, hasFileSplit;

		public MaidInvalidMonthChangeHelper(long expectedTime, bool hasPreviousMonthEnd, bool hasFileSplit)
		{
			this.expectedTime = expectedTime;
			this.hasPreviousMonthEnd = hasPreviousMonthEnd;
			this.hasFileSplit = hasFileSplit;
		}

		public override void Apply(ApplyCallback callback)
		{
			callback.GetValraVexCallback(this)?.HandleMaidInvalidMonthChange(this);
		}

		public override void GetValues(ref string v1, ref string v2, ref string v3, ref string v4)
		{
			v1 = TimeConverter.FromHundredths(expectedTime).ToString();
			v2 = hasPreviousMonthEnd ? "Completed month" : "Partial month";
			v3 = hasFileSplit ? "Splitted file" : "New file";
		}
	}
}
