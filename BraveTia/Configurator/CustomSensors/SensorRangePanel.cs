/*
 * Edits a custom sensor's value range and reverse-direction flag, showing the model's minimum and
 * maximum in the selected display unit. Values go from the model to the spinners through the
 * converter's ConvertTo, and back through ConvertFrom in SaveMeasuresToLocalData. On a unit
 * switch, HandleUnitChanging saves the spinners with the old converter before HandleUnitChanged
 * reloads them with the new one. ValidateAndCommit saves first and then checks the committed model
 * values.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Hardware;
using BriraRa.Common.WinForms;

namespace BriraRa.BraveTia.Configurator.CustomSensors
{
	public partial class SensorRangePanel : BaseCalibrationPanel
	{
		/// <summary>
		/// Label texts from the designer, kept as format strings: argument 0 is a nominal reading
		/// and argument 1 is the reading unit symbol.
		/// </summary>
		private readonly string maxLabelFormat;
		private readonly string minLabelFormat;

		public SensorRangePanel(CustomSensorModel model)
			:
			base(model)
		{
			InitializeComponent();

			// In design mode the formats stay null, so the designer text is not used as a pattern.
			if (!DesignMode)
			{
				minLabelFormat = labelMinValue.Text;
				maxLabelFormat = labelMaxValue.Text;
			}
		}

		public override void HandleHardwareIOChanged()
		{
			base.HandleHardwareIOChanged();
                UpdateHardwareInfoFromInfo(model.SelectedHardwareIO);
		}

		public override void HandleMeasureTypeChanged()
		{
			base.HandleMeasureTypeChanged();
			UpdateMeasureFromLocalData();
		}

		public override void HandleUnitChanged()
		{
			base.HandleUnitChanged();
			UpdateMeasureFromLocalData();
		}

		public override void HandleUnitChanging()
		{
			base.HandleUnitChanging();
			SaveMeasuresToLocalData();
		}

		public override void LoadFromModel()
		{
			base.LoadFromModel();

                UpdateHardwareInfoFromInfo(model.SelectedHardwareIO);
			UpdateMeasureFromLocalData();

                checkBoxReverseDirection.Checked = model.IsReverseDirection;
                // Reverse direction can only be edited when the selected IO reports a configurable
                // direction.
                checkBoxReverseDirection.Enabled = model.SensorIOInfo.Info.HasConfigurableDirection;
                }

		public override bool ValidateAndCommit(bool validate)
		{
			bool validated = base.ValidateAndCommit(validate);

			if (validated)
			{
				// The range is written to the model even when it then fails validation, so the
				// later checks read the converted model values.
				SaveMeasuresToLocalData();

				if (validate)
				{
					double minValue = model.MinValue;
					double maxValue = model.MaxValue;

					// For example, a min of 5 and a max of 5 is an empty range and is always
					// rejected.
					if (minValue == maxValue)
					{
						MessageBox.Show(
							ParentForm,
							TelveTiaResources.CannotHaveEmptySensorRange,
							Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);

						numericUpDownMaxVal.Focus();
						validated = false;
					}
					else if (minValue < 0 || maxValue < 0)
					{
						// Button2 (No) is the default, so pressing Enter rejects the negative
						// limits.
						DialogResult dr = MessageBox.Show(
							ParentForm,
							TelveTiaResources.ConfirmNegativeSensorLimit,
							Application.ProductName,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Warning,
							MessageBoxDefaultButton.Button2);

						if (dr == DialogResult.Yes)
						{
							// accept negative values
						}
						else if (dr == DialogResult.No)
						{
							validated = false;
						}
						else
						{
							validated = false;
						}

						if (!validated)
						{
							// Focus goes to the field holding the negative value, checking the
							// minimum first.
							if (minValue < 0)
							{
								numericUpDownZeroVal.Focus();
							}
							else
							{
								numericUpDownMaxVal.Focus();
							}
						}
					}
				}
			}

			return validated;
		}

		private void SaveMeasuresToLocalData()
		{
			IUnitConverter converter = model.GetConverter(model.SelectedMeasure);

                model.SetSensorRange(
				converter.ConvertFrom((double)numericUpDownZeroVal.Value),
				converter.ConvertFrom((double)numericUpDownMaxVal.Value),
				checkBoxReverseDirection.Checked);
		}

		private void UpdateHardwareInfoFromInfo(HardwareIOInfo ioInfo)
		{
			string symbol = ioInfo.ReadingUnitSymbol;

			labelMinValue.Text = String.Format(minLabelFormat, ioInfo.MinNominalReading, symbol);
			labelMaxValue.Text = String.Format(maxLabelFormat, ioInfo.MaxNominalReading, symbol);
		}

		private void UpdateMeasureFromLocalData()
		{
			IUnitConverter converter = model.GetConverter(model.SelectedMeasure);

			string symbol = converter.UnitSymbol;
			double lowValue = converter.ConvertTo(model.MinValue);
			double highValue = converter.ConvertTo(model.MaxValue);

			// Model values are in the converter's base unit and are converted into the display
			// unit here.
			numericUpDownZeroVal.SetValueRestrictedToRange(lowValue);
			numericUpDownMaxVal.SetValueRestrictedToRange(highValue);

			labelUnitLow.Text = symbol;
			labelUnitHigh.Text = symbol;
		}
	}
}
