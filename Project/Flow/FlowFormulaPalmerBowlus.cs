/*
 * Defines the Palmer-Bowlus flume formula; the predefined flume base supplies its behaviour and it
 * adds only visitor dispatch.
 */
namespace BriraRa.Project.Flow
{
    public class FlowFormulaPalmerBowlus : FlowFormulaPredefinedFlumeBase
    {

        public FlowFormulaPalmerBowlus()
            : base(FlowFormulaId.PalmerBowlus)
        {

        }

        public override void Accept(IFlowFormulaVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
