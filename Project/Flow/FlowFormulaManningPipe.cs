/*
 * Manning formula for a partly full circular pipe. For a depth below the diameter, it computes the
 * wetted circular segment's perimeter and area. ComputeFlowFromWettedAreaAndPerimeter then applies
 * Manning's relation; the open-channel formula reuses this helper.
 */
using BriraRa.Common.Units.Converters;
using System;

namespace BriraRa.Project.Flow
{
	public class FlowFormulaManningPipe : FlowFormulaBase
	{
		public FlowFormulaManningPipe()
			: base(FlowFormulaId.ManningPipe)
		{
		}

		public override void Accept(IFlowFormulaVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override bool CanEstimateFlow
		{
			get { return true; }
		}

		/// <summary>
		/// Returns 1000·A·(A/P)^(2/3)·factor, where the factor is √slope divided by the Manning
		/// coefficient. A zero perimeter returns 0 before any division.
		/// </summary>
		public static double? ComputeFlowFromWettedAreaAndPerimeter(double slopeAndCoefficientFactor, double wettedPerimeter, double wettedArea)
		{
			if (wettedPerimeter == 0d)
			{
				return 0d;
			}

			var aoverp = wettedArea / wettedPerimeter;
			// Manning's formula gives m3/s; flows are estimated in l/s
			return 1000d * wettedArea * Math.Pow(aoverp, 2d / 3) * slopeAndCoefficientFactor;
		}

		public override double? EstimateFlow(double flowDepth)
		{
			double slopeAndCoefficientFactor,
				wetperimeter, wetArea;

			double angle_radians, temp1, temp2;
			// A negative depth, a depth equal to or above the diameter, or any missing parameter
			// gives null, so a completely full pipe gets no estimate.
			if (this.ManningCoefficient.HasValue &&
				this.PipeDiameter.HasValue &&
				this.PipeSlope.HasValue &&
				flowDepth >= 0 &&
				flowDepth < this.PipeDiameter.Value)
			{
				// Depths at or below one ten-thousandth of the diameter count as empty and return
				// 0 without the trigonometry.
				if (flowDepth * 10000 <= this.PipeDiameter.Value)
				{
					return 0d;
				}

				var wetdepthRatio = flowDepth / this.PipeDiameter.Value;

				// Half the central angle of the wet segment. A depth ratio of 0.5 gives acos(0) =
				// π/2, so the perimeter is π·D/2, half the circumference.
				angle_radians = Math.Acos(1 - wetdepthRatio * 2);
				wetperimeter = (2 * angle_radians) * this.PipeDiameter.Value / 2;

				var radius = this.PipeDiameter.Value / 2;
				temp1 = radius * radius * angle_radians;

				temp2 = flowDepth - radius;

				// The signed triangle term (h − r)·√(h(D − h)) is negative below half full and
				// positive above. Example: D = 2 and h = 1 give π/2 + 0, half the pipe's area.
				temp2 = Math.Sqrt(flowDepth * (this.PipeDiameter.Value - flowDepth)) * temp2;

				wetArea = temp1 + temp2;

				slopeAndCoefficientFactor = Math.Sqrt(this.PipeSlope.Value) / this.ManningCoefficient.Value;

				return FlowFormulaManningPipe.ComputeFlowFromWettedAreaAndPerimeter(slopeAndCoefficientFactor, wetperimeter, wetArea);
			}

            return null;
		}

        public override FlowFormulaBase GetInternalFormula()
        {
            return FlowFormulaBase.NotImplementedFlowFormula;
        }

		public double? ManningCoefficient { get; set; }

		public ManningCoefficientId? ManningCoefficientId { get; set; }

		public double? PipeDiameter { get; set; }

		public double? PipeSlope { get; set; }
	}
}
