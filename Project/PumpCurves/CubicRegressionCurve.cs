/*
 * Cubic regression pump curve: Clone copies through the base copy constructor, and GetEstimator
 * asks the base class for degree-3 coefficients at the given speed and turns them into an
 * estimator.
 */
namespace BriraRa.Project.PumpCurves
{
	/// <summary>
	/// Regression pump curve using a cubic polynomial
	/// </summary>
	internal class CubicRegressionCurve : RegressionCurveBase
	{
		#region Construction

		public CubicRegressionCurve()
		{
		}

		private CubicRegressionCurve(CubicRegressionCurve other)
			: base(other)
		{
		}

		#endregion

		public override PumpCurveBase Clone()
		{
			return new CubicRegressionCurve(this);
		}

		public override PumpCurveEstimatorBase GetEstimator(double speed)
		{
			return PumpCurvesHelper.CreatePolynomialEstimator(GetEstimatorCoefficients(speed, 3, false));
		}
	}
}
