/*
 * Lets the user edit the four cubic coefficients in display units, while the flow configuration
 * keeps them in stored units. On load, DoLoadFromSettings reads the stored coefficients, converts
 * them to display units and fills the four spinners. It then writes them back, refreshes the unit
 * labels and renders the formula. Each spinner change calls UpdateValidationFlow, which saves the
 * converted values unless the preventUpdate counter shows a load is running. Loading, saving and
 * the label updates all read the unit manager from context, so context must be set first.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.WinForms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
    public partial class FlowPolynomial : FlowFormulaBasePanel
    {
        /// <summary>
        /// HTML fragment shown in the browser control; AddSurroundingHtml wraps it into a full page
        /// before display.
        /// </summary>
        private const string polynomialFlowFormulaHtmlText = "Q = A + Bh + Ch<sup>2</sup> + Dh<sup>3</sup>";

        /// <summary>
        /// Set only by the parameterized constructor; load, save and label updates all dereference
        /// it.
        /// </summary>
        private DeviceConfiguration context;

        /// <summary>
        /// Number of update calls in progress. Used to prevent nested updates.
        /// </summary>
        private int preventUpdate;

        #region Initialization


        /// <summary>
        /// Leaves context unset.
        /// </summary>
        public FlowPolynomial()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FlowPolynomial" /> class.
        /// </summary>
        /// <param name="context">The <see cref="BriraRa.Project.Configuration.DeviceConfiguration" /> context instance.</param>
        public FlowPolynomial(DeviceConfiguration context)
        {
            InitializeComponent();
            this.context = context;
        }
        #endregion

        protected override void DoLoadFromSettings(FlowFormulaBase formula, OpenChannelFlowConfiguration flowConfiguration, bool isLoading)
        {
            // Raised before the base load so that ValueChanged events fired while spinners are set
            // skip saving; the finally block restores it even if loading throws.
            preventUpdate++;

            try
            {
                base.DoLoadFromSettings(formula, flowConfiguration, isLoading);

                // Spinners are refilled from stored coefficients only when loading; otherwise
                // their current values are kept.
                if (isLoading)
                {
                    LoadPolynomialConfiguration();
                }

                // Writes the spinner values back, so the configuration holds four converted
                // coefficients even when nothing was stored or the stored array was rejected.
                SavePolynomialConfiguration(false);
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
            // Short-circuits: coefficients are saved only when base validation passes, and since
            // saving returns true the result equals the base result.
            return base.DoValidateAndUpdateConfiguration(validate)
                && SavePolynomialConfiguration(validate);
        }

        private void LoadPolynomialConfiguration()
        {
            PolynomialFormulaCoefficients coefficients = CurrentFlowConfiguration.PolynomialFormulaCoefficients;
            if (coefficients == null)
            {
                return;
            }

            double[] d = coefficients.CoefficientsDegrees0ToN;

            // A five-element array, for example, cannot fit four spinners, so they keep their
            // current values.
            if ((d == null) || (d.Length > 4))
            {
                return;
            }

            FlowFormulaConvertion.Coefficients c = new FlowFormulaConvertion.Coefficients();

            c.a = coefficients.GetCoefficientOfDegree(0);
            c.b = coefficients.GetCoefficientOfDegree(1);
            c.c = coefficients.GetCoefficientOfDegree(2);
            c.d = coefficients.GetCoefficientOfDegree(3);

            // The true flag here and false in SavePolynomialConfiguration select the two opposite
            // directions of the same conversion.
            FlowFormulaConvertion.ConvertPolynomialCoefficients(
                ref c, 
                context.UnitManager.LengthUnitConverter, 
                context.UnitManager.FlowUnitConverter,
                true);

            // The designer limits each spinner to -999999 through 999999 with three decimal
            // places.
            numericUpDownA.SetValueRestrictedToRange(c.a);
            numericUpDownB.SetValueRestrictedToRange(c.b);
            numericUpDownC.SetValueRestrictedToRange(c.c);
            numericUpDownD.SetValueRestrictedToRange(c.d);
        }

        /// <summary>
        /// Converts the decimal spinner values to stored units and replaces the coefficient object
        /// rather than editing it.
        /// </summary>
        private bool SavePolynomialConfiguration(bool validate)
        {
            FlowFormulaConvertion.Coefficients coefficients = new FlowFormulaConvertion.Coefficients();
            
            coefficients.a = (double)numericUpDownA.Value;
            coefficients.b = (double)numericUpDownB.Value;
            coefficients.c = (double)numericUpDownC.Value;
            coefficients.d = (double)numericUpDownD.Value;

            FlowFormulaConvertion.ConvertPolynomialCoefficients(
                ref coefficients,
                context.UnitManager.LengthUnitConverter,
                context.UnitManager.FlowUnitConverter,
                false);

            // Array index equals degree (A=0 through D=3), matching the GetCoefficientOfDegree
            // reads in LoadPolynomialConfiguration.
            CurrentFlowConfiguration.PolynomialFormulaCoefficients =
                new PolynomialFormulaCoefficients(
                new double[]
                    {
                        coefficients.a, coefficients.b, coefficients.c, coefficients.d
                    });

            return true;
        }

        private void UpdateFormulaText()
        {
            string html = this.AddSurroundingHtml(polynomialFlowFormulaHtmlText);
            webBrowserFormula.SetDocumentTextWorkaround(html);
        }

        private void UpdateUnitsLabels()
        {
            labelHeightUnit.Text = context.UnitManager.GetMeasureUnitSymbol(MeasureType.Length);
            labelFlowUnit.Text = context.UnitManager.GetMeasureUnitSymbol(MeasureType.Flow);
        }

        private void FlowFormulaStd_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where context is not set.
            if (!DesignMode)
            {
                UpdateUnitsLabels();
            }
        }


        private void webBrowserFormula_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Keeps the browser hidden until its document has finished rendering.
            webBrowserFormula.Visible = true;
        }

        /// <summary>
        /// Saves the current coefficients to the flow configuration unless an update is in progress.
        /// </summary>
        private void UpdateValidationFlow()
        {
            // Zero means no load is running; inside DoLoadFromSettings the counter is 1, so
            // spinner changes made there do not trigger extra saves.
            if (preventUpdate == 0)
            {
                SavePolynomialConfiguration(false);
            }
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
