/*
 * Sets the features shared by these products: Ethernet, configurable IO and alarms, user
 * interaction and USB key, no pumps, and the product initials as serial prefix.
 */
using BriraRa.Project.Configuration;

namespace BriraRa.Project.Products
{
    public abstract class ValraVexFeaturesBase : AbstractDevicesFeatures
    {
        /// <summary>
        /// Prefers AC with battery backup when SupportPowerSources accepts it, otherwise falls back
        /// to the external battery.
        /// </summary>
        protected override PowerSources? DefaultPowerSource => 
            SupportPowerSources(PowerSources.ACWithBatteryBackup) 
            ? PowerSources.ACWithBatteryBackup 
            : PowerSources.ExternalBattery;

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
