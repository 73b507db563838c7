/*
 * Defines the empty formula kind under the None id, which visitors reach through their own
 * overload and which offers no internal formula to descend into.
 */
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public class FlowFormulaNone : FlowFormulaBase
    {

        public FlowFormulaNone()
            : base(FlowFormulaId.None)
        {

        }

        public override void Accept(IFlowFormulaVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override FlowFormulaBase GetInternalFormula()
        {
            return NoInternalFlowFormula;
        }
    }
}
