/*
 * Chooses the connector, supported power sources and digital output functions for a product family
 * from its serial number and selected power source. DoAjustConfigurationForSerialAndPowerSource
 * does the choosing. It runs after a serial adjustment, after a power source is set, and on the
 * first read of SupportedPowerSources. When the connector or the supported sources change, it
 * refreshes the power source helper and clears the cached digital output list so the list is
 * rebuilt on its next read.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using System.Collections.Generic;

namespace BriraRa.Project.Products
{
	public abstract class DM_LM_PM_FeaturesBase : ValraVexFeaturesBase
	{
		private ConnectorInfo oldConnectorBatt;
		
		private ConnectorInfo oldConnectorAC;
		
		private ConnectorInfo newConnector;
		
		private SortedSet<FunctionCode> digitalOutputFunctions;
		
		private PowerSources? supportedPowerSources;
		
		private bool hasImprovedPowerCapabilities = true;
		
		/// <summary>
		/// True unless the old AC connector is selected, which happens only for serials outside the
		/// improved range whose power source is not ExternalBattery.
		/// </summary>
		public override bool IsPowerControlEnabled
		{
			get
			{
				return Connector != oldConnectorAC;
			}
		}
		
		protected override SortedSet<FunctionCode> SupportedDigitalOutputFunctions
		{
			get
			{
				// Built lazily and nulled by PostHandleSerialOrPowerSourceChanged, so it always
				// reflects the current hasImprovedPowerCapabilities.
				if (digitalOutputFunctions == null)
				{
					digitalOutputFunctions = new SortedSet<FunctionCode>(){FunctionCode.DigitalOutAlarm, FunctionCode.DigitalOutManualControl, FunctionCode.DigitalOutRemoteControl};
					// Improved hardware offers modem control on the output; older hardware offers
					// power control instead.
					if (hasImprovedPowerCapabilities)
					{
						digitalOutputFunctions.Add(FunctionCode.DigitalOutModemControl);
					}
					else
					{
						digitalOutputFunctions.Add(FunctionCode.DigitalOutPowerControl);
					}
				}
				return digitalOutputFunctions;
			}
		}
		
		public override PowerSources SupportedPowerSources
		{
			get
			{
				// The field stays null until the first adjustment; both branches of the adjustment
				// assign it, so Value does not throw afterwards.
				if (!supportedPowerSources.HasValue)
				{
					DoAjustConfigurationForSerialAndPowerSource();
				}
				return supportedPowerSources.Value;
			}
		}
		
		public DM_LM_PM_FeaturesBase(ProductId productId, string initial) : base(productId, initial)
		{
			this.oldConnectorAC = ConnectorsFactory.Connector_G5_AC;
			this.oldConnectorBatt = ConnectorsFactory.Connector_G5_Batt;
			this.newConnector = ConnectorsFactory.Connector_G9;
			Connector = newConnector;
		}
		
		protected AbstractDeviceIO[] DoCreateDeviceIOs(AbstractDeviceIO mainAnalogInput, AbstractDeviceIO mainAnalogOutput = null)
		{
			// The builder receives all three connectors whichever one is currently selected.
			DeviceIOBuilder deviceIOBuilder = new DeviceIOBuilder(new ConnectorInfo[]{oldConnectorAC, oldConnectorBatt, newConnector});
			deviceIOBuilder.Add(IOSettingsZenviLia.AnalogIn5, mainAnalogInput);
			if (mainAnalogOutput != null)
			{
				deviceIOBuilder.Add(IOSettingsZenviLia.AnalogOut1, mainAnalogOutput);
			}
			deviceIOBuilder.AddRemainingIOsFor_DM_LM_PM();
			return deviceIOBuilder.All;
		}
		
		protected override void AdjustConfigurationForSerial()
		{
			base.AdjustConfigurationForSerial();
			DoAjustConfigurationForSerialAndPowerSource();
		}
		
		protected bool HasImprovedPowerCapabilities
		{
			get
			{
				return hasImprovedPowerCapabilities;
			}
		}
		
		protected override void SetPowerSource(PowerSources? value)
		{
			base.SetPowerSource(value);
			DoAjustConfigurationForSerialAndPowerSource();
		}
		
		/// <summary>
		/// An override that skips the base call leaves a stale digital output list cached.
		/// </summary>
		protected virtual void PostHandleSerialOrPowerSourceChanged()
		{
			digitalOutputFunctions = null;
		}
		
		protected void DoAjustConfigurationForSerialAndPowerSource()
		{
			// Snapshots taken before the update to detect whether anything changed.
			var oldConnector = Connector;
			var oldSupportedPs = supportedPowerSources;
			// Demo serials and serials from the G9 minimum upward get the new connector and the
			// full power source set; serials in between get an old connector.
			if (Serial <= ConnectorsFactory.DemoMaxSerial || Serial >= ConnectorsFactory.Connector_G9_Min_Serial)
			{
				hasImprovedPowerCapabilities = true;
				supportedPowerSources = PowerSources.ACAdaptor | PowerSources.ExternalBattery | PowerSources.ACWithBatteryBackup | PowerSources.ExternalLithiumBattery | PowerSources.ACWithLithiumBatteryBackup;
				Connector = newConnector;
			}
			else
			{
				hasImprovedPowerCapabilities = false;
				supportedPowerSources = PowerSources.ACAdaptor | PowerSources.ExternalBattery;
				// On old hardware the connector follows the power source: ExternalBattery selects
				// the battery connector, and any other value selects the AC connector.
				var currentPs = SelectedPowerSource;
				if (currentPs == PowerSources.ExternalBattery)
				{
					Connector = oldConnectorBatt;
				}
				else
				{
					Connector = oldConnectorAC;
				}
			}
			// On the first call oldSupportedPs is null, so this block always runs once.
			if (oldConnector != Connector || oldSupportedPs != supportedPowerSources)
			{
				UpdatePowerSourceHelper();
				PostHandleSerialOrPowerSourceChanged();
			}
		}
	}
}
