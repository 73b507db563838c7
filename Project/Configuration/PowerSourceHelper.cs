using System;
using System.Collections.Generic;

using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;

namespace BriraRa.Project.Configuration
{
	internal class PowerSourceHelper
	{
		public PowerSourceHelper(PowerSources supportedPowerSources, PowerSources? defaultPowerSource)
		{
			this.actualDeviceIOs = null;
			this.supportedPowerSources = supportedPowerSources;
			this.defaultPowerSource = defaultPowerSource;
		}
		
		public AbstractDeviceIO[] ActualDeviceIOs
		{
			get
			{
				return this.actualDeviceIOs;
			}
			set
			{
				this.actualDeviceIOs = value;
			}
		}
		
		// determine whether powerSources is a single power source, or a set of multiple power sources
		public static bool HasMultiplePowerSources(PowerSources powerSources)
		{
			// this tests whether powerSources is a power of 2 (i.e. powerSources has only one bit set), or 0
			return (powerSources & (powerSources - 1)) != 0;
		}
		
		// sets the default power source based on the supportedPowerSources and the generalFlags
		public void InitializePowerSource(PowerSources supportedPowerSources, GeneralFlags flags)
		{
			this.defaultPowerSource = PowerSources.None;

			if (supportedPowerSources != PowerSources.None)
			{
				bool internalBatteries = ((flags & GeneralFlags.InternalBatteries) == GeneralFlags.InternalBatteries);
				bool lithiumBattery = ((flags & GeneralFlags.LithiumBattery) == GeneralFlags.LithiumBattery);
				switch (flags & (GeneralFlags.ACPower | GeneralFlags.ExternalBattery))
				{
				case GeneralFlags.ExternalBattery:
					if (lithiumBattery)
						defaultPowerSource = PowerSources.ExternalLithiumBattery;
					else
						defaultPowerSource = SupportPowerSource(PowerSources.ExternalBattery) ? PowerSources.ExternalBattery : PowerSources.InternalBatteries;
					break;
				case GeneralFlags.ACPower | GeneralFlags.ExternalBattery:
					defaultPowerSource = lithiumBattery ? PowerSources.ACWithLithiumBatteryBackup : PowerSources.ACWithBatteryBackup;
					break;
				case GeneralFlags.ACPower:
					defaultPowerSource = PowerSources.ACAdaptor;
					break;
				case GeneralFlags.None:
					defaultPowerSource = internalBatteries ? PowerSources.InternalBatteries : PowerSources.ACAdaptor;
					break;
				default:
					break;
				}
			}
			InitPowerSource(defaultPowerSource, true);
		}

		/// <summary>
		/// If powerSource is uninitialized, returns the saved power source.
		/// If there is no saved power source, returns the default power source.
		/// </summary>
		public PowerSources? PowerSource
		{
			get
			{
				if (!this.powerSourceInitDone)
					InitPowerSource(null, true);
				return this.powerSource;
			}
			set 
			{
				if (!this.powerSourceInitDone || value != this.powerSource)
					InitPowerSource(value, true);
			}
		}
		
		// returns the function code that indicates what power source we are using
		public FunctionCode PowerSourceFunctionCode
		{
			get
			{
				VdcPowerAcOrBatt powerSourceIO = PowerSourceIO;
				if (powerSourceIO != null)
					return powerSourceIO.CurrentFunctionCode;
				else
					return FunctionCode.None;
			}
		}
		
		
		// chooses the best matching supported power source based on the hint or the defaultPowerSource
		// only needs to be called from a Configs subclass, in case a device turns out to support fewer power sources than expected
		public void SelectBestMatch(PowerSources? suggestedPowerSource)
		{
			PowerSources? newPowerSource = null;
			if (!HasMultiplePowerSources(supportedPowerSources))
			{
				newPowerSource = supportedPowerSources;
			}
			else
			{
				if (suggestedPowerSource != null && suggestedPowerSource != PowerSources.None)
				{
					if (SupportPowerSource(suggestedPowerSource.Value))
					{
						newPowerSource = suggestedPowerSource;
					}
					else switch (suggestedPowerSource.Value)
					{
					case PowerSources.InternalBatteries | PowerSources.ACAdaptor:
						break;
					case PowerSources.ACAdaptor:
						newPowerSource = SupportPowerSource(PowerSources.ACWithBatteryBackup) ? PowerSources.ACWithBatteryBackup : PowerSources.ExternalBattery;
						break;
					case PowerSources.ACWithBatteryBackup:
						newPowerSource = SupportPowerSource(PowerSources.ACAdaptor) ? PowerSources.ACAdaptor : PowerSources.ExternalBattery;
						break;
					case PowerSources.ExternalBattery:
						newPowerSource = SupportPowerSource(PowerSources.ACWithBatteryBackup) ? PowerSources.ACWithBatteryBackup : PowerSources.InternalBatteries;
						break;
					case PowerSources.InternalBatteries:
						newPowerSource = SupportPowerSource(PowerSources.ExternalBattery) ? PowerSources.ExternalBattery : PowerSources.ACWithBatteryBackup;
						break;
					default:
						break;
					}
				}
				else if (defaultPowerSource != null)
					newPowerSource = defaultPowerSource;
			}
			// if we failed to match up with something above, use our internal preferrence (AC followed by external batteries followed by internal batteries)
			if (newPowerSource == null)
			{
				if (SupportPowerSource(PowerSources.ACWithBatteryBackup))
					newPowerSource = PowerSources.ACWithBatteryBackup;
				else if (SupportPowerSource(PowerSources.ACAdaptor))
					newPowerSource = PowerSources.ACAdaptor;
				else if (SupportPowerSource(PowerSources.ExternalBattery))
					newPowerSource = PowerSources.ExternalBattery;
				else if (SupportPowerSource(PowerSources.InternalBatteries))
					newPowerSource = PowerSources.InternalBatteries;
			}
			// note that newPowerSource may not match up to the suggestedPowerSource we got in, but we used that just as a hint anyway
			if (newPowerSource != powerSource)
				InitPowerSource(newPowerSource, true);
		}
		
		
		// cache for PowerSourceIO
		private VdcPowerAcOrBatt PowerSourceIO
		{
			get
			{
				if (this.powerSourceIO == null)
				{
					foreach (AbstractDeviceIO io in this.actualDeviceIOs)
					{
						if (io.SupportedHardwareIO.Overlaps(PowerSourceHelper.powerIOTypes))
						{
							this.powerSourceIO = io as VdcPowerAcOrBatt;
							break;
						}
					}
				}
				return this.powerSourceIO;
			}
		}

		/// <summary>
		/// Gets the saved power source, assuming VdcPowerAcOrBatt.CurrentPowerSource is valid.
		/// </summary>
		private PowerSources? GetSavedPowerSourceOrNull()
		{
			PowerSources? powerSource = null;
			VdcPowerAcOrBatt powerIO = this.PowerSourceIO;
			if (powerIO != null && powerIO.CurrentFunctionSet)
				powerSource = powerIO.CurrentPowerSource;
			return powerSource;
		}
		
		/// <summary>
		/// Returns the first supported power source, starting w/ AC followed by external batteries followed by internals.
		/// </summary>
		private PowerSources GetPreferedSupportedPowerSource()
		{
			if (SupportPowerSource(PowerSources.ACAdaptor))
				return PowerSources.ACAdaptor;
			else if (SupportPowerSource(PowerSources.ExternalBattery))
				return PowerSources.ExternalBattery;
			else
				return PowerSources.InternalBatteries;
		}
		
		// called whenever the power source is changed, which is normally only during initialization
		private void InitPowerSource(PowerSources? newPowerSource, bool updateIOs)
		{
			if (newPowerSource != null)
			{
				if (HasMultiplePowerSources(newPowerSource.Value)) throw new ArgumentException();
			}
			else
			{
				newPowerSource = this.GetSavedPowerSourceOrNull() ?? this.defaultPowerSource;
			}
			

			if (newPowerSource != null)
			{
				if (updateIOs)
					UpdateIOsForPowerSource(newPowerSource.Value);
				this.powerSource = newPowerSource; // MUST come after UpdateIOsForPowerSource(), because that may change the power source anyway, and this SHOULD overwrite those changes
			}
			this.powerSourceInitDone = true;
		}
		
		
		// determine whether the product supports the given power source
		private bool SupportPowerSource(PowerSources test)
		{
			return (this.supportedPowerSources & test) == test;
		}
		
		private void UpdateIOsForPowerSource(PowerSources newPowerSource)
		{
			// we have to iterate all of them (even though most concrete sub-classes only have one power component)
			foreach (AbstractDeviceIO io in this.actualDeviceIOs)
				io.HandlePowerSourceChange(newPowerSource);
		}
		
		private static SortedSet<HardwareIOType> powerIOTypes = new SortedSet<HardwareIOType>(new HardwareIOType[] { HardwareIOType.PowerSupply_12VDC, HardwareIOType.PowerSupply_12_24VDC });

		private AbstractDeviceIO[] actualDeviceIOs;
		private PowerSources? defaultPowerSource;
		private PowerSources? powerSource;
		private bool powerSourceInitDone;

		// cached IO object
		private VdcPowerAcOrBatt powerSourceIO;

		private PowerSources supportedPowerSources;
	}
}
