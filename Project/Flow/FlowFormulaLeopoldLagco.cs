/*
 * Leopold-Lagco flume formula whose behaviour comes from FlowFormulaPredefinedFlumeBase; it adds
 * only visitor dispatch.
 */
namespace BriraRa.Project.Flow
{
	public class FlowFormulaLeopoldLagco : FlowFormulaPredefinedFlumeBase
	{
		public FlowFormulaLeopoldLagco()
			: base(FlowFormulaId.LeopoldLagco)
		{
		}

		public override void Accept(IFlowFormulaVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
