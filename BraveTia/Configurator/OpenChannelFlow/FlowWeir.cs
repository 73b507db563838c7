/*
 * One parameter panel shared by three formulas, created only through the static factories because
 * the constructor is private. Each factory configures the single numeric field either as an angle
 * or as a length in the user's length unit, and binds the matching load and save delegates.
 * Loading runs the load delegate and then writes the shown value back, while user edits save
 * through the same delegate immediately. The preventUpdate counter keeps setup and loading from
 * triggering those saves.
 */
using System;
using System.Windows.Forms;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.WinForms;
using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
	public partial class FlowWeir : FlowFormulaBasePanel
	{
		#region FIELDS

		/// <summary>
		/// Bounds in meters, converted to the display unit when the field is set up, so the stored
		/// width is always in meters.
		/// </summary>
		private const double initialLengthInMeters = 1.0d;
		private const double maxLengthInMeters = 10000.0d;
		private const double minLengthInMeters = 0.01d;

		private DeviceConfiguration context;
		private int preventUpdate;
		private Action loadFromConfiguration;
		private Func<bool, bool> validateAndSave;

		#endregion

		#region Public Methods

		public static FlowWeir CreateForCaliforniaPipe(DeviceConfiguration context)
		{
			FlowWeir result = new FlowWeir(context);
			result.InitializeForLength(TelveTiaResources.WeirCaliforniaPipe);
			return result;
		}

		public static FlowWeir CreateForVNotch(DeviceConfiguration context)
		{
			FlowWeir result = new FlowWeir(context);
			result.InitializeForAngle();
			return result;
		}

		public static FlowWeir CreateForWeir(DeviceConfiguration context)
		{
			FlowWeir result = new FlowWeir(context);
			result.InitializeForLength(TelveTiaResources.WeirTextParameter);
			return result;
		}

		#endregion

		#region Constructor

		private FlowWeir(DeviceConfiguration context)
		{
			this.context = context;
			InitializeComponent();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Saves after loading so that a value clamped to the range, or the 1 m default, is written
		/// back into the configuration.
		/// </summary>
		protected override void DoLoadFromSettings(FlowFormulaBase formula, OpenChannelFlowConfiguration flowConfiguration, bool isLoading)
		{
			++preventUpdate;

			try
			{
				base.DoLoadFromSettings(formula, flowConfiguration, isLoading);

				loadFromConfiguration();
				validateAndSave(false);
			}
			finally
			{
				--preventUpdate;
			}
		}

		protected override bool DoValidateAndUpdateConfiguration(bool validate)
		{
			return base.DoValidateAndUpdateConfiguration(validate) && validateAndSave != null && validateAndSave(validate);
		}

		private void InitializeForAngle()
		{
			++preventUpdate;

			try
			{
				labelParameter1.Text = TelveTiaResources.WeirVNotchParameter;
				labelUnit1.Text = TelveTiaResources.AngleUnit;

				// Overrides the designer's 1–90 range and default of 45 with 1–179, a default of
				// 90 and one decimal place.
				numericUpDownParameter1.Minimum = 1;
				numericUpDownParameter1.Maximum = 179;
				numericUpDownParameter1.Value = (decimal)90.0;
				numericUpDownParameter1.DecimalPlaces = 1;

				loadFromConfiguration = LoadAngle;
				validateAndSave = ValidatateAndSaveAngle;
			}
			finally
			{
				--preventUpdate;
			}
		}

		private void InitializeForLength(string parameter1Text)
		{
			++preventUpdate;

			try
			{
				labelParameter1.Text = parameter1Text;
				labelUnit1.Text = context.GetMeasureUnitSymbol(Common.Units.Converters.MeasureType.Length);

				LengthUnitConverter converter = context.UnitManager.LengthUnitConverter;

				// No value is set here; LoadLength sets it during loading.
				numericUpDownParameter1.Minimum = (decimal)converter.ConvertTo(minLengthInMeters);
				numericUpDownParameter1.Maximum = (decimal)converter.ConvertTo(maxLengthInMeters);
				numericUpDownParameter1.DecimalPlaces = 2;

				loadFromConfiguration = LoadLength;
				validateAndSave = ValidateAndSaveLength;
			}
			finally
			{
				--preventUpdate;
			}
		}

		private void LoadAngle()
		{
			if (CurrentFlowConfiguration.VNotchAngle.HasValue)
			{
				numericUpDownParameter1.SetValueRestrictedToRange((decimal)CurrentFlowConfiguration.VNotchAngle.Value);
			}
		}

		private void LoadLength()
		{
			if (CurrentFlowConfiguration.ChannelWidth.HasValue)
			{
				numericUpDownParameter1.SetValueRestrictedToRange(context.UnitManager.LengthUnitConverter.ConvertTo(CurrentFlowConfiguration.ChannelWidth.Value));
			}
			else
			{
				// With no stored width, the field shows 1 m in the display unit. This value is
				// assigned directly rather than clamped.
				numericUpDownParameter1.Value = (decimal)context.UnitManager.LengthUnitConverter.ConvertTo(initialLengthInMeters);
			}
		}

		private bool ValidatateAndSaveAngle(bool validate)
		{
			CurrentFlowConfiguration.VNotchAngle = (double)numericUpDownParameter1.Value;
			return true;
		}

		private bool ValidateAndSaveLength(bool validate)
		{
			CurrentFlowConfiguration.ChannelWidth = context.UnitManager.LengthUnitConverter.ConvertFrom((double)numericUpDownParameter1.Value);
			return true;
		}

		/// <summary>
		/// Each user edit is saved at once, but not while setup or loading is running.
		/// </summary>
		private void numericUpDownParameter1_ValueChanged(object sender, EventArgs e)
		{
			if (preventUpdate == 0)
			{
				validateAndSave(false);
			}
		}

		#endregion
	}
}
