/*
 * Edits the coefficients A to D of the formula Q = A (B + Ch)^D and keeps them written into the
 * channel's flow configuration. Loading fills the numeric boxes from the stored parameters,
 * converted into display units. The boxes are then written straight back, converted into stored
 * units. Every later edit writes back right away. The preventUpdate counter stops that write-back
 * while the boxes are being filled. Only the constructor that takes a DeviceConfiguration sets
 * context, which every unit conversion and unit label reads.
 */
using System;
using BriraRa.Common.WinForms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
    public partial class FlowFormulaStd : FlowFormulaBasePanel
    {
        /// <summary>
        /// The sup tag raises D as the exponent of the bracketed term when the browser control
        /// renders the markup.
        /// </summary>
        private const string standardFlowFormulaHtmlText = @"Q = A (B + Ch)<sup>D</sup>";

        private DeviceConfiguration context;
        /// <summary>
        /// This is a counter rather than a flag, so nested suppression stays on until the outermost
        /// caller decrements it back to 0.
        /// </summary>
        private int preventUpdate;

        public FlowFormulaStd()
        {
            InitializeComponent();
        }

        public FlowFormulaStd(DeviceConfiguration context)
        {
            InitializeComponent();
            this.context = context;
        }

        protected override void DoLoadFromSettings(FlowFormulaBase formula, OpenChannelFlowConfiguration flowConfiguration, bool isLoading)
        {
            // Filling the boxes raises ValueChanged for each one. Without this increment, each
            // event would save a half-loaded set, such as a new A with the old B. The finally
            // block always undoes the increment.
            preventUpdate++;

            try
            {
                base.DoLoadFromSettings(formula, flowConfiguration, isLoading);

                if (isLoading)
                {
                    LoadStandardConfiguration();
                }

                // This runs on every load, not only the first. The stored parameters are therefore
                // rebuilt from the boxes as they now stand.
                SaveStandardConfiguration(false);
                UpdateUnitsLabels();
                UpdateFormulaText();
            }
            finally
            {
                preventUpdate--;
            }
        }

        protected override bool DoValidateAndUpdateConfiguration(bool validate)
        {
            // Because of the short-circuit, saving happens only after base validation passes.
            // SaveStandardConfiguration always returns true, so the result equals the base result.
            return base.DoValidateAndUpdateConfiguration(validate) && SaveStandardConfiguration(validate);
        }

        private void LoadStandardConfiguration()
        {
            StandardFormulaParameters parameters = CurrentFlowConfiguration.StandardFormulaParameters;
            // When no parameters are stored, the boxes keep their designer defaults: A, C and D
            // are 1 and B is 0.
            if (parameters != null)
            {
                FlowFormulaConvertion.Coefficients coefficients = new FlowFormulaConvertion.Coefficients();
                coefficients.a = parameters.A;
                coefficients.b = parameters.B;
                coefficients.c = parameters.C;
                coefficients.d = parameters.D;

                // Passing true converts stored units into display units. SaveStandardConfiguration
                // passes false for the reverse direction.
                FlowFormulaConvertion.ConvertStandardCoefficients(ref coefficients, context.UnitManager.LengthUnitConverter, context.UnitManager.FlowUnitConverter, true);

                // Clamping keeps A, B and C within -999999 to 999999, and D within 0.01 to 99, as
                // the designer sets.
                numericUpDownA.SetValueRestrictedToRange(coefficients.a);
                numericUpDownB.SetValueRestrictedToRange(coefficients.b);
                numericUpDownC.SetValueRestrictedToRange(coefficients.c);
                numericUpDownD.SetValueRestrictedToRange(coefficients.d);
            }
        }

        private bool SaveStandardConfiguration(bool validate)
        {
            FlowFormulaConvertion.Coefficients coefficients = new FlowFormulaConvertion.Coefficients();
            coefficients.a = (double)numericUpDownA.Value;
            coefficients.b = (double)numericUpDownB.Value;
            coefficients.c = (double)numericUpDownC.Value;
            coefficients.d = (double)numericUpDownD.Value;

            FlowFormulaConvertion.ConvertStandardCoefficients(ref coefficients, context.UnitManager.LengthUnitConverter, context.UnitManager.FlowUnitConverter, false);

            // A new parameters object replaces the old one instead of changing it in place.
            CurrentFlowConfiguration.StandardFormulaParameters = new StandardFormulaParameters(
                coefficients.a,
                coefficients.b,
                coefficients.c,
                coefficients.d);

            // The validate argument is never checked, so saving always reports success.
            return true;
        }

        private void UpdateFormulaText()
        {
            string html = this.AddSurroundingHtml(standardFlowFormulaHtmlText);
            this.webBrowserFormula.SetDocumentTextWorkaround(html);
        }

        private void UpdateUnitsLabels()
        {
            labelHeightUnit.Text = context.UnitManager.GetMeasureUnitSymbol(BriraRa.Common.Units.Converters.MeasureType.Length);
            labelFlowUnit.Text = context.UnitManager.GetMeasureUnitSymbol(BriraRa.Common.Units.Converters.MeasureType.Flow);
        }

        private void UpdateValidationFlow()
        {
            // A value of 0 means the change came from the user, not from loading, so it is saved.
            if (preventUpdate == 0)
            {
                SaveStandardConfiguration(false);
            }
        }

        private void FlowFormulaStd_Load(object sender, EventArgs e)
        {
            // UpdateUnitsLabels reads context, which the designer's parameterless construction
            // leaves unset.
            if (!this.DesignMode)
            {
                UpdateUnitsLabels();
            }
        }

        private void webBrowserFormula_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            webBrowserFormula.Visible = true;
        }

        private void numericUpDownA_ValueChanged(object sender, EventArgs e)
        {
            UpdateValidationFlow();
        }

        private void numericUpDownB_ValueChanged(object sender, EventArgs e)
        {
            UpdateValidationFlow();
        }

        private void numericUpDownC_ValueChanged(object sender, EventArgs e)
        {
            UpdateValidationFlow();
        }

        private void numericUpDownD_ValueChanged(object sender, EventArgs e)
        {
            UpdateValidationFlow();
        }

        private void numericUpDownHeight_ValueChanged(object sender, EventArgs e)
        {
            UpdateValidationFlow();
        }
    }
}
