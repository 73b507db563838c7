namespace BriraRa.Project.PumpCurves
{
	/// <summary>
	/// Quadratic regression curve.
	/// <para>This low complexity method adjusts speed data to a quadratic polynomial.</para>
	/// </summary>
	class QuadraticRegressionCurve : RegressionCurveBase
	{
		#region Fields

		private bool symmetric;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="QuadraticRegressionCurve"/> class.
		/// </summary>
		public QuadraticRegressionCurve()
		{
			// default constructor
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QuadraticRegressionCurve"/> class with or without symmetry.
		/// </summary>
		/// <param name="symmetric">if set to <c>true</c>, then zero is the max head: when head = 0, then flow = 0.</param>
		public QuadraticRegressionCurve(bool symmetric)
		{
			this.symmetric = symmetric;
		}

		private QuadraticRegressionCurve(QuadraticRegressionCurve other)
			: base(other)
		{
			this.symmetric = other.symmetric;
		}

		#endregion

		#region Methods

		public override PumpCurveBase Clone()
		{
			return new QuadraticRegressionCurve(this);
		}

		/// <summary>
		/// Gets an assisting curve estimator for the given speed.
		/// <para>The estimator is used to help fit user points.</para>
		/// </summary>
		/// <param name="speed">The speed, in RPMs.</param>
		/// <returns>A new instance of <see cref="PumpCurveEstimatorBase"/> specified for the speed.</returns>
		public override PumpCurveEstimatorBase GetEstimator(double speed)
		{
			return PumpCurvesHelper.CreatePolynomialEstimator(GetEstimatorCoefficients(speed, 2, symmetric));
		}

		/// <summary>
		/// Gets the coefficients of the specified speed.
		/// </summary>
		/// <param name="speed">The speed, can be an non existing speed.</param>
		/// <returns>An array containing each coefficient.</returns>
		public double[] GetCoefficients(double speed)
		{
			return GetEstimatorCoefficients(speed, 2, symmetric);
		}

		#endregion
	}
}
