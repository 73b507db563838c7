/*
 * Lets the user check a flow formula: for a level typed in the user's length unit it shows the
 * flow the formula gives, in the user's flow unit. Formulas that carry their own units (standard
 * and polynomial, also inside the weirs and flumes) are first brought to the base units, meters
 * and liters per second. When validating, a level that gives no valid flow asks the user to
 * confirm.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
	public class FlowValidationPanel : UserControl
	{
		#region Fields

		private DeviceConfiguration context;
		private FlowFormulaBase formula;
		private GroupBox groupBoxEstimation;
		private Label labelLevel;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownLevel;
		private Label labelLevelUnit;
		private Label labelFlow;
		private Label labelFlowValue;
		private Label labelFlowUnit;

		#endregion

		#region Constructor

		public FlowValidationPanel()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Must be called before any estimate is shown, since it supplies both the formula and the
		/// unit manager; the unit labels are filled here and the flow label is refreshed at once
		/// for the level already in the box (1 at start).
		/// </summary>
		public void SetFormula(DeviceConfiguration context, FlowFormulaBase formula)
		{
			this.context = context;
			this.formula = formula;
			this.labelLevelUnit.Text = context.UnitManager.GetMeasureUnitSymbol(MeasureType.Length);
			this.labelFlowUnit.Text = context.UnitManager.GetMeasureUnitSymbol(MeasureType.Flow);
			this.UpdateEstimation();
		}

		public bool ValidateAndSaveToSettings(ref OpenChannelFlowSettings openChannelFlowSettings, bool validate)
		{
			// The check runs only when validating, while the panel is visible and after a formula
			// has been set; otherwise the save goes on.
			if (validate && this.Visible && this.formula != null)
			{
				double? flow = this.EstimateFlow();
				// A missing value, NaN or a negative flow counts as no valid flow, while exactly
				// zero passes without a question.
				if (!flow.HasValue || double.IsNaN(flow.Value) || flow.Value < 0)
				{
					// No is the default button, so pressing Enter keeps the user on the page.
					DialogResult result = MessageBox.Show(this.ParentForm, OpenChannelFlowResources.ConfirmNoValidFlowEstimate, Application.ProductName,
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
					if (result != DialogResult.Yes)
					{
						// Focus goes back to the level box so the user can try another level, and
						// false stops the save.
						this.numericUpDownLevel.Focus();
						return false;
					}
				}
			}
			return true;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// The flow, in the user's flow unit, that the formula gives at the level entered.
		/// </summary>
		private double? EstimateFlow()
		{
			// The level is typed in the user's length unit and converted to the base unit before
			// the formula sees it.
			double level = this.context.UnitManager.LengthUnitConverter.ConvertFrom((double)this.numericUpDownLevel.Value);

			// When the formula has an internal formula, that one gives the estimate; otherwise the
			// formula itself does.
			FlowFormulaBase estimator = this.formula.GetInternalFormula() ?? this.formula;
			FlowFormulaStandard standard = estimator as FlowFormulaStandard;
			if (standard != null)
			{
				estimator = standard.CreateForSIUnits();
			}
			FlowFormulaPolynomial polynomial = estimator as FlowFormulaPolynomial;
			if (polynomial != null)
			{
				estimator = polynomial.CreateForSIUnits();
			}

			// The formula's result in the base flow unit is converted to the user's flow unit, the
			// one shown in labelFlowUnit.
			return this.context.UnitManager.FlowUnitConverter.ConvertTo(estimator.EstimateFlow(level));
		}

		private void UpdateEstimation()
		{
			// The level box can change before SetFormula has run, and there is nothing to estimate
			// then.
			if (this.formula != null)
			{
				this.labelFlowValue.Text = FlowValidationHelper.GetFlowValueText(this.EstimateFlow());
			}
		}

		private void numericUpDownLevel_ValueChanged(object sender, EventArgs e)
		{
			this.UpdateEstimation();
		}

		private void InitializeComponent()
		{
			this.groupBoxEstimation = new GroupBox();
			this.labelLevel = new Label();
			this.numericUpDownLevel = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelLevelUnit = new Label();
			this.labelFlow = new Label();
			this.labelFlowValue = new Label();
			this.labelFlowUnit = new Label();
			this.groupBoxEstimation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxEstimation
			// 
			this.groupBoxEstimation.Controls.Add(this.labelLevel);
			this.groupBoxEstimation.Controls.Add(this.numericUpDownLevel);
			this.groupBoxEstimation.Controls.Add(this.labelLevelUnit);
			this.groupBoxEstimation.Controls.Add(this.labelFlow);
			this.groupBoxEstimation.Controls.Add(this.labelFlowValue);
			this.groupBoxEstimation.Controls.Add(this.labelFlowUnit);
			this.groupBoxEstimation.Dock = DockStyle.Fill;
			this.groupBoxEstimation.Name = "groupBoxEstimation";
			this.groupBoxEstimation.Text = OpenChannelFlowResources.CaptionFlowEstimation;
			// 
			// labelLevel
			// 
			this.labelLevel.AutoSize = true;
			this.labelLevel.Location = new System.Drawing.Point(6, 22);
			this.labelLevel.Name = "labelLevel";
			this.labelLevel.Text = OpenChannelFlowResources.CaptionLevel;
			// 
			// numericUpDownLevel
			// 
			this.numericUpDownLevel.DecimalPlaces = 3;
			this.numericUpDownLevel.Location = new System.Drawing.Point(100, 20);
			this.numericUpDownLevel.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownLevel.Name = "numericUpDownLevel";
			this.numericUpDownLevel.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownLevel.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownLevel.ValueChanged += new EventHandler(this.numericUpDownLevel_ValueChanged);
			// 
			// labelLevelUnit
			// 
			this.labelLevelUnit.AutoSize = true;
			this.labelLevelUnit.Location = new System.Drawing.Point(186, 22);
			this.labelLevelUnit.Name = "labelLevelUnit";
			// 
			// labelFlow
			// 
			this.labelFlow.AutoSize = true;
			this.labelFlow.Location = new System.Drawing.Point(6, 48);
			this.labelFlow.Name = "labelFlow";
			this.labelFlow.Text = OpenChannelFlowResources.CaptionEstimatedFlow;
			// 
			// labelFlowValue
			// 
			this.labelFlowValue.Location = new System.Drawing.Point(100, 48);
			this.labelFlowValue.Name = "labelFlowValue";
			this.labelFlowValue.Size = new System.Drawing.Size(80, 15);
			this.labelFlowValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelFlowUnit
			// 
			this.labelFlowUnit.AutoSize = true;
			this.labelFlowUnit.Location = new System.Drawing.Point(186, 48);
			this.labelFlowUnit.Name = "labelFlowUnit";
			// 
			// FlowValidationPanel
			// 
			this.Controls.Add(this.groupBoxEstimation);
			this.Name = "FlowValidationPanel";
			this.Size = new System.Drawing.Size(300, 75);
			this.groupBoxEstimation.ResumeLayout(false);
			this.groupBoxEstimation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
