namespace BriraRa.Project.Configuration
{
	using System;
	using System.Runtime.InteropServices;

	using BriraRa.Common.Units.Converters;
	using BriraRa.Project.Events;
	using BriraRa.Project.Functions;
	using BriraRa.Project.Hardware;
	using BriraRa.Project.Sensors;

	/// <summary>
	/// Input output settings.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	[Serializable]
	public struct InputOutput_Setup
	{
		/// <summary>
		/// The application hardware io setup.
		/// </summary>
		public HARDWARE_INPUT_TYPE hwIO;

		/// <summary>
		/// The sensor code.
		/// </summary>
		public SensorCode sensor;

		/// <summary>
		/// The device event to measure.
		/// </summary>
		public ValraVexEvent eventType;

		/// <summary>
		/// The measure type data.
		/// Used for more precise conversion than PulseInValueUnit.
		/// </summary>
		public byte measureTypeData;

		/// <summary>
		/// Zero value in meters
		/// </summary>
		public float zeroValue;

		/// <summary>
		/// Max level value in meters
		/// </summary>
		public float maxValue;

		/// <summary>
		/// The linearization A, is the function code for Advanced functions.
		/// </summary>
		public float a;

		/// <summary>
		/// The linearization B
		/// </summary>
		public float b;

		/// <summary>
		/// Value in ‰ needed to store in memory
		/// </summary>
		public ushort perThousandVariationForRecording;

		/// <summary>
		/// The unit for pulse input.
		/// </summary>
		public byte unit;

		/// <summary>
		/// The average period in seconds
		/// </summary>
		public byte averagePeriod;

		/// <summary>
		/// The I/O Flags
		/// </summary>
		public IOFlags flags;

		/// <summary>
		/// The sub function or the sum of differences.
		/// The sub function is used for:
		/// - Pulse input function (Rain/Counter/Two-way).
		/// - Relay state function (Combined alarms/Overflow).
		/// - Grade 3 telemetry information (Rain/Counter/Two-way).
		/// - Radar level sensor range (Very short/Short/Long/Super).
		/// - Digital input message code (Start rain/Stop rain/Start counter/Stop counter/General error).
		/// The sum of differences is used for the grade 5 telemetry information (Rain/Counter/Two-way).
		/// </summary>
		public byte subFunction;

		/// <summary>
		/// The second sub function or just a value of 0/1
		/// </summary>
		public byte dummy2;

		/// <summary>
		/// A  value of 0/1
		/// </summary>
		public byte dummy3;

		/// <summary>
		/// The dummy4.
		/// </summary>
		public uint dummy4;

		/// <summary>
		/// Gets or sets a value indicating whether [field calibrate].
		/// </summary>
		/// <value>
		///   <c>true</c> if [field calibrate]; otherwise, <c>false</c>.
		/// </value>
		public bool FieldCalibrate
		{
			get
			{
				return (this.flags & IOFlags.FieldCalibrate) == IOFlags.FieldCalibrate;
			}

			set
			{
				if (value)
				{
					this.flags |= IOFlags.FieldCalibrate;
				}
				else
				{
					this.flags &= ~IOFlags.FieldCalibrate;
				}
			}
		}

		/// <summary>
		/// Gets or sets the function code.
		/// </summary>
		/// <value>The function code.</value>
		public FunctionCode FunctionCode
		{
			get
			{
				return MakeFunctionCode(this.eventType, this.subFunction);
			}

			set
			{
				this.subFunction = (byte)((uint)value / 256u);
				this.eventType = (ValraVexEvent)(byte)((int)value & 255);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance must be inverted. Only applicable for DigitalOutVolumeXXXX, charger control.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is reverse direction; otherwise, <c>false</c>.
		/// </value>
		public bool IsReverseDirection
		{
			get
			{
				return (this.flags & IOFlags.InvertedSensor) == IOFlags.InvertedSensor;
			}

			set
			{
				if (value)
				{
					this.flags |= IOFlags.InvertedSensor;
				}
				else
				{
					this.flags &= ~IOFlags.InvertedSensor;
				}
			}
		}

		/// <summary>
		/// Gets or sets the type of the measure.
		/// </summary>
		/// <value>
		/// The type of the measure.
		/// </value>
		public MeasureType MeasureType
		{
			get
			{
				return (MeasureType)this.measureTypeData;
			}

			set
			{
				this.measureTypeData = (byte)value;
			}
		}

		/// <summary>
		/// Makes the function code.
		/// </summary>
		/// <param name="eventType">Type of the event.</param>
		/// <param name="subFunction">The sub function.</param>
		/// <returns>The function code.</returns>
		private static FunctionCode MakeFunctionCode(ValraVexEvent eventType, byte subFunction)
		{
			return (FunctionCode)(subFunction * 256 + (byte)eventType);
		}
	}
}
