using System.Collections.Generic;

namespace BriraRa.Project.PumpCurves
{
	/// <summary>
	/// Quadratic pump curve.
	/// </summary>
	internal class QuadraticSplineCurve : PumpCurveBase
	{
		#region Fields

		private class Data
		{
			private PumpCurveSpeedPoints points;

			public Data(PumpCurveSpeedPoints points)
			{
				this.points = points;
			}
		}

		private Dictionary<PumpCurveSpeedPoints, Data> pumpCurves = new Dictionary<PumpCurveSpeedPoints, Data>();
		private bool stableBegin = true;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="QuadraticSplineCurve"/> class.
		/// </summary>
		/// <param name="stableBegin">if set to <c>true</c> [stable begin].</param>
		public QuadraticSplineCurve(bool stableBegin)
		{
			this.stableBegin = stableBegin;
		}

		private QuadraticSplineCurve(QuadraticSplineCurve other)
		{
			this.stableBegin = other.stableBegin;
			foreach (var curve in other.pumpCurves)
			{
				var cloned = curve.Key.Clone();
				pumpCurves.Add(cloned, new Data(cloned));
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds the new speed curve information.
		/// </summary>
		/// <param name="curveInfo">The curve information.</param>
		public override void AddData(PumpCurveSpeedPoints curveInfo)
		{
			pumpCurves.Add(curveInfo, new Data(curveInfo));
		}

		public override PumpCurveBase Clone()
		{
			return new QuadraticSplineCurve(this);
		}

		/// <summary>
		/// Gets an assisting curve estimator for the given speed.
		/// <para>The estimator is used to help fit user points.</para>
		/// </summary>
		/// <param name="speed">The speed, in RPMs.</param>
		/// <returns>A new instance of <see cref="PumpCurveEstimatorBase"/> specified for the speed.</returns>
		public override PumpCurveEstimatorBase GetEstimator(double speed)
		{
			if (pumpCurves.Count == 0)
				return new NullEstimator();

			// find two closest speeds to fit
			var neighbours = PumpCurvesHelper.FindNeighbourPumpSpeedItems(pumpCurves, speed);

			if (neighbours.HasSingleNeighbour)
			{
				var speedRatio = speed / neighbours.SingleSpeed.Key.Speed;
				return new QuadraticSplineEstimator(neighbours.SingleSpeed.Key, speedRatio, stableBegin);
			}

			var speed1 = neighbours.PreviousSpeed.Key.Speed;
			var speed2 = neighbours.NextSpeed.Key.Speed;
			var ratio1 = speed / speed1;
			var ratio2 = speed / speed2;
			var factor1 = (speed2 - speed) / (speed2 - speed1);
			var factor2 = 1 - factor1;
			return new InterpolationEstimator(new QuadraticSplineEstimator(neighbours.PreviousSpeed.Key, ratio1, stableBegin), factor1,
				new QuadraticSplineEstimator(neighbours.NextSpeed.Key, ratio2, stableBegin), factor2);
		}

		/// <summary>
		/// Removes the speed curve information.
		/// </summary>
		/// <param name="curveInfo">The curve information.</param>
		public override void RemoveData(PumpCurveSpeedPoints curveInfo)
		{
			pumpCurves.Remove(curveInfo);
		}

		/// <summary>
		/// Updates the speed curve information.
		/// </summary>
		/// <param name="curveInfo">The curve information.</param>
		public override void UpdateData(PumpCurveSpeedPoints curveInfo)
		{
			pumpCurves[curveInfo] = new Data(curveInfo);
		}

		#endregion
	}
}
