/*
 * V-notch weir formula driven by its notch angle in degrees. Once the angle is set, it supplies a
 * standard power-law formula as its internal formula.
 */
using System;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public class FlowFormulaVNotchWeir : FlowFormulaBase
    {

        public FlowFormulaVNotchWeir()
            : base(FlowFormulaId.VNotchWeir)
        {

        }

        public override void Accept(IFlowFormulaVisitor visitor)
        {
            visitor.Visit(this);
        }

        public double? AngleInDegrees { get; set; }

        public override FlowFormulaBase GetInternalFormula()
        {
            if (AngleInDegrees.HasValue)
            {
                double angleInRadians = AngleInDegrees.Value * Math.PI / 180.0;
                // The coefficient scales with the tangent of half the angle: 90 degrees gives tan
                // 45° = 1, so flow = 1380·h^2.5 in meters and liters per second.
                return new FlowFormulaStandard(1380 * Math.Tan(angleInRadians / 2), 0, 1, 2.5, LengthUnit.Meters, FlowUnit.LitersPerSecond);
            }
            else
            {
                return NotImplementedFlowFormula;
            }
        }
    }
}
