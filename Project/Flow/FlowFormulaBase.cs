/*
 * Abstract root for flow formulas. Each subclass carries a FlowFormulaId and dispatches visitors
 * through Accept. A subclass may also supply an internal formula, and the default CanEstimateFlow
 * and EstimateFlow hand their work to it. Subclasses either override those two members directly or
 * return a FlowFormulaStandard built from their own parameters. A null internal formula means the
 * formula cannot estimate and yields no flow.
 */
namespace BriraRa.Project.Flow
{
	using BriraRa.Common.Units.Converters;

	public abstract class FlowFormulaBase
	{
		/// <summary>
		/// Filled lazily by the PredefinedFlumesVisitor property and reused for the life of this
		/// object.
		/// </summary>
		private PredefinedFlumesVisitor predefinedFlumesVisitor;
        
        public abstract void Accept(IFlowFormulaVisitor visitor);

        public abstract FlowFormulaBase GetInternalFormula();

		protected FlowFormulaBase(FlowFormulaId id)
		{
			this.Id = id;
		}

		public FlowFormulaId Id { get; private set; }

		public virtual bool CanEstimateFlow
		{
            get
            {
                // GetInternalFormula is called again on every read, so subclasses that build a new
                // FlowFormulaStandard do so each time.
                var internalFormula = GetInternalFormula();
                return internalFormula != null && internalFormula.CanEstimateFlow;
            }
		}

		public virtual double? EstimateFlow(double height)
		{
            var internalFormula = GetInternalFormula();
            return internalFormula == null ? null : internalFormula.EstimateFlow(height);
		}

		public PredefinedFlumesVisitor PredefinedFlumesVisitor
		{
            get
            {
                // This formula visits the new visitor only once. Later reads return the cached
                // visitor without visiting again.
                if (this.predefinedFlumesVisitor == null)
                {
                    this.predefinedFlumesVisitor = new PredefinedFlumesVisitor();
                    this.Accept(this.predefinedFlumesVisitor);
                }

                return this.predefinedFlumesVisitor;
            }
		}

        /// <summary>
        /// A negative index yields null. Otherwise the row's A, B, C and D values become a
        /// FlowFormulaStandard in the given height and flow units. An index past the end of the
        /// array throws.
        /// </summary>
        internal static FlowFormulaBase GetInternalFormula(StandardFlumeData[] data, int index, LengthUnit heightUnit, FlowUnit flowUnit)
		{
            if (index < 0)
            {
                return FlowFormulaBase.NoInternalFlowFormula;
            }
            else
            {
                // The cast from float to double is not really necessary, but written explicitly to mark that the value is casted.
                return new FlowFormulaStandard((double)data[index].A, (double)data[index].B, (double)data[index].C, (double)data[index].D, heightUnit, flowUnit);
            }
		}

		/// <summary>
		/// Both sentinels are null, so in either case CanEstimateFlow reports false and
		/// EstimateFlow returns null.
		/// </summary>
		protected static FlowFormulaBase NotImplementedFlowFormula
		{
            get { return null; }
		}

        protected static FlowFormulaBase NoInternalFlowFormula
		{
            get { return null; }
		}

	}
}
