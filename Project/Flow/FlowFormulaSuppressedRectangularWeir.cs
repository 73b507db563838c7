/*
 * Rectangular weir formula defined only by its width. Once the width is set, it supplies a
 * standard power-law formula as its internal formula for a full configuration walk.
 */
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public class FlowFormulaSuppressedRectangularWeir : FlowFormulaBase
    {

        public FlowFormulaSuppressedRectangularWeir()
            : base(FlowFormulaId.SuppressedRectangularWeir)
        {

        }

        public override void Accept(IFlowFormulaVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override FlowFormulaBase GetInternalFormula()
        {
            if (Width != null)
            {
                // A width of 2 gives A = 3676, so flow = 3676·h^1.5, with h in meters and flow in
                // liters per second.
                return new FlowFormulaStandard(1838 * Width.Value, 0, 1, 1.5, LengthUnit.Meters, FlowUnit.LitersPerSecond);
            }
            else
            {
                return NotImplementedFlowFormula;
            }
        }

        public double? Width { get; set; }
    }
}
