/*
 * Describes the OverflowMeter product (initials "DM") on top of DM_LM_PM_FeaturesBase: its device
 * IOs, image, name, feature flags, overflow handling and supported function groups.
 * CreateDeviceIOs passes a level input and a flow output to the base's DoCreateDeviceIOs. The
 * function-group set is built lazily from HasImprovedPowerCapabilities. It is dropped after
 * PostHandleSerialOrPowerSourceChanged, so the next read is rebuilt for the current serial or
 * power source.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using System.Collections.Generic;
using System.Drawing;

namespace BriraRa.Project.Products
{
    public sealed class FlowMaidFeatures : DM_LM_PM_FeaturesBase
    {
        /// <summary>
        /// Null until SupportedFunctionGroups first builds it, and set back to null after each
        /// serial or power-source change.
        /// </summary>
        private SortedSet<Functions.FunctionGroup> supportedFunctionGroups; // Cached value


        public FlowMaidFeatures()
            : base(ProductId.OverflowMeter, "DM")
        {
        }


        public override void Accept(IProductVisitor visitor)
        {
            visitor.Visit(this);
        }


        protected override AbstractDeviceIO[] CreateDeviceIOs()
        {
            // Closing general use keeps this input tied to its level role.
            var levelInput = new LevelInput
            {
                AllowsGeneralUse = false, // With F3R or later firmware you can avoid eventual aliasing of this based channel with flow default settings: BUT ONLY IF ALONE
            };
            // Unlike PressureMaid, which passes null, this product gets a second IO: a flow
            // output.
            return DoCreateDeviceIOs(levelInput, new FlowOutput(false));
        }


        /// <summary>
        /// None is only the default; SupportOverflowType below accepts every type.
        /// </summary>
        public override OverflowType DefaultOverflowType { get { return OverflowType.None; } }


        protected override void PostHandleSerialOrPowerSourceChanged()
        {
            base.PostHandleSerialOrPowerSourceChanged();

            // This runs after the base handler, so whatever the base updates is current before the
            // cleared set is rebuilt.
            supportedFunctionGroups = null;
        }


        public override Image Image { get { return ProductsResources.OverflowMeter; } }


        public override string ProductName { get { return ProductsResources.DeviceFlowMaid; } }


        /// <summary>
        /// Extends the base flags rather than replacing them, adding configurable levels and
        /// open-channel flow.
        /// </summary>
        public override DeviceFeatures SupportedFeatures { get { return (base.SupportedFeatures | DeviceFeatures.ConfigurableLevels | DeviceFeatures.OpenChannelFlow); } }


        public override SortedSet<Functions.FunctionGroup> SupportedFunctionGroups
        {
            get
            {
                if (supportedFunctionGroups == null)
                {
                    supportedFunctionGroups = new SortedSet<Functions.FunctionGroup>
                    {
                        Functions.FunctionGroup.AnalogFlowOutput,
                        Functions.FunctionGroup.AnalogInputGeneric,
                        Functions.FunctionGroup.AnalogOutputGeneric,
                        Functions.FunctionGroup.DigitalInputGeneric,
                        Functions.FunctionGroup.DigitalOutputGeneric,
                        Functions.FunctionGroup.Level,
                        Functions.FunctionGroup.MeasuredFlow,
                        Functions.FunctionGroup.PowerSource,
                        Functions.FunctionGroup.PulseInputGeneric,
                        Functions.FunctionGroup.PulseInputVolume,
                        Functions.FunctionGroup.PulseOutputVolume,
                        Functions.FunctionGroup.Rain,
                    };
                    // The twelve fixed groups gain PowerOutput and Pressure with improved power
                    // capabilities, giving 14, or gain AnalogBatteryStatus otherwise, giving 13.
                    if (HasImprovedPowerCapabilities)
                    {
                        supportedFunctionGroups.Add(Functions.FunctionGroup.PowerOutput);
                        supportedFunctionGroups.Add(Functions.FunctionGroup.Pressure);
                    }
                    else
                    {
                        supportedFunctionGroups.Add(Functions.FunctionGroup.AnalogBatteryStatus);
                    }
                }
                return supportedFunctionGroups;
            }
        }


        /// <summary>
        /// Returns true for every overflow type, whatever DefaultOverflowType says.
        /// </summary>
        public override bool SupportOverflowType(OverflowType type)
        {
            return true;
        }
    }
}
