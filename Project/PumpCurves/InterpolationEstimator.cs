using System.Linq;

namespace BriraRa.Project.PumpCurves
{
    /// <summary>
    /// Pump curve estimator that interpolates linearly between two parent estimators with given weights.
    /// </summary>
    internal class InterpolationEstimator : PumpCurveEstimatorBase
    {
        private PumpCurveEstimatorBase estimator1;
        private PumpCurveEstimatorBase estimator2;
        private double ratio1, ratio2;

        public InterpolationEstimator(PumpCurveEstimatorBase estimator1, double ratio1, PumpCurveEstimatorBase estimator2, double ratio2)
        {
            this.estimator1 = estimator1;
            this.estimator2 = estimator2;
            this.ratio1 = ratio1;
            this.ratio2 = ratio2;
        }

        /// <summary>
        /// Estimate a flow value, given a head value by interpolating between the values from the two parent estimators.
        /// </summary>
        /// <param name="head">The head value</param>
        /// <returns>A flow value on the pump curve.</returns>
        public override double GetFlow(double head)
        {
            double flow2 = estimator1.GetFlow(head);
            double flow1 = estimator2.GetFlow(head);
            return flow2 * ratio1 + flow1 * ratio2;
        }

        /// <summary>
        /// Estimate a head value, given a flow value by interpolating between the values from the two parent estimators.
        /// </summary>
        /// <param name="flow">The flow value</param>
        /// <returns>A head value on the pump curve.</returns>
        public override double GetHead(double flow)
        {
            double head2 = estimator1.GetHead(flow);
            double head1 = estimator2.GetHead(flow);
            return head2 * ratio1 + head1 * ratio2;
        }

        public override void GetFlowHeadRanges(out double maxFlow, out double maxHead)
        {
            double maxFlow1, maxFlow2, maxHead1, maxHead2;
            estimator1.GetFlowHeadRanges(out maxFlow1, out maxHead1);
            estimator2.GetFlowHeadRanges(out maxFlow2, out maxHead2);
            maxFlow = maxFlow1 * ratio1 + maxFlow2 * ratio2;
            maxHead = maxHead1 * ratio1 + maxHead2 * ratio2;
        }
    }
}
