/*
 * Describes what the EE 400 offers a project: one G2 connector with a digital overflow input and a
 * 12–24 VDC main power input, digital overflow only, no device features and no power control. The
 * two function sets are built on first read and kept in fields that this class never clears, so
 * every later read returns the same set instance. Visitors reach the concrete type through Accept.
 */
using System.Collections.Generic;
using System.Drawing;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;

namespace BriraRa.Project.Products
{
	public sealed class EE_400Features : ValraVexFeaturesBase
	{
		private SortedSet<FunctionCode> supportedDigitalOutputFunctions;

		private SortedSet<FunctionGroup> supportedFunctionGroups;

		public EE_400Features()
			: base(ProductId.EE400, "EE")
		{
			// CreateDeviceIOs builds its IO list from this connector.
			this.Connector = ConnectorsFactory.Connector_G2;
		}

		public override void Accept(IProductVisitor visitor)
		{
			visitor.Visit(this);
		}

		protected override AbstractDeviceIO[] CreateDeviceIOs()
		{
			var builder = new DeviceIOBuilder(new ConnectorInfo[] { Connector });

			// This overflow input can be neither disabled nor repurposed for general use.
			builder.Add(IOSettingsZenviLia.DigitalIn1, new DigitalOverflowInput { AllowsDisabledIO = false, AllowsGeneralUse = false });
			builder.Add(IOSettingsZenviLia.MainPowerSource, new VdcPowerAcOrBatt(HardwareIOType.PowerSupply_12_24VDC));

			return builder.All;
		}

		public override OverflowType DefaultOverflowType
		{
			get
			{
				return OverflowType.Digital;
			}
		}

		protected override PowerSources? DefaultPowerSource
		{
			get
			{
				// EE 400 defaults on batteries
				return PowerSources.InternalBatteries;
			}
		}

		public override Image Image
		{
			get
			{
				return ProductsResources.EE_400;
			}
		}

		public override bool IsPowerControlEnabled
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
				return ProductsResources.DeviceEE400;
			}
		}

		protected override SortedSet<FunctionCode> SupportedDigitalOutputFunctions
		{
			get
			{
				// Filled with no entries, so the product offers no digital output functions.
				if(supportedDigitalOutputFunctions == null)
				{
					supportedDigitalOutputFunctions = new SortedSet<FunctionCode>();
				}
				return supportedDigitalOutputFunctions;
			}
		}

		public override DeviceFeatures SupportedFeatures
		{
			get
			{
				return DeviceFeatures.None;
			}
		}

		public override SortedSet<FunctionGroup> SupportedFunctionGroups
		{
			get
			{
				if(supportedFunctionGroups == null)
				{
					// Built once; later reads return this cached set, so changes made by callers
					// persist.
					supportedFunctionGroups = new SortedSet<FunctionGroup>
					{
						FunctionGroup.DigitalInputGeneric,
						FunctionGroup.PowerSource,
						FunctionGroup.PulseInputGeneric,
						FunctionGroup.Rain,
					};
				}
				return supportedFunctionGroups;
			}
		}

		public override bool SupportOverflowType(OverflowType type)
		{
			// Agrees with DefaultOverflowType; every other type is rejected.
			return type == OverflowType.Digital;
		}

		public override PowerSources SupportedPowerSources
		{
			get
			{
				// The battery default from DefaultPowerSource is one of these two flags.
				return PowerSources.InternalBatteries | PowerSources.ACAdaptor;
			}
		}
	}
}
