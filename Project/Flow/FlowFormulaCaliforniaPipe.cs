/*
 * California pipe formula that only delegates. With a positive PipeDiameter it builds a
 * FlowFormulaStandard in feet and US gallons per minute; otherwise it has no internal formula and
 * cannot estimate.
 */
namespace BriraRa.Project.Flow
{
	using BriraRa.Common.Units.Converters;
	using System;

	public class FlowFormulaCaliforniaPipe : FlowFormulaBase
	{
		public FlowFormulaCaliforniaPipe()
			: base(FlowFormulaId.CaliforniaPipe)
		{
		}

		public override void Accept(IFlowFormulaVisitor visitor)
		{
			visitor.Visit(this);
		}

		public double? PipeDiameter { get; set; }

        public override FlowFormulaBase GetInternalFormula()
        {
			if (this.PipeDiameter.HasValue)
			{
				if (this.PipeDiameter.Value > 0)
				{
					// Example: a diameter of 2 gives a ≈ 4680·5.58 ≈ 26100, and the reciprocal,
					// 0.5, is passed as the third coefficient.
					var a = 4680 * Math.Pow(this.PipeDiameter.Value, 2.48);
					var b = 1 / this.PipeDiameter.Value;
					var d = 1.88;

					return new FlowFormulaStandard(a, 0, b, d, LengthUnit.Feet, FlowUnit.USGallonsPerMinute);
				}
			}

            return FlowFormulaBase.NotImplementedFlowFormula;
        }
	}
}
