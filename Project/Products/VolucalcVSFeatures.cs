/*
 * Defines the variable speed product: pump curves are the default algorithm, and the PumpCurves
 * and VariableSpeedMotors features are added so that algorithm is accepted.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Hardware;
using System.Drawing;

namespace BriraRa.Project.Products
{
    public sealed class VolucalcVSFeatures : VolucalcFeaturesBase
    {
        public VolucalcVSFeatures()
            : base(ProductId.VolucalcVS, "VS")
        {
        }


        public override void Accept(IProductVisitor visitor)
        {
            visitor.Visit(this);
        }


        /// <summary>
        /// Runs inside CreateDeviceIOs before the remaining IOs are added, binding analog inputs 1
        /// to 4 to pump speed inputs for pumps 1 to 4, which matches the base limit of four pumps.
        /// </summary>
        protected override void AddSpecificDeviceIOs(DeviceIOBuilder builder)
        {
            // Pumps inputs read the speed of the variable speed pumps
            builder.Add(IOSettingsZenviLia.AnalogIn1, new PumpRpmInput(1));
            builder.Add(IOSettingsZenviLia.AnalogIn2, new PumpRpmInput(2));
            builder.Add(IOSettingsZenviLia.AnalogIn3, new PumpRpmInput(3));
            builder.Add(IOSettingsZenviLia.AnalogIn4, new PumpRpmInput(4));
        }


        public override FlowAlgorithm DefaultFlowAlgorithm { get { return FlowAlgorithm.PumpCurves; } }


        public override Image Image { get { return ProductsResources.VolucalcVS; } }


        public override string ProductName { get { return ProductsResources.DeviceVolucalcVS; } }


        public override DeviceFeatures SupportedFeatures { get { return (base.SupportedFeatures | DeviceFeatures.PumpCurves | DeviceFeatures.VariableSpeedMotors); } }
    }
}
