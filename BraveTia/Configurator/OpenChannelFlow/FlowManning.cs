/*
 * A WinForms panel that edits Manning-formula flow parameters for either an open channel or a pipe
 * and writes them to the base panel's CurrentFlowConfiguration. A static factory builds the panel
 * and picks its shape. That shape decides which controls are hidden, which box numericUpDownWidth
 * points at, and which load and save methods the loadFromConfiguration and validateAndSave
 * delegates call. Loading runs the chosen loader while the preventUpdate counter is raised. After
 * that, each control change writes the edited values back through validateAndSave(false). Widths
 * pass through the device's LengthUnitConverter, and slope is stored as a fraction but shown as a
 * percent.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common.WinForms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;


namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
	public partial class FlowManning : FlowFormulaBasePanel
	{
		/// <summary>
		/// Combo entry pairing a coefficient id with its preset value; a null coefficient marks the
		/// entry whose value the user types in the numeric box.
		/// </summary>
		private class ManningCoefficientItem
		{
			#region Constructors

			public ManningCoefficientItem(ManningCoefficientId coefficientId, Double? coefficient)
			{
				this.coefficientId = coefficientId;
				this.coefficient = coefficient;
			}

			#endregion

			#region Public Properties

			public Double? Coefficient
			{
				get
				{
					return this.coefficient;
				}
			}

			public ManningCoefficientId CoefficientId
			{
				get
				{
					return this.coefficientId;
				}
			}

			/// <summary>
			/// Fetched once from resources under the key "ManningCoefficient_" plus the id name,
			/// then cached; ToString returns it, so this is the text the combo shows.
			/// </summary>
			public String Name
			{
				get
				{
					if (this.name == null)
					{
						System.Resources.ResourceManager resourceManager = TelveTiaResources.ResourceManager;
						this.name = resourceManager.GetString("ManningCoefficient_" + this.coefficientId.ToString());
					}

					return this.name;
				}
			}

			#endregion

			#region Public Methods

			public override String ToString()
			{
				return this.Name;
			}

			#endregion

			#region Private Fields

			private Double? coefficient;
			private ManningCoefficientId coefficientId;
			private String name;

			#endregion
		}

		#region Private Methods

		/// <summary>
		/// Private so callers go through CreateForOpenChannel or CreateForPipe, which set
		/// numericUpDownWidth and both delegates before the panel is used.
		/// </summary>
		private FlowManning(DeviceConfiguration context): base()
		{
			this.context = context;
			
			this.InitializeComponent();
		}

		/// <summary>
		/// Several presets share 0.013, so selection and saving go by CoefficientId, never by
		/// value.
		/// </summary>
		private void FillCoefficientCombo()
		{
			ManningCoefficientItem[] items = new ManningCoefficientItem[]
			{
				new ManningCoefficientItem(ManningCoefficientId.Plastic, 0.010),
				new ManningCoefficientItem(ManningCoefficientId.UnpaintedSteel, 0.012),
				new ManningCoefficientItem(ManningCoefficientId.ClayTile, 0.013),
				new ManningCoefficientItem(ManningCoefficientId.CastIron, 0.013),
				new ManningCoefficientItem(ManningCoefficientId.FinishedConcrete, 0.013),
				new ManningCoefficientItem(ManningCoefficientId.UnfinishedConcrete, 0.014),
				new ManningCoefficientItem(ManningCoefficientId.PaintedSteel, 0.014),
				new ManningCoefficientItem(ManningCoefficientId.Clay, 0.017),
				new ManningCoefficientItem(ManningCoefficientId.MetalStormDrain, 0.024),
				new ManningCoefficientItem(ManningCoefficientId.Custom, null)
			};

			this.comboBoxCoefficient.Items.AddRange(items);
		}

		/// <summary>
		/// The shared slope label takes the text of labelChannelSlope, and the pipe-diameter row is
		/// hidden.
		/// </summary>
		private void InitializeForOpenChannel()
		{
			this.numericUpDownWidth = this.numericUpDownBottomWidth;
			this.labelPipeOrChannelSlope.Text = this.labelChannelSlope.Text;
			this.labelPipeDiameter.Visible = false;
			this.numericUpDownPipeDiameter.Visible = false;
			this.labelPipeDiameterUnit.Visible = false;

			this.loadFromConfiguration = this.LoadOpenChannelConfiguration;
			this.validateAndSave = this.ValidateAndSaveOpenChannelConfiguration;
		}

		/// <summary>
		/// The bottom-width and side-angle rows are hidden; the pipe has only a diameter.
		/// </summary>
		private void InitializeForPipe()
		{
			this.numericUpDownWidth = this.numericUpDownPipeDiameter;
			this.labelBottomWidth.Visible = false;
			this.numericUpDownBottomWidth.Visible = false;
			this.labelBottomWidthUnit.Visible = false;
			this.labelSideAngle.Visible = false;
			this.numericUpDownSideAngle.Visible = false;
			this.labelSideAngleUnit.Visible = false;

			this.loadFromConfiguration = this.LoadPipeConfiguration;
			this.validateAndSave = this.ValidateAndSavePipeConfiguration;
		}

		private void LoadCommonConfiguration()
		{
			this.UpdateManningCoefficient(this.CurrentFlowConfiguration.ManningCoefficientId, this.CurrentFlowConfiguration.ManningCoefficient);
			this.UpdateSlope(this.CurrentFlowConfiguration.Slope);
		}

		/// <summary>
		/// The open channel allows a bottom width of 0, unlike the pipe diameter, which has a lower
		/// limit.
		/// </summary>
		private void LoadOpenChannelConfiguration()
		{
			this.UpdateWidthOrDiameter(this.CurrentFlowConfiguration.ChannelWidth, 0.0, maxBottomWidthInMeters);
			this.UpdateChannelSideAngle(this.CurrentFlowConfiguration.ChannelSideAngle);
			this.LoadCommonConfiguration();
		}

		private void LoadPipeConfiguration()
		{
			this.UpdateWidthOrDiameter(this.CurrentFlowConfiguration.ChannelWidth, minDiameterInMeters, maxDiameterInMeters);
			this.LoadCommonConfiguration();
		}

		/// <summary>
		/// Leaves the selection unchanged when no item carries the id, for example when the combo
		/// has not been filled yet.
		/// </summary>
		private void SelectManningCoeffient(ManningCoefficientId manningCoefficientId)
		{
			for (Int32 index = 0; index != this.comboBoxCoefficient.Items.Count; index++)
			{
				ManningCoefficientItem manningCoefficientItem = this.comboBoxCoefficient.Items[index] as ManningCoefficientItem;
				if (manningCoefficientItem != null && manningCoefficientItem.CoefficientId == manningCoefficientId)
				{
					this.comboBoxCoefficient.SelectedIndex = index;
					return;
				}
			}
		}

		private void UpdateChannelSideAngle(Double? angle)
		{
			if (angle.HasValue == true)
			{
				this.numericUpDownSideAngle.SetValueRestrictedToRange(angle.GetValueOrDefault());
			}
		}

		/// <summary>
		/// A preset entry locks the numeric box and copies its value in; Custom, or no selection,
		/// unlocks the box and keeps whatever value it already shows.
		/// </summary>
		private void UpdateCoefficientNumericUpDown()
		{
			Double? value = null;
			ManningCoefficientItem manningCoefficientItem = this.comboBoxCoefficient.SelectedItem as ManningCoefficientItem;
			if (manningCoefficientItem != null)
			{
				value = manningCoefficientItem.Coefficient;
			}

			this.numericUpDownCoefficient.Enabled = !value.HasValue;

			if (value.HasValue == true)
			{
				this.numericUpDownCoefficient.SetValueRestrictedToRange(value.Value);
			}
		}

		/// <summary>
		/// Saves without validation, so no message box appears while the user edits; this is
		/// skipped while preventUpdate is above zero.
		/// </summary>
		private void UpdateEstimation()
		{
			if (this.preventUpdate == 0)
			{
				this.validateAndSave(false);
			}
		}

		/// <summary>
		/// If id has a value, coefficient must have one too, because .Value is read. The closing
		/// UpdateCoefficientNumericUpDown replaces that value with the preset for any non-Custom
		/// id. For example, Clay stored with 0.02 shows 0.017. With neither value stored, Clay is
		/// selected.
		/// </summary>
		private void UpdateManningCoefficient(ManningCoefficientId? id, Double? coefficient)
		{
			if (id.HasValue == true)
			{
				this.SelectManningCoeffient(id.Value);
				this.numericUpDownCoefficient.SetValueRestrictedToRange(coefficient.Value);
			}
			else if (coefficient.HasValue == true)
			{
				this.SelectManningCoeffient(ManningCoefficientId.Custom);
				this.numericUpDownCoefficient.SetValueRestrictedToRange(coefficient.Value);
			}
			else
			{
				this.SelectManningCoeffient(ManningCoefficientId.Clay);
			}

			this.UpdateCoefficientNumericUpDown();
		}		

		/// <summary>
		/// Shows the stored fraction as a percent: 0.005 becomes 0.5.
		/// </summary>
		private void UpdateSlope(Double? slope)
		{
			if (slope.HasValue == true)
			{
				this.numericUpDownPipeSlope.SetValueRestrictedToRange(slope.GetValueOrDefault() * slopeToPercent);
			}
		}

		private void UpdateUnitsLabels()
		{
			String unitSymbol = this.context.GetMeasureUnitSymbol(BriraRa.Common.Units.Converters.MeasureType.Length);
			this.labelPipeDiameterUnit.Text = unitSymbol;
			this.labelBottomWidthUnit.Text = unitSymbol;
		}

		/// <summary>
		/// The range is opened wide first, so the converted value is not held to limits left from
		/// an earlier unit. Once the real limits are set, NumericUpDown itself pulls an
		/// out-of-range value back inside them.
		/// </summary>
		private void UpdateWidthOrDiameter(Double? actualWidth, Double minWidth, Double maxWidth)
		{
			BriraRa.Common.Units.Converters.LengthUnitConverter lengthUnitConverter = this.context.UnitManager.LengthUnitConverter;

			this.numericUpDownWidth.Minimum = 0.0m;
			this.numericUpDownWidth.Maximum = 10000000000;

			if (actualWidth.HasValue == true)
			{
				this.numericUpDownWidth.SetValueRestrictedToRange(lengthUnitConverter.ConvertTo(actualWidth.Value));
			}
			this.numericUpDownWidth.Maximum = (Decimal)lengthUnitConverter.ConvertTo(maxWidth);
			this.numericUpDownWidth.Minimum = (Decimal)lengthUnitConverter.ConvertTo(minWidth);
		}

		/// <summary>
		/// The validate flag is not read here, and the result is always true. ChannelWidth holds
		/// either the bottom width or the pipe diameter. With no combo selection the id saved is
		/// Custom. Slope goes back from percent to a fraction: 0.5 becomes 0.005.
		/// </summary>
		private Boolean ValidateAndSaveCommonParameters(Double userWidth, Boolean validate)
		{
			BriraRa.Common.Units.Converters.LengthUnitConverter lengthUnitConverter = this.context.UnitManager.LengthUnitConverter;

			this.CurrentFlowConfiguration.ChannelWidth = lengthUnitConverter.ConvertFrom(userWidth);
			this.CurrentFlowConfiguration.ManningCoefficient = (Double)this.numericUpDownCoefficient.Value;
			ManningCoefficientItem manningCoefficientItem = this.comboBoxCoefficient.SelectedItem as ManningCoefficientItem;
			this.CurrentFlowConfiguration.ManningCoefficientId = manningCoefficientItem != null ? manningCoefficientItem.CoefficientId : ManningCoefficientId.Custom;
			this.CurrentFlowConfiguration.Slope = (Double)this.numericUpDownPipeSlope.Value / slopeToPercent;

			return true;
		}

		/// <summary>
		/// A 90° side with a zero bottom width is rejected only when validate is true; otherwise
		/// the values are saved as they are. The side angle is written before the common
		/// parameters.
		/// </summary>
		private Boolean ValidateAndSaveOpenChannelConfiguration(Boolean validate)
		{
			if (validate == true && this.numericUpDownBottomWidth.Value == 0.0m && this.numericUpDownSideAngle.Value == 90.0m)
			{
				MessageBox.Show(this.ParentForm, TelveTiaResources.InvalidBottomWidthForVerticalSide, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.numericUpDownBottomWidth.Focus();
				return false;
			}
			this.CurrentFlowConfiguration.ChannelSideAngle = (Double)this.numericUpDownSideAngle.Value;

			return this.ValidateAndSaveCommonParameters((Double)this.numericUpDownBottomWidth.Value, validate);
		}

		private Boolean ValidateAndSavePipeConfiguration(Boolean validate)
		{
			return this.ValidateAndSaveCommonParameters((Double)this.numericUpDownPipeDiameter.Value, validate);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Raising preventUpdate stops the ValueChanged handlers fired by the loader from saving a
		/// half-loaded state. The final validateAndSave(false) writes the loaded values back once.
		/// The finally block lowers the counter even if loading throws.
		/// </summary>
		protected override void DoLoadFromSettings(FlowFormulaBase formula, OpenChannelFlowConfiguration flowConfiguration, Boolean isLoading)
		{
			base.DoLoadFromSettings(formula, flowConfiguration, isLoading);

			this.preventUpdate++;
			try
			{
				this.loadFromConfiguration();
				this.UpdateUnitsLabels();
				this.validateAndSave(false);
			}
			finally
			{
				this.preventUpdate--;
			}
		}

		/// <summary>
		/// Short-circuits, so the shape-specific save runs only after the base validation passes
		/// and a delegate has been bound.
		/// </summary>
		protected override Boolean DoValidateAndUpdateConfiguration(Boolean validate)
		{
			return base.DoValidateAndUpdateConfiguration(validate) && this.validateAndSave != null && this.validateAndSave(validate);
		}

		protected override void Dispose(Boolean disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Public Static Methods

		/// <summary>
		/// The panel is ready once InitializeForOpenChannel has bound the open-channel loader and
		/// saver.
		/// </summary>
		public static FlowManning CreateForOpenChannel(DeviceConfiguration context)
		{
			FlowManning flowManning = new FlowManning(context);
			flowManning.InitializeForOpenChannel();

			return flowManning;
		}

		/// <summary>
		/// The panel is ready once InitializeForPipe has bound the pipe loader and saver.
		/// </summary>
		public static FlowManning CreateForPipe(DeviceConfiguration context)
		{
			FlowManning flowManning = new FlowManning(context);
			flowManning.InitializeForPipe();

			return flowManning;
		}

		#endregion

		#region Private Event Handlers

		/// <summary>
		/// Fills the combo only at run time, so in the designer the combo stays empty.
		/// </summary>
		private void FlowManning_Load(Object sender, EventArgs e)
		{
			if (this.DesignMode == false)
			{
				this.UpdateUnitsLabels();
				this.FillCoefficientCombo();
			}
		}

		/// <summary>
		/// Checks preventUpdate itself because during loading UpdateManningCoefficient updates the
		/// numeric box after making its selection.
		/// </summary>
		private void comboBoxCoefficient_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if (this.preventUpdate == 0)
			{
				this.UpdateCoefficientNumericUpDown();
				this.UpdateEstimation();
			}
		}

		/// <summary>
		/// Each numeric box change saves through the same UpdateEstimation path.
		/// </summary>
		private void numericUpDownBottomWidth_ValueChanged(Object sender, EventArgs e)
		{
			this.UpdateEstimation();
		}

		private void numericUpDownPipeDiameter_ValueChanged(Object sender, EventArgs e)
		{
			this.UpdateEstimation();
		}

		private void numericUpDownPipeSlope_ValueChanged(Object sender, EventArgs e)
		{
			this.UpdateEstimation();
		} 

		private void numericUpDownCoefficient_ValueChanged(Object sender, EventArgs e)
		{
			this.UpdateEstimation();
		}

		private void numericUpDownSideAngle_ValueChanged(Object sender, EventArgs e)
		{
			this.UpdateEstimation();
		}

		#endregion

		#region Private Fields

		private DeviceConfiguration context;
		/// <summary>
		/// Points at either numericUpDownBottomWidth or numericUpDownPipeDiameter, depending on
		/// which factory built the panel.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownWidth;
		private Action loadFromConfiguration;
		private Func<Boolean, Boolean> validateAndSave;
		/// <summary>
		/// A counter rather than a flag, so suppression nests; updates resume only once it is back
		/// to zero.
		/// </summary>
		private Int32 preventUpdate;

		private const Double minDiameterInMeters = 0.01;
		private const Double maxDiameterInMeters = 1000.0;
		private const Double minBottomWidthInMeters = 0.0;
		private const Double maxBottomWidthInMeters = 10000.0;
		/// <summary>
		/// Converts the stored slope fraction to the percent shown in numericUpDownPipeSlope and
		/// back.
		/// </summary>
		private const Double slopeToPercent = 100.0;

		#endregion
	}
}
