/*
 * Maps each listed FlowFormulaId to a fresh instance of its formula class. Every call returns a
 * new object, and an id without a matching case yields null instead of throwing.
 */
namespace BriraRa.Project.Flow
{
	public static class FlowFormulaFactory
	{
		#region methods
		/// <summary>
		/// Callers must handle a null result, for example for an integer cast to FlowFormulaId that
		/// matches none of the fifteen cases.
		/// </summary>
		public static FlowFormulaBase Create(FlowFormulaId formulaId)
		{
			FlowFormulaBase result;
			switch (formulaId)
			{
				case FlowFormulaId.CaliforniaPipe:
					result = new FlowFormulaCaliforniaPipe();
					break;
				case FlowFormulaId.CipollettiWeir:
					result = new FlowFormulaCipollettiWeir();
					break;
				case FlowFormulaId.ContractedRectangularWeir:
					result = new FlowFormulaContractedRectangularWeir();
					break;
				case FlowFormulaId.LeopoldLagco:
					result = new FlowFormulaLeopoldLagco();
					break;
				case FlowFormulaId.LookUpTable:
					result = new FlowFormulaLookUpTable();
					break;
				case FlowFormulaId.ManningOpenChannel:
					result = new FlowFormulaManningOpenChannel();
					break;
				case FlowFormulaId.ManningPipe:
					result = new FlowFormulaManningPipe();
					break;
				case FlowFormulaId.Measured:
					result = new FlowFormulaMeasured();
					break;
				// None still produces an object, a FlowFormulaNone, rather than null.
				case FlowFormulaId.None:
					result = new FlowFormulaNone();
					break;
				case FlowFormulaId.PalmerBowlus:
					result = new FlowFormulaPalmerBowlus();
					break;
				case FlowFormulaId.Parshall:
					result = new FlowFormulaParshall();
					break;
				case FlowFormulaId.PolynomialFlowFormula:
					result = new FlowFormulaPolynomial();
					break;
				case FlowFormulaId.StandardFlowFormula:
					result = new FlowFormulaStandard();
					break;
				case FlowFormulaId.SuppressedRectangularWeir:
					result = new FlowFormulaSuppressedRectangularWeir();
					break;
				case FlowFormulaId.VNotchWeir:
					result = new FlowFormulaVNotchWeir();
					break;
				default:
					result = null;
					break;
			}

			return result;
		}
		#endregion
	}
}
