/*
 * Estimates a pump's head from flow, and flow from head, using a natural cubic spline through one
 * speed curve's points, scaled to another speed by the speed ratio. The constructor scales and
 * sorts the points, solves for the second derivatives at the knots, then extends straight tangents
 * to zero flow and zero head. Every query shares these arrays and end values. GetHead evaluates
 * the spline or the linear ends, and GetFlow inverts it by sampling. The line point methods pass
 * the extrapolated ends and the cubic for each interval to a CurveApproximator, high flow first.
 * An empty curve makes the queries return NaN, and an invalid spline gives NaN ranges and no line
 * points.
 */
using PolyLib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.PumpCurves
{
    class SplineEstimator : PumpCurveEstimatorBase
    {
        private PumpCurveSpeedPoints curve;
        private double speedRatio;

        /// <summary>
        /// a holds the spline's second derivative at each knot, and h[i] holds the flow width
        /// between knots i-1 and i. h[0] and both end values of a stay 0, which is the natural
        /// spline boundary condition.
        /// </summary>
        private double[] a;
        private double[] h;

        /// <summary>
        /// Knot flows and heads after speed scaling, sorted by flow. They are null when the curve
        /// has no points.
        /// </summary>
        private double[] xCoords;
        private double[] yCoords;

        /// <summary>
        /// Head at zero flow and flow at zero head, extrapolated along the end tangents. They stay
        /// NaN when the spline is invalid or was never computed.
        /// </summary>
        private double noFlowHead = double.NaN;
        private double noHeadFlow = double.NaN;

        private bool validSpline;

        public SplineEstimator(PumpCurveSpeedPoints curve, double speedRatio)
        {
            this.curve = curve;
            this.speedRatio = speedRatio;

            // An empty curve leaves the coordinates null and validSpline false. ComputeSpline must
            // run first, because both extrapolations read a, h and validSpline.
            if (this.curve.Points.Count > 0)
            {
                this.ComputeSpline();
                this.FindNoFlowHead();
                this.FindFlowNoHead();
            }
        }

        public override Double GetFlow(Double head)
        {
            if (this.yCoords == null)
            {
                return Double.NaN;
            }

            var numOfCoords = this.yCoords.Length;

            // A single knot has no segment to search, so its flow is returned for any head.
            if (numOfCoords == 1)
            {
                return this.xCoords[0];
            }

            Boolean found = false;
            // Scans the segments from the highest flow down for the first one whose knot heads
            // bracket the requested head, whether head falls or rises across it.
            var i = numOfCoords - 1;
            for (; i > 0; i--)
            {
                var head0 = this.yCoords[i - 1];
                var head1 = this.yCoords[i];

                if (head1 <= head0)
                {
                    if (!(head <= head0) || !(head >= head1))
                    {
                        continue;
                    }

                    found = true;
                    break;
                }

                if (head >= head0 && head <= head1)
                {
                    found = true;
                    break;
                }
            }

            if (i == 0)
            {
                i++;
            }

            if (found)
            {
                // Get the area of interest and divide it in 25 pieces
                var minFlow = this.xCoords[i - 1];
                var increment = (this.xCoords[i] - minFlow) / 25;

                // The first sample with the smallest head error wins. The right knot itself is
                // never sampled: knots at 10 and 20 give samples at 10, 10.4, up to 19.6.
                var minDiff = double.MaxValue;
                var bestFlow = double.NaN;

                for (var iFlow = 0; iFlow != 25; iFlow++)
                {
                    var flow = minFlow + (iFlow * increment);
                    var spHead = this.GetHead(flow);
                    var diff = Math.Abs(head - spHead);

                    if ((Double.IsNaN(bestFlow)) || (diff < minDiff))
                    {
                        bestFlow = flow;
                        minDiff = diff;
                    }
                }

                return bestFlow;
            }

            return Double.NaN;
        }

        public override Double GetHead(Double flow)
        {
            if (this.xCoords == null)
            {
                return Double.NaN;
            }

            var numOfCoords = this.xCoords.Length;

            // Below the first knot, head is linear between (0, noFlowHead) and the first knot. For
            // example, a first knot at (10, 40), noFlowHead 50 and flow 5 give r 0.5 and head 45.
            if (flow <= this.xCoords[0])
            {
                if (flow == this.xCoords[0])
                {
                    return this.yCoords[0];
                }
                var r = flow / this.xCoords[0];
                return (1 - r) * this.noFlowHead + r * this.yCoords[0];
            }
            else if (flow >= this.xCoords[numOfCoords - 1])
            {
                var headAtMaxFlow = this.yCoords[numOfCoords - 1];
                if (flow == this.xCoords[numOfCoords - 1])
                {
                    return headAtMaxFlow;
                }

                // Above the last knot, head falls linearly to zero at noHeadFlow. A zero span
                // would divide by zero, so NaN is returned instead.
                var divisor = this.noHeadFlow - this.xCoords[numOfCoords - 1];
                if (divisor == 0)
                {
                    return double.NaN;
                }

                var r = (flow - this.xCoords[numOfCoords - 1]) / divisor;
                return headAtMaxFlow * (1 - r);
            }

            // Scans down from the end for the knot at or below the flow. Flow is strictly inside
            // the knot range here, so i ends between 0 and the knot count minus 2.
            var i = numOfCoords - 1;
            while (i > 0)
            {
                i--;
                if (this.xCoords[i] <= flow)
                {
                    break;
                }
            }

            var flow0 = this.xCoords[i];
            var flow1 = this.xCoords[i + 1];

            // a and b are the distances from the left and right knots. The expression evaluates
            // the segment's cubic from both knot heads, the second derivatives at both ends and
            // the width h[i].
            var a = flow - flow0;
            var b = flow1 - flow;
            i++;
            return (((-this.a[i - 1] / 6) * (b + this.h[i]) * a + this.yCoords[i - 1]) * b +
                    ((-this.a[i] / 6) * (a + this.h[i]) * b + this.yCoords[i]) * a) / this.h[i];
        }

        public override void GetFlowHeadRanges(out double maxFlow, out double maxHead)
        {
            if (this.curve.Points.Count == 0 || !this.validSpline)
            {
                maxFlow = maxHead = double.NaN;
                return;
            }

            // Starts from the largest knot values and widens them to the extrapolated end points
            // when those are larger.
            maxFlow = this.xCoords.Max();
            maxHead = this.yCoords.Max();

            if (this.noFlowHead > maxHead)
            {
                maxHead = this.noFlowHead;
            }

            if (this.noHeadFlow > maxFlow)
            {
                maxFlow = this.noHeadFlow;
            }
        }

        public override IEnumerable<PumpCurvePoint> GetLinePointsFromFlow(
            double fromFlow, double toFlow, double suggestedIncrement)
        {
            return this.GetLinePointsFromFlow(fromFlow, toFlow, suggestedIncrement, true);
        }

        public override IEnumerable<PumpCurvePoint> GetLinePointsFromHead(
            double fromHead, double toHead, double suggestedIncrement)
        {
            double maxFlow, maxHead;
            this.GetFlowHeadRanges(out maxFlow, out maxHead);
            if (double.IsNaN(maxFlow))
            {
                yield break;
            }

            var prevHead = double.MinValue;
            PumpCurvePoint savedPoint = null;

            // Samples the whole curve at one thousandth of maxFlow, without the segment limit, and
            // walks it from high to low flow, keeping only points inside the head range.
            foreach (var p in this.GetLinePointsFromFlow(0.0, maxFlow, maxFlow / 1000.0, false)
                                  .OrderByDescending(x => x.Flow))
            {
                if (p.Head < Math.Min(fromHead, toHead) || p.Head > Math.Max(fromHead, toHead))
                {
                    continue;
                }

                // Only points that raise head are emitted. A point that does not raise head is
                // saved. When the next rising point jumps by more than suggestedIncrement, an
                // extra point is placed at prevHead plus that increment, with flow interpolated
                // linearly between the saved point and the current one.
                var incrementHead = p.Head - prevHead;
                if (incrementHead > 0.0)
                {
                    if (savedPoint != null)
                    {
                        if (incrementHead > suggestedIncrement)
                        {
                            var computedHead = prevHead + suggestedIncrement;
                            var r = (p.Head - computedHead) / (p.Head - savedPoint.Head);
                            var computedFlow = savedPoint.Flow * r + p.Flow * (1.0 - r);
                            yield return new PumpCurvePoint { Head = computedHead, Flow = computedFlow };
                        }

                        savedPoint = null;
                    }

                    yield return p;
                    prevHead = p.Head;
                }
                else
                {
                    savedPoint = p;
                }
            }
        }

        /// <summary>
        /// Adds a straight run from the last knot down to (noHeadFlow, 0), open to infinite flow.
        /// It is added only when the last head is positive and noHeadFlow lies beyond the last
        /// knot.
        /// </summary>
        private void AddFinalSegment(CurveApproximator curveApproximator)
        {
            var lastCoordIndex = this.xCoords.Length - 1;
            if (this.yCoords[lastCoordIndex] > 0 && this.xCoords[lastCoordIndex] < this.noHeadFlow)
            {
                var startPoint = new PumpCurvePoint
                {
                    Flow = this.xCoords[lastCoordIndex],
                    Head = this.yCoords[lastCoordIndex],
                };

                var endPoint = new PumpCurvePoint
                {
                    Flow = this.noHeadFlow,
                    Head = 0,
                };

                curveApproximator.AddLinearSegmentForFlowRange(startPoint, endPoint,
                                                               startPoint.Flow, double.PositiveInfinity);
            }
        }

        /// <summary>
        /// Adds a straight run from (0, noFlowHead) to the first knot when that knot lies above
        /// zero flow.
        /// </summary>
        private void AddInitialSegment(CurveApproximator curveApproximator)
        {
            if (this.xCoords[0] > 0)
            {
                var startPoint = new PumpCurvePoint
                {
                    Flow = this.xCoords[0],
                    Head = this.yCoords[0],
                };

                var endPoint = new PumpCurvePoint
                {
                    Flow = 0,
                    Head = this.noFlowHead,
                };

                curveApproximator.AddLinearSegmentForFlowRange(endPoint, startPoint,
                                                               0, startPoint.Flow);
            }
        }

        private void AddMiddleSegmentsFromEnd(CurveApproximator curveApproximator)
        {
            // Walks the intervals from the highest flow down, skipping any interval whose
            // coefficients came out NaN.
            for (var i = this.xCoords.Length - 1; i > 0; i--)
            {
                var indexMinus = i - 1;

                var flowStart = this.xCoords[indexMinus];
                var flowEnd = this.xCoords[i];

                var poly = this.ComputeSegmentPolynomial(indexMinus);

                if (poly != null)
                {
                    curveApproximator.AddSegmentsToApproximate(poly, flowStart, flowEnd);
                }
            }
        }

        /// <summary>
        /// Returns the interval's cubic coefficients from the constant to the cubic term, in powers
        /// of the distance from the left knot. a0 is the left head, a1 the slope there, and a2 and
        /// a3 come from the second derivatives at both ends. Returns null if any coefficient is
        /// NaN.
        /// </summary>
        private Polynomial ComputeSegmentPolynomial(int index)
        {
            var i1 = index;
            var i2 = index + 1;

            var x = this.xCoords[i1];

            var y1 = this.yCoords[i1];
            var y2 = this.yCoords[i2];

            var h = this.h[i1 + 1];
            var h2 = this.a[i1];
            var hf = this.a[i2];
            var a3 = (hf - h2) / (6 * h);
            var a2 = h2 / 2;
            var a1 = (y2 - y1) / h - (2 * h * h2 + h * hf) / 6;
            var a0 = y1;

            if (double.IsNaN(a3) || double.IsNaN(a2) || double.IsNaN(a1))
            {
                return null;
            }

            return new Polynomial(new[] { a0, a1, a2, a3 });
        }

        private void ComputeSpline()
        {
            this.FillCoords();
            this.SolveMatrix();
        }

        private void FillCoords()
        {
            // Affinity scaling: flow varies with the speed ratio and head with its square. For
            // example, ratio 0.5 turns the point (100, 40) into (50, 10).
            var head = this.speedRatio * this.speedRatio;
            var flow = this.speedRatio;

            var n = this.curve.Points.Count;

            this.xCoords = new double[n];
            this.yCoords = new double[n];

            var i = 0;
            // Sorting by flow keeps the widths h non-negative and lets the segment searches assume
            // ascending flow.
            foreach (var point in
                from p in this.curve.Points
                orderby p.Flow ascending
                select p)
            {
                this.xCoords[i] = point.Flow * flow;
                this.yCoords[i] = point.Head * head;
                i++;
            }
        }

        private void FindFlowNoHead()
        {
            if (this.validSpline)
            {
                var nCoords = this.xCoords.Length;

                var n0 = nCoords - 1;
                var flow0 = this.xCoords[n0];
                var head0 = this.yCoords[n0];

                if (head0 == 0 || nCoords == 1)
                {
                    // Last point is on zero head, there is nothing to extrapolate
                    this.noHeadFlow = flow0;
                }
                else
                {
                    // Extrapolate the tangent at the last point down to zero head
                    var n1 = nCoords - 2;
                    var flow1 = this.xCoords[n1];
                    var head1 = this.yCoords[n1];

                    var h = this.h[n1 + 1];

                    var m = this.a[n1];
                    var mf = this.a[n0];

                    var a3 = (mf - m) / (6 * h);
                    var a2 = m / 2;
                    var a1 = (head0 - head1) / h - (2 * h * m + h * mf) / 6;

                    // xs equals the last interval's width, so slope is the cubic's derivative at
                    // the last knot. The result reduces to flow0 minus head0 divided by slope; for
                    // example, flow0 10, head0 5 and slope -1 give 15.
                    var xs = flow0 - flow1;
                    var slope = 3 * a3 * xs * xs + 2 * a2 * xs + a1;

                    this.noHeadFlow = -(head0 - (slope * flow0)) / slope;
                }
            }
            else
            {
                this.noHeadFlow = double.NaN;
            }
        }

        private void FindNoFlowHead()
        {
            if (this.validSpline)
            {
                var nCoords = this.xCoords.Length;

                if (this.xCoords[0] == 0 || nCoords == 1)
                {
                    // First point is on zero flow, there is nothing to extrapolate
                    this.noFlowHead = this.yCoords[0];
                }
                else
                {
                    var m0 = this.a[0];
                    var m1 = this.a[1];
                    var h = this.h[1];
                    var x = this.xCoords[0];
                    var y0 = this.yCoords[0];
                    var y1 = this.yCoords[1];

                    var a3 = (m1 - m0) / (6 * h);
                    var a2 = m0 / 2;
                    var a1 = (y1 - y0) / h - (2 * h * m0 + h * m1) / 6;

                    // xs is zero, so slope reduces to a1, the derivative at the first knot. The
                    // tangent is followed back to zero flow; for example, a first knot at (10, 40)
                    // with slope -0.5 gives 45.
                    var xs = x - x;
                    var slope = 3 * a3 * xs * xs + 2 * a2 * xs + a1;

                    this.noFlowHead = y0 - (slope * x);
                }
            }
            else
            {
                this.noFlowHead = double.NaN;
            }
        }

        private IEnumerable<PumpCurvePoint> GetLinePointsFromFlow(
            double fromFlow, double toFlow, double suggestedIncrement, bool limitSegmentCount)
        {
            if (this.curve.Points.Count == 0 || !this.validSpline)
            {
                return this.GetEmptyEnumerable();
            }
            else if (this.Reference)
            {
                // A Reference estimator uses the base class sampling instead of the spline
                // approximation.
                return base.GetLinePointsFromFlow(fromFlow, toFlow, suggestedIncrement);
            }

            // The approximator's first argument starts at one hundredth of the flow span. When the
            // segment count is limited and reaches 100, the argument grows by a factor of 1.5 and
            // the approximation is rebuilt. For example, a span of 200 tries 2, then 3, then 4.5.
            var toIncrementBias = (toFlow - fromFlow) / 100;

            CurveApproximator toFlowApproximator;
            do
            {
                toFlowApproximator = new CurveApproximator(toIncrementBias, true);
                // Segments are added from the high flow end downward: final, then interior, then
                // initial.
                this.AddFinalSegment(toFlowApproximator);
                this.AddMiddleSegmentsFromEnd(toFlowApproximator);
                this.AddInitialSegment(toFlowApproximator);

                if (limitSegmentCount && (toFlowApproximator.SegmentCount >= 100))
                {
                    toIncrementBias *= 1.5;
                }
                else
                {
                    break;
                }
            } while (true);

            return toFlowApproximator.GetLineSegmentsFromEndFlow(fromFlow, toFlow, suggestedIncrement);
        }

        private void SolveMatrix()
        {
            var n = this.curve.Points.Count;

            this.a = new double[n];
            this.h = new double[n];

            for (var i = 1; i <= n - 1; ++i)
            {
                this.h[i] = this.xCoords[i] - this.xCoords[i - 1];
            }

            // With fewer than three knots every second derivative stays 0, so two knots give a
            // straight line.
            if (n > 2)
            {
                var sub = new double[n - 1];
                var diag = new double[n - 1];
                var sup = new double[n - 1];

                // Row i of the natural spline system has sub-diagonal h[i]/6, diagonal
                // (h[i]+h[i+1])/3 and super-diagonal h[i+1]/6. Its right side is the change in
                // secant slope at knot i. Rows run from 1 to n-2, and index 0 of the helper arrays
                // is not used.
                for (var i = 1; i <= n - 2; ++i)
                {
                    diag[i] = (h[i] + h[i + 1]) / 3;
                    sup[i] = h[i + 1] / 6;
                    sub[i] = h[i] / 6;
                    this.a[i] = (this.yCoords[i + 1] - this.yCoords[i]) / h[i + 1] - (this.yCoords[i] - this.yCoords[i - 1]) / h[i];
                }

                SolveTridiag(sub, diag, sup, ref this.a, n - 2);
            }

            // The spline counts as valid only if every second derivative is finite.
            this.validSpline = true;
            foreach (var val in this.a)
            {
                if (double.IsInfinity(val) || double.IsNaN(val))
                {
                    this.validSpline = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Thomas algorithm on rows 1 to n. Forward elimination overwrites sub, diag and b, then
        /// back substitution leaves the solution in b, which is the a array. Its entries 0 and n+1
        /// are never touched.
        /// </summary>
        private void SolveTridiag(double[] sub, double[] diag, double[] sup, ref double[] b, int n)
        {
            // A = LU
            for (var i = 2; i <= n; ++i)
            {
                sub[i] = sub[i] / diag[i - 1];
                diag[i] = diag[i] - sub[i] * sup[i - 1];
                b[i] = b[i] - sub[i] * b[i - 1];
            }
            b[n] = b[n] / diag[n];
            for (var i = n - 1; i >= 1; --i)
            {
                b[i] = (b[i] - sup[i] * b[i + 1]) / diag[i];
            }
        }
    }
}
