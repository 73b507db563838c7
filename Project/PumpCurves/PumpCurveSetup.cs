using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BriraRa.Project.PumpCurves
{
	/// <summary>
	/// The computational settings of a pump curve.
	/// </summary>
	public class PumpCurveSetup : ICloneable
	{
		#region Fields

		private static List<PumpCurveMethodData> globalPumpCurveMethods = new List<PumpCurveMethodData>();
		private List<PumpCurveMethodData> allPumpCurveMethods;
		private static PumpCurveMethod defaultPumpCurveMethod;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PumpCurveSetup"/> class.
		/// </summary>
		public PumpCurveSetup()
		{
			InitialSpeed = 1000;
			FlowMaximum = 100;
			HeadMaximum = 100;
			// clone methods
			allPumpCurveMethods = globalPumpCurveMethods.Select(m => m.Clone()).ToList();
			// setup default method
			SelectedCurveMethod = defaultPumpCurveMethod;
		}

		private PumpCurveSetup(PumpCurveSetup other)
		{
			// clone methods
			allPumpCurveMethods = other.allPumpCurveMethods.Select(m => m.Clone()).ToList();
			// copy other settings
			CopySettingsOnlyFrom(other);
		}

		static PumpCurveSetup()
		{
			FillCurveMethods();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes a new object that is a copy of the current instance. The clone can be changed without affecting the original one.
		/// </summary>
		/// <returns>A new object that is a copy of the current instance.</returns>
		public PumpCurveSetup Clone()
		{
			return new PumpCurveSetup(this);
		}

		/// <summary>
		/// Copies all settings from the other <see cref="PumpCurveSetup"/> object to this one.
		/// </summary>
		/// <param name="other">The other object.</param>
		public void CopySettingsOnlyFrom(PumpCurveSetup other)
		{
			DisplayCurveSegmentsPoints = other.DisplayCurveSegmentsPoints;
			FlowInterval = other.FlowInterval;
			FlowMaximum = other.FlowMaximum;
			FlowMinimum = other.FlowMinimum;
			GenerateCurveFromHead = other.GenerateCurveFromHead;
			HeadInterval = other.HeadInterval;
			HeadMaximum = other.HeadMaximum;
			HeadMinimum = other.HeadMinimum;
			ImpellerSize = other.ImpellerSize;
			InitialSpeed = other.InitialSpeed;
			Name = other.Name;
			ReferenceCurve = other.ReferenceCurve;
			SelectedCurveMethod = other.SelectedCurveMethod;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets all methods supported to generate approximated pump curves.
		/// </summary>
		public IEnumerable<PumpCurveMethodData> AllPumpCurveMethods => allPumpCurveMethods;

		/// <summary>
		/// Gets or sets a value indicating whether interpolation points in a spline curve should be displayed.
		/// </summary>
		public bool DisplayCurveSegmentsPoints { get; set; }

		/// <summary>
		/// Gets or sets the flow interval to generate the approximated curve.
		/// </summary>
		public double FlowInterval { get; set; }

		/// <summary>
		/// Gets or sets the maximum flow used to generate the approximated curve.
		/// </summary>
		public double FlowMaximum { get; set; }

		/// <summary>
		/// Gets or sets the minimum flow used to generate the approximated curve.
		/// </summary>
		public double FlowMinimum { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to generate curve from head (true) or flow (false).
		/// </summary>
		public bool GenerateCurveFromHead { get; set; }

		/// <summary>
		/// Gets or sets the head interval to generate the approximated curve.
		/// </summary>
		public double HeadInterval { get; set; }

		/// <summary>
		/// Gets or sets the maximum head used to generate the approximated curve.
		/// </summary>
		public double HeadMaximum { get; set; }

		/// <summary>
		/// Gets or sets the minimum head used to generate the approximated curve.
		/// </summary>
		public double HeadMinimum { get; set; }

		/// <summary>
		/// Gets or sets the initial speed to use on the data grid view.
		/// </summary>
		public double InitialSpeed { get; set; }

		/// <summary>
		/// The reference impeller size for the X axis. May be empty.
		/// <para></para>
		/// Default: empty.
		/// </summary>
		public double? ImpellerSize { get; set; }

		/// <summary>
		/// Gets or sets the name of the users that generated the calculation.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the curve is only a reference.
		/// </summary>
		public bool ReferenceCurve { get; set; }

		/// <summary>
		/// Gets or sets the selected curve method the user selected.
		/// </summary>
		public PumpCurveMethod SelectedCurveMethod
		{
			get { return SelectedCurveMethodData == null ? PumpCurveMethod.None : SelectedCurveMethodData.Method; }
			set
			{
				if (value != SelectedCurveMethod)
				{
					SelectedCurveMethodData = null;
					foreach (var item in allPumpCurveMethods)
						if (item.Method == value)
						{
							SelectedCurveMethodData = item;
							break;
						}
				}
			}
		}

		/// <summary>
		/// Gets or sets the selected method that the user selected.
		/// </summary>
		[XmlIgnore]
		public PumpCurveMethodData SelectedCurveMethodData { get; set; }

		#endregion

		#region ICloneable methods

		object ICloneable.Clone()
		{
			return new PumpCurveSetup(this);
		}

		#endregion

		#region Private methods

		private static void FillCurveMethods()
		{
			var maxHeadMaxFlow = new PumpCurveMethodData(PumpCurveMethod.MaxHeadMaxFlow, CurveEquationsResources.MaxHeadMaxFlow, new MaxHeadMaxFlow());
			var quadraticRegression = new PumpCurveMethodData(PumpCurveMethod.QuadraticCurve, CurveEquationsResources.QuadraticCurve, new QuadraticRegressionCurve(false));
			var symmetricQuadraticRegression = new PumpCurveMethodData(PumpCurveMethod.SymmetricQuadraticCurve, CurveEquationsResources.SymmetricQuadraticCurve, new QuadraticRegressionCurve(true));
			var cubicRegression = new PumpCurveMethodData(PumpCurveMethod.CubicCurve, CurveEquationsResources.CubicCurve, new CubicRegressionCurve());
			var linearRegression = new PumpCurveMethodData(PumpCurveMethod.LinearCurve, CurveEquationsResources.LinearCurve, new LinearRegressionCurve());
			var cubicSpline = new PumpCurveMethodData(PumpCurveMethod.CubicSpline, CurveEquationsResources.CubicSpline, new SplineCurve());
			var quadraticSpline = new PumpCurveMethodData(PumpCurveMethod.QuadraticSpline, CurveEquationsResources.QuadraticSpline, new QuadraticSplineCurve(false));
			var quadraticSplineLinearStart = new PumpCurveMethodData(PumpCurveMethod.QuadraticSplineLinearStart, CurveEquationsResources.QuadraticSplineFirstSegmentLinear, new QuadraticSplineCurve(true));

			globalPumpCurveMethods.AddRange(new[]
			{
				maxHeadMaxFlow,
				quadraticRegression,
				symmetricQuadraticRegression,
				cubicRegression,
				linearRegression,
				cubicSpline,
				quadraticSpline,
				quadraticSplineLinearStart,
			});

			// cubic spline is the default method
			defaultPumpCurveMethod = PumpCurveMethod.CubicSpline;
		}

		#endregion
	}
}
