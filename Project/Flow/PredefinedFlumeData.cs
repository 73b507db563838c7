/*
 * Immutable description of one selectable flume: its width and width unit, the formula it was
 * listed for, and a factory that builds a new formula for that flume each time it is called.
 */
namespace BriraRa.Project.Flow
{
    using BriraRa.Common.Units.Converters;
    using System;

    public class PredefinedFlumeData
    {
        public PredefinedFlumeData(double width, LengthUnit unit, FlowFormulaBase sourceFormula, Func<FlowFormulaBase> createFormula)
        {
            this.CreateFormula = createFormula;
            this.SourceFormula = sourceFormula;
            this.Width = width;
            this.WidthUnit = unit;
        }

        public Func<FlowFormulaBase> CreateFormula { get; private set; }

        public FlowFormulaBase SourceFormula { get; private set; }

        public double Width { get; private set; }

        public LengthUnit WidthUnit { get; private set; }
    }
}
