/*
 * Keeps a set of speed-specific point sets and turns each into a quadratic that falls from its
 * largest head at zero flow to zero head at its largest flow. The summary for each set is computed
 * lazily and cached in the dictionary value. GetEstimator then either scales one neighbour's
 * coefficients by the speed ratio or blends the two neighbouring speeds, and returns a
 * QuadraticEstimator.
 */
using System.Collections.Generic;

namespace BriraRa.Project.PumpCurves
{
    internal class MaxHeadMaxFlow : PumpCurveBase
    {
        /// <summary>
        /// A null value means the summary for that key has not been computed yet; GetData fills it
        /// on first use.
        /// </summary>
        private Dictionary<PumpCurveSpeedPoints, Data> pumpCurves = new Dictionary<PumpCurveSpeedPoints, Data>();

        public MaxHeadMaxFlow()
        {
        }

        /// <summary>
        /// Each key and cached summary is cloned, so the copy's entries are keyed by new objects
        /// rather than by the caller's instances.
        /// </summary>
        private MaxHeadMaxFlow(MaxHeadMaxFlow other)
        {
            foreach (var kvp in other.pumpCurves)
            {
                var data = kvp.Value != null ? kvp.Value.Clone() : null;
                pumpCurves.Add(kvp.Key.Clone(), data);
            }
        }

        public override void AddData(PumpCurveSpeedPoints curveInfo)
        {
            // Storing null instead of computing now defers the max-flow and max-head scan until an
            // estimator is requested.
            pumpCurves[curveInfo] = null;
        }

        public override PumpCurveBase Clone()
        {
            return new MaxHeadMaxFlow(this);
        }

        public override PumpCurveEstimatorBase GetEstimator(double speed)
        {
            if (pumpCurves.Count == 0)
            {
                // With no data at all, every query on the returned estimator yields NaN instead of
                // throwing.
                return new NullEstimator();
            }

            var neighbours = PumpCurvesHelper.FindNeighbourPumpSpeedItems(pumpCurves, speed);

            double[] coefficients;
            if (neighbours.HasSingleNeighbour)
            {
                // The ratio of the requested speed to the only stored speed drives the scaling,
                // e.g. 1450 against a stored 2900 gives 0.5.
                double ratio = speed / neighbours.SingleSpeed.Key.Speed;
                var data = GetData(neighbours.SingleSpeed);
                coefficients = PumpCurvesHelper.ScaleCoefficientsForPumpSpeedRatio(data.GetCoefficients(), ratio);
            }
            else
            {
                var previousData = GetData(neighbours.PreviousSpeed).GetCoefficients();
                var nextData = GetData(neighbours.NextSpeed).GetCoefficients();
                coefficients = PumpCurvesHelper.ScaleCoefficientsBetweenSpeeds(neighbours.PreviousSpeed.Key.Speed, previousData, neighbours.NextSpeed.Key.Speed, nextData, speed);
            }
            return new QuadraticEstimator(coefficients);
        }

        public override void RemoveData(PumpCurveSpeedPoints curveInfo)
        {
            pumpCurves.Remove(curveInfo);
        }

        public override void UpdateData(PumpCurveSpeedPoints curveInfo)
        {
            // Resetting to null drops any cached summary, so the next GetEstimator rescans the
            // updated points.
            pumpCurves[curveInfo] = null;
        }

        private Data ComputeData(PumpCurveSpeedPoints curve)
        {
            // Both maxima start at zero, so negative values never win, and an empty point list
            // yields zero for both.
            double maxHead = 0.0;
            double maxFlow = 0.0;

            foreach (var p in curve.Points)
            {
                if (p.Flow > maxFlow)
                {
                    maxFlow = p.Flow;
                }
                if (p.Head > maxHead)
                {
                    maxHead = p.Head;
                }
            }

            return new Data { MaxFlow = maxFlow, MaxHead = maxHead };
        }

        /// <summary>
        /// Writes the freshly computed summary back under the same key, so later calls return the
        /// cached object.
        /// </summary>
        private Data GetData(KeyValuePair<PumpCurveSpeedPoints, Data> item)
        {
            if (item.Value == null)
            {
                PumpCurveSpeedPoints key = item.Key;
                var data = this.ComputeData(key);
                pumpCurves[key] = data;
                return data;
            }

            return item.Value;
        }

        private class Data
        {
            public double MaxFlow { get; set; }
            public double MaxHead { get; set; }

            public Data Clone()
            {
                return new Data { MaxFlow = MaxFlow, MaxHead = MaxHead };
            }

            /// <summary>
            /// For example, MaxHead 40 and MaxFlow 10 give {40, 0, -0.4}, in ascending degree; at
            /// flow 10 that evaluates to 40 - 0.4 * 100 = 0.
            /// </summary>
            public double[] GetCoefficients()
            {
                // Quadratic curve coefficients, given that the curve should go through (0, MaxHead) and (MaxFlow, 0)
                return new double[] { MaxHead, 0.0, -MaxHead / (MaxFlow * MaxFlow) };
            }
        }
    }
}
