/*
 * Converts flow rates between liters per second, the base unit, and a flow unit the user chooses.
 * Each known unit maps to a multiplier from the base. ConvertTo multiplies by that multiplier and
 * ConvertFrom by its reciprocal, and both values are cached when UserUnit is assigned. Assigning
 * UserUnit also clears any labels left by SetCustomFactor, so names and symbols come from
 * UnitNameHelper again.
 */
using BriraRa.Common.Units;

namespace BriraRa.Common.Units.Converters {
    // Class: FlowUnitConverter
    public class FlowUnitConverter : IUnitConverter {
        /// <summary>
        /// Multiplier from base to user unit; invFactor holds 1/factor, which the UserUnit setter
        /// computes.
        /// </summary>
        double factor = 1.0;
        double invFactor = 1.0;

        FlowUnit userUnit = FlowUnit.LitersPerSecond;
        string customUnitName;
        string customUnitSymbol;

        public double ConvertFrom(double value) =>
            value * invFactor;

        /// <summary>
        /// A null input or an unset unit (None) yields null rather than a number.
        /// </summary>
        public double? ConvertFrom(double? measure) =>
            userUnit != FlowUnit.None && measure != null ? ConvertFrom(measure.Value) : (double?)null;

        public double ConvertTo(double value) =>
            value * factor;

        public double? ConvertTo(double? measure) =>
            userUnit != FlowUnit.None && measure != null ? ConvertTo(measure.Value) : (double?)null;

        public bool IsUnitSet => userUnit != FlowUnit.None;

        public string MeasureName => UnitsResources.StringMeasureFlow;

        public MeasureType MeasureType => MeasureType.Flow;

        public void SetCustomFactor(double factor_, string unitName = null, string unitSymbol = null) {
            userUnit = FlowUnit.Custom;
            factor = factor_;
            invFactor = 1.0 / factor;

            customUnitName = unitName;
            customUnitSymbol = unitSymbol;
        }

        public static FlowUnit SIUnit => FlowUnit.LitersPerSecond;

        public string UnitName => customUnitName ?? UnitNameHelper.GetUnitName(userUnit);

        public string UnitSymbol => customUnitSymbol ?? UnitNameHelper.GetUnitSymbol(userUnit);

        public FlowUnit UserUnit {
            get => userUnit;
            set {
                userUnit = value;
                // Clearing the labels makes UnitName and UnitSymbol follow the newly chosen unit
                // instead of an earlier custom one.
                customUnitName = null;
                customUnitSymbol = null;

                switch (value) {
                    case FlowUnit.None:
                        factor = 1.0;
                        break;

                    // SI - AKA base unit:
                    case FlowUnit.LitersPerSecond:
                        factor = 1.0;
                       break;

                    // Common British units:
                    case FlowUnit.ImperialGallonsPerMinute:
                        factor = 13.19814942;
                        break;

                    // Common US units:
                    case FlowUnit.USGallonsPerMinute:
                        factor = 15.850323060000001;
                        break;

                    // Other
                    case FlowUnit.CubicMetersPerDay:
                        // Seconds per day divided by liters per cubic meter: 1 L/s is 86400 L per
                        // day, or 86.4 m³/day.
                        factor = 1.0 * 24.0 * 60.0 * 60.0 / 1000.0;
                        break;
                    case FlowUnit.CubicMetersPerHour:
                        // The same reasoning per hour: 1 L/s is 3600 L per hour, so 3.6 m³/h.
                        factor = 1.0 * 60.0 * 60.0 / 1000.0;
                        break;
                    case FlowUnit.MillionsOfImperialGallonsPerDay:
                        factor = 0.019005335164799998;
                        break;
                    case FlowUnit.MillionsOfUSGallonsPerDay:
                        factor = 0.0228244652064;
                        break;

                    case FlowUnit.CubicFeetPerSecond:
                        factor = 0.03531466672106482;
                       break;
                }

                // Custom and unlisted values keep the previous factor, and the reciprocal is still
                // recomputed from it.
                invFactor = 1.0 / factor;
            }
        }

        public byte UserUnitCode => (byte)userUnit;
    }
}
