/*
 * Maps each unit enum value to a display string read from UnitsResources, with one overload per
 * unit enum type. GetUnitName returns the long name and GetUnitSymbol returns the short form, read
 * from the resource of the same name ending in "Short". Each method is a single switch with no
 * shared state, so the methods can be called in any order. A value that no case lists, such as an
 * integer cast to the enum, falls through to null, so callers must handle a null result.
 */
namespace BriraRa.Common.Units
{
    using BriraRa.Common.Units.Converters;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;

    /// <summary>
    /// An helper class to find the correct user-readable string for various units of measure
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1601:PartialElementsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
    public static class UnitNameHelper
    {
        #region Public Methods

        /// <summary>
        /// Only SquaredMeters and SquaredFeet are mapped, and each case returns at once, so the
        /// order of the cases does not affect the result.
        /// </summary>
        public static string GetUnitName(AreaUnit unit)
        {
            switch (unit)
            {
                case AreaUnit.SquaredMeters:
                    return UnitsResources.StringUnitAreaSquaredMeters;

                case AreaUnit.SquaredFeet:
                    return UnitsResources.StringUnitAreaSquaredFeet;
            }
            // Reached for any area value not listed above, so the caller receives null rather than
            // an exception.
            return null;
        }

        /// <summary>
        /// Each of the eight flow units maps to its own resource. Adding a FlowUnit value without a
        /// case here makes this method return null for it.
        /// </summary>
        public static string GetUnitName(FlowUnit unit)
        {
            switch (unit)
            {
                case FlowUnit.ImperialGallonsPerMinute:
                    return UnitsResources.StringUnitFlowImperialGallonsPerMinute;

                case FlowUnit.LitersPerSecond:
                    return UnitsResources.StringUnitFlowLitersPerSecond;

                case FlowUnit.CubicMetersPerDay:
                    return UnitsResources.StringUnitFlowCubicMetersPerDay;

                case FlowUnit.CubicMetersPerHour:
                    return UnitsResources.StringUnitFlowCubicMetersPerHour;

                case FlowUnit.MillionsOfImperialGallonsPerDay:
                    return UnitsResources.StringUnitFlowMillionsOfImperialGallonsPerDay;

                case FlowUnit.MillionsOfUSGallonsPerDay:
                    return UnitsResources.StringUnitFlowMillionsOfUSGallonsPerDay;

                case FlowUnit.USGallonsPerMinute:
                    return UnitsResources.StringUnitFlowUSGallonsPerMinute;

                case FlowUnit.CubicFeetPerSecond:
                    return UnitsResources.StringUnitFlowCubicFeetPerSecond;
            }
            // Reached for any flow value not listed above.
            return null;
        }

        /// <summary>
        /// Tons and USTons map to separate resources, so the two kinds of ton keep distinct labels.
        /// </summary>
        public static string GetUnitName(GreenhouseGasUnit unit)
        {
            switch (unit)
            {
                case GreenhouseGasUnit.Kilograms:
                    return UnitsResources.StringUnitGreenhouseGasKilograms;

                case GreenhouseGasUnit.Pounds:
                    return UnitsResources.StringUnitGreenhouseGasPounds;

                case GreenhouseGasUnit.Tons:
                    return UnitsResources.StringUnitGreenhouseGasTons;

                case GreenhouseGasUnit.USTons:
                    return UnitsResources.StringUnitGreenhouseGasUSTons;
            }
            return null;
        }

        /// <summary>
        /// This switch has no millimeter case. The millimeter string is reached only through the
        /// RainUnit overload.
        /// </summary>
        public static string GetUnitName(LengthUnit unit)
        {
            switch (unit)
            {
                case LengthUnit.Centimeters:
                    return UnitsResources.StringUnitLengthCentimeters;

                case LengthUnit.Feet:
                    return UnitsResources.StringUnitLengthFeet;

                case LengthUnit.Inches:
                    return UnitsResources.StringUnitLengthInches;

                case LengthUnit.Meters:
                    return UnitsResources.StringUnitLengthMeters;
            }
            // Reached for any length value not listed above.
            return null;
        }

        public static string GetUnitName(PressureUnit unit)
        {
            switch (unit)
            {
                case PressureUnit.Bar:
                    return UnitsResources.StringUnitPressureBar;

                case PressureUnit.KiloPascal:
                    return UnitsResources.StringUnitPressureKiloPascal;

                case PressureUnit.Pascal:
                    return UnitsResources.StringUnitPressurePascal;

                case PressureUnit.PSI:
                    return UnitsResources.StringUnitPressurePsi;
            }
            return null;
        }

        /// <summary>
        /// Rain units reuse the length resources, not rain-specific ones. Renaming or retranslating
        /// StringUnitLengthInches or StringUnitLengthMillimeters therefore also changes the rain
        /// labels.
        /// </summary>
        public static string GetUnitName(RainUnit unit)
        {
            switch (unit)
            {
                case RainUnit.Millimeters:
                    return UnitsResources.StringUnitLengthMillimeters;

                case RainUnit.Inches:
                    return UnitsResources.StringUnitLengthInches;
            }
            // Reached for any rain value not listed above.
            return null;
        }

        /// <summary>
        /// Only Celsius and Fahrenheit are mapped. Any other TemperatureUnit value returns null.
        /// </summary>
        public static string GetUnitName(TemperatureUnit unit)
        {
            switch (unit)
            {
                case TemperatureUnit.Celsius:
                    return UnitsResources.StringUnitTemperatureCelsius;

                case TemperatureUnit.Fahrenheit:
                    return UnitsResources.StringUnitTemperatureFahrenheit;
            }
            return null;
        }

        /// <summary>
        /// Five volume units are mapped here. GetUnitSymbol(VolumeUnit) has the same five cases and
        /// must be kept in step with this one.
        /// </summary>
        public static string GetUnitName(VolumeUnit unit)
        {
            switch (unit)
            {
                case VolumeUnit.CubicFeet:
                    return UnitsResources.StringUnitVolumeCubicFeet;

                case VolumeUnit.CubicMeters:
                    return UnitsResources.StringUnitVolumeCubicMeters;

                case VolumeUnit.ImperialGallons:
                    return UnitsResources.StringUnitVolumeImperialGallons;

                case VolumeUnit.Liters:
                    return UnitsResources.StringUnitVolumeLiters;

                case VolumeUnit.USGallons:
                    return UnitsResources.StringUnitVolumeUSGallons;
            }
            return null;
        }

        /// <summary>
        /// Both per-watt-hour and per-kilowatt-hour variants are listed for liters, imperial
        /// gallons and US gallons, making six cases in all.
        /// </summary>
        public static string GetUnitName(VolumeEfficiencyUnit unit)
        {
            switch (unit)
            {
                case VolumeEfficiencyUnit.ImperialGallonsPerWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyImperialGallonsPerWattHour;

                case VolumeEfficiencyUnit.LitersPerWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyLitersPerWattHour;

                case VolumeEfficiencyUnit.USGallonsPerWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyUSGallonsPerWattHour;

                case VolumeEfficiencyUnit.ImperialGallonsPerKiloWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyImperialGallonsPerKiloWattHour;

                case VolumeEfficiencyUnit.LitersPerKiloWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyLitersPerKiloWattHour;

                case VolumeEfficiencyUnit.USGallonsPerKiloWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyUSGallonsPerKiloWattHour;
            }
            // Reached for any volume-efficiency value not listed above.
            return null;
        }

        /// <summary>
        /// The symbol overloads mirror the name overloads case by case. A unit added to only one of
        /// the two switches returns a name but a null symbol, or the reverse.
        /// </summary>
        public static string GetUnitSymbol(AreaUnit unit)
        {
            switch (unit)
            {
                case AreaUnit.SquaredMeters:
                    return UnitsResources.StringUnitAreaSquaredMetersShort;

                case AreaUnit.SquaredFeet:
                    return UnitsResources.StringUnitAreaSquaredFeetShort;
            }
            return null;
        }

        /// <summary>
        /// Uses the same eight flow cases as GetUnitName(FlowUnit), each reading the Short variant
        /// of its resource.
        /// </summary>
        public static string GetUnitSymbol(FlowUnit unit)
        {
            switch (unit)
            {
                case FlowUnit.ImperialGallonsPerMinute:
                    return UnitsResources.StringUnitFlowImperialGallonsPerMinuteShort;

                case FlowUnit.LitersPerSecond:
                    return UnitsResources.StringUnitFlowLitersPerSecondShort;

                case FlowUnit.CubicMetersPerDay:
                    return UnitsResources.StringUnitFlowCubicMetersPerDayShort;

                case FlowUnit.CubicMetersPerHour:
                    return UnitsResources.StringUnitFlowCubicMetersPerHourShort;

                case FlowUnit.MillionsOfImperialGallonsPerDay:
                    return UnitsResources.StringUnitFlowMillionsOfImperialGallonsPerDayShort;

                case FlowUnit.MillionsOfUSGallonsPerDay:
                    return UnitsResources.StringUnitFlowMillionsOfUSGallonsPerDayShort;

                case FlowUnit.USGallonsPerMinute:
                    return UnitsResources.StringUnitFlowUSGallonsPerMinuteShort;

                case FlowUnit.CubicFeetPerSecond:
                    return UnitsResources.StringUnitFlowCubicFeetPerSecondShort;
            }
            return null;
        }

        /// <summary>
        /// Greenhouse gas symbols keep Tons and USTons separate, as the name overload does.
        /// </summary>
        public static string GetUnitSymbol(GreenhouseGasUnit unit)
        {
            switch (unit)
            {
                case GreenhouseGasUnit.Kilograms:
                    return UnitsResources.StringUnitGreenhouseGasKilogramsShort;

                case GreenhouseGasUnit.Pounds:
                    return UnitsResources.StringUnitGreenhouseGasPoundsShort;

                case GreenhouseGasUnit.Tons:
                    return UnitsResources.StringUnitGreenhouseGasTonsShort;

                case GreenhouseGasUnit.USTons:
                    return UnitsResources.StringUnitGreenhouseGasUSTonsShort;
            }
            return null;
        }

        /// <summary>
        /// Length symbols also have no millimeter case, matching GetUnitName(LengthUnit).
        /// </summary>
        public static string GetUnitSymbol(LengthUnit unit)
        {
            switch (unit)
            {
                case LengthUnit.Centimeters:
                    return UnitsResources.StringUnitLengthCentimetersShort;

                case LengthUnit.Feet:
                    return UnitsResources.StringUnitLengthFeetShort;

                case LengthUnit.Inches:
                    return UnitsResources.StringUnitLengthInchesShort;

                case LengthUnit.Meters:
                    return UnitsResources.StringUnitLengthMetersShort;
            }
            return null;
        }

        public static string GetUnitSymbol(PressureUnit unit)
        {
            switch (unit)
            {
                case PressureUnit.Bar:
                    return UnitsResources.StringUnitPressureBarShort;

                case PressureUnit.KiloPascal:
                    return UnitsResources.StringUnitPressureKiloPascalShort;

                case PressureUnit.Pascal:
                    return UnitsResources.StringUnitPressurePascalShort;

                case PressureUnit.PSI:
                    return UnitsResources.StringUnitPressurePsiShort;
            }
            return null;
        }

        /// <summary>
        /// As with the rain names, rain symbols read the length Short resources. Changing those
        /// resources also changes how rain units are labelled.
        /// </summary>
        public static string GetUnitSymbol(RainUnit unit)
        {
            switch (unit)
            {
                case RainUnit.Millimeters:
                    return UnitsResources.StringUnitLengthMillimetersShort;

                case RainUnit.Inches:
                    return UnitsResources.StringUnitLengthInchesShort;
            }
            return null;
        }

        /// <summary>
        /// These cases read StringUnitCelsiusShort and StringUnitFahrenheitShort. Those names do
        /// not follow the StringUnitTemperature prefix of the long names, so a search for that
        /// prefix will not find them.
        /// </summary>
        public static string GetUnitSymbol(TemperatureUnit unit)
        {
            switch (unit)
            {
                case TemperatureUnit.Celsius:
                    return UnitsResources.StringUnitCelsiusShort;

                case TemperatureUnit.Fahrenheit:
                    return UnitsResources.StringUnitFahrenheitShort;
            }
            return null;
        }

        public static string GetUnitSymbol(VolumeUnit unit)
        {
            switch (unit)
            {
                case VolumeUnit.CubicFeet:
                    return UnitsResources.StringUnitVolumeCubicFeetShort;

                case VolumeUnit.CubicMeters:
                    return UnitsResources.StringUnitVolumeCubicMetersShort;

                case VolumeUnit.ImperialGallons:
                    return UnitsResources.StringUnitVolumeImperialGallonsShort;

                case VolumeUnit.Liters:
                    return UnitsResources.StringUnitVolumeLitersShort;

                case VolumeUnit.USGallons:
                    return UnitsResources.StringUnitVolumeUSGallonsShort;
            }
            return null;
        }

        /// <summary>
        /// The cases are listed in a different order from GetUnitName(VolumeEfficiencyUnit). This
        /// has no effect, since every case returns at once.
        /// </summary>
        public static string GetUnitSymbol(VolumeEfficiencyUnit unit)
        {
            switch (unit)
            {
                case VolumeEfficiencyUnit.ImperialGallonsPerKiloWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyImperialGallonsPerKiloWattHourShort;

                case VolumeEfficiencyUnit.ImperialGallonsPerWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyImperialGallonsPerWattHourShort;

                case VolumeEfficiencyUnit.LitersPerWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyLitersPerWattHourShort;

                case VolumeEfficiencyUnit.LitersPerKiloWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyLitersPerKiloWattHourShort;

                case VolumeEfficiencyUnit.USGallonsPerWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyUSGallonsPerWattHourShort;

                case VolumeEfficiencyUnit.USGallonsPerKiloWattHour:
                    return UnitsResources.StringUnitVolumeEfficiencyUSGallonsPerKiloWattHourShort;
            }
            // Reached for any volume-efficiency value not listed above, and returns null like the
            // other overloads.
            return null;
        }

        #endregion Public Methods
    }
}
