/*
 * Panel for the flumes built in standard sizes (Parshall, Palmer-Bowlus, Leopold-Lagco): the user
 * picks one of the formula's predefined flumes by its width. The chosen width is kept in the flow
 * configuration in the flume's own unit, which is how the formula finds its flume again. When the
 * configuration names no flume of the list, the first one is chosen.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;
using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
	public class FlowPredefinedFlume : FlowFormulaBasePanel
	{
		private class FlumeItem
		{
			public FlumeItem(PredefinedFlumeData flume)
			{
				this.Flume = flume;
			}

			public PredefinedFlumeData Flume { get; private set; }

			public override string ToString()
			{
				LengthUnitConverter converter = new LengthUnitConverter();
				converter.UserUnit = this.Flume.WidthUnit;
				return string.Format(OpenChannelFlowResources.FlumeWidthFormat, this.Flume.Width, converter.UnitSymbol);
			}
		}

		#region Fields

		private int preventUpdate;
		private Label labelFlumeWidth;
		private ComboBox comboBoxFlume;

		#endregion

		#region Constructor

		/// <summary>
		/// The flumes and their units come from the formula, so the context is not needed here.
		/// </summary>
		public FlowPredefinedFlume(DeviceConfiguration context)
		{
			this.InitializeComponent();
		}

		#endregion

		#region Protected methods

		protected override void DoLoadFromSettings(FlowFormulaBase formula, OpenChannelFlowConfiguration flowConfiguration, bool isLoading)
		{
			this.preventUpdate++;
			try
			{
				base.DoLoadFromSettings(formula, flowConfiguration, isLoading);

				this.comboBoxFlume.Items.Clear();
				foreach (PredefinedFlumeData flume in formula.PredefinedFlumesVisitor.All)
				{
					int index = this.comboBoxFlume.Items.Add(new FlumeItem(flume));
					if (flume.Width == flowConfiguration.ChannelWidthInAlternateUnit && flume.WidthUnit == flowConfiguration.ChannelWidthAlternateUnit)
					{
						this.comboBoxFlume.SelectedIndex = index;
					}
				}
				if (this.comboBoxFlume.SelectedIndex < 0 && this.comboBoxFlume.Items.Count > 0)
				{
					this.comboBoxFlume.SelectedIndex = 0;
				}

				this.SaveSelectedFlume();
			}
			finally
			{
				this.preventUpdate--;
			}
		}

		protected override bool DoValidateAndUpdateConfiguration(bool validate)
		{
			return base.DoValidateAndUpdateConfiguration(validate) && this.SaveSelectedFlume();
		}

		#endregion

		#region Private methods

		private bool SaveSelectedFlume()
		{
			FlumeItem item = this.comboBoxFlume.SelectedItem as FlumeItem;
			if (item == null)
			{
				this.CurrentFlowConfiguration.ClearChannelWidth();
				return false;
			}

			this.CurrentFlowConfiguration.SetChannelWidth(item.Flume.Width, item.Flume.WidthUnit);
			return true;
		}

		private void comboBoxFlume_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				this.SaveSelectedFlume();
			}
		}

		private void InitializeComponent()
		{
			this.labelFlumeWidth = new Label();
			this.comboBoxFlume = new ComboBox();
			this.SuspendLayout();
			// 
			// labelFlumeWidth
			// 
			this.labelFlumeWidth.AutoSize = true;
			this.labelFlumeWidth.Location = new System.Drawing.Point(6, 9);
			this.labelFlumeWidth.Name = "labelFlumeWidth";
			this.labelFlumeWidth.Text = OpenChannelFlowResources.CaptionFlumeWidth;
			// 
			// comboBoxFlume
			// 
			this.comboBoxFlume.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxFlume.Location = new System.Drawing.Point(100, 6);
			this.comboBoxFlume.Name = "comboBoxFlume";
			this.comboBoxFlume.Size = new System.Drawing.Size(120, 21);
			this.comboBoxFlume.SelectedIndexChanged += new EventHandler(this.comboBoxFlume_SelectedIndexChanged);
			// 
			// FlowPredefinedFlume
			// 
			this.Controls.Add(this.labelFlumeWidth);
			this.Controls.Add(this.comboBoxFlume);
			this.Name = "FlowPredefinedFlume";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
