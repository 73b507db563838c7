using System.Collections.Generic;

namespace BriraRa.Project.PumpCurves
{
	/// <summary>
	/// Pump curves with two neighbour speed items.
	/// </summary>
	/// <typeparam name="T">The type of the custom data.</typeparam>
	class NeighbourPumpCurves<T>
	{
		#region Fields

		private KeyValuePair<PumpCurveSpeedPoints, T>? nextSpeed;
		private KeyValuePair<PumpCurveSpeedPoints, T>? previousSpeed;
		private KeyValuePair<PumpCurveSpeedPoints, T>? singleSpeed;

		#endregion

		#region Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="NeighbourPumpCurves{T}"/> class.
		/// </summary>
		/// <param name="previousSpeed">The previous speed (lower ones).</param>
		/// <param name="nextSpeed">The next speed (higher ones).</param>
		/// <param name="desiredSpeed">The desired speed.</param>
		public NeighbourPumpCurves(KeyValuePair<PumpCurveSpeedPoints, T>? previousSpeed, KeyValuePair<PumpCurveSpeedPoints, T>? nextSpeed, double desiredSpeed)
		{
			this.previousSpeed = previousSpeed;
			this.nextSpeed = nextSpeed;
			this.singleSpeed = !previousSpeed.HasValue ? nextSpeed : (!nextSpeed.HasValue ? previousSpeed : default(KeyValuePair<PumpCurveSpeedPoints, T>?));
			DesiredSpeed = desiredSpeed;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the desired speed for the curve.
		/// </summary>
		/// <value>
		/// The desired speed.
		/// </value>
		public double DesiredSpeed { get; private set; }

		/// <summary>
		/// Gets a value indicating whether neighbours are from the same speed, so they use only a single neighbour.
		/// </summary>
		/// <value>
		/// The has a single neighbour.
		/// </value>
		public bool HasSingleNeighbour => singleSpeed.HasValue;

		/// <summary>
		/// Gets the next pump curve.
		/// </summary>
		/// <value>
		/// The next speed.
		/// </value>
		public KeyValuePair<PumpCurveSpeedPoints, T> NextSpeed => nextSpeed.Value;

		/// <summary>
		/// Gets the previous pump curve.
		/// </summary>
		/// <value>
		/// The previous speed.
		/// </value>
		public KeyValuePair<PumpCurveSpeedPoints, T> PreviousSpeed => previousSpeed.Value;

		/// <summary>
		/// Gets a single speed, in case only one speed could be fetched as neighbour.
		/// </summary>
		/// <value>
		/// The single speed.
		/// </value>
		public KeyValuePair<PumpCurveSpeedPoints, T> SingleSpeed => singleSpeed.Value;

		#endregion
	}
}
