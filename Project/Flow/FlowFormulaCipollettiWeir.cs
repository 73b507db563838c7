/*
 * Cipolletti weir formula. Once Width is set, it delegates to a FlowFormulaStandard in meters and
 * liters per second, whose first coefficient grows linearly with the width; without a width it
 * cannot estimate.
 */
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
	public class FlowFormulaCipollettiWeir : FlowFormulaBase
	{
		public FlowFormulaCipollettiWeir()
			: base(FlowFormulaId.CipollettiWeir)
		{
		}

		public override void Accept(IFlowFormulaVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override FlowFormulaBase GetInternalFormula()
		{
			if (this.Width.HasValue)
			{
				return new FlowFormulaStandard(1859 * this.Width.Value, 0, 1.0, 1.50, LengthUnit.Meters, FlowUnit.LitersPerSecond);
			}

			return FlowFormulaBase.NotImplementedFlowFormula;
		}

		public double? Width { get; set; }
	}
}
