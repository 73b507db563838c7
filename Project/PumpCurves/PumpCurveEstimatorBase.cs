using System.Collections.Generic;

namespace BriraRa.Project.PumpCurves
{
    public abstract class PumpCurveEstimatorBase
    {
        public bool Reference { get; set; }

        public abstract double GetFlow(double head);

        public abstract double GetHead(double flow);

        public abstract void GetFlowHeadRanges(out double maxFlow, out double maxHead);

        /// <summary>
        /// Get pump curve points, given a range of flows and an increment.
        /// </summary>
        /// <param name="fromFlow">Minimum flow in the range (inclusive).</param>
        /// <param name="toFlow">Maximum flow in the range (inclusive).</param>
        /// <param name="suggestedIncrement">Increment of flow between the yielded points.</param>
        /// <returns>An IEnumerable with the requested pump curve points.</returns>
        public virtual IEnumerable<PumpCurvePoint> GetLinePointsFromFlow(double fromFlow, double toFlow, double suggestedIncrement)
        {
            bool done = false;
            double flow = fromFlow;
            while (!done)
            {
                if (flow >= toFlow)
                {
                    done = true;
                    flow = toFlow;
                }
                double head = GetHead(flow);
                if (!double.IsNaN(head) && !double.IsInfinity(head))
                {
                    yield return new PumpCurvePoint { Flow = flow, Head = GetHead(flow) };
                }
                flow += suggestedIncrement;
            }
        }

        /// <summary>
        /// Get pump curve points, given a range of heads and an increment.
        /// </summary>
        /// <param name="fromHead">Minimum head in the range (inclusive).</param>
        /// <param name="toHead">Maximum head in the range.</param>
        /// <param name="suggestedIncrement">Increment of head between the yielded points.</param>
        /// <returns>An IEnumerable with the requested pump curve points.</returns>
        public virtual IEnumerable<PumpCurvePoint> GetLinePointsFromHead(double fromHead, double toHead, double suggestedIncrement)
        {
            bool done = double.IsNaN(toHead);
            double head = fromHead;
            while (!done)
            {
                done = (head >= toHead);
                if (head <= toHead)
                {
                    yield return new PumpCurvePoint { Flow = GetFlow(head), Head = head };
                }
                head += suggestedIncrement;
            }
        }

        protected IEnumerable<PumpCurvePoint> GetEmptyEnumerable()
        {
            yield break;
        }
    }
}
