/*
 * Pump curve built from several speed curves, each stored in a dictionary keyed by its speed-point
 * set, that hands out spline estimators. GetEstimator finds the curve nearest the requested speed,
 * or the two curves on either side of it. It returns one SplineEstimator scaled to that speed, or
 * a weighted blend of two. Clone copies the point sets, so the copy does not share keys with the
 * source.
 */
using System.Collections.Generic;

namespace BriraRa.Project.PumpCurves
{
    class SplineCurve : PumpCurveBase
    {
        private Dictionary<PumpCurveSpeedPoints, Data> pumpCurves = new Dictionary<PumpCurveSpeedPoints, Data>();

        public SplineCurve()
        {
        }

        private SplineCurve(SplineCurve other)
        {
            foreach (var item in other.pumpCurves)
            {
                var curveInfo = item.Key.Clone();
                this.pumpCurves.Add(curveInfo, new Data(curveInfo));
            }
        }

        public override void AddData(PumpCurveSpeedPoints curveInfo)
        {
            // Dictionary.Add throws when the key is already present, whereas UpdateData replaces
            // the entry.
            this.pumpCurves.Add(curveInfo, new Data(curveInfo));
        }

        public override PumpCurveBase Clone()
        {
            return new SplineCurve(this);
        }

        public override PumpCurveEstimatorBase GetEstimator(double speed)
        {
            if (this.pumpCurves.Count == 0)
            {
                // Without any curve, a NullEstimator stands in.
                return new NullEstimator();
            }

            var closestCurveParams = PumpCurvesHelper.FindNeighbourPumpSpeedItems(this.pumpCurves, speed);

            if (closestCurveParams.HasSingleNeighbour)
            {
                // For example, a request for 1500 on a single curve at 3000 gives a ratio of 0.5.
                var speedRatio = speed / closestCurveParams.SingleSpeed.Key.Speed;

                return new SplineEstimator(closestCurveParams.SingleSpeed.Key, speedRatio);
            }
            else
            {
                var preSpeed = closestCurveParams.PreviousSpeed.Key.Speed;
                var nextSpeed = closestCurveParams.NextSpeed.Key.Speed;

                var preRatio = speed / preSpeed;
                var nextRatio = speed / nextSpeed;

                // Linear weights by distance in speed. For example, curves at 1000 and 2000 with
                // speed 1250 give 0.75 to the lower curve and 0.25 to the upper. Each estimator is
                // scaled from its own curve's speed.
                var preInterpolationFactor = (nextSpeed - speed) / (nextSpeed - preSpeed);
                var nextInterpolationFactor = 1.0 - preInterpolationFactor;

                return new InterpolationEstimator(
                    new SplineEstimator(closestCurveParams.PreviousSpeed.Key, preRatio),
                    preInterpolationFactor,
                    new SplineEstimator(closestCurveParams.NextSpeed.Key, nextRatio),
                    nextInterpolationFactor);
            }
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
        /// Holds only the point set; the estimators read the dictionary keys directly.
        /// </summary>
        class Data
        {
            private PumpCurveSpeedPoints points;

            public Data(PumpCurveSpeedPoints points)
            {
                this.points = points;
            }
        }
    }
}
