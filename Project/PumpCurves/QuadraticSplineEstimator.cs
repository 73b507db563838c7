/*
 * Fits a piecewise quadratic spline through one speed curve's points, rescaled by the speed ratio,
 * and answers queries through the resulting CurveApproximator. The equations are computed once in
 * the constructor; with too few points no approximator exists, so queries return NaN or an empty
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.PumpCurves
{
	class QuadraticSplineEstimator : PumpCurveEstimatorBase
	{
		private PumpCurveSpeedPoints curve;
		private double speedRatio;
		private bool stableBegin;

		private CurveApproximator curveApproximator;

		public QuadraticSplineEstimator(PumpCurveSpeedPoints curve, double speedRatio, bool stableBegin)
		{
			this.curve = curve;
			this.speedRatio = speedRatio;
			this.stableBegin = stableBegin;
			var minPoints = stableBegin ? 2 : 3;
			if (this.curve.Points.Count >= minPoints)
				ComputeEquations();
		}

		public override double GetFlow(double head)
		{
			return curveApproximator != null ? curveApproximator.GetFlow(head) : double.NaN;
		}

		public override double GetHead(double flow)
		{
			return curveApproximator != null ? curveApproximator.GetHead(flow) : double.NaN;
		}

		public override void GetFlowHeadRanges(out double maxFlow, out double maxHead)
		{
			if (curveApproximator != null)
			{
				curveApproximator.GetFlowHeadRanges(out maxFlow, out maxHead);
			}
			else
				maxHead = maxFlow = double.NaN;
		}

		public override IEnumerable<PumpCurvePoint> GetLinePointsFromFlow(double fromFlow, double toFlow, double suggestedIncrement)
		{
			if (curveApproximator != null)
				return curveApproximator.GetLineSegmentsFromEndFlow(fromFlow, toFlow, suggestedIncrement);
			return GetEmptyEnumerable();
		}

		private double[] ComputeAllAsExceptLast(double[] b, double[] dx)
		{
			var length = b.Length;
			var theLastOne = length - 1;
			var values = new double[length];
			// Slope continuity gives a[i] = (b[i+1] - b[i]) / (2·dx[i]); the last entry has no
			// following slope and is set by the caller.
			for (int i = 0; i != theLastOne; ++i)
				values[i] = (b[i + 1] - b[i]) / (2 * dx[i]);
			return values;
		}

		private double[] ComputeAllBs(double b0, double[] k)
		{
			var k1 = k.Length;
			var dest = new double[k1 - 1];

			dest[0] = b0;
			var theLast = k1 - 1;
			// Matching value and slope at each joint reduces to b[i] + b[i+1] = k[i], so each
			// slope follows from the one before.
			for (int i = 1; i != theLast; ++i)
				dest[i] = k[i - 1] - dest[i - 1];
			return dest;
		}

		private void ComputeEquations()
		{
			var lastPointIndex = curve.Points.Count;
			var lastIndex = lastPointIndex - 1;
			var x = new double[lastPointIndex];
			var y = new double[lastPointIndex];
			FillCoords(ref x, ref y);

			double[] dx = new double[lastPointIndex], dy = new double[lastPointIndex], k = new double[lastPointIndex];
			double b0;
			double[] b, a;

			for (int i = 0; i < lastIndex; ++i)
			{
				dx[i] = x[i + 1] - x[i];
				dy[i] = y[i + 1] - y[i];
				// k[i] is twice the chord slope; repeated flows give dx = 0 and non-finite values.
				k[i] = 2 * dy[i] / dx[i];
			}

			dx[lastIndex] = dy[lastIndex] = k[lastIndex] = 0;

			b0 = stableBegin ? FindB0_StraightLineStart(dx, k) : FindB0_SameCurvatureAtEnds(dx, k);
			b = ComputeAllBs(b0, k);
			a = ComputeAllAsExceptLast(b, dx);
			// For points (0,10), (1,9), (2,6): k = [-2,-6], b = [-1,-1], a[0] = 0, and the last a
			// = (6 + 1 - 9) / 1 = -2, so the final segment ends on the last point.
			if (stableBegin)
			{
				// avoid unstable and weird begins
				var theLast = a.Length - 1;
				var x2 = dx[theLast];
				a[theLast] = (y[theLast + 1] - b[theLast] * x2 - y[theLast]) / (x2 * x2);
			}
			else
				a[a.Length - 1] = a[0];

			FillCurveApproximator(x, a, b, y);
		}

		private void FillCoords(ref double[] x, ref double[] y)
		{
			var pointsSorted = curve.Points.AsQueryable().OrderBy(m => m.Flow).AsEnumerable();
			// Flow (x) is multiplied by speedRatio and head (y) by speedRatio squared.
			var flowRatio = speedRatio * speedRatio;
			var headRatio = speedRatio;

			int pointIndex = 0;
			foreach (var point in pointsSorted)
			{
				x[pointIndex] = point.Flow * headRatio;
				y[pointIndex] = point.Head * flowRatio;
				++pointIndex;
			}
		}

		private double FindB0_SameCurvatureAtEnds(double[] dx, double[] k, int? forcedCount = null)
		{
			var currentCount = forcedCount ?? dx.Length;

			// same curvature
			var lastIndex = currentCount - 1;
			var doubleLastIndex = lastIndex - 1;
			var heightRatio = dx[doubleLastIndex] / dx[0];

			// matrix to solve system, for the first item
			var matrix = new double[currentCount + 1];
			// Encodes heightRatio·(b0 - b1) = b[last-1] - b[last] as coefficients over b, which
			// makes the first and last segments' a values equal.
			matrix[0] = heightRatio;

			// compute matrix to solve k[0] as a function of k[0] and k[last]
			if (doubleLastIndex < 1) return double.NaN;
			else if (doubleLastIndex == 1)
				matrix[1] = -heightRatio - 1;
			else
			{
				matrix[1] = -heightRatio;
				matrix[doubleLastIndex] = -1;
			}
			matrix[lastIndex] = 1;

			// find matrix B coefficients
			var result = 0d;
			// Substitutes b[i] = k[i-1] - b[i-1] from the highest index down, moving k terms to
			// the result until only a multiple of b0 remains.
			for (var i = lastIndex; i > 0; --i)
			{
				var matrixValue = matrix[i];
				matrix[i] = 0;
				matrix[i - 1] -= matrixValue;
				result -= k[i - 1] * matrixValue;
			}

			// divide result by A value
			if (matrix[0] == 0)
				if (currentCount > 3)
					// try with a smaller set of points
					return FindB0_SameCurvatureAtEnds(dx, k, currentCount - 1);
				else
					return FindB0_StraightLineStart(dx, k);
			// A zero b0 multiple makes the branch above retry with one point fewer or fall back to
			// a straight-line start.
			return result / matrix[0];
		}

		private double FindB0_StraightLineStart(double[] dx, double[] k)
		{
			// Halving k[0] makes b1 equal b0, so a[0] is zero and the first segment is straight.
			return k[0] / 2;
		}

		private void FillCurveApproximator(double[] x, double[] a, double[] b, double[] y)
		{
			var xLength = a.Length;
			var scale = 1d;
			curveApproximator = new CurveApproximator(scale, true);
			// Segments with NaN or infinite coefficients are skipped; each kept one spans x[k] to
			// x[k+1] with coefficients y[k], b[k], a[k].
			for (var k = xLength - 1; k >= 0; --k)
				if (!double.IsInfinity(a[k]) && !double.IsInfinity(b[k]) &&
					!double.IsNaN(a[k]) && !double.IsNaN(b[k]))
					curveApproximator.AddQuadraticSegment(
						new PolyLib.Polynomial(new[] { y[k], b[k], a[k] }),
						x[k], x[k + 1], x[k]);
		}
	}
}
