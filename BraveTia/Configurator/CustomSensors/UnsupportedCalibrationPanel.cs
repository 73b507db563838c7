using System.Windows.Forms;

namespace BriraRa.BraveTia.Configurator.CustomSensors
{
	/// <summary>
	/// Shown when the chosen calibration method can't be used with the sensor's hardware inputs: the model stays as it is.
	/// </summary>
	public class UnsupportedCalibrationPanel : BaseCalibrationPanel
	{
		public UnsupportedCalibrationPanel(CustomSensorModel model)
			:
			base(model)
		{
			this.Controls.Add(new Label { Text = CustomSensorsResources.UnsupportedCalibration, AutoSize = false, Dock = DockStyle.Fill });
		}
	}
}
