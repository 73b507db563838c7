/*
 * Copies settings from an OpenChannelFlowConfiguration onto whichever flow formula accepts the
 * visitor, with one Visit per formula type. Depending on the formula, the single ChannelWidth
 * value becomes a pipe diameter, a weir width or a channel bottom width. The three flume formulas
 * instead look up a predefined flume by width through the formula's PredefinedFlumesVisitor. That
 * visitor must already have visited a formula, or reading its All throws
 * InvalidOperationException.
 */
namespace BriraRa.Project.Flow
{
    using BriraRa.Common.Units.Converters;
    using BriraRa.Project.Configuration;
    
    public class LoadFromConfigurationVisitor : IFlowFormulaVisitor
    {
        public LoadFromConfigurationVisitor(OpenChannelFlowConfiguration configuration)
        {
            this.configuration = configuration;
        }

        private OpenChannelFlowConfiguration configuration;

        #region IFlowFormulaVisitor Members

        public void Visit(FlowFormulaCaliforniaPipe element)
        {
            element.PipeDiameter = this.configuration.ChannelWidth;
        }

        public void Visit(FlowFormulaCipollettiWeir element)
        {
            element.Width = this.configuration.ChannelWidth;
        }

        public void Visit(FlowFormulaContractedRectangularWeir element)
        {
            element.Width = this.configuration.ChannelWidth;
        }

        public void Visit(FlowFormulaLeopoldLagco element)
        {
            this.UpdateSelectedFlumeFromConfiguration(element);
        }

        public void Visit(FlowFormulaLookUpTable element)
        {
            element.LookUpTableSize = this.configuration.LookUpTableSize;
        }

        /// <summary>
        /// The open channel takes five values. The pipe variant below takes the same values except
        /// the side angle, with the width used as the diameter.
        /// </summary>
        public void Visit(FlowFormulaManningOpenChannel element)
        {
            element.BottomWidth = this.configuration.ChannelWidth;
            element.ManningCoefficient = this.configuration.ManningCoefficient;
            element.ManningCoefficientId = this.configuration.ManningCoefficientId;
            element.ChannelSlope = this.configuration.Slope;
            element.ChannelSideAngle = this.configuration.ChannelSideAngle;
        }

        public void Visit(FlowFormulaManningPipe element)
        {
            element.PipeDiameter = this.configuration.ChannelWidth;
            element.ManningCoefficient = this.configuration.ManningCoefficient;
            element.ManningCoefficientId = this.configuration.ManningCoefficientId;
            element.PipeSlope = this.configuration.Slope;
        }

        /// <summary>
        /// Measured and None formulas take nothing from the configuration.
        /// </summary>
        public void Visit(FlowFormulaMeasured element)
        {
        }

        public void Visit(FlowFormulaNone element)
        {
        }

        public void Visit(FlowFormulaPalmerBowlus element)
        {
            this.UpdateSelectedFlumeFromConfiguration(element);
        }

        public void Visit(FlowFormulaParshall element)
        {
            this.UpdateSelectedFlumeFromConfiguration(element);
        }

        public void Visit(FlowFormulaPolynomial element)
        {
            var polynomialFormula = this.configuration.PolynomialFormulaCoefficients;
            // Only up to four coefficients, degrees 0 to 3, fit SetCoefficients. With five or more
            // coefficients, or none configured, the element keeps its current coefficients.
            if (polynomialFormula != null && polynomialFormula.CoefficientsDegrees0ToN.Length <= 4)
            {
                element.SetCoefficients(
                    polynomialFormula.GetCoefficientOfDegree(0),
                    polynomialFormula.GetCoefficientOfDegree(1),
                    polynomialFormula.GetCoefficientOfDegree(2),
                    polynomialFormula.GetCoefficientOfDegree(3),
                    polynomialFormula.HeightUnit,
                    polynomialFormula.FlowUnit);
            }
        }

        public void Visit(FlowFormulaStandard element)
        {
            var standardFormula = this.configuration.StandardFormulaParameters;
            // Without configured parameters the formula is reset rather than left as it was.
            if (standardFormula != null)
            {
                element.SetParameters(
                    standardFormula.A,
                    standardFormula.B,
                    standardFormula.C,
                    standardFormula.D,
                    standardFormula.HeightUnit,
                    standardFormula.FlowUnit);
            }
            else
            {
                element.ResetParameters(true);
            }
        }

        public void Visit(FlowFormulaSuppressedRectangularWeir element)
        {
            element.Width = this.configuration.ChannelWidth;
        }

        public void Visit(FlowFormulaVNotchWeir element)
        {
            // The V-notch angle comes from its own setting, not from ChannelWidth.
            element.AngleInDegrees = this.configuration.VNotchAngle;
        }

        #endregion

        /// <summary>
        /// Picks the first flume whose width and unit both exactly equal the configuration's
        /// alternate-unit width. For example, a configured 6 inches matches only a flume stored as
        /// 6 inches, not one stored as 0.5 feet.
        /// </summary>
        private void UpdateSelectedFlumeFromConfiguration(FlowFormulaPredefinedFlumeBase formula)
        {
            PredefinedFlumeData selectedFlume = null;
            var availableFlumes = formula.PredefinedFlumesVisitor.All;
            if (availableFlumes != null)
            {
                var flumeWidth4Config = this.configuration.ChannelWidthInAlternateUnit;
                var flumeWidthUnit = this.configuration.ChannelWidthAlternateUnit;
                foreach (var flume in availableFlumes)
                {
                    var flumeWidth = flume.Width;
                    var widthUnit = flume.WidthUnit;
                    if (flumeWidth == flumeWidth4Config && widthUnit == flumeWidthUnit)
                    {
                        selectedFlume = flume;
                        break;
                    }
                }
            }
            // Assigned even when nothing matched, which clears any earlier selection; in that case
            // the assertion fires in debug builds.
            formula.SelectedFlume = selectedFlume;

            System.Diagnostics.Debug.Assert(selectedFlume != null);
        }

        private void NotImplemented()
        {
        }
    }
}
