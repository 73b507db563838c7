/*
 * Defines the measured-flow formula kind, which dispatches to its own visitor overload and has no
 * internal formula, so a full configuration walk stops at it.
 */
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public class FlowFormulaMeasured : FlowFormulaBase
    {

        public FlowFormulaMeasured()
            : base(FlowFormulaId.Measured)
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
