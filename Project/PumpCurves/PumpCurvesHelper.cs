using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.PumpCurves
{
	/// <summary>
	/// Pump curve helper methods.
	/// </summary>
	internal class PumpCurvesHelper
	{
		#region Methods

		/// <summary>
		/// Creates a polynomial estimator based on the given coefficients.
		/// </summary>
		/// <param name="coefficients">The polynomial coefficients, or null to return a null estimator.</param>
		/// <returns>A curve estimator.</returns>
		public static PumpCurveEstimatorBase CreatePolynomialEstimator(double[] coefficients)
		{
			if (coefficients != null)
				// first look for most high grade coefficient
				for (var i = coefficients.Length - 1; i > 0; --i)
					if (coefficients[i] != 0)
					{
						double[] fixedCoefficients;
						var fixedCount = i + 1;

						if (fixedCount != coefficients.Length)
						{
							fixedCoefficients = new double[fixedCount];
							Array.Copy(coefficients, fixedCoefficients, fixedCount);
						}
						else
							fixedCoefficients = coefficients;

						switch (i)
						{
							case 1:
								return new LinearEstimator(fixedCoefficients);
							case 2:
								return new QuadraticEstimator(fixedCoefficients);
							case 3:
								return new CubicEstimator(fixedCoefficients);
						}

						// go to default case
						break;
					}

			return new NullEstimator();
		}

		/// <summary>
		/// Finds the two closest pump curve speed items that are closest to the desired speed. The closest items will be the previous speed (speeds that are lower than the desired one), and the next speed (speed that is higher than the desired one).
		/// </summary>
		/// <typeparam name="T">The type of the custom data.</typeparam>
		/// <param name="pumpCurves">The pump curves.</param>
		/// <param name="desiredSpeed">The desired pump curve speed.</param>
		/// <returns>The neighbour speeds if there is a previous speed, next speed, or both.</returns>
		public static NeighbourPumpCurves<T> FindNeighbourPumpSpeedItems<T>(Dictionary<PumpCurveSpeedPoints, T> pumpCurves, double desiredSpeed)
		{
			KeyValuePair<PumpCurveSpeedPoints, T>? previousSpeed = null;
			KeyValuePair<PumpCurveSpeedPoints, T>? nextSpeed = null;

			foreach (var pumpCurve in pumpCurves)
			{
				if (pumpCurve.Key.Speed <= desiredSpeed)
					if (!previousSpeed.HasValue || pumpCurve.Key.Speed > previousSpeed.Value.Key.Speed)
						previousSpeed = pumpCurve;
				if (pumpCurve.Key.Speed >= desiredSpeed)
					if (!nextSpeed.HasValue || pumpCurve.Key.Speed < nextSpeed.Value.Key.Speed)
						nextSpeed = pumpCurve;
			}

			// make only left as speed point
			if (previousSpeed.HasValue && nextSpeed.HasValue)
				if (previousSpeed.Value.Key == nextSpeed.Value.Key)
					nextSpeed = null;

			return new NeighbourPumpCurves<T>(previousSpeed, nextSpeed, desiredSpeed);
		}

		/// <summary>
		/// Interpolates polynomial coefficients between two speeds, on a logarithmic speed scale.
		/// </summary>
		/// <param name="speed1">The first speed.</param>
		/// <param name="coefficients1">The coefficients at the first speed.</param>
		/// <param name="speed2">The second speed.</param>
		/// <param name="coefficients2">The coefficients at the second speed.</param>
		/// <param name="desiredSpeed">The desired speed.</param>
		/// <returns>The coefficients at the desired speed.</returns>
		public static double[] ScaleCoefficientsBetweenSpeeds(double speed1, double[] coefficients1, double speed2, double[] coefficients2, double desiredSpeed)
		{
			if (coefficients1.Length != coefficients2.Length) throw new ArgumentException();

			var logSpeed1 = Math.Log(speed1);
			var logSpeed2 = Math.Log(speed2);
			var logDesiredSpeed = Math.Log(desiredSpeed);

			var logDenominator = logSpeed2 - logSpeed1;
			var ratio1 = (logSpeed2 - logDesiredSpeed) / logDenominator;
			var ratio2 = (logDesiredSpeed - logSpeed1) / logDenominator;
			var ratioSum = ratio1 + ratio2;
			ratio1 /= ratioSum;
			ratio2 /= ratioSum;
			var maxCoefficients = Math.Max(coefficients1.Length, coefficients2.Length);
			var scaledCoefficients = new double[maxCoefficients];
			for (var i = 0; i != maxCoefficients; ++i)
				scaledCoefficients[i] = ratio1 * coefficients1[i] + ratio2 * coefficients2[i];
			return scaledCoefficients;
		}

		/// <summary>
		/// Scales polynomial estimator coefficients for the specified number of pumps.
		/// </summary>
		/// <param name="coefficients">The original coefficients.</param>
		/// <param name="pumpCount">The number of pumps.</param>
		/// <returns>A new coefficient table.</returns>
		public static double[] ScaleCoefficientsForPumpCount(double[] coefficients, int pumpCount)
		{
			double[] scaledCoefficients;

			if (coefficients != null)
			{
				scaledCoefficients = coefficients.Clone() as double[];
				DoScaleCoefficientsForPumpCount(scaledCoefficients, pumpCount);
			}
			else
				scaledCoefficients = null;

			return scaledCoefficients;
		}

		/// <summary>
		/// Scales polynomial estimator coefficients in function of the pump is rotating faster or slower the the expected speed.
		/// </summary>
		/// <param name="coefficients">The original coefficients.</param>
		/// <param name="speedRatio">The pump speed ratio</param>
		/// <returns>A new coefficient table.</returns>
		public static double[] ScaleCoefficientsForPumpSpeedRatio(double[] coefficients, double speedRatio)
		{
			double[] scaledCoefficients;

			if (coefficients != null)
			{
				if (speedRatio > 0)
				{
					scaledCoefficients = coefficients.Clone() as double[];
					DoScaleCoefficientsForPumpCount(scaledCoefficients, speedRatio);
					var speedRatio2 = speedRatio * speedRatio;
					for (var i = 0; i != coefficients.Length; ++i)
						scaledCoefficients[i] *= speedRatio2;
				}
				else
					// no pump running
					scaledCoefficients = new double[coefficients.Length];
			}
			else
				scaledCoefficients = null;

			return scaledCoefficients;
		}

		/// <summary>
		/// Solves a quadratic equation using the quadratic formula.
		/// <para>A quadratic equation is a polynomial equation of the form a*x^2 + b*x + c = 0.</para>
		/// </summary>
		/// <param name="a">Quadratic coefficient.</param>
		/// <param name="b">Linear coefficient.</param>
		/// <param name="c">Constant.</param>
		/// <returns>The two results of the equation.</returns>
		public static Tuple<double, double> SolveQuadraticEquation(double a, double b, double c)
		{
			var res = Math.Sqrt(b * b - 4 * a * c);
			var den = 2 * a;
			return new Tuple<double, double>((-b - res) / den, (-b + res) / den);
		}

		private static void DoScaleCoefficientsForPumpCount(double[] coefficients, double pumpCount)
		{
			if (pumpCount != 1)
			{
				var power = 1d;
				for (var i = 1; i != coefficients.Length; ++i)
				{
					power /= pumpCount;
					coefficients[i] *= power;
				}
			}
		}

		#endregion
	}
}
