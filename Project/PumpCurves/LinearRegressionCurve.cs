/*
 * Builds a straight-line regression curve for one pump speed by asking the base class for
 * coefficients with the arguments 1 and false, then wraps them in a polynomial estimator; copying
 * reuses the base copy constructor.
 */
namespace BriraRa.Project.PumpCurves
{
    internal class LinearRegressionCurve : RegressionCurveBase
    {
        public LinearRegressionCurve()
        {
        }

        private LinearRegressionCurve(LinearRegressionCurve other)
            : base(other)
        {
        }

        public override PumpCurveBase Clone()
        {
            return new LinearRegressionCurve(this);
        }

        public override PumpCurveEstimatorBase GetEstimator(double speed)
        {
            return PumpCurvesHelper.CreatePolynomialEstimator(GetEstimatorCoefficients(speed, 1, false));
        }
    }
}
