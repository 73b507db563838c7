/*
 * Lets the user set only the sensor's direction for a field calibration, below a fixed
 * description; LoadFromModel fills the check box from the model and ValidateAndCommit writes it
 * back once the base check passes.
 */
using System.Windows.Forms;

namespace BriraRa.BraveTia.Configurator.CustomSensors
{
	/// <summary>
	/// Field calibration: the device learns the sensor's range on site, so only the direction is set here.
	/// </summary>
	public class FieldCalibrationPanel : BaseCalibrationPanel
	{
		private readonly Label labelDescription;
		private readonly CheckBox checkBoxReverseDirection;

		public FieldCalibrationPanel(CustomSensorModel model)
			:
			base(model)
		{
			this.labelDescription = new Label { Text = CustomSensorsResources.FieldCalibrationDescription, AutoSize = false, Dock = DockStyle.Top, Height = 48 };
			this.checkBoxReverseDirection = new CheckBox { Text = CustomSensorsResources.ReverseDirection, AutoSize = true, Dock = DockStyle.Top };

			// Top-docked controls are laid out from the end of the collection, so the description,
			// added last, sits above the check box.
			this.Controls.Add(this.checkBoxReverseDirection);
			this.Controls.Add(this.labelDescription);
		}

		public override void LoadFromModel()
		{
			base.LoadFromModel();

			this.checkBoxReverseDirection.Checked = this.model.IsReverseDirection;
			this.checkBoxReverseDirection.Enabled = this.model.SensorIOInfo.Info.HasConfigurableDirection;
		}

		public override bool ValidateAndCommit(bool validate)
		{
			bool validated = base.ValidateAndCommit(validate);

			if (validated)
			{
				this.model.IsReverseDirection = this.checkBoxReverseDirection.Checked;
			}

			return validated;
		}
	}
}
