using System;
using System.Collections.Generic;

namespace BriraRa.Project.PumpCurves
{
    /// <summary>
    /// Pump curve estimator for linear pump curves. Parameters are the simple linear coefficients a and b of the line y = ax + b, given in ascending degree.
    /// </summary>
    internal class LinearEstimator : PumpCurveEstimatorBase
    {
        private double a, b;

        public LinearEstimator(double[] coefficients)
        {
            if (coefficients.Length != 2)
            {
                throw new ArgumentException();
            }
            this.a = coefficients[1];
            this.b = coefficients[0];
            if (a == 0.0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Use the linear coefficients to calculate a flow value, given a head.
        /// </summary>
        /// <param name="head">Head value to find corresponding curve point for.</param>
        /// <returns>Flow value at the given head on the pump curve.</returns>
        public override double GetFlow(double head)
        {
            return (head - this.b) / this.a;
        }

        /// <summary>
        /// Use the linear coefficients to calculate a head value, given a flow.
        /// </summary>
        /// <param name="flow">Flow value to find corresponding curve point for.</param>
        /// <returns>Head value at the given flow on the pump curve.</returns>
        public override double GetHead(double flow)
        {
            return this.a * flow + this.b;
        }

        public override void GetFlowHeadRanges(out double maxFlow, out double maxHead)
        {
            maxFlow = GetFlow(0.0);
            maxHead = b;
        }

        public override IEnumerable<PumpCurvePoint> GetLinePointsFromFlow(double fromFlow, double toFlow, double suggestedIncrement)
        {
            yield return new PumpCurvePoint { Flow = fromFlow, Head = GetHead(fromFlow) };
            yield return new PumpCurvePoint { Flow = toFlow, Head = GetHead(toFlow) };
        }
    }
}
