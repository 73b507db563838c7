using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;
using BriraRa.Project.Products;
using Xunit;

namespace BriraRa.Tests.Model
{
    public class OpenChannelFlowTests
    {
        [Fact]
        public void AVNotchWeirFromTheSettingsGivesTheKnownFlowForADepth()
        {
            var configuration = new DeviceConfiguration();
            configuration.SetSelectedProduct(ProductId.OverflowMeter, true);
            configuration.dSettings.openChannelFlowSettings.flowFormulaID = FlowFormulaId.VNotchWeir;
            configuration.dSettings.openChannelFlowSettings.flowParameters.parameter1 = 90;

            FlowFormulaBase formula = FlowFormulaFactory.Create(configuration.dSettings.openChannelFlowSettings.flowFormulaID);
            formula.Accept(new LoadFromSettingsVisitor(configuration));

            // Q = 1.38 tan(45°) h^2.5 m³/s: 4.364 L/s at 0.1 m, 24.69 L/s at 0.2 m
            Assert.Equal(4.364, formula.GetInternalFormula().EstimateFlow(0.1).Value, 3);
            Assert.Equal(24.69, formula.GetInternalFormula().EstimateFlow(0.2).Value, 2);
        }
    }
}
