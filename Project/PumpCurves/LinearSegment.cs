using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.PumpCurves
{
    /// <summary>
    /// Implementation of a linear flow/head segment; a line, parameterized by flow or head, which are both interdependent.
    /// </summary>
    internal class LinearSegment : SegmentBase
    {
        private PumpCurvePoint startPoint;
        private PumpCurvePoint endPoint;

        private double deltaHead;
        private double deltaFlow;

        private double maxFlow;
        private double maxHead;
        private double minFlow;
        private double minHead;

        /// <summary>
        /// Constructor for a linear flow/head segment:
        /// Given two points, create a linear flow/head segment, with a head or flow parameterization.
        /// </summary>
        public LinearSegment(PumpCurvePoint from, PumpCurvePoint to)
        {
            // Sort points by flow
            if (from.Flow <= to.Flow)
            {
                this.startPoint = from;
                this.endPoint = to;

                this.minFlow = from.Flow;
                this.maxFlow = to.Flow;
            }
            else
            {
                this.startPoint = to;
                this.endPoint = from;

                this.minFlow = to.Flow;
                this.maxFlow = from.Flow;
            }

            this.deltaHead = this.endPoint.Head - this.startPoint.Head;
            this.deltaFlow = this.endPoint.Flow - this.startPoint.Flow;

            // Sort points by head
            if (from.Head <= to.Head)
            {
                this.minHead = from.Head;
                this.maxHead = to.Head;
            }
            else
            {
                this.minHead = to.Head;
                this.maxHead = from.Head;
            }
        }
        
        public override bool ComputeFlowFromHead(double head, ref double flow)
        {
            var inRange = head >= this.minHead && head <= this.maxHead;
            if (inRange)
            {
                flow = this.ComputeFlowFromHeadImpl(head);
            }
            return inRange;
        }

        public override bool ComputeHeadFromFlow(double flow, ref double head)
        {
            var inRange = flow >= this.minFlow && flow <= this.maxFlow;
            if (inRange)
            {
                head = this.ComputeHeadFromFlowImpl(flow);
            }
            return inRange;
        }

        public override IEnumerable<PumpCurvePoint> GetLineSegmentsFromEndFlow(double from, double to, double suggestedMaxDelta)
        {
            var hasPoints = false;

            if (to >= this.maxFlow)
            {
                if (from <= this.maxFlow)
                {
                    hasPoints = true;
                    yield return this.endPoint;
                }
            }
            else if (to > this.minFlow)
            {
                hasPoints = true;
                yield return new PumpCurvePoint { Flow = to, Head = ComputeHeadFromFlowImpl(to) };
            }
            else if (to == minFlow)
            {
                hasPoints = true;
            }

            if (hasPoints)
            {
                if (from <= this.minFlow)
                {
                    yield return this.startPoint;
                }
                else
                {
                    yield return new PumpCurvePoint { Flow = from, Head = ComputeHeadFromFlowImpl(from) };
                }
            }
        }


        public override double MaxFlow
        {
            get { return this.maxFlow; }
        }

        public override double MaxHead
        {
            get { return this.maxHead; }
        }

        public override double MinFlow
        {
            get { return this.minFlow; }
        }

        public override double MinHead
        {
            get { return this.minHead; }
        }

        /// <summary>
        /// Set the range of flows parameterized by the flow/head segment; the head range is updated to match.
        /// </summary>
        /// <param name="fromFlow">Minimum flow value for the flow/head segment.</param>
        /// <param name="toFlow">Maximum flow value for the flow/head segment.</param>
        public void SetFlowRange(double fromFlow, double toFlow)
        {
            if (fromFlow > toFlow)
            {
                throw new ArgumentException();
            }

            this.minFlow = fromFlow;
            this.maxFlow = toFlow;

            if (this.deltaHead > 0)
            {
                this.minHead = double.IsNegativeInfinity(fromFlow) ? double.NegativeInfinity : this.ComputeHeadFromFlowImpl(fromFlow);
                this.maxHead = double.IsPositiveInfinity(toFlow) ? double.PositiveInfinity : this.ComputeHeadFromFlowImpl(toFlow);
            }
            else if (this.deltaHead == 0)
            {
                this.minHead = maxHead = startPoint.Head;
            }
            else
            {
                this.minHead = double.IsPositiveInfinity(toFlow) ? double.NegativeInfinity : this.ComputeHeadFromFlowImpl(toFlow);
                this.maxHead = double.IsNegativeInfinity(fromFlow) ? double.PositiveInfinity : this.ComputeHeadFromFlowImpl(fromFlow);
            }
        }

        /// <summary>
        /// Internal implementation of the computation of flow value given head.
        /// <para>It is assumed that the head parameter is in the valid range of heads produced by the linear segment.</para>
        /// </summary>
        /// <param name="head">Head value to use to compute the flow.</param>
        /// <returns>Computed flow.</returns>
        private double ComputeFlowFromHeadImpl(double head)
        {
            if (this.deltaHead == 0)
            {
                return this.endPoint.Flow;
            }
            var factorOfTotal = (head - this.startPoint.Head) / this.deltaHead;
            return this.startPoint.Flow + factorOfTotal * this.deltaFlow;
        }

        /// <summary>
        /// Internal implementation of the computation of the head value given flow.
        /// <para>It is assumed that the flow parameter is in the valid range of flows produced by the linear segment.</para>
        /// </summary>
        /// <param name="flow">Flow value to use to compute the head.</param>
        /// <returns>Computed head.</returns>
        private double ComputeHeadFromFlowImpl(double flow)
        {
            var factorOfTotal = (flow - this.startPoint.Flow) / this.deltaFlow;
            return this.startPoint.Head + factorOfTotal * this.deltaHead;
        }
    }
}
