/*
 * Describes what the LevelMaid offers: device IOs come from the base helper with a single analog
 * level input, ConfigurableLevels is added to the base features, any overflow type is accepted,
 * and the product is marked as not officially supported. The function group set is cached on first
 * read, but its contents depend on HasImprovedPowerCapabilities, so the cache is dropped after a
 * serial or power source change and rebuilt on the next read.
 */
using System.Collections.Generic;
using System.Drawing;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;

namespace BriraRa.Project.Products
{
	public sealed class LevelMaidFeatures : DM_LM_PM_FeaturesBase
	{
		private SortedSet<FunctionGroup> supportedFunctionGroups;

		public LevelMaidFeatures()
			: base(ProductId.LevelMaid, "LM")
		{
		}

		public override void Accept(IProductVisitor visitor)
		{
			visitor.Visit(this);
		}

		protected override AbstractDeviceIO[] CreateDeviceIOs()
		{
			// LM supports only analog for levels
			return DoCreateDeviceIOs(new LevelInput { AllowsDisabledIO = false, AllowsGeneralUse = false }, null);
		}

		protected override void PostHandleSerialOrPowerSourceChanged()
		{
			base.PostHandleSerialOrPowerSourceChanged();
			// Cleared after the base handling so the next read of SupportedFunctionGroups reflects
			// the new power capabilities.
			supportedFunctionGroups = null;
		}

		public override Image Image
		{
			get
			{
				return ProductsResources.LevelMaid;
			}
		}

		public override bool OfficiallySupported
		{
			get
			{
				return false;
			}
		}

		public override string ProductName
		{
			get
			{
				return ProductsResources.DeviceLevelMaid;
			}
		}

		public override DeviceFeatures SupportedFeatures
		{
			get
			{
				return base.SupportedFeatures | DeviceFeatures.ConfigurableLevels;
			}
		}

		public override SortedSet<FunctionGroup> SupportedFunctionGroups
		{
			get
			{
				if(supportedFunctionGroups == null)
				{
					supportedFunctionGroups = new SortedSet<FunctionGroup>
					{
						FunctionGroup.AnalogInputGeneric,
						FunctionGroup.AnalogOutputGeneric,
						FunctionGroup.DigitalInputGeneric,
						FunctionGroup.DigitalOutputGeneric,
						FunctionGroup.Level,
						FunctionGroup.PowerSource,
						FunctionGroup.PulseInputGeneric,
						FunctionGroup.Rain,
					};
					// Exactly one group is added, giving nine groups either way: PowerOutput with
					// improved power, otherwise AnalogBatteryStatus.
					if(HasImprovedPowerCapabilities)
					{
						supportedFunctionGroups.Add(FunctionGroup.PowerOutput);
					}
					else
					{
						supportedFunctionGroups.Add(FunctionGroup.AnalogBatteryStatus);
					}
				}
				return supportedFunctionGroups;
			}
		}

		public override bool SupportOverflowType(OverflowType type)
		{
			// Every overflow type is accepted.
			return true;
		}
	}
}
