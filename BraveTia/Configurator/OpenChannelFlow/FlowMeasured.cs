/*
 * Panel for a flow that is measured rather than computed from the level: it has no parameter, it
 * says where the flow comes from and, when validating, requires one of the device's inputs to
 * measure a flow.
 */
using System.Windows.Forms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
	public class FlowMeasured : FlowFormulaBasePanel
	{
		#region Fields

		private DeviceConfiguration context;
		private Label labelInfo;

		#endregion

		#region Constructor

		public FlowMeasured(DeviceConfiguration context)
		{
			this.context = context;
			this.InitializeComponent();
		}

		#endregion

		#region Protected methods

		protected override bool DoValidateAndUpdateConfiguration(bool validate)
		{
			if (!base.DoValidateAndUpdateConfiguration(validate))
			{
				return false;
			}

			if (validate &&
				!this.context.SelectedProduct.IsFunctionAvailable(FunctionCode.MeasuredFlowGeneric) &&
				!this.context.SelectedProduct.IsFunctionAvailable(FunctionCode.MeasuredInflow) &&
				!this.context.SelectedProduct.IsFunctionAvailable(FunctionCode.MeasuredOutflow))
			{
				MessageBox.Show(this.ParentForm, TelveTiaResources.WarningRequiredFlowInput, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		#endregion

		#region Private methods

		private void InitializeComponent()
		{
			this.labelInfo = new Label();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point(6, 9);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(230, 60);
			this.labelInfo.Text = OpenChannelFlowResources.InfoMeasuredFlow;
			// 
			// FlowMeasured
			// 
			this.Controls.Add(this.labelInfo);
			this.Name = "FlowMeasured";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
