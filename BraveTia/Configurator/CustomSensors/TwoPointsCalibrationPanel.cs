/*
 * Edits a two-point calibration, in which each point pairs a raw sensor reading with the actual
 * measure it stands for. The readings and measures are cached in fields, with measures in the
 * model's base unit. Each spinner edit goes through HandleValueChanged, which writes both points
 * back to the model and refreshes the sensor range labels. LoadFromModel raises the preventUpdate
 * counter while it sets the controls, so those programmatic changes are not saved back. A change
 * of hardware, measure type or unit reloads everything, and a coming unit change first commits
 * without validation.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.WinForms;
using BriraRa.Project.Hardware;

namespace BriraRa.BraveTia.Configurator.CustomSensors
{
	public partial class TwoPointsCalibrationPanel : BaseCalibrationPanel
	{
		/// <summary>
		/// The two readings must be at least 10% of the sensor range apart: with a range of 0 to
		/// 10, readings 2 and 2.9 give 0.09 and are rejected, while 2 and 3 pass.
		/// </summary>
		private static readonly decimal requiredSensorCoverage = 0.1m;

		/// <summary>
		/// Sensor labels show one decimal place and measure labels show two.
		/// </summary>
		private const string formatSensorRange = "N1";
		private const string formatMeasureRange = "N2";

		/// <summary>
		/// Set by UpdateMeasures; a null converter means measures are shown in the base unit with
		/// no symbol.
		/// </summary>
		private IUnitConverter measureConverter;

		private double measure1;
		private double measure2;

		private double sensorReading1;
		private double sensorReading2;

		/// <summary>
		/// A counter rather than a flag, so nested loads keep the handlers suppressed until the
		/// outermost one ends.
		/// </summary>
		private int preventUpdate;

		public TwoPointsCalibrationPanel(CustomSensorModel model)
			:
			base(model)
		{
			InitializeComponent();
		}

		public override void HandleHardwareIOChanged()
		{
			base.HandleHardwareIOChanged();
			LoadFromModel();
		}

		public override void HandleMeasureTypeChanged()
		{
			base.HandleMeasureTypeChanged();
			LoadFromModel();
		}

		public override void HandleUnitChanged()
		{
			base.HandleUnitChanged();
			LoadFromModel();
		}

		public override void HandleUnitChanging()
		{
			base.HandleUnitChanging();
			// The old unit is still selected here, so the points are committed before the measures
			// are redisplayed in the new unit.
			ValidateAndCommit(false);
		}

		public override void LoadFromModel()
		{
			preventUpdate++;

			try
			{
				base.LoadFromModel();

				model.GetTwoPointsCalibration(out sensorReading1, out measure1, out sensorReading2, out measure2);

				// UpdateMeasures must run first, because it sets measureConverter, which the
				// measure range labels in UpdateSensors rely on.
				UpdateMeasures();
				UpdateSensors();
			}
			finally
			{
				preventUpdate--;
			}
		}

		public override bool ValidateAndCommit(bool validate)
		{
			bool validated = base.ValidateAndCommit(validate);

			if (validate)
			{
				// The && stops at the first failed check, so the user sees at most one warning.
				validated = validated && ValidateSensorCoverage();
				validated = validated && ValidateDistinctValues(numericUpDownMeasure1, numericUpDownMeasure2);
			}

			// Without validation the points are still saved, provided the base class accepts them.
			if (validated)
			{
				SaveCalibrationPoints();
			}

			return validated;
		}

		/// <summary>
		/// Sensor spinners pass a null converter because readings stay in raw hardware units, while
		/// measure spinners convert back to the base unit; target is the cached field being edited.
		/// </summary>
		private void HandleValueChanged(NumericUpDown upDown, IUnitConverter converter, ref double target)
		{
			if (preventUpdate == 0)
			{
				double value = (double)upDown.Value;

				if (converter != null)
				{
					value = converter.ConvertFrom(value);
				}

				target = value;

				SaveCalibrationPoints();
				UpdateSensorRangeValues();
			}
		}

		private void SaveCalibrationPoints()
		{
			model.SetTwoPointsCalibration(
				sensorReading1,
				measure1,
				sensorReading2,
				measure2);
		}

		private void UpdateMeasures()
		{
			measureConverter = model.GetConverter(model.SelectedMeasure);

			numericUpDownMeasure1.SetValueRestrictedToRange(measureConverter != null ? measureConverter.ConvertTo(measure1) : measure1);
			numericUpDownMeasure2.SetValueRestrictedToRange(measureConverter != null ? measureConverter.ConvertTo(measure2) : measure2);

			UpdateMeasuresUnits();
		}

		private void UpdateMeasuresUnits()
		{
			string symbol = measureConverter?.UnitSymbol ?? String.Empty;


			labelMeasure1Unit.Text = symbol;
			labelMeasure2Unit.Text = symbol;

			labelSensorMaxMeasureUnit.Text = symbol;
			labelSensorMinMeasureUnit.Text = symbol;
		}

		private void UpdateSensors()
		{
			// The sensor spinners' limits are set before their values, so each reading is placed
			// within the current sensor range.
			UpdateSensorRangeValues();

			numericUpDownSensor1.SetValueRestrictedToRange(sensorReading1);
			numericUpDownSensor2.SetValueRestrictedToRange(sensorReading2);

			UpdateSensorUnits();
		}

		private void UpdateSensorMeasureLabel(Label label, double value)
		{
			label.Text = measureConverter.ConvertTo(value).ToString(formatMeasureRange);
		}

		private void UpdateSensorOutputLabel(Label label, double value)
		{
			label.Text = value.ToString(formatSensorRange);
		}

		private void UpdateSensorRangeValues()
		{
			double minSensorValue;
			double minMeasurementValue;
			double maxSensorValue;
			double maxMeasurementValue;

			model.GetSensorRange(out minSensorValue, out minMeasurementValue, out maxSensorValue, out maxMeasurementValue);

			// Both sensor spinners share the model's sensor range, and ValidateSensorCoverage
			// takes its range from the first spinner's limits.
			numericUpDownSensor1.Minimum = (decimal)minSensorValue;
			numericUpDownSensor1.Maximum = (decimal)maxSensorValue;
			numericUpDownSensor2.Minimum = (decimal)minSensorValue;
			numericUpDownSensor2.Maximum = (decimal)maxSensorValue;

			UpdateSensorOutputLabel(labelSensorMinValue, minSensorValue);
			UpdateSensorOutputLabel(labelSensorMaxValue, maxSensorValue);

			UpdateSensorMeasureLabel(labelSensorMinMeasure, minMeasurementValue);
			UpdateSensorMeasureLabel(labelSensorMaxMeasure, maxMeasurementValue);
		}

		private void UpdateSensorUnits()
		{
			string symbol = model.SelectedHardwareIO.ReadingUnitSymbol;

			labelSensor1Unit.Text = symbol;
			labelSensor2Unit.Text = symbol;

			labelSensorMaxUnit.Text = symbol;
			labelSensorMinUnit.Text = symbol;
		}

		private bool ValidateSensorCoverage()
		{
			// The difference is taken as an absolute value, so the two points may be entered in
			// either order.
			decimal range = numericUpDownSensor1.Maximum - numericUpDownSensor1.Minimum;
			decimal diff = Math.Abs(numericUpDownSensor1.Value - numericUpDownSensor2.Value);

			if ((diff / range) < requiredSensorCoverage)
			{
				numericUpDownSensor1.Focus();
				MessageBox.Show(
					ParentForm,
					TelveTiaResources.WarningCalibrationRequiredCoverage,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);

				return false;
			}

			return true;
		}

		private void numericUpDownSensor1_ValueChanged(object sender, EventArgs e)
		{
			HandleValueChanged(numericUpDownSensor1, null, ref sensorReading1);
		}

		private void numericUpDownMeasure1_ValueChanged(object sender, EventArgs e)
		{
			HandleValueChanged(numericUpDownMeasure1, measureConverter, ref measure1);
		}

		private void numericUpDownSensor2_ValueChanged(object sender, EventArgs e)
		{
			HandleValueChanged(numericUpDownSensor2, null, ref sensorReading2);
		}

		private void numericUpDownMeasure2_ValueChanged(object sender, EventArgs e)
		{
			HandleValueChanged(numericUpDownMeasure2, measureConverter, ref measure2);
		}
	}
}
