/*
 * Collects the settings of whichever flow formula it visits into an OpenChannelFlowParameters
 * value, which SaveParametersTo then hands out. Each formula type writes its own numbers into
 * parameter1 to parameter5. Only the polynomial and standard visits start from fresh parameters.
 * Other visits write into the value already held, so any field they skip keeps its earlier value.
 */
namespace BriraRa.Project.Flow
{
    using BriraRa.Common.Units.Converters;
    using System;
    using BriraRa.Project.Configuration;

    public class UpdateSetttingsVisitor : IFlowFormulaVisitor
    {
        public UpdateSetttingsVisitor()
        {
        }

        #region IFlowFormulaVisitor Members

        /// <summary>
        /// Call this after the visit, because the visit only fills the internal field.
        /// </summary>
        public void SaveParametersTo(ref OpenChannelFlowParameters target)
        {
            target = this.flowParameters;
        }

        public void Visit(FlowFormulaCaliforniaPipe element)
        {
            // Without a diameter, parameter1 is left as it was, whereas the Manning visits write 0
            // for missing values.
            if (element.PipeDiameter.HasValue == true)
            {
                flowParameters.parameter1 = (float)element.PipeDiameter.Value;
            }
        }

        public void Visit(FlowFormulaCipollettiWeir element)
        {
            if (element.Width.HasValue == true)
            {
                flowParameters.parameter1 = (float)element.Width.Value;
            }
        }

        public void Visit(FlowFormulaContractedRectangularWeir element)
        {
            if (element.Width.HasValue == true)
            {
                flowParameters.parameter1 = (float)element.Width.Value;
            }
        }

        public void Visit(FlowFormulaLeopoldLagco element)
        {
            this.VisitPredefinedFlume(element);
        }

        public void Visit(FlowFormulaLookUpTable element)
        {
            flowParameters.parameter1 = element.LookUpTableSize;
        }

        public void Visit(FlowFormulaManningOpenChannel element)
        {
            // GetValueOrDefault writes 0 for any unset value; for example, a missing slope stores
            // 0 in parameter4.
            flowParameters.parameter1 = (float)element.BottomWidth.GetValueOrDefault();
            flowParameters.parameter2 = (float)element.ManningCoefficient.GetValueOrDefault();
            // The coefficient id is stored as a whole number.
            flowParameters.parameter3 = (int)element.ManningCoefficientId.GetValueOrDefault();
            flowParameters.parameter4 = (float)element.ChannelSlope.GetValueOrDefault();
            flowParameters.parameter5 = (float)element.ChannelSideAngle.GetValueOrDefault();
        }

        public void Visit(FlowFormulaManningPipe element)
        {
            flowParameters.parameter1 = (float)element.PipeDiameter.GetValueOrDefault();
            flowParameters.parameter2 = (float)element.ManningCoefficient.GetValueOrDefault();
            flowParameters.parameter3 = (int)element.ManningCoefficientId.GetValueOrDefault();
            flowParameters.parameter4 = (float)element.PipeSlope.GetValueOrDefault();
        }

        public void Visit(FlowFormulaMeasured element)
        {
        }

        public void Visit(FlowFormulaNone element)
        {
        }

        public void Visit(FlowFormulaPalmerBowlus element)
        {
            this.VisitPredefinedFlume(element);
        }

        public void Visit(FlowFormulaParshall element)
        {
            this.VisitPredefinedFlume(element);
        }

        public void Visit(FlowFormulaPolynomial element)
        {
            this.PreVisit();
            // Parameters are saved in SI units: if either unit differs, an SI copy of the formula
            // is saved, otherwise the formula itself.
            if (element.HeightUnit != LengthUnitConverter.SIUnit || element.FlowUnit != FlowUnitConverter.SIUnit)
            {
                this.SavePolynomialFormulaParameters(element.CreateForSIUnits());
            }
            else
            {
                this.SavePolynomialFormulaParameters(element);
            }
        }

        public void Visit(FlowFormulaStandard element)
        {
            this.PreVisit();
            if (element.HeightUnit != LengthUnitConverter.SIUnit || element.FlowUnit != FlowUnitConverter.SIUnit)
            {
                this.SaveStandardFormulaParameters(element.CreateForSIUnits());
            }
            else
            {
                this.SaveStandardFormulaParameters(element);
            }
        }

        public void Visit(FlowFormulaSuppressedRectangularWeir element)
        {
            if (element.Width.HasValue == true)
            {
                flowParameters.parameter1 = (float)element.Width.Value;
            }
        }

        public void Visit(FlowFormulaVNotchWeir element)
        {
            if (element.AngleInDegrees.HasValue == true)
            {
                flowParameters.parameter1 = (float)element.AngleInDegrees.Value;
            }
        }

        #endregion

        private void InvalidOperation()
        {
            throw new InvalidOperationException();
        }

        private void NotImplemented()
        {
        }

        /// <summary>
        /// Starts from a new OpenChannelFlowParameters so no field from an earlier visit survives.
        /// </summary>
        private void PreVisit()
        {
            this.flowParameters = new OpenChannelFlowParameters();
        }

        /// <summary>
        /// Stores the width expressed in saveUnit in parameter1; LengthUnit.None stands for no
        /// flume and stores 0.
        /// </summary>
        private void SaveChannelWidthInParameter1(double width, LengthUnit widthUnit, LengthUnit saveUnit)
        {
            // In OpenChannelFlowParameters, 'parameter1' is a float.

            if (widthUnit == LengthUnit.None)
            {
                this.SetParameter(ref flowParameters.parameter1, 0);
            }
            else
            {
                var length = width;
                // Converts only when the units differ: ConvertFrom reads the value in widthUnit,
                // then the converter is switched to saveUnit and ConvertTo gives the stored value.
                if (widthUnit != saveUnit)
                {
                    var converter = new LengthUnitConverter
                    {
                        UserUnit = widthUnit,
                    };
                    length = converter.ConvertFrom(length);
                    converter.UserUnit = saveUnit;
                    length = converter.ConvertTo(length);
                }
                this.SetParameter(ref flowParameters.parameter1, length);
            }
        }

        private void SavePolynomialFormulaParameters(FlowFormulaPolynomial formula)
        {
            this.SetParameter(ref flowParameters.parameter1, formula.A);
            this.SetParameter(ref flowParameters.parameter2, formula.B);
            this.SetParameter(ref flowParameters.parameter3, formula.C);
            this.SetParameter(ref flowParameters.parameter4, formula.D);
        }

        private void SaveStandardFormulaParameters(FlowFormulaStandard formula)
        {
            this.SetParameter(ref flowParameters.parameter1, formula.A);
            this.SetParameter(ref flowParameters.parameter2, formula.B);
            this.SetParameter(ref flowParameters.parameter3, formula.C);
            this.SetParameter(ref flowParameters.parameter4, formula.D);
        }

        /// <summary>
        /// Assigning only on change leaves the field with the same value a plain assignment would.
        /// </summary>
        private void SetParameter(ref float fieldToUpdate, float value)
        {
            if (value != fieldToUpdate)
            {
                fieldToUpdate = value;
            }
        }

        private void SetParameter(ref float fieldToUpdate, double value)
        {
            // Narrows to float, which keeps about seven significant digits: 0.123456789 is stored
            // as about 0.1234568.
            SetParameter(ref fieldToUpdate, (float)value);
        }

        private void VisitPredefinedFlume(FlowFormulaPredefinedFlumeBase element)
        {
            var flume = element.SelectedFlume;
            // The target unit is the predefined visitor's width unit; a flume created by that same
            // visitor already uses it, so no conversion runs.
            var predefinedWidthUnit = element.PredefinedFlumesVisitor.WidthUnit;
            if (flume != null)
            {
                this.SaveChannelWidthInParameter1(flume.Width, flume.WidthUnit, predefinedWidthUnit);
            }
            else
            {
                // With no selected flume, a width of 0 is stored.
                this.SaveChannelWidthInParameter1(0, LengthUnit.None, predefinedWidthUnit);
            }
        }

        /// <summary>
        /// Written by the Visit methods and read by SaveParametersTo.
        /// </summary>
        private OpenChannelFlowParameters flowParameters;
    }
}
