using System;

using BriraRa.Common.Units.Converters;

namespace BriraRa.Common.Units
	{
	internal delegate IUnitConverter GetConverter();
	///<summary>
	/// Delegate used for unit conversion.
	///</summary>
	public delegate double ConvertValueDelegate(double value);
	}

namespace BriraRa.Common.Units.Converters
{
	///<summary>
	/// Indicates the type of measure a converter handles 
	///</summary>
	public enum MeasureType : byte
		{
		None,
		Area,
		Current,
		Flow,
		Length,
		Pressure,
		Rain,
		RotationSpeed,
		Temperature,
		Voltage,
		Volume,
		VolumeEfficiency,
		GreenhouseGas,
		SmallCurrent,
		Frequency,
		RainRate,
		Power,
		Time,
		Money,
		Counter,
		Percent,
		PowerFactor
		}

	/// <summary>
	/// Provides conversion operations between two unit types.
	/// </summary>
	public interface IUnitConverter
		{
		/// <summary>
		/// Converts a value from one unit type to another.
		/// </summary>
		double ConvertFrom(double value);

		/// <summary>
		/// Converts a value from one unit type to another.
		/// </summary>
		double? ConvertFrom(double? measure);

		/// <summary>
		/// Converts a value from one unit type to another.
		/// </summary>
		double ConvertTo(double value);

		/// <summary>
		/// Converts a value from one unit type to another.
		/// </summary>
		double? ConvertTo(double? measure);

		/// <summary>
		/// Checks whether the converter's unit has been set (see specific converter for description)
		/// </summary>
		bool IsUnitSet { get; }

		/// <summary>
		/// Gets the unit's measure group's name.
		/// </summary>
		string MeasureName { get; }

		/// <summary>
		/// Gets the unit's measure group's type. This value will indicate what measure the unit belongs to, for example "Length"
		/// </summary>
		MeasureType MeasureType { get; }

		/// <summary>
		/// Gets the unit's full (singular) name.
		/// </summary>
		string UnitName { get; }

		/// <summary>
		/// Gets the unit's symbol.
		/// </summary>
		string UnitSymbol { get; }

		/// <summary>
		/// Gets the unit's associated unit code.
		/// </summary>
		byte UserUnitCode { get; }
		}

	public enum LengthUnit
		{
		None,
		Custom,
		Meters,
		Feet,
		Inches,
		Centimeters
		}

	public enum AreaUnit
		{
		None,
		Custom,
		SquaredMeters,
		SquaredFeet
		}

	public enum VolumeUnit
		{
		None,
		Custom,
		Liters,
		USGallons,
		ImperialGallons,
		CubicMeters,
		CubicFeet
		}

	public enum PressureUnit
		{
		None,
		Custom,
		Pascal,
		KiloPascal,
		PSI,
		Bar
		}

	public enum RainUnit
		{
		None,
		Custom,
		Millimeters,
		Inches
		}

	public enum VolumeEfficiencyUnit
		{
		None,
		Custom,
		LitersPerWattHour,
		USGallonsPerWattHour,
		ImperialGallonsPerWattHour,
		LitersPerKiloWattHour,
		USGallonsPerKiloWattHour,
		ImperialGallonsPerKiloWattHour
		}

	public enum TemperatureUnit
		{
		None,
		Celsius,
		Fahrenheit
		}

	public enum FlowUnit
		{
		None,
		Custom,
		LitersPerSecond,
		USGallonsPerMinute,
		ImperialGallonsPerMinute,
		CubicMetersPerDay,
		MillionsOfUSGallonsPerDay,
		MillionsOfImperialGallonsPerDay,
		CubicFeetPerSecond,
		CubicMetersPerHour
		}

	public enum GreenhouseGasUnit
		{
		None,
		Custom,
		Kilograms,
		USTons,
		Pounds,
		Tons,
		}
	}
