using System;

namespace BriraRa.Common.Statistics
{
    /// <summary>
    ///   One pass, running variance calculation using Knuth/Welford method.
    ///   Ref: Art of Computer Programming, Vol 2, p.232
    /// 
    /// usage:
    ///   // just instantiate one RunningVariance
    ///   RunningVariance rv = new RunningVariance();
    /// 
    ///   // ...and call rv.Add(double) 
    ///   while((thing = morething())) rv.Add(thing);
    /// 
    ///   // results are immediately available:
    ///   Console.WriteLine(rv.SampleVariance);
    /// </summary>
    public class RunningVariance : RunningVarianceBase
    {
        public void Add(double value)
        {
            DoAdd(value, 1.0);
        }
    }


    public class RunningWeightedVariance : RunningVarianceBase
    {
        public void Add(double value, double weight)
        {
            DoAdd(value, weight);
        }


        public new double TotalWeight
        {
            get { return base.TotalWeight; }
        }
    }


    public abstract class RunningVarianceBase
    {
        private int n;
        private double M2;

        private double maximum;
        private double mean;
        private double minimum;
        private double sumWeight;


        protected RunningVarianceBase()
        {
            minimum = double.MaxValue;
            maximum = double.MinValue;
        }


        protected void DoAdd(double value, double weight)
        {
            if (value > maximum)
                maximum = value;

            if (value < minimum)
                minimum = value;

            n++;
            if (weight == 0.0) {
                return;
            }

            double newSumWeight = weight + sumWeight;
            double delta = value - mean;
            double temp = delta * weight / newSumWeight;

            mean += temp;
            M2 += sumWeight * delta * temp;
            sumWeight = newSumWeight;
        }


        protected double TotalWeight { get { return sumWeight; } }


        #region Private global functions
        private static double? ComputeDeviation(double? variance)
        {
            if (variance == null)
                return NullValue;

            return Math.Sqrt((double)variance);
        }

        /// <summary>
        /// Centralises the null type of double
        /// </summary>
        private static double? NullValue
        {
            get { return null; }
        }
        #endregion

        #region Proprieties
        /// <summary>
        /// Gets the weighted mean of the values added
        /// </summary>
        public double? Average
        {
            get
            {
                if (sumWeight > 0.0) {
                    return mean;
                }

                return NullValue;
            }
        }

        /// <summary>
        /// Size of current dataset
        /// </summary>
        public int Count
        {
            get { return n; }
        }


        /// <summary>
        /// Gets the biggest sample value seen
        /// </summary>
        public double? Maximum
        {
            get
            {
                if (n < 1) return NullValue;

                return maximum;
            }
        }

        /// <summary>
        /// Gets the smallest sample value seen
        /// </summary>
        public double? Minimum
        {
            get
            {
                if (n < 1) return NullValue;
                
                return minimum;
            }
        }


        public double? PopulationStandardDeviation
        {
            get { return ComputeDeviation(PopulationVariance); }
        }

        /// <summary>
        /// Gets the biased population RunningVariance
        /// </summary>
        public double? PopulationVariance
        {
            get
            {
                if (n < 1 || sumWeight == 0.0)
                    return NullValue;

                return M2 / sumWeight;
            }
        }


        /// <summary>
        /// Gets the square root of the unbiased 'sample' RunningVariance
        /// </summary>
        public double? SampleStandardDeviation
        {
            get { return ComputeDeviation(SampleVariance); }
        }


        /// <summary>
        /// Gets the unbiased 'sample' RunningVariance
        /// </summary>
        public double? SampleVariance
        {
            get
            {
                if (n < 2)
                    return NullValue;

                return PopulationVariance * n / (n - 1);
            }
        }
        #endregion
    }
}
