/*
 * Checks that UnitManager hands out converters for the units chosen in the shared
 * UnitsSettings.Default. It expects later changes to those settings to be picked up through
 * UpdateFromSettings, and a measure without a converter to be refused. Single converters are
 * checked for custom factors and unit names. The settings are changed before the manager is built,
 * so the first test expects the manager to read them when it is constructed.
 */
using System.Collections.Generic;
using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using Xunit;

namespace BriraRa.Tests.Common
{
    public class UnitManagerTests
    {
        [Fact]
        public void ConvertsThroughTheUnitsTheSettingsSelect()
        {
            UnitsSettings settings = UnitsSettings.Default;
            settings.UnitLength = LengthUnit.Feet;
            settings.UnitTemperature = TemperatureUnit.Fahrenheit;
            settings.UnitFlow = FlowUnit.USGallonsPerMinute;
            settings.UnitGreenhouseGas = GreenhouseGasUnit.Tons;
            var manager = new UnitManager();

            // Each expected value is one base amount shown in the chosen unit: 1 metre is 3.2808
            // feet, 100 °C is 212 °F, 1 litre per second is about 15.850 US gallons per minute,
            // and 2000 becomes 2 tons, a factor of 1000.
            Assert.Equal(3.2808, manager.GetConverter(MeasureType.Length).ConvertTo(1.0), 4);
            Assert.Equal(212.0, manager.GetConverter(MeasureType.Temperature).ConvertTo(100.0), 6);
            Assert.Equal(100.0, manager.TemperatureUnitConverter.ConvertFrom(212.0), 6);
            Assert.Equal(15.850, manager.GetConverter(MeasureType.Flow).ConvertTo(1.0), 3);
            Assert.Equal(2.0, manager.GetConverter(MeasureType.GreenhouseGas).ConvertTo(2000.0), 6);
            Assert.Equal(MeasureType.GreenhouseGas, manager.GetConverter(MeasureType.GreenhouseGas).MeasureType);
            // A null input gives null, not a number.
            Assert.Null(manager.LengthUnitConverter.ConvertTo((double?)null));

            // The switch back to metres is picked up through UpdateFromSettings, which reports in
            // modified that something changed.
            settings.UnitLength = LengthUnit.Meters;
            bool modified;
            manager.UpdateFromSettings(true, out modified);
            Assert.True(modified);
            Assert.Equal(1.0, manager.GetConverter(MeasureType.Length).ConvertTo(1.0), 6);
            // UnitsSettings.Default is shared with the other tests, so it is reset to give them
            // back the default units.
            settings.Reset();
        }

        [Fact]
        public void AMeasureWithoutConverterIsRefused()
        {
            var manager = new UnitManager();

            // Money has no converter registered, so the lookup throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => manager.GetConverter(MeasureType.Money));
        }

        [Fact]
        public void ACustomFactorConvertsBothWays()
        {
            var converter = new GreenhouseGasUnitConverter();
            // ConvertTo multiplies by the custom factor and ConvertFrom divides by it, so 2
            // becomes 8 and 8 becomes 2.
            converter.SetCustomFactor(4.0, "quarter kilograms", "qkg");

            Assert.Equal(8.0, converter.ConvertTo(2.0), 6);
            Assert.Equal(2.0, converter.ConvertFrom(8.0), 6);
        }

        [Fact]
        public void APerKiloWattHourUnitHasItsFullName()
        {
            var converter = new VolumeEfficiencyUnitConverter { UserUnit = VolumeEfficiencyUnit.LitersPerKiloWattHour };

            Assert.Equal("Liters per KiloWatt-Hour", converter.UnitName);
            Assert.Equal("l/kWh", converter.UnitSymbol);
        }
    }
}
