/*
 * Describes the PressureMaid product (initials "PM") on DM_LM_PM_FeaturesBase. It builds a
 * pressure-tap input with no second IO and keeps a cached set of function groups that depends on
 * HasImprovedPowerCapabilities. The cache is cleared after PostHandleSerialOrPowerSourceChanged,
 * so the next read matches the current serial or power source.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using System.Collections.Generic;
using System.Drawing;

namespace BriraRa.Project.Products
{
    public sealed class PressureMaidFeatures : DM_LM_PM_FeaturesBase
    {
        /// <summary>
        /// Null until SupportedFunctionGroups builds it, and reset after each serial or
        /// power-source change.
        /// </summary>
        private SortedSet<Functions.FunctionGroup> supportedFunctionGroups; // Cached value


        public PressureMaidFeatures()
            : base(ProductId.PressureMaid, "PM")
        {
        }


        public override void Accept(IProductVisitor visitor)
        {
            visitor.Visit(this);
        }


        protected override AbstractDeviceIO[] CreateDeviceIOs()
        {
            // General use is closed as well, so the tap input stays bound to its pressure role.
            var pressureInput = new PressureInput(FunctionCode.PressureTap, false)
            {
                AllowsDisabledIO = false, // Tap is alway connected for pressure
                AllowsGeneralUse = false,
            };
            // Null as the second IO means this product gets no output alongside its input, unlike
            // FlowMaid.
            return DoCreateDeviceIOs(pressureInput, null);
        }


        protected override void PostHandleSerialOrPowerSourceChanged()
        {
            base.PostHandleSerialOrPowerSourceChanged();

            // Cleared after the base handler so the rebuilt set sees the updated power
            // capabilities.
            supportedFunctionGroups = null;
        }


        public override Image Image { get { return ProductsResources.PressureMaid; } }


        public override string ProductName { get { return ProductsResources.DevicePressureMaid; } }


        public override SortedSet<Functions.FunctionGroup> SupportedFunctionGroups
        {
            get
            {
                if (supportedFunctionGroups == null)
                {
                    supportedFunctionGroups = new SortedSet<Functions.FunctionGroup>
                    {
                        Functions.FunctionGroup.AnalogInputGeneric,
                        Functions.FunctionGroup.AnalogOutputGeneric,
                        Functions.FunctionGroup.DigitalInputGeneric,
                        Functions.FunctionGroup.DigitalOutputGeneric,
                        Functions.FunctionGroup.PowerSource,
                        Functions.FunctionGroup.Pressure,
                        Functions.FunctionGroup.PulseInputGeneric,
                        Functions.FunctionGroup.Rain,
                    };
                    // The eight fixed groups gain either PowerOutput or AnalogBatteryStatus, so
                    // the set holds 9 groups in both cases.
                    if (HasImprovedPowerCapabilities)
                    {
                        supportedFunctionGroups.Add(Functions.FunctionGroup.PowerOutput);
                    }
                    else
                    {
                        supportedFunctionGroups.Add(Functions.FunctionGroup.AnalogBatteryStatus);
                    }
                }
                return supportedFunctionGroups;
            }
        }
    }
}
