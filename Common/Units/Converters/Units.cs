/*
 * Converts measurements between a base unit (the one with factor 1) and a user-chosen display unit
 * for length, pressure, rain, rain rate, temperature, volume and volume efficiency; it also has a
 * pass-through converter and a time-zone converter. The scaling converters keep a factor and its
 * reciprocal: ConvertTo multiplies a base value by factor, ConvertFrom multiplies by invFactor to
 * go back, and temperature also applies an offset. Setting UserUnit or calling SetCustomFactor
 * recomputes both values together. The nullable overloads of the scaling converters return null
 * when no unit is chosen or no value is given. The rain-rate converter reads everything through a
 * shared rain converter.
 */
using System;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Common.Units.Converters
{
    /// <summary>
    /// A pass-through converter that only carries labels: values come back unchanged, the unit
    /// always counts as set, and the unit code is 0.
    /// </summary>
    public class IdentityUnitConverter : IUnitConverter
    {
        #region Data

        private MeasureType measureType;
        private string measureName;
        private string unitName;
        private string unitSymbol;

        #endregion


        #region Constructors

        public IdentityUnitConverter(MeasureType measureType = MeasureType.None,
            string measureName = null,
            string unitName = null,
            string unitSymbol = null)
        {
            this.measureType = measureType;
            // Null labels become empty strings, so the name properties never return null.
            this.measureName = measureName ?? string.Empty;
            this.unitName = unitName ?? string.Empty;
            this.unitSymbol = unitSymbol ?? string.Empty;
        }


        /// <summary>
        /// Builds the pass-through used for percentages, labelled from the units resources.
        /// </summary>
        public static IUnitConverter CreatePercentageConverter()
        {
            return new IdentityUnitConverter(MeasureType.Percent,
                UnitsResources.StringMeasurePercentage,
                UnitsResources.StringUnitPercent,
                UnitsResources.StringUnitPercentShort);
        }
        #endregion


        #region IUnitConverter Members

        public double ConvertFrom(double value) { return value; }
        /// <summary>
        /// Null in, null out; there is no unset-unit case to check here.
        /// </summary>
        public double? ConvertFrom(double? measure) { return measure; }

        public double ConvertTo(double value) { return value; }
        public double? ConvertTo(double? measure) { return measure; }

        public bool IsUnitSet { get { return true; } }

        public string MeasureName { get { return measureName; } }

        public MeasureType MeasureType { get { return measureType; } }

        public string UnitName { get { return unitName; } }

        public string UnitSymbol { get { return unitSymbol; } }

        public byte UserUnitCode { get { return 0; } }

        #endregion
    }
}
namespace BriraRa.Common.Units.Converters
{
    /// <summary>
    /// Converts metres (factor 1) to the chosen length unit; with Feet, ConvertTo(2) = 2 ×
    /// 3.2808398950 ≈ 6.5617, and ConvertFrom(6.5617) ≈ 2.
    /// </summary>
    public class LengthUnitConverter : IUnitConverter
    {
        #region Data

        /// <summary>
        /// Field initializers bypass the UserUnit setter; they stay consistent only because the
        /// default Meters also has factor 1.
        /// </summary>
        private double factor = 1;
        private double invFactor = 1;

        private LengthUnit userUnit = LengthUnit.Meters;

        private string customUnitName = null;
        private string customUnitSymbol = null;

        #endregion


        #region Methods

        /// <summary>
        /// The plain overload ignores the unit choice, so with None it returns the input unchanged
        /// at factor 1.
        /// </summary>
        public double ConvertFrom(double value) { return value * invFactor; }
        public double? ConvertFrom(double? measure)
        {
            // Gives null when the unit is None or the value is missing; otherwise the plain
            // overload does the work.
            if (userUnit != LengthUnit.None && measure.HasValue) {
                return ConvertFrom(measure.Value);
            }

            return null;
        }


        public double ConvertTo(double value) { return value * factor; }
        public double? ConvertTo(double? measure)
        {
            if (userUnit != LengthUnit.None && measure.HasValue) {
                return ConvertTo(measure.Value);
            }

            return null;
        }


        public void SetCustomFactor(double factor_, string unitName = null, string unitSymbol = null)
        {
            // After this call UserUnit reports Custom; a null name or symbol falls back to
            // UnitNameHelper for Custom.
            userUnit = LengthUnit.Custom;

            factor = factor_;
            // This is double division, so a factor of 0 gives an infinite invFactor rather than an
            // exception.
            invFactor = 1 / factor;
            customUnitName = unitName;
            customUnitSymbol = unitSymbol;
        }

        #endregion


        #region Properties

        public bool IsUnitSet { get { return userUnit != LengthUnit.None; } }

        public string MeasureName { get { return UnitsResources.StringMeasureLength; } }
        public MeasureType MeasureType { get { return MeasureType.Length; } }


        /// <summary>
        /// Meters is reported as the base unit, the one whose factor is 1.
        /// </summary>
        public static LengthUnit SIUnit { get { return LengthUnit.Meters; } }


        public string UnitName
        {
            // A custom name from SetCustomFactor wins; otherwise the name comes from the enum
            // value.
            get { return customUnitName ?? UnitNameHelper.GetUnitName(userUnit); }
        }

        public string UnitSymbol
        {
            get { return customUnitSymbol ?? UnitNameHelper.GetUnitSymbol(userUnit); }
        }


        public LengthUnit UserUnit
        {
            get { return userUnit; }

            set {
                userUnit = value;
                // Leaving Custom clears its labels; assigning Custom again keeps them.
                if (value != LengthUnit.Custom) customUnitName = customUnitSymbol = null;

                // Enum values without a case, Custom among them, keep the previous factor;
                // switching from Feet to Custom leaves 3.2808398950.
                switch (value) {
                    case LengthUnit.None: factor = 1; break;
                    case LengthUnit.Meters: factor = 1; break;
                    case LengthUnit.Feet: factor = 3.2808398950; break;
                    case LengthUnit.Inches: factor = 39.370078740; break;
                    case LengthUnit.Centimeters: factor = 100; break;
                }

                // This is recomputed on every assignment so ConvertFrom stays the inverse of
                // ConvertTo; for Centimeters, 1 / 100 = 0.01.
                invFactor = 1 / factor;
            }
        }


        /// <summary>
        /// Exposes the enum's numeric value cast to a byte.
        /// </summary>
        public byte UserUnitCode { get { return (byte)userUnit; } }

        #endregion
    }
}
namespace BriraRa.Common.Units.Converters
{
    /// <summary>
    /// Converts kilopascals (factor 1) to the chosen pressure unit; with Bar, ConvertTo(250) = 250
    /// × 0.01 = 2.5, and ConvertFrom(2.5) = 250.
    /// </summary>
    public class PressureUnitConverter : IUnitConverter
    {
        #region Data

        private double factor = 1;
        private double invFactor = 1;

        private PressureUnit userUnit = PressureUnit.KiloPascal;

        private string customUnitName = null;
        private string customUnitSymbol = null;

        /// <summary>
        /// One kilopascal is 1000 pascals; this is used as the Pascal factor.
        /// </summary>
        private const double kPaToPa = 1000D;

        #endregion


        #region Constructors

        public PressureUnitConverter() { }

        #endregion


        #region Methods

        public double ConvertFrom(double value) { return value * invFactor; }
        public double? ConvertFrom(double? measure)
        {
            // Gives null for the None unit or a missing value, as in the other scaling converters.
            if (userUnit != PressureUnit.None && measure.HasValue) {
                return ConvertFrom(measure.Value);
            }

            return null;
        }


        public double ConvertTo(double value) { return value * factor; }
        public double? ConvertTo(double? measure)
        {
            if (userUnit != PressureUnit.None && measure.HasValue) {
                return ConvertTo(measure.Value);
            }

            return null;
        }


        public void SetCustomFactor(double factor_, string unitName = null, string unitSymbol = null)
        {
            userUnit = PressureUnit.Custom;

            factor = factor_;
            // A factor of 0 gives an infinite invFactor rather than an exception.
            invFactor = 1 / factor;
            customUnitName = unitName;
            customUnitSymbol = unitSymbol;
        }

        #endregion


        #region Properties

        public bool IsUnitSet { get { return userUnit != PressureUnit.None; } }

        public string MeasureName { get { return UnitsResources.StringMeasurePressure; } }
        public MeasureType MeasureType { get { return MeasureType.Pressure; } }


        public string UnitName
        {
            get { return customUnitName ?? UnitNameHelper.GetUnitName(userUnit); }
        }

        public string UnitSymbol
        {
            get { return customUnitSymbol ?? UnitNameHelper.GetUnitSymbol(userUnit); }
        }


        public PressureUnit UserUnit
        {
            get { return userUnit; }

            set {
                userUnit = value;
                // Leaving Custom clears the custom labels so the enum's own names show.
                if (value != PressureUnit.Custom) customUnitName = customUnitSymbol = null;

                // Values without a case, including Custom, keep the previous factor.
                switch (value) {
                    case PressureUnit.None: factor = 1.0; break;
                    case PressureUnit.Bar: factor = 0.01; break;
                    // With Pascal, ConvertTo(2.5) = 2.5 × 1000 = 2500.
                    case PressureUnit.Pascal: factor = kPaToPa; break;
                    case PressureUnit.PSI: factor = 0.14503774400000; break;
                    case PressureUnit.KiloPascal: factor = 1.0; break;
                }

                // Keeps invFactor paired with the new factor, e.g. 1 / 0.01 = 100 for Bar.
                invFactor = 1 / factor;
            }
        }


        public byte UserUnitCode { get { return (byte)userUnit; } }

        #endregion
    }
}
namespace BriraRa.Common.Units.Converters
{
    /// <summary>
    /// Converts millimetres (factor 1) to the chosen rain unit; with Inches, ConvertTo(25.4) = 25.4
    /// × 0.03937007874 ≈ 1.0.
    /// </summary>
    public class RainUnitConverter : IUnitConverter
    {
        #region Data

        private double factor = 1;
        private double invFactor = 1;

        /// <summary>
        /// Millimeters matches the initial factor of 1, so no setter call is needed at
        /// construction.
        /// </summary>
        private RainUnit userUnit = RainUnit.Millimeters;

        private string customUnitName = null;
        private string customUnitSymbol = null;

        #endregion


        #region Methods

        public double ConvertFrom(double value) { return value * invFactor; }
        public double? ConvertFrom(double? measure)
        {
            // Gives null for the None unit or a missing value; otherwise the plain overload scales
            // the value.
            if (userUnit != RainUnit.None && measure.HasValue) {
                return ConvertFrom(measure.Value);
            }

            return null;
        }


        public double ConvertTo(double value) { return value * factor; }
        public double? ConvertTo(double? measure)
        {
            if (userUnit != RainUnit.None && measure.HasValue) {
                return ConvertTo(measure.Value);
            }

            return null;
        }


        public void SetCustomFactor(double factor_, string unitName = null, string unitSymbol = null)
        {
            userUnit = RainUnit.Custom;

            factor = factor_;
            // A factor of 0 gives an infinite invFactor rather than an exception.
            invFactor = 1 / factor;
            customUnitName = unitName;
            customUnitSymbol = unitSymbol;
        }

        #endregion


        #region Properties

        public bool IsUnitSet { get { return userUnit != RainUnit.None; } }

        public string MeasureName { get { return UnitsResources.StringMeasureRain; } }
        public MeasureType MeasureType { get { return MeasureType.Rain; } }


        public string UnitName
        {
            get { return customUnitName ?? UnitNameHelper.GetUnitName(userUnit); }
        }

        public string UnitSymbol
        {
            get { return customUnitSymbol ?? UnitNameHelper.GetUnitSymbol(userUnit); }
        }


        public RainUnit UserUnit
        {
            get { return userUnit; }

            set {
                userUnit = value;
                if (value != RainUnit.Custom) customUnitName = customUnitSymbol = null;

                // Values without a case, including Custom, keep the previous factor.
                switch (value) {
                    case RainUnit.None: factor = 1; break;
                    case RainUnit.Millimeters: factor = 1; break;
                    case RainUnit.Inches: factor = 0.0393700787400000; break;
                }

                // For Inches, invFactor = 1 / 0.03937007874 ≈ 25.4.
                invFactor = 1 / factor;
            }
        }


        public byte UserUnitCode { get { return (byte)userUnit; } }

        #endregion
    }

    /// <summary>
    /// Converts rain rates with a shared RainUnitConverter: values scale by the rain factor
    /// unchanged, and the unit state follows it. Changing the rain unit therefore also changes the
    /// rate unit.
    /// </summary>
    public class RainRateUnitConverter : IUnitConverter
    {
        #region Data

        private RainUnitConverter rainConverter;
        #endregion

        #region Constructors

        /// <summary>
        /// The reference is stored without a null check; every member then reads through it.
        /// </summary>
        public RainRateUnitConverter(RainUnitConverter rainConverter)
        {
            this.rainConverter = rainConverter;
        }

        #endregion


        #region Methods

        public double ConvertFrom(double value) { return rainConverter.ConvertFrom(value); }
        public double? ConvertFrom(double? measure) { return rainConverter.ConvertFrom(measure); }


        public double ConvertTo(double value) { return rainConverter.ConvertTo(value); }
        public double? ConvertTo(double? measure) { return rainConverter.ConvertTo(measure); }

        #endregion


        #region Properties

        public bool IsUnitSet { get { return rainConverter.IsUnitSet; } }

        public string MeasureName { get { return UnitsResources.StringMeasureRainRate; } }
        public MeasureType MeasureType { get { return MeasureType.RainRate; } }


        public string UnitName
        {
            // Inserts the rain unit name into the per-hour template from the units resources.
            get { return string.Format(UnitsResources.StringUnitRainPerHour, rainConverter.UnitName); }
        }

        public string UnitSymbol
        {
            get { return string.Format(UnitsResources.StringUnitRainPerHourShort, rainConverter.UnitSymbol); }
        }


        /// <summary>
        /// Reports the rain converter's code, so rain and rain rate share one unit code.
        /// </summary>
        public byte UserUnitCode { get { return rainConverter.UserUnitCode; } }

        #endregion
    }
}
namespace BriraRa.Common.Units.Converters
{
    /// <summary>
    /// Converts Celsius to the chosen unit with a scale and an offset: with Fahrenheit,
    /// ConvertTo(100) = 100 × 1.8 + 32 = 212, and ConvertFrom(212) = (212 − 32) / 1.8 = 100. There
    /// is no custom factor here.
    /// </summary>
    public class TemperatureUnitConverter : IUnitConverter
    {
        #region Data

        private double factor = 1;
        private double invFactor = 1;

        /// <summary>
        /// The offset is added after scaling in ConvertTo and removed before unscaling in
        /// ConvertFrom.
        /// </summary>
        private double add = 0;

        private TemperatureUnit userUnit = TemperatureUnit.Celsius;

        #endregion


        #region Methods

        /// <summary>
        /// The offset must come off before scaling back, which reverses the order used by
        /// ConvertTo.
        /// </summary>
        public double ConvertFrom(double value) { return (value - add) * invFactor; }
        public double? ConvertFrom(double? measure)
        {
            // Gives null for the None unit or a missing value.
            if (userUnit != TemperatureUnit.None && measure.HasValue) {
                return ConvertFrom(measure.Value);
            }

            return null;
        }


        public double ConvertTo(double value) { return value * factor + add; }
        public double? ConvertTo(double? measure)
        {
            if (userUnit != TemperatureUnit.None && measure.HasValue) {
                return ConvertTo(measure.Value);
            }

            return null;
        }

        #endregion


        #region Properties

        public bool IsUnitSet { get { return userUnit != TemperatureUnit.None; } }

        public string MeasureName { get { return UnitsResources.StringMeasureTemperature; } }
        public MeasureType MeasureType { get { return MeasureType.Temperature; } }


        public string UnitName
        {
            get { return UnitNameHelper.GetUnitName(userUnit); }
        }

        public string UnitSymbol
        {
            get { return UnitNameHelper.GetUnitSymbol(userUnit); }
        }


        public TemperatureUnit UserUnit
        {
            get { return userUnit; }

            set {
                userUnit = value;

                // Values without a case keep the previous factor and offset.
                switch (value) {
                    case TemperatureUnit.None: factor = 1; add = 0; break;
                    case TemperatureUnit.Celsius: factor = 1; add = 0; break;
                    // 9.0 / 5 evaluates in floating point to 1.8; the offset of 32 goes with it.
                    case TemperatureUnit.Fahrenheit: factor = 9.0 / 5; add = 32; break;
                }

                invFactor = 1 / factor;
            }
        }


        public byte UserUnitCode { get { return (byte)userUnit; } }

        #endregion
    }
}
namespace BriraRa.Common.Units.Converters
{
    /// <summary>
    /// Converts between UTC and wall-clock times in a chosen zone, which starts as the machine's
    /// local zone.
    /// </summary>
    public class TimeZoneConverter
    {
        #region Data

        private TimeZoneInfo timeZone;

        #endregion


        #region Constructors

        public TimeZoneConverter()
        {
            // Assigns through the property so the null check applies.
            TimeZone = Default;
        }
        #endregion


        #region Methods

        public DateTime ConvertFrom(DateTime value)
        {
            // A Local-kind value is read as wall-clock time in timeZone; ConvertTimeToUtc rejects
            // a Local value whose source zone isn't the local zone, so the kind is cleared first.
            if (value.Kind == DateTimeKind.Local) {
                value = DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
            }
            else if (value.Kind != DateTimeKind.Unspecified) {
                // A Utc-kind value is already UTC and is returned unchanged.
                return value;
            }

            // In a fixed UTC+2 zone, 10:00 becomes 08:00 UTC; a time skipped by a daylight-saving
            // change throws.
            return TimeZoneInfo.ConvertTimeToUtc(value, timeZone);
        }

        public DateTime? ConvertFrom(DateTime? time)
        {
            if (time.HasValue) {
                return ConvertFrom(time.Value);
            }

            return null;
        }


        public DateTime ConvertTo(DateTime value)
        {
            // Local-kind values count as already converted; Utc and Unspecified values are both
            // read as UTC.
            if (value.Kind == DateTimeKind.Local) {
                return value;
            }

            // In a fixed UTC+2 zone, 08:00 UTC becomes 10:00.
            return TimeZoneInfo.ConvertTimeFromUtc(value, timeZone);
        }

        public DateTime? ConvertTo(DateTime? time)
        {
            if (time.HasValue) {
                return ConvertTo(time.Value);
            }

            return null;
        }

        #endregion


        #region Properties

        public static TimeZoneInfo Default { get { return TimeZoneInfo.Local; } }

        public TimeZoneInfo TimeZone
        {
            get { return timeZone; }

            set {
                // Null is refused, so the conversions always have a zone.
                if (value == null) throw new ArgumentNullException();

                timeZone = value;
            }
        }

        #endregion
    }
}
namespace BriraRa.Common.Units.Converters
{
    /// <summary>
    /// Converts litres per watt-hour (factor 1) to the chosen efficiency unit; with
    /// LitersPerKiloWattHour, ConvertTo(0.5) = 0.5 × 1000 = 500, and ConvertFrom(500) = 0.5.
    /// </summary>
    public class VolumeEfficiencyUnitConverter : IUnitConverter
    {
        #region Data

        private double factor = 1;
        private double invFactor = 1;

        private VolumeEfficiencyUnit userUnit = VolumeEfficiencyUnit.LitersPerWattHour;

        private string customUnitName = null;
        private string customUnitSymbol = null;

        /// <summary>
        /// One kilowatt-hour is 1000 watt-hours, so per-kilowatt-hour figures are 1000 times the
        /// per-watt-hour ones.
        /// </summary>
        private const double perKiloWathHourFactor = 1000.0;

        #endregion


        #region Constructors

        public VolumeEfficiencyUnitConverter() { }

        #endregion


        #region Methods

        public double ConvertFrom(double value) { return value * invFactor; }
        public double? ConvertFrom(double? measure)
        {
            // Gives null for the None unit or a missing value.
            if (userUnit != VolumeEfficiencyUnit.None && measure.HasValue) {
                return ConvertFrom(measure.Value);
            }

            return null;
        }


        public double ConvertTo(double value) { return value * factor; }
        public double? ConvertTo(double? measure)
        {
            if (userUnit != VolumeEfficiencyUnit.None && measure.HasValue) {
                return ConvertTo(measure.Value);
            }

            return null;
        }


        public void SetCustomFactor(double factor_, string unitName = null, string unitSymbol = null)
        {
            userUnit = VolumeEfficiencyUnit.Custom;

            factor = factor_;
            // A factor of 0 gives an infinite invFactor rather than an exception.
            invFactor = 1 / factor;
            customUnitName = unitName;
            customUnitSymbol = unitSymbol;
        }

        #endregion


        #region Properties

        public bool IsUnitSet { get { return userUnit != VolumeEfficiencyUnit.None; } }

        public string MeasureName { get { return UnitsResources.StringMeasureVolumeEfficiency; } }
        public MeasureType MeasureType { get { return MeasureType.VolumeEfficiency; } }


        public string UnitName
        {
            get { return customUnitName ?? UnitNameHelper.GetUnitName(userUnit); }
        }

        public string UnitSymbol
        {
            get { return customUnitSymbol ?? UnitNameHelper.GetUnitSymbol(userUnit); }
        }


        public VolumeEfficiencyUnit UserUnit
        {
            get { return userUnit; }

            set {
                userUnit = value;
                // Leaving Custom clears the custom labels; values without a case below keep the
                // previous factor.
                if (value != VolumeEfficiencyUnit.Custom) customUnitName = customUnitSymbol = null;

                switch (value) {
                    case VolumeEfficiencyUnit.None: factor = 1; break;
                    case VolumeEfficiencyUnit.ImperialGallonsPerKiloWattHour: factor = 219.96915699999999; break;
                    case VolumeEfficiencyUnit.ImperialGallonsPerWattHour: factor = 0.21996915700000001; break;
                    case VolumeEfficiencyUnit.LitersPerKiloWattHour: factor = perKiloWathHourFactor; break;
                    case VolumeEfficiencyUnit.LitersPerWattHour: factor = 1; break;
                    // Each per-kilowatt-hour factor is 1000 times its per-watt-hour counterpart:
                    // 0.264172051 × 1000 = 264.172051.
                    case VolumeEfficiencyUnit.USGallonsPerKiloWattHour: factor = 264.17205100000001; break;
                    case VolumeEfficiencyUnit.USGallonsPerWattHour: factor = 0.26417205099999998; break;
                }

                invFactor = 1 / factor;
            }
        }


        public byte UserUnitCode { get { return (byte)userUnit; } }

        #endregion
    }
}
namespace BriraRa.Common.Units.Converters
{
    /// <summary>
    /// Converts litres (factor 1) to the chosen volume unit; with CubicMeters, ConvertTo(1000) =
    /// 1000 × 0.001 = 1, and ConvertFrom(1) = 1000.
    /// </summary>
    public class VolumeUnitConverter : IUnitConverter
    {
        #region Data

        private double factor = 1;
        private double invFactor = 1;

        private VolumeUnit userUnit = VolumeUnit.Liters;

        private string customUnitName = null;
        private string customUnitSymbol = null;

        #endregion


        #region Methods

        public double ConvertFrom(double value) { return value * invFactor; }
        public double? ConvertFrom(double? measure)
        {
            // Gives null for the None unit or a missing value.
            if (userUnit != VolumeUnit.None && measure.HasValue) {
                return ConvertFrom(measure.Value);
            }

            return null;
        }


        public double ConvertTo(double value) { return value * factor; }
        public double? ConvertTo(double? measure)
        {
            if (userUnit != VolumeUnit.None && measure.HasValue) {
                return ConvertTo(measure.Value);
            }

            return null;
        }


        /// <summary>
        /// SetCustomFactor(2) makes ConvertTo(3) = 6 and ConvertFrom(6) = 3.
        /// </summary>
        public void SetCustomFactor(double factor_, string unitName = null, string unitSymbol = null)
        {
            userUnit = VolumeUnit.Custom;

            factor = factor_;
            invFactor = 1 / factor;
            customUnitName = unitName;
            customUnitSymbol = unitSymbol;
        }

        #endregion


        #region Properties

        public bool IsUnitSet { get { return userUnit != VolumeUnit.None; } }

        public string MeasureName { get { return UnitsResources.StringMeasureVolume; } }
        public MeasureType MeasureType { get { return MeasureType.Volume; } }


        public string UnitName
        {
            get { return customUnitName ?? UnitNameHelper.GetUnitName(userUnit); }
        }

        public string UnitSymbol
        {
            get { return customUnitSymbol ?? UnitNameHelper.GetUnitSymbol(userUnit); }
        }


        public VolumeUnit UserUnit
        {
            get { return userUnit; }

            set {
                userUnit = value;
                // Leaving Custom clears its labels; assigning Custom again keeps them.
                if (value != VolumeUnit.Custom) customUnitName = customUnitSymbol = null;

                // Values without a case, including Custom, keep the previous factor.
                switch (value) {
                    case VolumeUnit.None: factor = 1; break;
                    case VolumeUnit.CubicFeet: factor = 0.0353146667; break;
                    case VolumeUnit.CubicMeters: factor = 0.001; break;
                    case VolumeUnit.ImperialGallons: factor = 0.21996915700000001; break;
                    case VolumeUnit.Liters: factor = 1; break;
                    case VolumeUnit.USGallons: factor = 0.26417205099999998; break;
                }

                // For USGallons, invFactor = 1 / 0.264172051 ≈ 3.785, the number of litres in one
                // gallon.
                invFactor = 1 / factor;
            }
        }


        public byte UserUnitCode { get { return (byte)userUnit; } }

        #endregion
    }
}
