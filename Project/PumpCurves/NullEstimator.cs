/*
 * Stands in for a pump curve with no data: every head, flow and range query returns NaN.
 */
using System.Collections.Generic;

namespace BriraRa.Project.PumpCurves
{
    /// <summary>
    /// Pump curve estimator that always evaluates to NaN when queried.
    /// </summary>
    internal class NullEstimator : PumpCurveEstimatorBase
    {
        public override double GetFlow(double head)
        {
            return double.NaN;
        }

        public override double GetHead(double flow)
        {
            return double.NaN;
        }

        /// <summary>
        /// The point generators yield nothing at all, rather than running the base loops over NaN
        /// values.
        /// </summary>
        public override IEnumerable<PumpCurvePoint> GetLinePointsFromFlow(double fromFlow, double toFlow, double suggestedIncrement)
        {
            yield break;
        }

        public override IEnumerable<PumpCurvePoint> GetLinePointsFromHead(double fromHead, double toHead, double suggestedIncrement)
        {
            yield break;
        }

        public override void GetFlowHeadRanges(out double maxFlow, out double maxHead)
        {
            // Because both ranges are NaN, any comparison a caller makes against them is false.
            maxHead = maxFlow = double.NaN;
        }
    }
}
