/*
 * Models a pump curve as a cubic polynomial giving head for a flow. The constructor fixes four
 * coefficients and GetHead evaluates the polynomial. GetFlow inverts it by finding the
 * polynomial's roots. GetFlowHeadRanges combines both with the derivative's roots from
 * FindLocalMinMax, which runs on the first call only and caches its result in localMin, localMax
 * and localMinMaxFound.
 */
using System;
using System.Linq;

namespace BriraRa.Project.PumpCurves
{
	/// <summary>
	/// Pump curve estimator based on a cubic polynomial giving the head for a flow
	/// </summary>
	internal class CubicEstimator : PumpCurveEstimatorBase
	{
		#region Construction

		/// <summary>
		/// Creates the estimator from the polynomial coefficients, lowest degree first
		/// </summary>
		public CubicEstimator(double[] coefficients)
		{
			// Coefficients come as constant, linear, quadratic, cubic; a zero cubic term is also
			// rejected, which keeps 3 * cubic nonzero in the derivative solved by FindLocalMinMax.
			if (coefficients.Length != 4)
				throw new ArgumentException();

			cubic = coefficients[3];
			quadratic = coefficients[2];
			linear = coefficients[1];
			constant = coefficients[0];

			if (cubic == 0.0)
				throw new ArgumentException();
		}

		#endregion

		#region Public Methods

		public override double GetFlow(double head)
		{
			// Solves cubic(q) = head by moving head into the constant term; e.g. coefficients {10,
			// 0, 0, -1} and head 2 give 8 - q^3, whose only real root is 2.
			var roots = new PolyLib.Polynomial(new double[] { constant - head, linear, quadratic, cubic }).Roots();

			// Keep the highest real root, or zero when none is positive
			double result = 0.0;
			foreach (var root in roots)
			{
				if (root.Imaginary == 0.0 && root.Real > result)
					result = root.Real;
			}

			return result;
		}

		public override double GetHead(double flow)
		{
			// Horner form; with {10, 0, 0, -1} and flow 2: ((-1*2 + 0)*2 + 0)*2 + 10 = 2.
			return ((cubic * flow + quadratic) * flow + linear) * flow + constant;
		}

		public override void GetFlowHeadRanges(out double maxFlow, out double maxHead)
		{
			// Flow at zero head, taken as the largest positive real root, or 0 when there is none.
			maxFlow = GetFlow(0.0);

			if (!localMinMaxFound)
				FindLocalMinMax();

			maxHead = GetHead(0.0);
			// Head at zero flow is the default, and the local maximum replaces it when the
			// derivative has real roots and its head is higher.
			if (!double.IsNaN(localMax.Head))
			{
				double localMaxHead = GetHead(localMax.Flow);
				if (localMaxHead > maxHead)
					maxHead = localMaxHead;
			}
		}

		#endregion

		#region Private Methods

		private void FindLocalMinMax()
		{
			// The extremums are the roots of the derivative
			Tuple<double, double> solutions = PumpCurvesHelper.SolveQuadraticEquation(3.0 * cubic, 2.0 * quadratic, linear);

			if (double.IsNaN(solutions.Item1))
			{
				localMin.Flow = localMax.Flow = double.NaN;
				localMin.Head = localMax.Head = double.NaN;
			}
			else
			{
				// For a negative cubic term the smaller derivative root is the minimum; for a
				// positive one the smaller root is the maximum.
				if ((cubic < 0.0) == (solutions.Item1 < solutions.Item2))
				{
					localMin.Flow = solutions.Item1;
					localMax.Flow = solutions.Item2;
				}
				else
				{
					localMin.Flow = solutions.Item2;
					localMax.Flow = solutions.Item1;
				}

				localMin.Head = GetHead(localMin.Flow);
				localMax.Head = GetHead(localMax.Flow);
			}

			localMinMaxFound = true;
		}

		#endregion

		private double cubic;
		private double quadratic;
		private double linear;
		private double constant;
		private bool localMinMaxFound;
		private PumpCurvePoint localMax = new PumpCurvePoint();
		private PumpCurvePoint localMin = new PumpCurvePoint();
	}
}
