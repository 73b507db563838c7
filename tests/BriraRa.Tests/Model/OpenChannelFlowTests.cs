/*
 * Computes open channel flows that have known answers: a V-notch weir loaded from a device's
 * stored settings, a trapezoidal Manning channel given directly, and standard Parshall and
 * Palmer-Bowlus flumes picked by width.
 */
using BriraRa.Common.Units.Converters;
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

            // The factory makes the formula object for the stored formula id, and the visitor
            // copies the stored parameters into it, here parameter1 = 90; the flow is then
            // estimated from its internal formula.
            FlowFormulaBase formula = FlowFormulaFactory.Create(configuration.dSettings.openChannelFlowSettings.flowFormulaID);
            formula.Accept(new LoadFromSettingsVisitor(configuration));

            // Q = 1.38 tan(45°) h^2.5 m³/s: 4.364 L/s at 0.1 m, 24.69 L/s at 0.2 m
            Assert.Equal(4.364, formula.GetInternalFormula().EstimateFlow(0.1).Value, 3);
            // Doubling the depth multiplies the flow by 2^2.5, about 5.657, which takes 4.364 L/s
            // to about 24.69 L/s.
            Assert.Equal(24.69, formula.GetInternalFormula().EstimateFlow(0.2).Value, 2);
        }

        [Fact]
        public void AManningTrapezoidalChannelGivesTheKnownFlowForADepth()
        {
            var formula = new FlowFormulaManningOpenChannel { BottomWidth = 1, ChannelSideAngle = 45, ChannelSlope = 0.01, ManningCoefficient = 0.013 };

            // b = 1 m, 45° sides, 0.5 m deep: A = 0.75 m², P = 1 + √2 m; Q = A R^(2/3) S^(1/2) / n = 2646.3 L/s
            Assert.Equal(2646.3, formula.EstimateFlow(0.5).Value, 1);
        }

        [Fact]
        public void TheStandardFlumesAreFoundByWidth()
        {
            var parshall = new FlowFormulaParshall();
            parshall.SelectFlume(180, LengthUnit.Inches);
            // The flume found for the width supplies a FlowFormulaStandard, and its A coefficient
            // is checked.
            Assert.Equal(57.81, ((FlowFormulaStandard)parshall.GetInternalFormula()).A, 2);

            var palmerBowlus = new FlowFormulaPalmerBowlus();
            palmerBowlus.SelectFlume(72, LengthUnit.Inches);
            Assert.Equal(7.839, ((FlowFormulaStandard)palmerBowlus.GetInternalFormula()).A, 3);
        }
    }
}
