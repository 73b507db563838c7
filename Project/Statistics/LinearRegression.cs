using System;
using MathNet.Numerics.LinearAlgebra;

namespace BriraRa.Project.Statistics
{
    /// <summary>
    /// Weighted linear least squares: finds the coefficients c minimizing sum(w[i] * (y[i] - sum(c[j] * x[j, i]))^2).
    /// </summary>
    public class LinearRegression
    {
        /// <summary>
        /// The fitted coefficients, one per row of the observations; null when the observations can't determine them.
        /// </summary>
        public double[] Coefficients { get; private set; }

        /// <summary>
        /// Fits the coefficients to the observations.
        /// </summary>
        /// <param name="y">The observed values.</param>
        /// <param name="x">The observed variables: x[j, i] is variable j of observation i.</param>
        /// <param name="w">The weight of each observation.</param>
        /// <returns>Whether the observations determine the coefficients.</returns>
        public bool Regress(double[] y, double[,] x, double[] w)
        {
            var a = Matrix<double>.Build.Dense(y.Length, x.GetLength(0), (i, j) => x[j, i] * Math.Sqrt(w[i]));
            var b = Vector<double>.Build.Dense(y.Length, i => y[i] * Math.Sqrt(w[i]));
            var qr = a.QR();
            this.Coefficients = qr.IsFullRank ? qr.Solve(b).ToArray() : null;
            return this.Coefficients != null;
        }
    }
}
