/*
 * Configures the SCADA data product on its single virtual connector, so
 * AdjustConfigurationForSerial never switches connectors and the product reports that it uses no
 * serial number.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Hardware;
using System.Drawing;

namespace BriraRa.Project.Products
{
    /// <summary>
    /// Lift station flow computed from SCADA data: a virtual device without serial number, power source or outputs.
    /// </summary>
    public sealed class VolucalcScadaFeatures : VolucalcFeaturesBase
    {
        public VolucalcScadaFeatures()
            : base(ProductId.VolucalcScada, "SC", ConnectorsFactory.ScadaVirtualConnector)
        {
        }


        public override void Accept(IProductVisitor visitor)
        {
            visitor.Visit(this);
        }


        public override FlowAlgorithm DefaultFlowAlgorithm { get { return FlowAlgorithm.Volumetric; } }


        /// <summary>
        /// No power source, matching the empty SupportedPowerSources below.
        /// </summary>
        protected override PowerSources? DefaultPowerSource { get { return PowerSources.None; } }


        protected override bool DefaultVariableSpeed { get { return false; } }


        public override Image Image { get { return ProductsResources.ScadaConfiguration; } }


        /// <summary>
        /// Unlike the base class, power control is reported as off.
        /// </summary>
        public override bool IsPowerControlEnabled { get { return false; } }


        public override string ProductName { get { return ProductsResources.ScadaData; } }


        public override DeviceFeatures SupportedFeatures
        {
            get
            {
                // Replaces the base features instead of extending them: there is no Ethernet, user
                // interaction, USB key or RS485 option whatever the serial. Pump curves and
                // volumetric flow are included, so every flow algorithm check passes.
                return DeviceFeatures.ConfigurableIO | DeviceFeatures.ConfigurableAlarms | DeviceFeatures.LiftStationFlow | DeviceFeatures.CurrentOrVoltageInputs
                    | DeviceFeatures.PumpCurves | DeviceFeatures.VolumetricFlow | DeviceFeatures.VariableSpeedMotors;
            }
        }


        public override PowerSources SupportedPowerSources { get { return PowerSources.None; } }


        public override bool UseSerial { get { return false; } }
    }
}
