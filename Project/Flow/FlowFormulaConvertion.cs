/*
 * Rescales the four coefficients of a flow formula in place when the height or flow unit changes.
 * Polynomial coefficients are treated as a + bx + cx² + dx³, so each term takes the length factor
 * once per power of x. Standard coefficients change only a and c. Each family has two overloads.
 * One takes a pair of converters, and toUser sets the direction. The other takes explicit source
 * and target units, goes through GetMultipliers, and leaves the coefficients untouched when
 * neither unit differs.
 */
using System;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public static class FlowFormulaConvertion
    {
        /// <summary>
        /// A mutable struct passed by ref, so the conversion methods write back into the caller's
        /// value.
        /// </summary>
        public struct Coefficients
        {
            public double a;
            public double b;
            public double c;
            public double d;
        }

        public static void ConvertPolynomialCoefficients(ref Coefficients coefficients, LengthUnitConverter lengthConverter, FlowUnitConverter flowConverter, bool toUser)
        {
            double lengthMult;
            double flowMult;

            // With toUser set, the length factor comes from ConvertFrom and the flow factor from
            // ConvertTo; false swaps both calls.
            if (toUser)
            {
                lengthMult = lengthConverter.ConvertFrom(1);
                flowMult = flowConverter.ConvertTo(1);
            }
            else
            {
                lengthMult = lengthConverter.ConvertTo(1);
                flowMult = flowConverter.ConvertFrom(1);
            }

            ConvertPolynomialCoefficients(ref coefficients, lengthMult, flowMult);
        }

        public static void ConvertPolynomialCoefficients(ref Coefficients coefficients, LengthUnit fromHeighUnit, FlowUnit fromFlowUnit, LengthUnit toHeightUnit, FlowUnit toFlowUnit)
        {
            double lengthMult;
            double flowMult;
            // When GetMultipliers reports no unit change, the coefficients stay exactly as given.
            if (GetMultipliers(fromHeighUnit, fromFlowUnit, toHeightUnit, toFlowUnit, out lengthMult, out flowMult))
            {
                ConvertPolynomialCoefficients(ref coefficients, lengthMult, flowMult);
            }
        }

        public static void ConvertStandardCoefficients(ref Coefficients coeffcient, LengthUnitConverter lengthConverter, FlowUnitConverter flowConverter, bool toUser)
        {
            double lengthMult;
            double flowMult;

            if (toUser)
            {
                lengthMult = lengthConverter.ConvertFrom(1);
                flowMult = flowConverter.ConvertTo(1);
            }
            else
            {
                lengthMult = lengthConverter.ConvertTo(1);
                flowMult = flowConverter.ConvertFrom(1);
            }

            ConvertStandardCoefficients(ref coeffcient, lengthMult, flowMult);
        }

        public static void ConvertStandardCoefficients(ref Coefficients coefficients, LengthUnit fromHeighUnit, FlowUnit fromFlowUnit, LengthUnit toHeightUnit, FlowUnit toFlowUnit)
        {
            double lengthMult;
            double flowMult;
            if (GetMultipliers(fromHeighUnit, fromFlowUnit, toHeightUnit, toFlowUnit, out lengthMult, out flowMult))
            {
                ConvertStandardCoefficients(ref coefficients, lengthMult, flowMult);
            }
        }

        private static void ConvertPolynomialCoefficients(ref Coefficients coefficients, double lengthMult, double flowMult)
        {
            //y = a + bx + cx^2 + dx^3
            coefficients.a *= flowMult;
            // Example: lengthMult 2 and flowMult 3 turn b = 1, c = 1 and d = 1 into 6, 12 and 24,
            // and a becomes 3a.
            coefficients.b *= flowMult * lengthMult;
            coefficients.c *= flowMult * lengthMult * lengthMult;
            coefficients.d *= flowMult * lengthMult * lengthMult * lengthMult;
        }

        private static void ConvertStandardCoefficients(ref Coefficients coeffcient, double lengthMult, double flowMult)
        {
            // With b = 0, c = 1 and d > 0, the length factor is folded into a as lengthMult^d so
            // that c stays 1. Otherwise c absorbs lengthMult directly. Example: a = 10, d = 1.5,
            // lengthMult 4 and flowMult 1 give a = 10·8 = 80.
            if (coeffcient.b == 0 && coeffcient.c == 1 && coeffcient.d > 0 && lengthMult != 1)
            {
                coeffcient.a *= flowMult * Math.Pow(lengthMult, coeffcient.d);
            }
            else
            {
                coeffcient.a *= flowMult;
                coeffcient.c *= lengthMult;
            }
        }

        private static bool GetMultipliers(LengthUnit fromHeighUnit, FlowUnit fromFlowUnit, LengthUnit toHeightUnit, FlowUnit toFlowUnit, out double lengthMult, out double flowMult)
        {
            // Both multipliers start at 1, so an unchanged unit contributes nothing to the
            // product.
            bool changed = false; lengthMult = 1; flowMult = 1;

            //  Length
            if (fromHeighUnit != toHeightUnit)
            {
                var lengthConverter = new LengthUnitConverter();
                lengthConverter.UserUnit = fromHeighUnit;
                // The length factor is ConvertTo(1) under the source unit times ConvertFrom(1)
                // under the target unit. The flow factor below uses the opposite pair of calls.
                lengthMult = lengthConverter.ConvertTo(1);

                lengthConverter.UserUnit = toHeightUnit;
                lengthMult = lengthMult * lengthConverter.ConvertFrom(1);
                changed = true;
            }

            // Flow
            if (fromFlowUnit != toFlowUnit)
            {
                var flowConverter = new FlowUnitConverter();

                flowConverter.UserUnit = fromFlowUnit;
                flowMult = flowConverter.ConvertFrom(1);

                flowConverter.UserUnit = toFlowUnit;
                flowMult = flowMult * flowConverter.ConvertTo(1);
                changed = true;
            }

            // False only when both the height unit and the flow unit are the same on each side.
            return changed;
        }
    }
}
