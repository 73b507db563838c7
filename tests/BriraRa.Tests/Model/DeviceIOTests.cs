/*
 * Checks which function a digital output keeps when the flow algorithm changes, and that
 * DeviceIOBuilder leaves the main labels of connector positions unset when the positions are given
 * out of order.
 */
using System.Linq;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Products;
using Xunit;

namespace BriraRa.Tests.Model
{
    /// <summary>A product's relay outputs: the functions that the flow algorithm leaves them, and their labels.</summary>
    public class DeviceIOTests
    {
        /// <summary>
        /// True when the IO lists the function among those compatible with the selected product.
        /// </summary>
        private static bool Offers(AbstractDeviceIO io, DeviceConfiguration configuration, FunctionCode function)
        {
            return io.GetCompatibleFunctions(configuration.SelectedProduct).Any(f => f.Function.Code == function);
        }

        [Fact]
        public void ARelayOutputKeepsTheInflowPulseWhenTheVolumetricFlowAlsoUsesTheLevel()
        {
            var configuration = new DeviceConfiguration();
            configuration.SetSelectedProduct(ProductId.VolucalcVS, true);
            configuration.VolucalcConfiguration.MainAlgorithm = FlowAlgorithm.Volumetric;
            AbstractDeviceIO relay = configuration.SelectedProduct.ActualDeviceIOs.OfType<DigitalOutput>().First(x => Offers(x, configuration, FunctionCode.PulseOutVolumeIn));
            relay.CurrentFunctionCode = FunctionCode.PulseOutVolumeIn;

            // Changing the algorithm after the relay got its function must neither reset nor
            // replace that function.
            configuration.VolucalcConfiguration.MainAlgorithm = FlowAlgorithm.VolumetricWithLevel;

            Assert.Equal(FunctionCode.PulseOutVolumeIn, relay.CurrentFunctionCode);
        }

        [Fact]
        public void RelaysListedOutOfOrderOnAConnectorKeepTheirOwnLabels()
        {
            var relay2 = new ConnectorPositionInfo(1, 1, IOSettingsZenviLia.Relay2, true);
            var relay1 = new ConnectorPositionInfo(1, 2, IOSettingsZenviLia.Relay1, true);

            // Relay2 is listed before Relay1 on connector G2; building the remaining generic IOs
            // must not set a label override on either.
            new DeviceIOBuilder(new ConnectorInfo(ConnectorId.G2, relay2, relay1)).AddRemainingGenericIOs();

            Assert.Null(relay2.MainLabelOverride);
            Assert.Null(relay1.MainLabelOverride);
        }
    }
}
