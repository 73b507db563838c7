/*
 * Holds a cubic flow formula A + B·h + C·h² + D·h³ with the height and flow units its coefficients
 * assume. EstimateFlow evaluates it in those units. CreateForUnits passes the coefficients to
 * FlowFormulaConvertion and returns a new formula in other units, leaving this one as it was. The
 * setters are private, so coefficients and units change only together, through a constructor or
 * SetCoefficients.
 */
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public class FlowFormulaPolynomial : FlowFormulaBase
    {

        /// <summary>
        /// All four coefficients start at zero, so EstimateFlow gives 0 for any height until
        /// SetCoefficients is called.
        /// </summary>
        public FlowFormulaPolynomial()
            : base(FlowFormulaId.PolynomialFlowFormula)
        {
            HeightUnit = LengthUnitConverter.SIUnit;
            FlowUnit = FlowUnitConverter.SIUnit;
        }

        public FlowFormulaPolynomial(double a, double b, double c, double d, LengthUnit heightUnit, FlowUnit flowUnit)
            : base(FlowFormulaId.PolynomialFlowFormula)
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

        public FlowFormulaPolynomial CreateForSIUnits()
        {
            return CreateForUnits(LengthUnitConverter.SIUnit, FlowUnitConverter.SIUnit);
        }

        public FlowFormulaPolynomial CreateForUnits(LengthUnit targetHeightUnit, FlowUnit targetFlowUnit)
        {
            // The properties have private setters, so the coefficients go into a separate
            // Coefficients value that the converter rewrites by reference.
            FlowFormulaConvertion.Coefficients coefficients = new FlowFormulaConvertion.Coefficients() { a = A, b = B, c = C, d = D };
            FlowFormulaConvertion.ConvertPolynomialCoefficients(ref coefficients, HeightUnit, FlowUnit, targetHeightUnit, targetFlowUnit);
            return new FlowFormulaPolynomial(coefficients.a, coefficients.b, coefficients.c, coefficients.d, targetHeightUnit, targetFlowUnit);
        }

        public double D { get; private set; }

        public override double? EstimateFlow(double height)
        {
            double x = height;
            // Horner form of the cubic: for A=1, B=2, C=0, D=0.5 and height 2 it gives 1 + 2·(2 +
            // 2·(0 + 2·0.5)) = 9. No range check is made, so negative heights are evaluated as
            // well, and a result is always returned.
            return A + x * (B + x * (C + x * D));
        }

        public FlowUnit FlowUnit { get; private set; }

        public override FlowFormulaBase GetInternalFormula()
        {
            return NoInternalFlowFormula;
        }

        public LengthUnit HeightUnit { get; private set; }

        public void SetCoefficients(double a, double b, double c, double d, LengthUnit heightUnit, FlowUnit flowUnit)
        {
            A = a;
            B = b;
            C = c;
            D = d;
            HeightUnit = heightUnit;
            FlowUnit = flowUnit;
        }
    }
}
