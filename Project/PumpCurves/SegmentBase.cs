using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.PumpCurves
{
    /// <summary>
    /// Abstract base class for a flow/head segment: a line, parameterized by flow or head, which are both interdependent. Abstracts away the differences in linear vs. quadratic segments.
    /// </summary>
    internal abstract class SegmentBase
    {
        /// <summary>
        /// Computes the flow for a head value, if the head is within the range of the segment.
        /// </summary>
        /// <param name="head">Head value to compute flow for.</param>
        /// <param name="flow">Computed flow; left unchanged if the head is out of range.</param>
        public abstract bool ComputeFlowFromHead(double head, ref double flow);

        /// <summary>
        /// Computes the head for a flow value, if the flow is within the range of the segment.
        /// </summary>
        /// <param name="flow">Flow value to compute head for.</param>
        /// <param name="head">Computed head; left unchanged if the flow is out of range.</param>
        public abstract bool ComputeHeadFromFlow(double flow, ref double head);

        /// <summary>
        /// Generates sample points on the flow/head curve, from the end flow down to the start flow, in steps of at most the suggested maximum delta.
        /// </summary>
        public virtual IEnumerable<PumpCurvePoint> GetLineSegmentsFromEndFlow(double from, double to, double suggestedMaxDelta)
        {
            double diff = to - from;
            double steps = Math.Ceiling(diff / suggestedMaxDelta);
            double step = diff / steps;
            int numberOfSteps = (int)steps;
            int i = numberOfSteps;
            while (i >= 0)
            {
                double flow = from + step * i;
                double head = 0.0;
                if (this.ComputeHeadFromFlow(flow, ref head))
                {
                    yield return new PumpCurvePoint() { Flow = flow, Head = head };
                }
                i--;
            }
        }

        /// <summary>
        /// Maximum achievable flow value for this segment.
        /// </summary>
        public abstract double MaxFlow { get; }

        /// <summary>
        /// Maximum achievable head value for this segment.
        /// </summary>
        public abstract double MaxHead { get; }

        /// <summary>
        /// Minimum achievable flow value for this segment.
        /// </summary>
        public abstract double MinFlow { get; }

        /// <summary>
        /// Minimum achievable head value for this segment.
        /// </summary>
        public abstract double MinHead { get; }
    }
}
