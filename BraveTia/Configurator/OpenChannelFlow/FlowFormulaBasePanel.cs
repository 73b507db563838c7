/*
 * Base of the panels that edit the parameters of one open channel flow formula. Loading hands the
 * panel the formula and the flow configuration it edits; every change of that configuration is
 * forwarded as OnParameterChanged. Saving to the settings lets the panel write its controls into
 * the configuration, loads the formula from it and writes the formula's parameters into the
 * device settings. The picture of the formula is shown at the top right when one is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
	public class FlowFormulaBasePanel : UserControl
	{
		#region Fields

		private FlowFormulaBase formula;
		private OpenChannelFlowConfiguration currentFlowConfiguration;
		private PictureBox pictureBoxFormula;

		#endregion

		#region Constructor

		public FlowFormulaBasePanel()
		{
			this.pictureBoxFormula = new PictureBox();
			this.SuspendLayout();
			this.pictureBoxFormula.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.pictureBoxFormula.Bounds = new Rectangle(242, 3, 155, 120);
			this.pictureBoxFormula.Name = "pictureBoxFormula";
			this.pictureBoxFormula.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBoxFormula.TabStop = false;
			this.pictureBoxFormula.Visible = false;
			this.Controls.Add(this.pictureBoxFormula);
			this.Name = "FlowFormulaBasePanel";
			this.Size = new Size(400, 200);
			this.ResumeLayout(false);
		}

		#endregion

		#region Events

		public event EventHandler OnParameterChanged;

		#endregion

		#region Properties

		public OpenChannelFlowConfiguration CurrentFlowConfiguration
		{
			get { return this.currentFlowConfiguration; }
		}

		public Image Image
		{
			get { return this.pictureBoxFormula.Image; }
			set
			{
				this.pictureBoxFormula.Image = value;
				this.pictureBoxFormula.Visible = value != null;
			}
		}

		#endregion

		#region Public methods

		public void LoadFromSettings(FlowFormulaBase formula, OpenChannelFlowConfiguration flowConfiguration, bool isLoading)
		{
			this.DoLoadFromSettings(formula, flowConfiguration, isLoading);
		}

		public void SaveToCurrentFlowConfiguration()
		{
			this.DoValidateAndUpdateConfiguration(false);
		}

		public bool ValidateAndSaveToSettings(ref OpenChannelFlowSettings openChannelFlowSettings, bool validate)
		{
			if (!this.DoValidateAndUpdateConfiguration(validate))
			{
				return false;
			}

			this.formula.Accept(new LoadFromConfigurationVisitor(this.currentFlowConfiguration));
			UpdateSetttingsVisitor visitor = new UpdateSetttingsVisitor();
			this.formula.Accept(visitor);
			visitor.SaveParametersTo(ref openChannelFlowSettings.flowParameters);
			return true;
		}

		#endregion

		#region Protected methods

		protected virtual void DoLoadFromSettings(FlowFormulaBase formula, OpenChannelFlowConfiguration flowConfiguration, bool isLoading)
		{
			if (this.currentFlowConfiguration != null)
			{
				this.currentFlowConfiguration.OnChange -= this.CurrentFlowConfiguration_OnChange;
			}
			this.formula = formula;
			this.currentFlowConfiguration = flowConfiguration;
			this.currentFlowConfiguration.OnChange += this.CurrentFlowConfiguration_OnChange;
		}

		/// <summary>
		/// Writes the controls into the current flow configuration; false stops the save. Nothing
		/// can be saved before a configuration is loaded.
		/// </summary>
		protected virtual bool DoValidateAndUpdateConfiguration(bool validate)
		{
			return this.currentFlowConfiguration != null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.currentFlowConfiguration != null)
			{
				this.currentFlowConfiguration.OnChange -= this.CurrentFlowConfiguration_OnChange;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Private methods

		private void CurrentFlowConfiguration_OnChange(object sender, EventArgs e)
		{
			if (this.OnParameterChanged != null)
			{
				this.OnParameterChanged(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
