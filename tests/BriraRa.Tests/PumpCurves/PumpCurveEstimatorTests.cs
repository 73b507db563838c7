using System.Collections.Generic;
using System.Linq;
using BriraRa.Project.PumpCurves;
using Xunit;

namespace BriraRa.Tests.PumpCurves
{
    public class PumpCurveEstimatorTests
    {
        // Flow, head pairs at 1000 rpm; each set lies on a curve of its method's kind (the splines' on a parabola).
        public static IEnumerable<object[]> CurvesOfEachMethod => new[]
        {
            new object[] { PumpCurveMethod.LinearCurve, new[] { 0, 20, 10, 16, 25, 10, 50, 0.0 } },
            new object[] { PumpCurveMethod.QuadraticCurve, new[] { 15, 30.75, 30, 27, 45, 18.75, 60, 6 } },
            new object[] { PumpCurveMethod.SymmetricQuadraticCurve, new[] { 0, 25, 20, 21, 40, 9, 50, 0.0 } },
            new object[] { PumpCurveMethod.CubicCurve, new[] { 0, 40, 10, 38.7, 20, 36.4, 40, 26.4, 50, 17.5 } },
            new object[] { PumpCurveMethod.MaxHeadMaxFlow, new[] { 0, 20, 25, 15, 50, 0.0 } },
            new object[] { PumpCurveMethod.CubicSpline, new[] { 5, 29.8, 20, 26.8, 30, 22.8, 50, 10 } },
            new object[] { PumpCurveMethod.QuadraticSpline, new[] { 5, 29.8, 20, 26.8, 30, 22.8, 50, 10 } },
            new object[] { PumpCurveMethod.QuadraticSplineLinearStart, new[] { 5, 29.8, 20, 26.8, 30, 22.8, 50, 10 } },
        };

        private static PumpCurveSpeedPoints Curve(double speed, double[] flowHeads, double scale = 1.0)
        {
            var curve = new PumpCurveSpeedPoints { Speed = speed, Points = new List<PumpCurvePoint>() };
            for (int i = 0; i < flowHeads.Length; i += 2)
                curve.Points.Add(new PumpCurvePoint { Flow = flowHeads[i] * scale, Head = flowHeads[i + 1] * scale * scale });
            return curve;
        }

        // As the pump curve editor and PumpCurvesSetup do: the selected method's curve gets the points, then estimates.
        private static PumpCurveBase PumpCurveOf(PumpCurveMethod method, params PumpCurveSpeedPoints[] curves)
        {
            var setup = new PumpCurveSetup { SelectedCurveMethod = method };
            foreach (var curve in curves)
                setup.SelectedCurveMethodData.PumpCurve.UpdateData(curve);
            return setup.SelectedCurveMethodData.PumpCurve;
        }

        [Theory]
        [MemberData(nameof(CurvesOfEachMethod))]
        public void EachMethodGivesTheCurveThroughItsPoints(PumpCurveMethod method, double[] flowHeads)
        {
            var estimator = PumpCurveOf(method, Curve(1000, flowHeads)).GetEstimator(1000);

            for (int i = 0; i < flowHeads.Length; i += 2)
            {
                Assert.Equal(flowHeads[i + 1], estimator.GetHead(flowHeads[i]), 1e-6);
                // (the splines find the flow at the very end of their last segment only to within rounding)
                if (i + 2 < flowHeads.Length)
                    Assert.Equal(flowHeads[i], estimator.GetFlow(flowHeads[i + 1]), 1e-6);
            }

            // The points drawn from head, as the editor draws and PumpCurvesSetup saves them, lie on that curve.
            double maxFlow, maxHead;
            estimator.GetFlowHeadRanges(out maxFlow, out maxHead);
            var points = estimator.GetLinePointsFromHead(0.0, maxHead, maxHead / 250).Where(p => !double.IsNaN(p.Flow)).ToList();
            Assert.True(points.Count > flowHeads.Length / 2);
            Assert.All(points, p => Assert.Equal(p.Head, estimator.GetHead(p.Flow), 1e-2));
        }

        [Theory]
        [MemberData(nameof(CurvesOfEachMethod))]
        public void AnotherSpeedScalesTheCurveOrBlendsTheNearestCurves(PumpCurveMethod method, double[] flowHeads)
        {
            var first = PumpCurveOf(method, Curve(1000, flowHeads)).GetEstimator(1000);
            // One curve: another speed scales it by the speed ratio (flows) and its square (heads).
            var scaled = PumpCurveOf(method, Curve(1000, flowHeads)).GetEstimator(1500);
            // Two curves (the second is not the first scaled to its speed): each one's speed gives it, a speed between blends them.
            var pumpCurve = PumpCurveOf(method, Curve(1000, flowHeads), Curve(2000, flowHeads, 2.5));
            var atSecond = pumpCurve.GetEstimator(2000);
            var nearFirst = pumpCurve.GetEstimator(1000.0001);

            for (int i = 0; i + 2 < flowHeads.Length; i += 2)
            {
                double flow = (flowHeads[i] + flowHeads[i + 2]) / 2, head = first.GetHead(flow);
                Assert.Equal(head * 2.25, scaled.GetHead(flow * 1.5), 1e-6);
                Assert.Equal(head * 6.25, atSecond.GetHead(flow * 2.5), 1e-6);
                Assert.Equal(head, nearFirst.GetHead(flow), 1e-3);
            }
        }

        [Fact]
        public void TheSymmetricQuadraticKeepsItsTopAtZeroFlow()
        {
            // Points of a curve whose top is at 10 (see QuadraticCurve above)
            var curve = Curve(1000, new[] { 15, 30.75, 30, 27, 45, 18.75, 60, 6 });
            var symmetric = PumpCurveOf(PumpCurveMethod.SymmetricQuadraticCurve, curve).GetEstimator(1000);
            var plain = PumpCurveOf(PumpCurveMethod.QuadraticCurve, curve).GetEstimator(1000);

            double maxFlow, maxHead;
            symmetric.GetFlowHeadRanges(out maxFlow, out maxHead);
            Assert.Equal(symmetric.GetHead(0), maxHead, 1e-9);
            Assert.Equal(symmetric.GetHead(-30), symmetric.GetHead(30), 1e-9);
            plain.GetFlowHeadRanges(out maxFlow, out maxHead);
            Assert.Equal(31, maxHead, 1e-6);
        }

        [Fact]
        public void WithoutEnoughPointsThereIsNoCurve()
        {
            var threePoints = Curve(1000, new[] { 0, 40, 10, 38.7, 20, 36.4 });

            Assert.Equal(double.NaN, PumpCurveOf(PumpCurveMethod.CubicCurve, threePoints).GetEstimator(1000).GetHead(10));
            Assert.Equal(38.7, PumpCurveOf(PumpCurveMethod.QuadraticCurve, threePoints).GetEstimator(1000).GetHead(10), 1e-6);
            var none = PumpCurveOf(PumpCurveMethod.CubicSpline).GetEstimator(1000);
            Assert.Equal(double.NaN, none.GetFlow(10));
            Assert.Empty(none.GetLinePointsFromFlow(0, 50, 1));
            var twoPoints = PumpCurveOf(PumpCurveMethod.QuadraticSpline, Curve(1000, new[] { 5, 29.8, 20, 26.8 })).GetEstimator(1000);
            Assert.Equal(double.NaN, twoPoints.GetHead(10));
            Assert.Empty(twoPoints.GetLinePointsFromHead(0, double.NaN, double.NaN));
        }
    }
}
