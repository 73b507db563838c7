using System;
using System.Windows.Forms;

namespace BriraRa.BraveTia.Configurator.CustomSensors
{
	/// <summary>
	/// The part of <see cref="CustomSensor"/> that edits one calibration method of the sensor's <see cref="CustomSensorModel"/>.
	/// </summary>
	public class BaseCalibrationPanel : UserControl
	{
		protected readonly CustomSensorModel model;

		protected BaseCalibrationPanel(CustomSensorModel model)
		{
			this.model = model;
		}

		/// <summary>
		/// Called after the dialog changed the model's hardware input.
		/// </summary>
		public virtual void HandleHardwareIOChanged()
		{
		}

		/// <summary>
		/// Called after the dialog changed the model's measure type.
		/// </summary>
		public virtual void HandleMeasureTypeChanged()
		{
		}

		/// <summary>
		/// Called after the user's units changed.
		/// </summary>
		public virtual void HandleUnitChanged()
		{
		}

		/// <summary>
		/// Called before the user's units change, while the shown values are still in the old units.
		/// </summary>
		public virtual void HandleUnitChanging()
		{
		}

		/// <summary>
		/// Shows the model's values.
		/// </summary>
		public virtual void LoadFromModel()
		{
		}

		/// <summary>
		/// Writes the shown values to the model, after checking them when <paramref name="validate"/> is set.
		/// </summary>
		/// <returns>false when a check failed and nothing was written.</returns>
		public virtual bool ValidateAndCommit(bool validate)
		{
			// Values typed but not yet accepted by their controls
			return this.ValidateChildren() || !validate;
		}

		/// <summary>
		/// Checks that two values differ, else warns and puts the focus on the second.
		/// </summary>
		protected bool ValidateDistinctValues(NumericUpDown upDown1, NumericUpDown upDown2)
		{
			if (upDown1.Value == upDown2.Value)
			{
				upDown2.Focus();
				MessageBox.Show(
					this.ParentForm,
					TelveTiaResources.CannotHaveEmptySensorRange,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);

				return false;
			}

			return true;
		}
	}
}
