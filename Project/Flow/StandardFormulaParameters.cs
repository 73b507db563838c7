/*
 * Immutable set of four coefficients, A to D, plus the height and flow units they are expressed
 * in. The four-argument constructor uses the SI units of the length and flow converters.
 */
namespace BriraRa.Project.Flow
{
    using BriraRa.Common.Units.Converters;
    
    public sealed class StandardFormulaParameters
    {
        public StandardFormulaParameters(double a, double b, double c, double d) 
            : this(a, b, c, d, LengthUnitConverter.SIUnit, FlowUnitConverter.SIUnit)
        {
        }

        public StandardFormulaParameters(double a, double b, double c, double d, LengthUnit heightUnit, FlowUnit flowUnit)
        {
            A = a;
            B = b;
            C = c;
            D = d;
            FlowUnit = flowUnit;
            HeightUnit = heightUnit;
        }

        public double A { get; private set; }

        public double B { get; private set; }

        public double C { get; private set; }

        public double D { get; private set; }

        public FlowUnit FlowUnit { get; private set; }

        public LengthUnit HeightUnit { get; private set; }

        /// <summary>
        /// Compares all six values exactly and returns false for null. This overload does not
        /// override object.Equals, so default equality elsewhere still compares references.
        /// </summary>
        public bool Equals(StandardFormulaParameters other)
        {
            return
                other != null &&
                this.A == other.A &&
                this.B == other.B &&
                this.C == other.C &&
                this.D == other.D &&
                this.FlowUnit == other.FlowUnit &&
                this.HeightUnit == other.HeightUnit;
        }
    }
}
