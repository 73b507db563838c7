/*
 * Copies the settings of a flow formula into a new OpenChannelFlowConfiguration by visiting that
 * formula. Most top-level visits first check that they are not nested, write their own fields,
 * many through shared width helpers, then call PostVisit. When the visitor was built with full
 * set, PostVisit also visits the formula's internal formula with nestedLevel raised. Standard and
 * polynomial parameters are stored in SI units, converting a copy when the formula uses other
 * units.
 */
using System;
using BriraRa.Common.Units.Converters;

namespace BriraRa.Project.Flow
{
    public class GetConfigurationVisitor : IFlowFormulaVisitor
    {
        /// <summary>
        /// With full true, the parameters of each visited formula's internal formula are recorded
        /// as well; with false, only the formula's own fields are.
        /// </summary>
        public GetConfigurationVisitor(bool full)
        {
            Configuration = new OpenChannelFlowConfiguration();
            this.full = full;
        }

        public OpenChannelFlowConfiguration Configuration { get; private set; }

        public void Visit(FlowFormulaCaliforniaPipe element)
        {
            VisitSetWidth(element, element.PipeDiameter);
        }

        public void Visit(FlowFormulaCipollettiWeir element)
        {
            VisitSetWidth(element, element.Width);
        }

        public void Visit(FlowFormulaContractedRectangularWeir element)
        {
            VisitSetWidth(element, element.Width);
        }

        public void Visit(FlowFormulaLeopoldLagco element)
        {
            VisitPredefinedFlumes(element);
        }

        public void Visit(FlowFormulaLookUpTable element)
        {
            EnsureNotNested();

            Configuration.LookUpTableSize = element.LookUpTableSize;

            PostVisit(element);
        }

        public void Visit(FlowFormulaManningOpenChannel element)
        {
            EnsureNotNested();

            Configuration.ChannelWidth = element.BottomWidth;
            Configuration.ChannelSideAngle = element.ChannelSideAngle;
            Configuration.ManningCoefficient = element.ManningCoefficient;
            Configuration.ManningCoefficientId = element.ManningCoefficientId;
            Configuration.Slope = element.ChannelSlope;

            PostVisit(element);
        }

        public void Visit(FlowFormulaManningPipe element)
        {
            EnsureNotNested();

            Configuration.ChannelWidth = element.PipeDiameter;
            Configuration.ManningCoefficient = element.ManningCoefficient;
            Configuration.ManningCoefficientId = element.ManningCoefficientId;
            Configuration.Slope = element.PipeSlope;

            PostVisit(element);
        }

        /// <summary>
        /// Measured and None formulas contribute nothing, so the configuration keeps its defaults.
        /// </summary>
        public void Visit(FlowFormulaMeasured element)
        {
        }

        public void Visit(FlowFormulaNone element)
        {
        }

        public void Visit(FlowFormulaPalmerBowlus element)
        {
            VisitPredefinedFlumes(element);
        }

        public void Visit(FlowFormulaParshall element)
        {
            VisitPredefinedFlumes(element);
        }

        public void Visit(FlowFormulaPolynomial element)
        {
            FlowFormulaPolynomial formula = element;
            // A copy is converted only when a unit differs from SI, so the stored coefficients are
            // always in SI units and the element itself is left untouched.
            if (element.HeightUnit != LengthUnitConverter.SIUnit ||
                element.FlowUnit != FlowUnitConverter.SIUnit)
            {
                formula = element.CreateForSIUnits();
            }

            // The coefficients become a degree 0 to 3 array with A first, matching the Horner
            // evaluation order.
            Configuration.PolynomialFormulaCoefficients =
                new PolynomialFormulaCoefficients(formula.HeightUnit, formula.FlowUnit, formula.A, formula.B, formula.C, formula.D);
        }

        /// <summary>
        /// Like the polynomial visit, this one has no EnsureNotNested check, so it can run as the
        /// nested visit PostVisit makes for the weir formulas.
        /// </summary>
        public void Visit(FlowFormulaStandard element)
        {
            FlowFormulaStandard formula = element;
            if (element.HeightUnit != LengthUnitConverter.SIUnit ||
                element.FlowUnit != FlowUnitConverter.SIUnit)
            {
                formula = element.CreateForSIUnits();
            }

            Configuration.StandardFormulaParameters =
                new StandardFormulaParameters(formula.A, formula.B, formula.C, formula.D, formula.HeightUnit, formula.FlowUnit);

        }

        public void Visit(FlowFormulaSuppressedRectangularWeir element)
        {
            VisitSetWidth(element, element.Width);
        }

        public void Visit(FlowFormulaVNotchWeir element)
        {
            EnsureNotNested();

            // The configuration stores half of this angle as its channel side angle.
            Configuration.VNotchAngle = element.AngleInDegrees;

            PostVisit(element);
        }

        private void EnsureNotNested()
        {
            // Formulas whose visits write top-level fields must not appear as internal formulas. A
            // nested visit of one throws InvalidOperationException, which PostVisit lets through
            // after restoring nestedLevel.
            if (nestedLevel > 0)
            {
                throw new InvalidOperationException();
            }
        }

        private void NotImplemented()
        {
        }

        private void PostVisit(FlowFormulaBase formula)
        {
            if (full)
            {
                var internalFormula = formula.GetInternalFormula();
                if (internalFormula != null)
                {
                    // Raising the level before the nested visit makes EnsureNotNested reject
                    // top-level kinds. The finally block lowers it again even when the visit
                    // throws, so the visitor can still be used.
                    nestedLevel++;
                    try
                    {
                        internalFormula.Accept(this);
                    }
                    finally
                    {
                        nestedLevel--;
                    }
                }
            }
        }

        private void SetConfigurationWidth(double? width)
        {
            if (width.HasValue)
            {
                Configuration.SetChannelWidth(width.Value, LengthUnitConverter.SIUnit);
            }
            else
            {
                Configuration.ClearChannelWidth();
            }
        }

        private void VisitPredefinedFlumes(FlowFormulaPredefinedFlumeBase formula)
        {
            EnsureNotNested();

            var selectedFlume = formula.SelectedFlume;
            if (selectedFlume != null)
            {
                // A selected flume keeps its own width unit, so the configuration records the
                // width in that unit rather than converting it to SI.
                this.Configuration.SetChannelWidth(selectedFlume.Width, selectedFlume.WidthUnit);
            }
            else
            {
                this.Configuration.ClearChannelWidth();
            }

            PostVisit(formula);
        }

        private void VisitSetWidth(FlowFormulaBase element, double? width)
        {
            EnsureNotNested();

            // Widths of these formulas are taken as already being in SI units.
            if (width.HasValue)
            {
                Configuration.SetChannelWidth(width.Value, LengthUnitConverter.SIUnit);
            }
            else
            {
                Configuration.ClearChannelWidth();
            }

            PostVisit(element);
        }

        private bool full;

        /// <summary>
        /// Depth of PostVisit recursion; 0 means a top-level visit.
        /// </summary>
        private int nestedLevel;
    }

}
