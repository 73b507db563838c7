/*
 * Evaluates the quadratic head curve head = a·flow² + b·flow + c, whose coefficients arrive
 * constant first, in both directions, and reports its zero-head flow and peak head.
 */
using System;

namespace BriraRa.Project.PumpCurves
{
	internal class QuadraticEstimator : PumpCurveEstimatorBase
	{
		private double a, b, c;

		public QuadraticEstimator(double[] coefficients)
		{
			if (coefficients.Length != 3)
				throw new ArgumentException();
			a = coefficients[2];
			b = coefficients[1];
			c = coefficients[0];
			if (a == 0)
				throw new ArgumentException();
		}

		public override double GetFlow(double head)
		{
			var delta = b * b - 4 * a * (c - head);
			// Taking the root's sign from the sign of a always yields the larger root; a negative
			// delta gives NaN.
			var adjustFlow = a < 0 ? -1d : 1d;
			return (-b + adjustFlow * Math.Sqrt(delta)) / (2 * a);
		}

		public override double GetHead(double flow)
		{
			return (a * flow + b) * flow + c;
		}

		public override void GetFlowHeadRanges(out double maxFlow, out double maxHead)
		{
			var zeroHeadResult = PumpCurvesHelper.SolveQuadraticEquation(a, b, c);
			maxFlow = zeroHeadResult.Item1;
			// The larger zero-head root is used when both roots are numbers.
			if (!double.IsNaN(zeroHeadResult.Item1) && !double.IsNaN(zeroHeadResult.Item2) && zeroHeadResult.Item2 > zeroHeadResult.Item1)
				maxFlow = zeroHeadResult.Item2;
			maxHead = c;
			// Only a downward parabola peaking at a positive flow has a head above c.
			if (a < 0)
			{
				var minusZeroSlopeResult = - b / (2 * a);
				if (minusZeroSlopeResult > 0)
					maxHead = a * minusZeroSlopeResult * minusZeroSlopeResult + b * minusZeroSlopeResult + c;
			}
		}
	}
}
