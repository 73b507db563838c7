/*
 * Defines the Parshall flume formula on top of the predefined flume base, adding only its own
 * visitor dispatch.
 */
namespace BriraRa.Project.Flow
{
    public class FlowFormulaParshall : FlowFormulaPredefinedFlumeBase
    {

        public FlowFormulaParshall()
            : base(FlowFormulaId.Parshall)
        {

        }

        public override void Accept(IFlowFormulaVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
