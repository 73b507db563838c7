using PolyLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace BriraRa.Project.PumpCurves
{
    internal class CurveApproximator
    {
        private double maxFlowError;
        private bool quadraticsToLinearSegments;
        private List<SegmentBase> segments = new List<SegmentBase>();

        public CurveApproximator(double maxFlowError, bool quadraticsToLinearSegments)
        {
            this.maxFlowError = maxFlowError;
            this.quadraticsToLinearSegments = quadraticsToLinearSegments;
        }

        public void AddInfiniteLine(PumpCurvePoint point1, PumpCurvePoint point2)
        {
            var segment = new LinearSegment(point1, point2);
            segment.SetFlowRange(double.NegativeInfinity, double.PositiveInfinity);
            segments.Add(segment);
        }

        public void AddLinearSegment(PumpCurvePoint from, PumpCurvePoint to)
        {
            segments.Add(new LinearSegment(from, to));
        }

        public void AddLinearSegmentForFlowRange(PumpCurvePoint point1, PumpCurvePoint point2, double minFlow, double maxFlow)
        {
            var segment = new LinearSegment(point1, point2);
            segment.SetFlowRange(minFlow, maxFlow);
            segments.Add(segment);
        }

        public void AddQuadraticSegment(Polynomial polynomial, double fromFlow, double toFlow, double reference)
        {
            if (polynomial.Coefficients[polynomial.Degree].Real == 0.0)
            {
                Complex head1 = polynomial.Evaluate(new Complex(fromFlow - reference, 0.0));
                Complex head2 = polynomial.Evaluate(new Complex(toFlow - reference, 0.0));
                PumpCurvePoint left = new PumpCurvePoint() { Flow = fromFlow, Head = head1.Real };
                PumpCurvePoint right = new PumpCurvePoint() { Flow = toFlow, Head = head2.Real };
                LinearSegment segment = new LinearSegment(left, right);
                segments.Add(segment);
            }
            else
            {
                QuadraticSegment segment = new QuadraticSegment(polynomial, fromFlow, toFlow, reference);
                segments.Add(segment);
            }
        }

        public void AddSegmentsToApproximate(Polynomial polynomial, double fromFlow, double toFlow)
        {
            if (polynomial.Coefficients[polynomial.Degree].Real == 0.0)
            {
                Polynomial temp = new Polynomial(polynomial.Coefficients);
                temp.Clean();
                polynomial = temp;
            }

            switch (polynomial.Degree)
            {
                case 0:
                    break;

                case 1:
                    CreateLinearSegmentFor(polynomial, fromFlow, toFlow, fromFlow);
                    break;

                case 2:
                    CreateQuadraticSegmentFor(polynomial, fromFlow, toFlow, fromFlow);
                    break;

                case 3:
                    CreateSegmentsForCubicCurve(polynomial, fromFlow, toFlow);
                    break;

                default:
                    throw new NotImplementedException();
            }
        }

        public IEnumerable<PumpCurvePoint> GetLineSegmentsFromEndFlow(double from, double to, double maxDelta)
        {
            PumpCurvePoint lastPoint = null;
            foreach (SegmentBase segment in this.segments)
            {
                PumpCurvePoint myLast = lastPoint;
                double rangeFrom = Math.Max(from, segment.MinFlow);
                double rangeTo = Math.Min(to, segment.MaxFlow);
                if (rangeTo >= rangeFrom)
                {
                    foreach (PumpCurvePoint segmentPoint in segment.GetLineSegmentsFromEndFlow(rangeFrom, rangeTo, maxDelta))
                    {
                        if (lastPoint == null || lastPoint.Flow > segmentPoint.Flow || lastPoint.Head != segmentPoint.Head)
                        {
                            myLast = segmentPoint;
                            yield return segmentPoint;
                        }
                        lastPoint = null;
                    }
                }
                lastPoint = myLast;
            }
        }

        public double GetFlow(double head)
        {
            double done = double.NaN;
            foreach (SegmentBase segment in segments)
            {
                if (segment.ComputeFlowFromHead(head, ref done))
                {
                    break;
                }
            }
            return done;
        }

        public void GetFlowHeadRanges(out double maxFlow, out double maxHead)
        {
            maxFlow = 0.0;
            maxHead = 0.0;
            foreach (SegmentBase segment in segments)
            {
                if (segment.MaxFlow > maxFlow)
                {
                    maxFlow = segment.MaxFlow;
                }
                if (segment.MaxHead > maxHead)
                {
                    maxHead = segment.MaxHead;
                }
            }
        }

        public double GetHead(double flow)
        {
            double done = double.NaN;
            foreach (SegmentBase segment in segments)
            {
                if (segment.ComputeHeadFromFlow(flow, ref done))
                {
                    break;
                }
            }
            return done;
        }

        public int SegmentCount
        {
            get { return segments.Count; }
        }
        private static double ComputeHead(Polynomial polynomial, double flow, double referenceFlow = 0.0)
        {
            Complex c = new Complex(flow - referenceFlow, 0.0);
            Complex head = polynomial.Evaluate(c);
            return head.Real;
        }

        private void CreateLinearSegmentFor(Polynomial polynomial, double fromFlow, double toFlow, double referenceFlow)
        {
            PumpCurvePoint left = new PumpCurvePoint() { Flow = fromFlow, Head = ComputeHead(polynomial, fromFlow - referenceFlow) };
            PumpCurvePoint right = new PumpCurvePoint() { Flow = toFlow, Head = ComputeHead(polynomial, toFlow - referenceFlow) };
            this.AddLinearSegment(left, right);
        }

        private void CreateQuadraticSegmentFor(Polynomial polynomial, double fromFlow, double toFlow, double referenceFlow)
        {
            if (quadraticsToLinearSegments)
            {
                PumpCurvePoint left = new PumpCurvePoint { Flow = fromFlow, Head = ComputeHead(polynomial, fromFlow, fromFlow) };
                PumpCurvePoint right = new PumpCurvePoint { Flow = toFlow, Head = ComputeHead(polynomial, toFlow, fromFlow) };

                double a = polynomial.Coefficients[2].Real;
                double b = polynomial.Coefficients[1].Real;
                double slopeZeroAbs = -b / (2d * a);
                double slopeZeroFlow = slopeZeroAbs + referenceFlow;
                if (slopeZeroFlow > fromFlow && slopeZeroFlow < toFlow)
                {
                    PumpCurvePoint middle = new PumpCurvePoint()
                    {
                        Flow = slopeZeroFlow,
                        Head = ComputeHead(polynomial, slopeZeroFlow, fromFlow)
                    };

                    CreateSegmentsForCubicCurvePortion(polynomial, referenceFlow, middle, right);
                    CreateSegmentsForCubicCurvePortion(polynomial, referenceFlow, left, middle);
                }
                else
                {
                    CreateSegmentsForCubicCurvePortion(polynomial, referenceFlow, left, right);
                }
            }
            else
            {
                segments.Add(new QuadraticSegment(polynomial, fromFlow, toFlow, referenceFlow));
            }
        }

        private void CreateSegmentsForCubicCurve(Polynomial polynomial, double fromFlow, double toFlow)
        {
            double reference = fromFlow;

            // Create points at beginning and end, these will always be attached to the curve. Other points may vary later.
            PumpCurvePoint left = new PumpCurvePoint()
            {
                Flow = fromFlow,
                Head = ComputeHead(polynomial, fromFlow, reference)
            };
            PumpCurvePoint right = new PumpCurvePoint()
            {
                Flow = toFlow,
                Head = ComputeHead(polynomial, toFlow, reference)
            };

            // Derive the cubic curve's derivative to see where it has local maxima/minima
            Polynomial deriv = Polynomial.Derivative(polynomial);

            // Find the roots of the derivative to see where the slope is zero
            Complex[] roots = deriv.Roots();

            // If the cubic curve has no local maximum/minimum, approximate it as a single portion
            if (roots[0].Imaginary != 0.0)
            {
                CreateSegmentsForCubicCurvePortion(polynomial, reference, left, right);
                return;
            }

            // Convert the zero slope points to absolute flow values, lowest first
            double firstZero = roots[0].Real + reference;
            double lastZero = roots[1].Real + reference;
            if (lastZero < firstZero)
            {
                double temp = firstZero;
                firstZero = lastZero;
                lastZero = temp;
            }

            // If the two zero slope points are close together (within tolerance distance)...
            double tol = maxFlowError;
            double lowTol = fromFlow + tol;
            double highTol = toFlow - tol;
            if (firstZero + tol > lastZero)
            {
                // use the mean absolute flow value between the two points as a curve split spot, if it falls within limits.
                double middleZero = (firstZero + lastZero) / 2.0;
                if (middleZero > lowTol && middleZero < highTol)
                {
                    // Create an intermediate point on the curve at the mean flow point.
                    PumpCurvePoint middle = new PumpCurvePoint()
                    {
                        Flow = middleZero,
                        Head = ComputeHead(polynomial, middleZero, reference)
                    };
                    // Create two extra segments.
                    CreateSegmentsForCubicCurvePortion(polynomial, reference, middle, right);
                    CreateSegmentsForCubicCurvePortion(polynomial, reference, left, middle);
                }
                else
                {
                    // Single portion for approximating the cubic curve
                    CreateSegmentsForCubicCurvePortion(polynomial, reference, left, right);
                }
                return;
            }

            double? estimatedInflectionFlow = null;

            // If the two zero slope points are farther apart, check the second derivative to find the inflection point.
            if (lastZero - firstZero > 2.0 * tol)
            {
                Complex[] inflection = Polynomial.Derivative(deriv).Roots();
                // Approximate the inflection flow to be the root of the second derivative.
                estimatedInflectionFlow = inflection[0].Real + reference;
            }

            // Iterate over the two or three flow points; Find where the estimated inflection point is, if any, and use that as a segment splitting point. Also use the two zero slope points of the curve for the same purpose.
            double[] flows = estimatedInflectionFlow.HasValue ? new double[] { lastZero, estimatedInflectionFlow.Value, firstZero } : new double[] { lastZero, firstZero };
            PumpCurvePoint lastPt = right;

            foreach (double flowPt in flows)
            {
                // Stop when the point reaches the beginning flow
                if (flowPt <= fromFlow)
                {
                    break;
                }

                if (flowPt < toFlow)
                {
                    // Create a new splitting point
                    PumpCurvePoint midPoint = new PumpCurvePoint()
                    {
                        Flow = flowPt,
                        Head = ComputeHead(polynomial, flowPt, reference)
                    };

                    // Approximate the portion of the curve between the two points with linear segments.
                    CreateSegmentsForCubicCurvePortion(polynomial, reference, midPoint, lastPt);

                    // Save the splitting point as endpoint for the next portion
                    lastPt = midPoint;
                }
            }

            // Approximate the last portion of the curve with linear segments
            CreateSegmentsForCubicCurvePortion(polynomial, reference, left, lastPt);
        }

        private void CreateSegmentsForCubicCurvePortion(Polynomial polynomial, double referenceFlow, PumpCurvePoint point1, PumpCurvePoint point2)
        {
            // Create linear segments between the given points, depending on the closeness of the points and the limit dictated by maxFlowError.
            double left = point1.Flow;
            double right = point2.Flow;
            double leftAbsHead = point1.Head;
            double rightAbsHead = point2.Head;
            double totalFlowDistance = right - left;

            // Estimate how many maxFlowError sized steps fit in the flow range.
            int segments = (int)Math.Ceiling(totalFlowDistance / maxFlowError - 0.1);
            bool hasNotSplit = true;

            // If the range is wider than the tolerance, see if the linear approximation is good enough.
            if (segments + 1 > 1)
            {
                double iterationLimit = totalFlowDistance;
                // The next factor value for quick searching is two, as we only have to examine the flow values in between the endpoints, not the endpoints themselves.
                int nextQuadIteration = 2;
                double totalHeadDistance = rightAbsHead - leftAbsHead;
                while (hasNotSplit)
                {
                    // Halve the step between the examined flows until it falls below the max flow error.
                    iterationLimit /= 2d;
                    if (iterationLimit < maxFlowError)
                    {
                        break;
                    }
                    for (int i = 1; i < nextQuadIteration; i += 2)
                    {
                        // Compare the cubic curve value with the same flow value on the linear segment.
                        double flow = left + i * iterationLimit;
                        double absCurveHead = ComputeHead(polynomial, flow, referenceFlow);
                        // Compute the factor of how far in between the two linear segment endpoints the cubic curve flow value falls.
                        double fortune = (absCurveHead - leftAbsHead) / totalHeadDistance;
                        // See if the cubic curve head, and the corresponding point on the linear segment exceed the max flow error tolerance from each other - if yes, a split should happen.
                        if (Math.Abs(left * (1.0 - fortune) + right * fortune - flow) >= maxFlowError)
                        {
                            PumpCurvePoint midPoint = new PumpCurvePoint()
                            {
                                Flow = flow,
                                Head = absCurveHead
                            };

                            // Create segments for the curve portion by recursive calls: first between the new middle point and the right point, then between the left and the new middle point
                            CreateSegmentsForCubicCurvePortion(polynomial, referenceFlow, midPoint, point2);
                            CreateSegmentsForCubicCurvePortion(polynomial, referenceFlow, point1, midPoint);

                            hasNotSplit = false;
                            break;
                        }
                    }
                    nextQuadIteration *= 2;
                }
            }

            // We found no splits, so the curve portion is linear enough to be approximated with a linear segment.
            if (hasNotSplit)
            {
                this.AddLinearSegment(point1, point2);
            }
        }

    }
}
