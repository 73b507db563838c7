/*
 * Holds the power-law flow formula A·(B + C·h)^D with the height and flow units its parameters
 * assume. EstimateFlow evaluates it and returns null when the result is not a finite real number.
 * CreateForUnits passes the parameters to FlowFormulaConvertion and returns a new formula in other
 * units, leaving this one unchanged. The weir formulas here build instances of it as their
 * internal formula.
 */
using System;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public class FlowFormulaStandard : FlowFormulaBase
    {

        public FlowFormulaStandard()
            : base(FlowFormulaId.StandardFlowFormula)
        {
            // B stays 0, so the default formula is flow = height for non-negative heights, which
            // is the same state ResetParameters restores.
            C = A = D = 1.0;
            HeightUnit = LengthUnitConverter.SIUnit;
            FlowUnit = FlowUnitConverter.SIUnit;
        }

        public FlowFormulaStandard(double a, double b, double c, double d, LengthUnit heightUnit, FlowUnit flowUnit)
            : base(FlowFormulaId.StandardFlowFormula)
        {
            A = a;
            B = b;
            C = c;
            D = d;
            HeightUnit = heightUnit;
            FlowUnit = flowUnit;
        }

        public double A { get; private set; }

        public override void Accept(IFlowFormulaVisitor visitor)
        {
            visitor.Visit(this);
        }

        public double B { get; private set; }

        public double C { get; private set; }

        public override bool CanEstimateFlow
        {
            get
            {
                return true;
            }
        }

        public FlowFormulaStandard CreateForSIUnits()
        {
            return CreateForUnits(LengthUnitConverter.SIUnit, FlowUnitConverter.SIUnit);
        }
        public FlowFormulaStandard CreateForUnits(LengthUnit targetHeightUnit, FlowUnit targetFlowUnit)
        {
            FlowFormulaConvertion.Coefficients coefficients = new FlowFormulaConvertion.Coefficients() { a = A, b = B, c = C, d = D };
            FlowFormulaConvertion.ConvertStandardCoefficients(ref coefficients, HeightUnit, FlowUnit, targetHeightUnit, targetFlowUnit);
            return new FlowFormulaStandard(coefficients.a, coefficients.b, coefficients.c, coefficients.d, targetHeightUnit, targetFlowUnit);
        }

        public double D { get; private set; }

        public override double? EstimateFlow(double height)
        {
            double? flow;
            flow = default(double?);
            // A negative base is rejected up front, because Math.Pow of a negative base with a
            // fractional exponent gives NaN. For A=2, B=0, C=1, D=1.5 and height 4 the base is 4
            // and the flow is 2·8 = 16, while height -1 yields null.
            double arg = B + C * height;
            if (arg >= 0)
            {
                flow = A * Math.Pow(arg, D);
                // This can still happen with a valid base: base 0 with a negative D gives
                // infinity, so such results also become null.
                if (Double.IsNaN(flow.Value) || Double.IsInfinity(flow.Value))
                {
                    flow = default(double?);
                }
            }
            return flow;
        }

        public FlowUnit FlowUnit { get; private set; }

        public override FlowFormulaBase GetInternalFormula()
        {
            return NoInternalFlowFormula;
        }

        public LengthUnit HeightUnit { get; private set; }

        public void SetParameters(double a, double b, double c, double d, LengthUnit heightUnit, FlowUnit flowUnit)
        {
            A = a;
            B = b;
            C = c;
            D = d;
            HeightUnit = heightUnit;
            FlowUnit = flowUnit;
        }

        public void ResetParameters(bool resetUnits = true)
        {
            // These are the default constructor's values; with resetUnits false the current height
            // and flow units are kept.
            A = C = D = 1;
            B = 0;
            if (resetUnits)
            {
                HeightUnit = LengthUnitConverter.SIUnit;
                FlowUnit = FlowUnitConverter.SIUnit;
            }
        }
    }
}
