/*
 * Converts greenhouse-gas masses between kilograms, the base unit, and a mass unit the user
 * chooses, such as tons, US tons or pounds. Assigning UserUnit selects a multiplier from base to
 * user unit and caches its reciprocal. ConvertTo multiplies by the multiplier and ConvertFrom by
 * the reciprocal, and the nullable overloads yield null when the unit is None. SetCustomFactor
 * installs a multiplier supplied by the caller, together with an optional name and symbol.
 */
using BriraRa.Common.Units;

namespace BriraRa.Common.Units.Converters {
    // Class: GreenhouseGasUnitConverter
    public class GreenhouseGasUnitConverter : IUnitConverter {
        double factor = 1.0;
        double invFactor = 1.0;

        /// <summary>
        /// Defaults to kilograms, so a new converter returns values unchanged with a factor of 1.0.
        /// </summary>
        GreenhouseGasUnit userUnit = GreenhouseGasUnit.Kilograms;
        string customUnitName;
        string customUnitSymbol;

        public double ConvertFrom(double value) =>
            value * invFactor;

        public double? ConvertFrom(double? measure) =>
            userUnit != GreenhouseGasUnit.None && measure != null ? ConvertFrom(measure.Value) : (double?)null;

        public double ConvertTo(double value) =>
            value * factor;

        public double? ConvertTo(double? measure) =>
            userUnit != GreenhouseGasUnit.None && measure != null ? ConvertTo(measure.Value) : (double?)null;

        public bool IsUnitSet => userUnit != GreenhouseGasUnit.None;

        public string MeasureName => UnitsResources.StringMeasureGreenhouseGas;

        public MeasureType MeasureType => MeasureType.GreenhouseGas;

        public void SetCustomFactor(double factor_, string unitName = null, string unitSymbol = null) {
            userUnit = GreenhouseGasUnit.Custom;
            factor = factor_;
            invFactor = 1.0 / factor;

            customUnitName = unitName;
            customUnitSymbol = unitSymbol;
        }

        /// <summary>
        /// A non-null custom name comes first; otherwise the label comes from UnitNameHelper for
        /// the current unit.
        /// </summary>
        public string UnitName => customUnitName ?? UnitNameHelper.GetUnitName(userUnit);

        public string UnitSymbol => customUnitSymbol ?? UnitNameHelper.GetUnitSymbol(userUnit);

        public GreenhouseGasUnit UserUnit {
            get => userUnit;
            set {
                userUnit = value;

                if (value != GreenhouseGasUnit.Custom) {
                    customUnitName = null;
                    customUnitSymbol = null;
                }

                switch (value) {
                    case GreenhouseGasUnit.None:
                        factor = 1.0;
                        break;
                    // SI:
                    case GreenhouseGasUnit.Kilograms:
                        factor = 1.0;
                        break;
                    case GreenhouseGasUnit.USTons:
                        factor = 0.00110231131;
                        break;
                    case GreenhouseGasUnit.Tons:
                        // 1000 kg times 0.001 gives 1 metric ton.
                        factor = 0.001;
                        break;
                    // Common US units:
                    case GreenhouseGasUnit.Pounds:
                        // ConvertTo turns 1 kg into 2.20462262 lb, and ConvertFrom turns that back
                        // into about 1 kg.
                        factor = 2.20462262;
                        break;
                }

                invFactor = 1.0 / factor;
            }
        }

        public byte UserUnitCode => (byte)userUnit;
    }
}
