/*
 * Base class for pump curves that fit a least squares polynomial of head against flow to each
 * speed curve. Curves are stored per speed-point set. Each has a Data entry that fits on demand
 * and caches the last fit by polynomial order and symmetry. Subclasses call
 * GetEstimatorCoefficients for a speed; it finds the curve, or pair of curves, nearest that speed
 * and scales or blends their coefficients. Adding, updating or copying a curve creates a new Data
 * entry, which drops any cached fit.
 */
using System.Collections.Generic;

namespace BriraRa.Project.PumpCurves
{
    abstract class RegressionCurveBase : PumpCurveBase
    {
        /// <summary>
        /// One Data entry per speed curve. The key is the speed-point set, and Data holds its
        /// cached fit.
        /// </summary>
        private Dictionary<PumpCurveSpeedPoints, Data> pumpCurves = new Dictionary<PumpCurveSpeedPoints, Data>();

        protected RegressionCurveBase()
        {
        }

        /// <summary>
        /// Keys are cloned and given new Data entries, so the copy shares neither point sets nor
        /// cached fits with the source.
        /// </summary>
        protected RegressionCurveBase(RegressionCurveBase other)
        {
            foreach (var item in other.pumpCurves)
            {
                var curveInfo = item.Key.Clone();
                this.pumpCurves.Add(curveInfo, new Data(curveInfo));
            }
        }

        public override void AddData(PumpCurveSpeedPoints curveInfo)
        {
            // Indexer assignment replaces any entry with the same key and its cached fit, so
            // AddData and UpdateData behave the same way.
            this.pumpCurves[curveInfo] = new Data(curveInfo);
        }

        public override void RemoveData(PumpCurveSpeedPoints curveInfo)
        {
            this.pumpCurves.Remove(curveInfo);
        }

        public override void UpdateData(PumpCurveSpeedPoints curveInfo)
        {
            this.pumpCurves[curveInfo] = new Data(curveInfo);
        }

        /// <summary>
        /// Returns null when there are no curves. Near a single curve, that curve's fit is scaled
        /// by the requested speed divided by the curve's speed; for example, 1500 over 3000 gives
        /// 0.5. Between two curves, both fits go to ScaleCoefficientsBetweenSpeeds with their
        /// speeds and the requested speed. A curve with too few points gives null coefficients from
        /// GetCoefficients.
        /// </summary>
        protected double[] GetEstimatorCoefficients(double speed, int polynomialOrder, bool symmetric = false)
        {
            if (this.pumpCurves.Count == 0)
            {
                return null;
            }

            var closestCurveParams = PumpCurvesHelper.FindNeighbourPumpSpeedItems(this.pumpCurves, speed);

            double[] coefficients;

            if (closestCurveParams.HasSingleNeighbour)
            {
                var speedRatio = speed / closestCurveParams.SingleSpeed.Key.Speed;

                coefficients = PumpCurvesHelper.ScaleCoefficientsForPumpSpeedRatio(
                    closestCurveParams.SingleSpeed.Value.GetCoefficients(polynomialOrder, symmetric),
                    speedRatio);
            }
            else
            {
                var coefficientsForPreSpeedCurve = closestCurveParams.PreviousSpeed.Value.GetCoefficients(polynomialOrder, symmetric);
                var coefficientsForNextSpeedCurve = closestCurveParams.NextSpeed.Value.GetCoefficients(polynomialOrder, symmetric);

                coefficients = PumpCurvesHelper.ScaleCoefficientsBetweenSpeeds(
                    closestCurveParams.PreviousSpeed.Key.Speed, coefficientsForPreSpeedCurve,
                    closestCurveParams.NextSpeed.Key.Speed, coefficientsForNextSpeedCurve,
                    speed);
            }
            return coefficients;
        }

        class Data
        {
            private PumpCurveSpeedPoints points;
            private double[] coefficients;

            private int lastPolynomialOrder;

            private bool lastSymmetric;

            public Data(PumpCurveSpeedPoints points)
            {
                this.points = points;
            }

            public double[] GetCoefficients(int polynomialOrder, bool symmetric)
            {
                // See if we can return the cached results
                if (this.lastPolynomialOrder != polynomialOrder || this.lastSymmetric != symmetric)
                {
                    this.coefficients = this.ComputeCoefficients(polynomialOrder, symmetric);
                    this.lastPolynomialOrder = polynomialOrder;
                    this.lastSymmetric = symmetric;
                }
                return this.coefficients;
            }

            /// <summary>
            /// Fits head against the powers of flow from 0 to polynomialOrder. The design matrix is
            /// indexed [power, observation], so flow 2 with order 3 gives the column 1, 2, 4, 8.
            /// Returns null unless observations outnumber the order: 2 points cannot fit order 2,
            /// but in symmetric mode they give 4 observations and can.
            /// </summary>
            private double[] ComputeCoefficients(int polynomialOrder, bool symmetric)
            {
                const int flowPolarityCount = 2;

                var pumpCurvePoints = this.points.Points;
                var pointCount = pumpCurvePoints.Count;
                var observationCount = symmetric
                                           ? pointCount * flowPolarityCount
                                           : pointCount;

                if (observationCount > polynomialOrder)
                {
                    var y = new double[observationCount];
                    var x = new double[polynomialOrder + 1, observationCount];
                    var ones = new double[observationCount];

                    var observationIndex = 0;

                    for (var pointIndex = 0; pointIndex < pointCount; ++pointIndex)
                    {
                        var pumpCurvePoint = pumpCurvePoints[pointIndex];

                        // In symmetric mode polarity runs -1 then 1, entering each point once with
                        // negated flow and once as is, both with the same head. Otherwise only +1
                        // is used.
                        for (var polarityIndex = symmetric ? -1 : 1; polarityIndex <= 1; polarityIndex += 2)
                        {
                            x[0, observationIndex] = 1.0;

                            var flow = pumpCurvePoint.Flow * polarityIndex;
                            var xFlowProduct = flow;

                            for (var i = 1; i <= polynomialOrder; ++i)
                            {
                                x[i, observationIndex] = xFlowProduct;
                                xFlowProduct *= flow;
                            }

                            y[observationIndex] = pumpCurvePoint.Head;
                            // Every observation gets 1.0 in the third array passed to Regress.
                            ones[observationIndex] = 1.0;
                            observationIndex += 1;
                        }
                    }

                    var regression = new Statistics.LinearRegression();
                    regression.Regress(y, x, ones);

                    return regression.Coefficients;
                }

                return null;
            }
        }
    }
}
