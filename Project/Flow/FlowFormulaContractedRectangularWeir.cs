/*
 * Contracted rectangular weir formula. It computes flow directly as K·(W − 0.2h)·h^1.5 instead of
 * through an internal formula, and it exposes K rescaled for other units.
 */
namespace BriraRa.Project.Flow
{
	using BriraRa.Common.Units.Converters;
	using System;

	public class FlowFormulaContractedRectangularWeir : FlowFormulaBase
	{
		private const double K = 1838;

		public FlowFormulaContractedRectangularWeir()
			: base(FlowFormulaId.ContractedRectangularWeir)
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

		public override double? EstimateFlow(double height)
		{
			// A missing width, a height above the width, or a NaN or non-positive result all give
			// null. Example: W = 1 and h = 0.5 give 1838·0.9·0.354 ≈ 585.
			if (  this.Width.HasValue 
                && height <= this.Width.Value * 1)
			{
				var result = K * (this.Width.Value - 0.2 * height) * Math.Pow(height, 1.5);
                if (!double.IsNaN(result) && result > 0)
                {
                    return result;
                }
			}

			return null;
		}

        public override FlowFormulaBase GetInternalFormula()
        {
            return FlowFormulaBase.NotImplementedFlowFormula;
        }

		public static double GetKForUnits(LengthUnitConverter lengthConverter, FlowUnitConverter flowConverter)
		{
			// K is multiplied by the length factor raised to 2.5 and by the flow factor, read from
			// ConvertFrom(1) and ConvertTo(1).
			var lenInFeetPow25 = Math.Pow(lengthConverter.ConvertFrom(1), (double)5 / 2);
			var flowInFoot3PerMin = flowConverter.ConvertTo(1);
			var result = K * lenInFeetPow25 * flowInFoot3PerMin;
			return result;
		}

		public double? Width { get; set; }
	}
}
