/*
 * Converts area values between square meters, the base unit, and a unit the user chooses, by
 * multiplying with a cached factor or its reciprocal. Setting UserUnit picks the factor for a
 * known unit and recomputes the reciprocal. SetCustomFactor switches to Custom with a factor given
 * by the caller, and its optional name and symbol take the place of the helper's labels whenever
 * they are non-null.
 */
namespace BriraRa.Common.Units.Converters {
    // Class: AreaUnitConverter
    public class AreaUnitConverter : IUnitConverter {
        /// <summary>
        /// Multiplier from the base unit to the user unit: with SquaredFeet chosen, ConvertTo turns
        /// 1 m² into about 10.7639 ft².
        /// </summary>
        double factor = 1.0;
        double invFactor = 1.0;

        AreaUnit userUnit = AreaUnit.SquaredMeters;
        string customUnitName;
        string customUnitSymbol;

        public double ConvertFrom(double value) =>
            value * invFactor;

        /// <summary>
        /// Gives null when the input is null or no unit is set; the double overload still converts
        /// under None, where the factor is 1.0.
        /// </summary>
        public double? ConvertFrom(double? measure) =>
            userUnit != AreaUnit.None && measure != null ? ConvertFrom(measure.Value) : (double?)null;

        public double ConvertTo(double value) =>
            value * factor;

        public double? ConvertTo(double? measure) =>
            userUnit != AreaUnit.None && measure != null ? ConvertTo(measure.Value) : (double?)null;

        public bool IsUnitSet => userUnit != AreaUnit.None;

        public string MeasureName => UnitsResources.StringMeasureArea;

        public MeasureType MeasureType => MeasureType.Area;

        public void SetCustomFactor(double factor_, string unitName = null, string unitSymbol = null) {
            userUnit = AreaUnit.Custom;
            factor = factor_;
            invFactor = 1.0 / factor_;

            customUnitName = unitName;
            customUnitSymbol = unitSymbol;
        }

        public string UnitName => customUnitName ?? UnitNameHelper.GetUnitName(userUnit);

        public string UnitSymbol => customUnitSymbol ?? UnitNameHelper.GetUnitSymbol(userUnit);

        public AreaUnit UserUnit {
            get => userUnit;
            set {
                userUnit = value;

                if (value != AreaUnit.Custom) {
                    customUnitName = null;
                    customUnitSymbol = null;
                }

                // Custom and any unlisted value leave factor as it was, and only invFactor is
                // recomputed from it.
                switch (value) {
                    case AreaUnit.None:
                        factor = 1.0;
                        break;
                    case AreaUnit.SquaredMeters:
                        factor = 1.0;
                        break;
                    case AreaUnit.SquaredFeet:
                        factor = 10.763910416623613;
                        break;
                }

                invFactor = 1.0 / factor;
            }
        }

        /// <summary>
        /// The enum value cast to a byte.
        /// </summary>
        public byte UserUnitCode => (byte)userUnit;
    }
}
