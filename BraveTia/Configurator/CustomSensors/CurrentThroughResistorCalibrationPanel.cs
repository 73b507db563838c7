/*
 * Edits a current-loop calibration as a resistor value and the measures at the loop's lowest and
 * highest currents, shown in the user's units. LoadFromModel reads the model's range back as those
 * two measures through the converter for the selected measure. ValidateAndCommit converts the
 * shown values back to base units and hands them to the model, which turns them into two
 * calibration points. The unit handlers rely on their order: HandleUnitChanging commits while
 * measureConverter still matches the old units, then HandleUnitChanged reloads with the new
 * converter.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.WinForms;

namespace BriraRa.BraveTia.Configurator.CustomSensors
{
	/// <summary>
	/// Calibration of a current loop sensor read through a resistor: the resistor and the measures at the loop's
	/// minimum and maximum currents give the range.
	/// </summary>
	public class CurrentThroughResistorCalibrationPanel : BaseCalibrationPanel
	{
		private readonly NumericUpDownWithNumPad numericUpDownResistance;
		private readonly NumericUpDownWithNumPad numericUpDownMeasure1;
		private readonly NumericUpDownWithNumPad numericUpDownMeasure2;
		private readonly Label labelMeasure1;
		private readonly Label labelMeasure2;
		private readonly Label labelMeasure1Unit;
		private readonly Label labelMeasure2Unit;

		/// <summary>
		/// Null until the first LoadFromModel; while null, ValidateAndCommit writes nothing and
		/// returns the check result alone.
		/// </summary>
		private IUnitConverter measureConverter;

		public CurrentThroughResistorCalibrationPanel(CustomSensorModel model)
			:
			base(model)
		{
			// The minimum of 1 ohm keeps the resistance above zero: at 0 ohms on a voltage input
			// both loop currents would give a reading of 0, and the model's two-point calibration
			// would then leave the range unchanged.
			this.numericUpDownResistance = CreateUpDown(0, 1, 100000);
			this.numericUpDownMeasure1 = CreateUpDown(2, -999999, 999999);
			this.numericUpDownMeasure2 = CreateUpDown(2, -999999, 999999);
			this.labelMeasure1 = CreateLabel(String.Empty);
			this.labelMeasure2 = CreateLabel(String.Empty);
			this.labelMeasure1Unit = CreateLabel(String.Empty);
			this.labelMeasure2Unit = CreateLabel(String.Empty);

			var table = new TableLayoutPanel { ColumnCount = 3, RowCount = 3, Dock = DockStyle.Fill };
			table.Controls.Add(CreateLabel(CustomSensorsResources.Resistance), 0, 0);
			table.Controls.Add(this.numericUpDownResistance, 1, 0);
			table.Controls.Add(CreateLabel(CustomSensorsResources.Ohms), 2, 0);
			table.Controls.Add(this.labelMeasure1, 0, 1);
			table.Controls.Add(this.numericUpDownMeasure1, 1, 1);
			table.Controls.Add(this.labelMeasure1Unit, 2, 1);
			table.Controls.Add(this.labelMeasure2, 0, 2);
			table.Controls.Add(this.numericUpDownMeasure2, 1, 2);
			table.Controls.Add(this.labelMeasure2Unit, 2, 2);
			this.Controls.Add(table);
		}

		public override void HandleHardwareIOChanged()
		{
			base.HandleHardwareIOChanged();

			// The measures at the loop's currents stay; the range follows the new input's readings
			this.ValidateAndCommit(false);
			this.LoadFromModel();
		}

		public override void HandleMeasureTypeChanged()
		{
			base.HandleMeasureTypeChanged();
			this.LoadFromModel();
		}

		public override void HandleUnitChanged()
		{
			base.HandleUnitChanged();
			this.LoadFromModel();
		}

		public override void HandleUnitChanging()
		{
			base.HandleUnitChanging();
			this.ValidateAndCommit(false);
		}

		public override void LoadFromModel()
		{
			base.LoadFromModel();

			double minCurrent, measure1, maxCurrent, measure2;
			this.model.GetCurrentLoopCalibration(out minCurrent, out measure1, out maxCurrent, out measure2);

			// Taken anew on each load, so after a unit or measure change both the shown fields and
			// the next commit use the current unit.
			this.measureConverter = this.model.GetConverter(this.model.SelectedMeasure);
			string symbol = this.measureConverter.UnitSymbol ?? String.Empty;

			this.numericUpDownResistance.SetValueRestrictedToRange(this.model.Resistance);
			this.numericUpDownMeasure1.SetValueRestrictedToRange(this.measureConverter.ConvertTo(measure1));
			this.numericUpDownMeasure2.SetValueRestrictedToRange(this.measureConverter.ConvertTo(measure2));

			this.labelMeasure1.Text = String.Format(CustomSensorsResources.MeasureAtCurrent, minCurrent);
			this.labelMeasure2.Text = String.Format(CustomSensorsResources.MeasureAtCurrent, maxCurrent);
			this.labelMeasure1Unit.Text = symbol;
			this.labelMeasure2Unit.Text = symbol;
		}

		public override bool ValidateAndCommit(bool validate)
		{
			bool validated = base.ValidateAndCommit(validate);

			// The distinct check runs only when asked; with validate false, as the change handlers
			// pass, the shown values are written even if equal.
			if (validated && validate)
			{
				validated = this.ValidateDistinctValues(this.numericUpDownMeasure1, this.numericUpDownMeasure2);
			}

			if (validated && this.measureConverter != null)
			{
				// The model keeps base units, so the shown measures are converted back first. With
				// 250 ohms on a voltage input, a loop current of 4 mA becomes a reading of 4 × 250
				// / 1000 = 1, so the first measure becomes the point (1, measure).
				this.model.SetCurrentLoopCalibration(
					(double)this.numericUpDownResistance.Value,
					this.measureConverter.ConvertFrom((double)this.numericUpDownMeasure1.Value),
					this.measureConverter.ConvertFrom((double)this.numericUpDownMeasure2.Value));
			}

			return validated;
		}

		private static Label CreateLabel(string text)
		{
			return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
		}

		private static NumericUpDownWithNumPad CreateUpDown(int decimalPlaces, decimal minimum, decimal maximum)
		{
			return new NumericUpDownWithNumPad { DecimalPlaces = decimalPlaces, Minimum = minimum, Maximum = maximum };
		}
	}
}
