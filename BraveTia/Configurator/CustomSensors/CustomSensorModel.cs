using System;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Sensors;

namespace BriraRa.BraveTia.Configurator.CustomSensors
{
	/// <summary>
	/// The settings of a custom sensor while <see cref="CustomSensor"/> edits them: measure, hardware input,
	/// calibration and the measures at both ends of the input's nominal reading range (in base units).
	/// Nothing reaches the configuration before <see cref="CommitToConfiguration"/>.
	/// </summary>
	public class CustomSensorModel
	{
		public enum CalibrationType
		{
			NotSet,
			SensorRange,
			FieldCalibration,
			TwoPointsCalibration,
			CurrentThroughResistor,
		}

		private readonly DeviceIOFunction deviceIOFunction;

		private HardwareIOInfo selectedHardwareIO;

		// Measures at the minimum and maximum nominal readings of the selected hardware input
		private double minValue;
		private double maxValue;

		// Two calibration points (reading, measure); recomputed from the range until the user sets them
		private bool hasTwoPoints;
		private double reading1;
		private double measure1;
		private double reading2;
		private double measure2;

		public CustomSensorModel(DeviceConfiguration context, DeviceIOFunction deviceIOFunction, SensorIOInfo sensorIOInfo)
		{
			this.Configuration = context;
			this.deviceIOFunction = deviceIOFunction;
			this.SensorIOInfo = sensorIOInfo;

			this.SelectedMeasure = sensorIOInfo.CurrentMeasureType;
			this.selectedHardwareIO = sensorIOInfo.CurrentIOInfo;
			this.IsReverseDirection = sensorIOInfo.IsReverseDirection;
			this.minValue = ValueOrZero(sensorIOInfo.MinValue);
			this.maxValue = ValueOrZero(sensorIOInfo.MaxValue);
			this.Resistance = 250;

			this.Calibration = sensorIOInfo.FieldCalibrate && sensorIOInfo.Info.HasConfigurableFieldCalibrate
				? CalibrationType.FieldCalibration
				: CalibrationType.SensorRange;
		}

		public CalibrationType Calibration { get; set; }

		public DeviceConfiguration Configuration { get; private set; }

		public bool IsReverseDirection { get; set; }

		public double MaxValue
		{
			get { return this.maxValue; }
		}

		public double MinValue
		{
			get { return this.minValue; }
		}

		/// <summary>
		/// The resistor (ohms) the sensor's loop current flows through, for <see cref="CalibrationType.CurrentThroughResistor"/>.
		/// </summary>
		public double Resistance { get; private set; }

		public HardwareIOInfo SelectedHardwareIO
		{
			get { return this.selectedHardwareIO; }
			set
			{
				this.selectedHardwareIO = value;
				this.hasTwoPoints = false;
			}
		}

		public MeasureType SelectedMeasure { get; set; }

		public SensorIOInfo SensorIOInfo { get; private set; }

		public void CommitToConfiguration()
		{
			if (this.selectedHardwareIO != null)
			{
				this.SensorIOInfo.CurrentIOType = this.selectedHardwareIO.Code;
			}

			byte unitCode = this.Configuration.UnitManager.GetUnitCode(this.SelectedMeasure);
			this.SensorIOInfo.SetCurrentMeasureType(this.SelectedMeasure, unitCode);

			bool fieldCalibrate = this.Calibration == CalibrationType.FieldCalibration;
			if (this.SensorIOInfo.Info.HasConfigurableFieldCalibrate)
			{
				this.SensorIOInfo.FieldCalibrate = fieldCalibrate;
			}

			if (!fieldCalibrate)
			{
				this.SensorIOInfo.MinValue = this.minValue;
				this.SensorIOInfo.MaxValue = this.maxValue;
			}

			if (this.SensorIOInfo.Info.HasConfigurableDirection)
			{
				this.SensorIOInfo.IsReverseDirection = this.IsReverseDirection;
			}

			this.deviceIOFunction.CurrentSensor = this.SensorIOInfo;
		}

		public IUnitConverter GetConverter(MeasureType measureType)
		{
			return this.Configuration.UnitManager.GetConverter(measureType);
		}

		/// <summary>
		/// Gets the measures at the loop's minimum and maximum currents, from the current range.
		/// </summary>
		public void GetCurrentLoopCalibration(out double minCurrent, out double measureAtMinCurrent, out double maxCurrent, out double measureAtMaxCurrent)
		{
			GetLoopCurrents(out minCurrent, out maxCurrent);
			measureAtMinCurrent = this.GetMeasureAtReading(this.GetReadingForCurrent(minCurrent, this.Resistance));
			measureAtMaxCurrent = this.GetMeasureAtReading(this.GetReadingForCurrent(maxCurrent, this.Resistance));
		}

		/// <summary>
		/// Sets the range from the measures at the loop's minimum and maximum currents, the current flowing through
		/// <paramref name="resistance"/> when the selected input reads a voltage.
		/// </summary>
		public void SetCurrentLoopCalibration(double resistance, double measureAtMinCurrent, double measureAtMaxCurrent)
		{
			double minCurrent, maxCurrent;
			GetLoopCurrents(out minCurrent, out maxCurrent);

			this.Resistance = resistance;
			this.SetTwoPointsCalibration(
				this.GetReadingForCurrent(minCurrent, resistance), measureAtMinCurrent,
				this.GetReadingForCurrent(maxCurrent, resistance), measureAtMaxCurrent);
		}

		public void GetSensorRange(out double minSensorValue, out double minMeasurementValue, out double maxSensorValue, out double maxMeasurementValue)
		{
			this.GetNominalReadings(out minSensorValue, out maxSensorValue);
			minMeasurementValue = this.minValue;
			maxMeasurementValue = this.maxValue;
		}

		public void GetTwoPointsCalibration(out double sensorReading1, out double measureValue1, out double sensorReading2, out double measureValue2)
		{
			if (!this.hasTwoPoints)
			{
				this.GetSensorRange(out this.reading1, out this.measure1, out this.reading2, out this.measure2);
			}

			sensorReading1 = this.reading1;
			measureValue1 = this.measure1;
			sensorReading2 = this.reading2;
			measureValue2 = this.measure2;
		}

		public void SetSensorRange(double min, double max, bool reverseDirection)
		{
			this.minValue = min;
			this.maxValue = max;
			this.IsReverseDirection = reverseDirection;
			this.hasTwoPoints = false;
		}

		/// <summary>
		/// Keeps two calibration points and sets the range to the line through them, extended to the
		/// nominal readings of the selected input. Two points at the same reading leave the range unchanged.
		/// </summary>
		public void SetTwoPointsCalibration(double sensorReading1, double measureValue1, double sensorReading2, double measureValue2)
		{
			this.reading1 = sensorReading1;
			this.measure1 = measureValue1;
			this.reading2 = sensorReading2;
			this.measure2 = measureValue2;
			this.hasTwoPoints = true;

			if (sensorReading1 != sensorReading2)
			{
				double minReading, maxReading;
				this.GetNominalReadings(out minReading, out maxReading);

				double slope = (measureValue2 - measureValue1) / (sensorReading2 - sensorReading1);
				this.minValue = measureValue1 + ((minReading - sensorReading1) * slope);
				this.maxValue = measureValue1 + ((maxReading - sensorReading1) * slope);
			}
		}

		private static void GetLoopCurrents(out double minCurrent, out double maxCurrent)
		{
			HardwareIOInfo loop = HardwareIOInfo.GetHardwareIOInfo(HardwareIOType.Input_4_20mA);
			minCurrent = loop.MinNominalReading.Value;
			maxCurrent = loop.MaxNominalReading.Value;
		}

		private static double ValueOrZero(double value)
		{
			return Double.IsNaN(value) ? 0 : value;
		}

		private double GetMeasureAtReading(double reading)
		{
			double minReading, maxReading;
			this.GetNominalReadings(out minReading, out maxReading);

			if (minReading == maxReading)
			{
				return this.minValue;
			}

			return this.minValue + ((reading - minReading) * (this.maxValue - this.minValue) / (maxReading - minReading));
		}

		private void GetNominalReadings(out double minReading, out double maxReading)
		{
			minReading = 0;
			maxReading = 0;
			if (this.selectedHardwareIO != null)
			{
				minReading = this.selectedHardwareIO.MinNominalReading.GetValueOrDefault();
				maxReading = this.selectedHardwareIO.MaxNominalReading.GetValueOrDefault();
			}
		}

		/// <summary>
		/// The reading of the selected input for a loop current (mA): the current itself on a current input,
		/// else the voltage across the resistor.
		/// </summary>
		private double GetReadingForCurrent(double currentMilliamperes, double resistance)
		{
			double minimum, maximum;
			MeasureType inputMeasureType = MeasureType.None;
			if (this.selectedHardwareIO != null)
			{
				HardwareIOTypeHelper.GetInputRange(this.selectedHardwareIO.Code, out minimum, out maximum, out inputMeasureType);
			}

			if (inputMeasureType == MeasureType.SmallCurrent)
			{
				return currentMilliamperes;
			}

			return currentMilliamperes * resistance / 1000.0;
		}
	}
}
