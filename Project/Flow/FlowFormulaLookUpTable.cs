/*
 * Look-up table formula. It reports that it can estimate flow, but it has no internal formula, so
 * the inherited EstimateFlow returns null.
 */
namespace BriraRa.Project.Flow
{
	public class FlowFormulaLookUpTable : FlowFormulaBase
	{
		public FlowFormulaLookUpTable()
			:base(FlowFormulaId.LookUpTable)
		{
		}

		public override void Accept(IFlowFormulaVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override bool CanEstimateFlow
		{
			get { return true; }
		}

        public override FlowFormulaBase GetInternalFormula()
        {
            return FlowFormulaBase.NoInternalFlowFormula;
        }

		public int LookUpTableSize { get; set; }
	}
}
