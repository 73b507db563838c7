using BriraRa.Common.Configuration;
using BriraRa.Common.Configuration.Attributes.PropertyContainer;
using BriraRa.Common.Configuration.Attributes.Sensor;
using BriraRa.Project.Configuration;
using BriraRa.Project.Configuration.Dtos;
using BriraRa.Project.Configuration.Views.Sections;

namespace BriraRa.Project.Products
{
    public abstract class ValraVexFeaturesBase : AbstractDevicesFeatures
    {
        protected override PowerSources? DefaultPowerSource => 
            SupportPowerSources(PowerSources.ACWithBatteryBackup) 
            ? PowerSources.ACWithBatteryBackup 
            : PowerSources.DCOrPulsed;

        public override int MaxPumps => 0;

        public override string SerialPrefix => Initials;

        public override DeviceFeatures SupportedFeatures => 
            DeviceFeatures.Ethernet |
            DeviceFeatures.ConfigurableIO |
            DeviceFeatures.ConfigurableAlarms |
            DeviceFeatures.UserInteraction |
            DeviceFeatures.USBKey;

        public ValraVexFeaturesBase(ProductId productId, string initial): base(productId, initial)
        {
        }
    }
}
