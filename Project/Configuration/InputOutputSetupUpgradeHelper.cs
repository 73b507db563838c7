namespace BriraRa.Project.Configuration
{
	using System;
	using System.Collections.Generic;

	using BriraRa.Project.Events;
	using BriraRa.Project.Events.Decoder;
	using BriraRa.Project.Functions;
	using BriraRa.Project.Hardware;
	using BriraRa.Project.Products;
	using BriraRa.Project.Sensors;

	/// <summary>
	/// Helper to upgrade InputOutput_Setup structure from one version to another.
	/// </summary>
	internal class InputOutputSetupUpgradeHelper
	{
		/// <summary>
		/// Enum of obsolete sensor codes.
		/// </summary>
		private enum ObsoletSensorCode
		{
			/// <summary>
			/// PowerControlOutput code value.
			/// </summary>
			PowerControlOutput = 207,

			/// <summary>
			/// MeasuredFlowCustom code value.
			/// </summary>
			MeasuredFlowCustom = 208,

			/// <summary>
			/// PulseOut100L code value
			/// </summary>
			PulseOut100L = 207,

			/// <summary>
			/// PulseOut1000L code value
			/// </summary>
			PulseOut1000L = 208,

			/// <summary>
			/// PulseOut10000L code value.
			/// </summary>
			PulseOut10000L = 209
		}

		/// <summary>
		/// Enumeration of obsolete function codes.
		/// </summary>
		private enum ObsoleteFunctionCode
		{
			/// <summary>
			/// AnalogOutFlow function code.
			/// </summary>
			AnalogOutFlow = 140,

			/// <summary>
			/// AnalogOutInflow function code.
			/// </summary>
			AnalogOutInflow = 206,

			/// <summary>
			/// AnalogOutOverflow function code.
			/// </summary>
			AnalogOutOverflow = 208,

			/// <summary>
			/// DigitalInGeneric function code.
			/// </summary>
			DigitalInGeneric = 35,

			/// <summary>
			/// DigitalOutAlarm_V1 function code.
			/// </summary>
			DigitalOutAlarm_V1 = 33,

			/// <summary>
			/// DigitalOutAlarm_V2 function code.
			/// </summary>
			DigitalOutAlarm_V2 = 66,

			/// <summary>
			/// DigitalOutManualControl function code.
			/// </summary>
			DigitalOutManualControl = 767,

			/// <summary>
			/// DigitalOutModemControl function code.
			/// </summary>
			DigitalOutModemControl = 2815,

			/// <summary>
			/// DigitalOutRemoteControl function code.
			/// </summary>
			DigitalOutRemoteControl = 1023,

			/// <summary>
			/// DigitalOutPowerControl function code.
			/// </summary>
			DigitalOutPowerControl = 1279,

			/// <summary>
			/// PulseInGeneric function code.
			/// </summary>
			PulseInGeneric = 2303,

			/// <summary>
			/// PulseInRain function code.
			/// </summary>
			PulseInRain = 3,

			/// <summary>
			/// PulseOutVolumeIn function code.
			/// </summary>
			PulseOutVolumeIn = 138,

			/// <summary>
			/// PulseOutVolumeOut function code.
			/// </summary>
			PulseOutVolumeOut = 139,

			/// <summary>
			/// PulseOutVolumeOverflow_V1 function code.
			/// </summary>
			PulseOutVolumeOverflow_V1 = 1535,

			/// <summary>
			/// PulseOutVolumeOverflow_V2 function code.
			/// </summary>
			PulseOutVolumeOverflow_V2 = 207,

			/// <summary>
			/// Code multiplier for sub functions.
			/// </summary>
			SubCodeMultiplier = 256,

			/// <summary>
			/// Mask of the extended function code.
			/// </summary>
			ExtendedFunction = 255
		}

		/// <summary>
		/// A dictionary which maps simple function codes from old to new format.
		/// </summary>
		private static Dictionary<InputOutputSetupUpgradeHelper.ObsoleteFunctionCode, FunctionCode> simpleFunctionsMapping;

		/// <summary>
		/// The configuration to upgrade.
		/// </summary>
		private DeviceConfiguration configuration;

		/// <summary>
		/// Callback for the validation events.
		/// </summary>
		private IDeviceConfigurationValidation validationCallback;

		/// <summary>
		/// The index of the I/O setup to upgrade.
		/// </summary>
		private int index;

		/// <summary>
		/// Initializes a new instance of the <see cref="InputOutputSetupUpgradeHelper" /> class.
		/// </summary>
		/// <param name="configuration">The configuration.</param>
		/// <param name="index">Index of the I/O setup.</param>
		internal InputOutputSetupUpgradeHelper(DeviceConfiguration configuration, int index)
		{
			this.configuration = configuration;
			this.index = index;
			this.validationCallback = configuration.ValidationCallback;
		}

		/// <summary>
		/// Upgrade the specified InputOutput_Setup.
		/// </summary>
		/// <param name="productId">The product identifier.</param>
		/// <param name="SupportedHardwareIO">The supported hardware io.</param>
		/// <param name="ioSetup">The io setup.</param>
		internal void Upgrade(ProductId productId, SortedSet<HardwareIOType> SupportedHardwareIO, ref InputOutput_Setup ioSetup)
		{
			if (simpleFunctionsMapping == null)
			{
				simpleFunctionsMapping = CreateFunctionsMapping();
			}

			switch (ioSetup.eventType)
			{
				case ValraVexEvent.DigitalOutVolumeIn:
					if (!SupportedHardwareIO.Contains(HardwareIOType.InputDigital))
					{
						UpdateEventType(ref ioSetup, ValraVexEvent.MeasuredFlowGeneric);
					}
					break;

				case ValraVexEvent.DigitalOutVolumeOut:
					if (!SupportedHardwareIO.Contains(HardwareIOType.InputDigital))
					{
						UpdateEventType(ref ioSetup, ValraVexEvent.MeasuredInflow);
					}
					break;

				case ValraVexEvent.Level:
					FixSickLevelSensors(ref ioSetup);
					break;

				case ValraVexEvent.MeasuredInflow:
				case ValraVexEvent.MeasuredOutflow:
				case ValraVexEvent.MeasuredFlowGeneric:
					FixMeasuredFlowSensorCode(ref ioSetup);
					break;

				case ValraVexEvent.RelayState:
					FixRelayStateSetup(productId, ref ioSetup);
					break;

				default:
					FunctionCode newCode;
					if (simpleFunctionsMapping.TryGetValue((ObsoleteFunctionCode)ioSetup.FunctionCode, out newCode))
					{
						UpdateFunctionCode(ref ioSetup, newCode);
						ioSetup.FunctionCode = newCode;
					}
					break;
			}

			if (ioSetup.sensor == SensorCode.AnalogOutCustom)
			{
				FixComputedFlowSensorCode(ref ioSetup);
			}
		}

		/// <summary>
		/// Creates the functions mapping.
		/// </summary>
		/// <returns><see cref="Dictionary{TKey,TValue}"/> with old to new function code mappings.</returns>
		private static Dictionary<ObsoleteFunctionCode, FunctionCode> CreateFunctionsMapping()
		{
			return new Dictionary<ObsoleteFunctionCode, FunctionCode>()
			{
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.AnalogOutFlow, FunctionCode.OutflowTotal },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.AnalogOutInflow, FunctionCode.Inflow },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.AnalogOutOverflow, FunctionCode.GenericFlow },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.DigitalInGeneric, FunctionCode.DigitalInGeneric },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.DigitalOutAlarm_V1, FunctionCode.DigitalOutAlarm },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.DigitalOutAlarm_V2, FunctionCode.DigitalOutAlarm },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.DigitalOutManualControl, FunctionCode.DigitalOutManualControl },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.DigitalOutModemControl, FunctionCode.DigitalOutModemControl },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.DigitalOutRemoteControl, FunctionCode.DigitalOutRemoteControl },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.DigitalOutPowerControl, FunctionCode.DigitalOutPowerControl },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.PulseInGeneric, FunctionCode.PulseInGeneric },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.PulseInRain, FunctionCode.PulseInRain },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.PulseOutVolumeIn, FunctionCode.PulseOutVolumeIn },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.PulseOutVolumeOut, FunctionCode.PulseOutVolumeOut },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.PulseOutVolumeOverflow_V1, FunctionCode.PulseOutVolumeGeneric },
				{ InputOutputSetupUpgradeHelper.ObsoleteFunctionCode.PulseOutVolumeOverflow_V2, FunctionCode.PulseOutVolumeGeneric }
			};
		}

		/// <summary>
		/// Fix the sensor code of analog flow outputs.
		/// </summary>
		/// <param name="ioSetup">The io setup.</param>
		private void FixComputedFlowSensorCode(ref InputOutput_Setup ioSetup)
		{
			IOFunction foundFunction;
			if (ioSetup.sensor == SensorCode.AnalogOutCustom &&
				IOFunctionsList.TryGetFunction(ioSetup.FunctionCode, out foundFunction) &&
				foundFunction.Group == FunctionGroup.AnalogFlowOutput)
			{
				UpdateSensorCode(ref ioSetup, SensorCode.AnalogFlowOutCustom);
			}
		}

		/// <summary>
		/// Fix the sensor code of measured flow sensors.
		/// </summary>
		/// <param name="ioSetup">The io setup.</param>
		private void FixMeasuredFlowSensorCode(ref InputOutput_Setup ioSetup)
		{
			if (ioSetup.sensor == SensorCode.AnalogInCustom || ioSetup.sensor == (SensorCode)ObsoletSensorCode.MeasuredFlowCustom)
			{
				UpdateSensorCode(ref ioSetup, SensorCode.MeasuredFlowCustom);
			}
		}

		/// <summary>
		/// Fix the sub function and sensor code of relay state setups depending on product id
		/// </summary>
		/// <param name="productId">The product identifier.</param>
		/// <param name="ioSetup">The io setup.</param>
		private void FixRelayStateSetup(ProductId productId, ref InputOutput_Setup ioSetup)
		{
			if (ioSetup.subFunction == 0 && ioSetup.dummy2 != 0)
			{
				if (ioSetup.dummy3 != 0 || ioSetup.dummy4 != 0)
				{
					validationCallback.PreProcessInvalidIOSetup(index);
				}

				byte newSubFunction;
				if (ioSetup.dummy2 == 5)
				{
					newSubFunction = (productId == ProductId.OverflowMeter) ? (byte)15 : (byte)13;
				}
				else
				{
					newSubFunction = ioSetup.dummy2;
				}

				UpdateSubFunction(ref ioSetup, newSubFunction, 0);
			}

			switch ((MaidRelayStateHelper.RelayReason)ioSetup.subFunction)
			{
				case MaidRelayStateHelper.RelayReason.VolumeIn:
				case MaidRelayStateHelper.RelayReason.VolumeOut:
				case MaidRelayStateHelper.RelayReason.VolumeGeneric:

					switch (ioSetup.sensor)
					{
						case SensorCode.DigitalOutput:
						case (SensorCode)ObsoletSensorCode.PulseOut100L:
						case (SensorCode)ObsoletSensorCode.PulseOut1000L:
						case (SensorCode)ObsoletSensorCode.PulseOut10000L:
							UpdateSensorCode(ref ioSetup, SensorCode.PulseVolumeOutCustom);
							return;
					}
					break;
			}
		}

		/// <summary>
		/// Fix the zero and max values of Sick level sensors.
		/// </summary>
		/// <param name="ioSetup">The io setup.</param>
		private void FixSickLevelSensors(ref InputOutput_Setup ioSetup)
		{
			if (ioSetup.maxValue < ioSetup.zeroValue && !ioSetup.IsReverseDirection)
			{
				bool isUpdate = false;
				switch (ioSetup.sensor)
				{
					case SensorCode.Level_Sick_6_m:
						ioSetup.zeroValue = 0.6f;
						ioSetup.maxValue = 6f;
						ioSetup.IsReverseDirection = true;
						isUpdate = true;
						break;

					case SensorCode.Level_Sick_130_cm:
						ioSetup.zeroValue = 0.2f;
						ioSetup.maxValue = 1.3f;
						ioSetup.IsReverseDirection = true;
						isUpdate = true;
						break;
				}

				if (isUpdate)
				{
					float levelOffset = -configuration.dSettings.openChannelFlowSettings.levelOffset;
					float newLevelOffset = ioSetup.maxValue - levelOffset;
					validationCallback.PreProcessUpdateLevelSensor(index, ioSetup.sensor, levelOffset, newLevelOffset);
					configuration.dSettings.openChannelFlowSettings.levelOffset = -newLevelOffset;
				}
			}
		}

		/// <summary>
		/// Updates the type of the event.
		/// </summary>
		/// <param name="ioSetup">The io setup.</param>
		/// <param name="newEventType">New type of the event.</param>
		private void UpdateEventType(ref InputOutput_Setup ioSetup, ValraVexEvent newEventType)
		{
			if (newEventType != ioSetup.eventType)
			{
				validationCallback.PreProcessUpdateEventType(index, ioSetup.eventType, newEventType);
				ioSetup.eventType = newEventType;
			}
		}

		/// <summary>
		/// Updates the function code.
		/// </summary>
		/// <param name="ioSetup">The io setup.</param>
		/// <param name="newCode">The new code.</param>
		private void UpdateFunctionCode(ref InputOutput_Setup ioSetup, FunctionCode newCode)
		{
			if (newCode != ioSetup.FunctionCode)
			{
				validationCallback.PreProcessUpdateFunctionCode(index, ioSetup.FunctionCode, newCode);
				ioSetup.FunctionCode = newCode;
			}
		}

		/// <summary>
		/// Updates the type of the sensor.
		/// </summary>
		/// <param name="ioSetup">The io setup.</param>
		/// <param name="newSensorCode">New type of the sensor.</param>
		private void UpdateSensorCode(ref InputOutput_Setup ioSetup, SensorCode newSensorCode)
		{
			if (newSensorCode != ioSetup.sensor)
			{
				validationCallback.PreProcessUpdateSensorCode(index, ioSetup.sensor, newSensorCode);
				ioSetup.sensor = newSensorCode;
			}
		}

		/// <summary>
		/// Updates the sub function.
		/// </summary>
		/// <param name="ioSetup">The io setup.</param>
		/// <param name="newSubFunction">New sub function.</param>
		/// <param name="newDummy2">The new dummy2.</param>
		private void UpdateSubFunction(ref InputOutput_Setup ioSetup, byte newSubFunction, byte newDummy2)
		{
			if (newSubFunction != ioSetup.subFunction || newDummy2 != ioSetup.dummy2)
			{
				validationCallback.PreProcessUpdateSubFunctionCode(index, ioSetup.subFunction, ioSetup.dummy2, newSubFunction, newDummy2);
				ioSetup.subFunction = newSubFunction;
				ioSetup.dummy2 = 0;
			}
		}
	}
}
