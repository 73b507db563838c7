/*
 * Converts volume formulas between internal and user units: FromLevel goes through the length
 * converter, and each coefficient is scaled by the volume factor times the length factor raised to
 * the power of height it multiplies.
 */
using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using System;

namespace BriraRa.Project.VolumetricFlow
{
    public static class VolumeFormulaConverter
    {
        public static VolumeFormulaEntry ConvertParams(UnitManager unitManager, VolumeFormulaEntry entry, bool toUser)
        {
            LengthUnitConverter lengthUnitConverter = unitManager.LengthUnitConverter;

            return new VolumeFormulaEntry()
            {
                FromLevel = toUser ? lengthUnitConverter.ConvertTo(entry.FromLevel) : lengthUnitConverter.ConvertFrom(entry.FromLevel),
                A = ConvertParam(unitManager, entry.A, 3, toUser),
                B = ConvertParam(unitManager, entry.B, 2, toUser),
                C = ConvertParam(unitManager, entry.C, 1, toUser),
                D = ConvertParam(unitManager, entry.D, 0, toUser),
            };
        }

        public static double? ConvertParam(UnitManager unitManager, double? param, double degree, bool toUser)
        {
            if (param.HasValue)
            {
                double baseConversionFactor = unitManager.VolumeUnitConverter.ConvertTo(1);

                if (degree != 0)
                {
                    double conversionFactor = unitManager.LengthUnitConverter.ConvertFrom(1);
                    baseConversionFactor *= Math.Pow(conversionFactor, degree);
                }

                // For degree 2 with volume factor 1000 and length factor 0.01 the scale is 0.1;
                // toUser multiplies by it and the reverse divides, and null stays null.
                return toUser ? param.Value * baseConversionFactor : param.Value / baseConversionFactor;
            }
            else
            {
                return null;
            }
        }
    }
}
