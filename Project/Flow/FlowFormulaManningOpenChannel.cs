/*
 * Manning open-channel formula for a trapezoidal section. From the bottom width, the side angle,
 * the slope and the Manning coefficient, it builds the wetted area and perimeter for a given
 * depth. It then hands them to FlowFormulaManningPipe's shared Manning computation, which scales
 * the result by 1000.
 */
namespace BriraRa.Project.Flow
{
	using BriraRa.Common.Units.Converters;
	using System;

	public class FlowFormulaManningOpenChannel : FlowFormulaBase
	{
		public FlowFormulaManningOpenChannel()
			: base(FlowFormulaId.ManningOpenChannel)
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

		public override double? EstimateFlow(double flowDepth)
		{
			double cotAlfa, perimeterBot, topPerimeter, wettedPermieter, wettedArea;
			// A missing parameter or a depth of zero or less gives null.
			if (this.BottomWidth.HasValue
				&& this.ChannelSideAngle.HasValue
				&& this.ChannelSlope.HasValue
				&& this.ManningCoefficient.HasValue
				&& flowDepth > 0)
			{
				// ChannelSideAngle is read in degrees. Example: 45° gives a cotangent of 1, so a
				// bottom width of 2 and a depth of 1 give area (2 + 1)·1 = 3 and perimeter 2 + 2√2
				// ≈ 4.83.
				cotAlfa = 1 / Math.Tan(this.ChannelSideAngle.Value * Math.PI / 180);
				var SLopeVal = Math.Sqrt(this.ChannelSlope.Value);
				// The slope enters as its square root divided by the Manning coefficient, the same
				// factor the pipe formula builds.
				var SLopeFactorOverManningCoeff = SLopeVal / this.ManningCoefficient.Value;
				perimeterBot = cotAlfa;
				topPerimeter = 2 * Math.Sqrt(1 + cotAlfa * cotAlfa);
				wettedPermieter = this.BottomWidth.Value + flowDepth * topPerimeter;
				wettedArea = (this.BottomWidth.Value + flowDepth * perimeterBot) * flowDepth;
				return FlowFormulaManningPipe.ComputeFlowFromWettedAreaAndPerimeter(SLopeFactorOverManningCoeff, wettedPermieter, wettedArea);
			}
			return null;
		}

        public override FlowFormulaBase GetInternalFormula()
        {
            return FlowFormulaBase.NotImplementedFlowFormula;
        }

		public double? BottomWidth { get; set; }

		public double? ChannelSideAngle { get; set; }

		public double? ChannelSlope { get; set; }

		public double? ManningCoefficient { get; set; }

		public ManningCoefficientId? ManningCoefficientId { get; set; }

	}
}
