/*
 * Holds polynomial flow coefficients indexed by degree from 0 upward, with the height and flow
 * units they assume; the overloads without units default to SI. Equals compares the units and the
 * coefficients value by value, and OpenChannelFlowConfiguration relies on it to decide whether a
 * new set is a change.
 */
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public sealed class PolynomialFormulaCoefficients
    {
        public PolynomialFormulaCoefficients(params float[] degrees0ToN)
            : this(LengthUnitConverter.SIUnit, FlowUnitConverter.SIUnit, degrees0ToN)
        {

        }

        public PolynomialFormulaCoefficients(params double[] degrees0ToN)
            : this(LengthUnitConverter.SIUnit, FlowUnitConverter.SIUnit, degrees0ToN)
        {

        }
        
        public PolynomialFormulaCoefficients(LengthUnit heightUnit, FlowUnit flowUnit, params float[] degrees0ToN)
        {
            // The float overloads copy into a new double array, widening each value.
            this.CoefficientsDegrees0ToN = new double[degrees0ToN.Length];
            for (int i = 0; i < degrees0ToN.Length; i++)
            {
                CoefficientsDegrees0ToN[i] = degrees0ToN[i];
            }
            FlowUnit = flowUnit;
            HeightUnit = heightUnit;
        }

        public PolynomialFormulaCoefficients(LengthUnit heightUnit, FlowUnit flowUnit, params double[] degrees0ToN)
        {
            // The array is stored as passed, without a copy, so a caller that keeps it and changes
            // it also changes these coefficients.
            CoefficientsDegrees0ToN = degrees0ToN;
            FlowUnit = flowUnit;
            HeightUnit = heightUnit;
        }

        public double[] CoefficientsDegrees0ToN { get; private set; }
        
        public bool Equals(PolynomialFormulaCoefficients other)
        {
            return other != null &&

                FlowUnit == other.FlowUnit &&
                HeightUnit == other.HeightUnit &&
                SameCoefficients(this, other);
        }

        public FlowUnit FlowUnit { get; private set; }

        public double GetCoefficientOfDegree(int degree)
        {
            // Degrees past the array read as 0, so [1, 2] gives 0 for degree 5. A negative degree
            // is not caught and throws IndexOutOfRangeException.
            if (degree >= CoefficientsDegrees0ToN.Length)
            {
                return 0.0;
            }
            return CoefficientsDegrees0ToN[degree];
        }

        public LengthUnit HeightUnit { get; private set; }

        private static bool SameCoefficients(PolynomialFormulaCoefficients lhs, PolynomialFormulaCoefficients rhs)
        {
            double[] l = lhs.CoefficientsDegrees0ToN;
            double[] r = rhs.CoefficientsDegrees0ToN;

            // The lengths must match too, so [1, 2] and [1, 2, 0] differ even though
            // GetCoefficientOfDegree returns the same values for both. NaN never equals itself, so
            // coefficients holding NaN always compare as different.
            if (l.Length == r.Length)
            {
                for (int i = 0; i < l.Length; i++)
                {
                    if (l[i] != r[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
