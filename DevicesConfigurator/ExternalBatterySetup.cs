/*
 * Lets the user edit a device configuration's external battery settings: the regular and fast
 * reading intervals, closing the relay before a reading, the delay before a reading, the number of
 * readings, and the minimum and restart voltage limits. SetActive copies the values from
 * ExternalBatteryConfiguration into the controls and then recomputes which controls are enabled;
 * Leave writes the control values back. PreActivate skips the page unless a battery power source
 * is selected and the setting allows the page, and WizardNext blocks moving on when the intervals
 * fail ValidateIntervals. The page subscribes to the shared ConfiguratorSettings on Load and
 * unsubscribes in Dispose, refreshing the advanced groups' visibility whenever a setting changes.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

using BriraRa.Common.WinForms;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using Wizard.UI;

namespace BriraRa.DevicesConfigurator
{
	public class ExternalBatterySetup : InternalWizardPage
	{
		/// <summary>
		/// Every interval read from or written to the pickers is clamped to
		/// minInterval..maxInterval by RestrictToValidRange.
		/// </summary>
		readonly TimeSpan maxInterval = TimeSpan.FromHours(12);
		readonly TimeSpan minInterval = TimeSpan.FromSeconds(1);
		/// <summary>
		/// Intervals from minInterval up to just below this value are accepted only after the user
		/// confirms them in ValidateIntervals.
		/// </summary>
		readonly TimeSpan minConfirmedInterval = TimeSpan.FromSeconds(10);

		/// <summary>
		/// Depend on the selected power source and are set in LoadFromSettings;
		/// UpdateExternalBatteryVoltagesEnabling puts these back into a disabled voltage box.
		/// </summary>
		double defaultMinimumVoltage;
		double defaultRestartVoltage;

		readonly DeviceConfiguration configuration;
		
		/// <summary>
		/// Counter, not a flag, so nested guarded sections still work; while it is nonzero the
		/// CheckedChanged handlers do nothing, and SetActive runs the enabling updates itself once
		/// all controls are loaded.
		/// </summary>
		int preventUpdate;

		IContainer components;
		Label labelRegularInterval;
		Label labelFastInterval;
		NumericUpDownWithNumPad numericUpDownDelayBeforeReading;
		Label labelDelayBeforeReadingUnit;
		NumericUpDownWithNumPad numericUpDownMinimumVoltage;
		Label labelMinimumVoltageUnit;
		NumericUpDownWithNumPad numericUpDownRestartVoltage;
		Label labelRestartVoltageUnit;
		Label labelNumberOfReadings;
		NumericUpDownWithNumPad numericUpDownNumberOfReadings;
		CheckBox checkBoxCloseRelayForReading;
		GroupBox groupBoxInterval;
		GroupBox groupBoxBatteryMonitoring;
		DateTimePicker dateTimePickerInterval;
		DateTimePicker dateTimePickerFastInterval;
		Label labelBatteryMonitoringInfo;
		CheckBox checkBoxRestartVoltage;
		CheckBox checkBoxMinimumVoltage;
		TableLayoutPanel tableLayoutPanelNoBatteryStatus;
		Label labelMessage;
		PictureBox pictureBoxWarning;
		GroupBox groupBoxAdvancedOptions;
		Label labelCloseRelayInfo;

		public ExternalBatterySetup(IWizardConfigurationModel model)
		{
			InitializeComponent();
			configuration = model.Configuration;
		}

		/// <summary>
		/// Both lithium power sources get 8.0 V minimum and 13.5 V restart; every other source gets
		/// 10.5 V and 12.0 V.
		/// </summary>
		void GetDefaultVoltageLimits(out double minimumVoltage, out double restartVoltage)
		{
			if (configuration.SelectedProduct.SelectedPowerSource == PowerSources.ExternalLithiumBattery || configuration.SelectedProduct.SelectedPowerSource == PowerSources.ACWithLithiumBatteryBackup)
			{
				minimumVoltage = 8.0;
				restartVoltage = 13.5;
				return;
			}
			minimumVoltage = 10.5;
			restartVoltage = 12.0;
		}

		/// <summary>
		/// Example: configVoltage 0 leaves the box unchecked and shows the default, such as 10.5;
		/// configVoltage 11.2 checks the box and shows 11.2.
		/// </summary>
		void InitializeVoltage(CheckBox checkBox, NumericUpDown upDown, double configVoltage, double defaultVoltage)
		{
			bool useConfig = configVoltage > 0;	// 0 means unavailable
			checkBox.Checked = useConfig;
			upDown.SetValueRestrictedToRange(useConfig ? configVoltage : defaultVoltage);
		}

		void LoadFromSettings()
		{
			if (configuration.SelectedProduct.IsFunctionAvailable(FunctionCode.PowerControlOutput))
			{
				checkBoxCloseRelayForReading.Text = TelveTiaResources.StringEnable12VOutputBefroreReading;
			}

			ExternalBatteryConfiguration eb = configuration.ExternalBatteryConfiguration;
			SetDateTimePickerInterval(dateTimePickerInterval, eb.ReadingInterval);
			checkBoxCloseRelayForReading.Checked = eb.CloseRelayForReading;
			// NumericUpDown.Value throws if the stored number falls outside 0..30000 for the delay
			// or 0..250 for readings, the designer ranges.
			numericUpDownDelayBeforeReading.Value = eb.DelayBeforeReadInMS;
			numericUpDownNumberOfReadings.Value = eb.NumberOfReadings;
			// With 0 the picker keeps its current value, 10 s on the first load, and SaveSettings
			// still writes that clamped value back.
			if (eb.FastReadingInterval.Ticks > 0)
			{	// 0 means the feature is not available
				SetDateTimePickerInterval(dateTimePickerFastInterval, eb.FastReadingInterval);
			}
			// Must run before InitializeVoltage and before SetActive's enabling update, since both
			// read these defaults.
			GetDefaultVoltageLimits(out defaultMinimumVoltage, out defaultRestartVoltage);
			InitializeVoltage(checkBoxMinimumVoltage, numericUpDownMinimumVoltage, eb.MinimumVoltage, defaultMinimumVoltage);
			InitializeVoltage(checkBoxRestartVoltage, numericUpDownRestartVoltage, eb.RestartVoltage, defaultRestartVoltage);

			bool batteryStatusAvailable = configuration.SelectedProduct.IsBatteryStatusAvailable;
			bool powerControlEnabled = configuration.SelectedProduct.IsPowerControlEnabled;
			groupBoxBatteryMonitoring.ForeColor = batteryStatusAvailable ? SystemColors.InfoText : SystemColors.GrayText;
			tableLayoutPanelNoBatteryStatus.Visible = !batteryStatusAvailable;
			checkBoxCloseRelayForReading.Enabled = powerControlEnabled;
			checkBoxMinimumVoltage.Enabled = batteryStatusAvailable;
			checkBoxRestartVoltage.Enabled = batteryStatusAvailable;

			UpdateAdvanceOptionsVisibility();
		}

		/// <summary>
		/// Example: 00:00:00 becomes 1 s, 12:30:00 becomes 12:00:00, and 00:05:00 is returned
		/// unchanged.
		/// </summary>
		TimeSpan RestrictToValidRange(TimeSpan interval)
		{
			if (interval < minInterval)
			{
				interval = minInterval;
			}
			else if (interval > maxInterval)
			{
				interval = maxInterval;
			}
			return interval;
		}

		void SaveSettings()
		{
			var eb = configuration.ExternalBatteryConfiguration;
			// TimeOfDay drops the picker's fixed base date, leaving only the duration.
			eb.ReadingInterval = RestrictToValidRange(dateTimePickerInterval.Value.TimeOfDay);
			eb.CloseRelayForReading = checkBoxCloseRelayForReading.Checked;
			eb.DelayBeforeReadInMS = (int)numericUpDownDelayBeforeReading.Value;
			eb.NumberOfReadings = (int)numericUpDownNumberOfReadings.Value;
			eb.FastReadingInterval = RestrictToValidRange(dateTimePickerFastInterval.Value.TimeOfDay);
			// An unchecked box stores 0, the value InitializeVoltage reads as "unavailable".
			eb.MinimumVoltage = checkBoxMinimumVoltage.Checked ? (double)numericUpDownMinimumVoltage.Value : 0;
			eb.RestartVoltage = checkBoxRestartVoltage.Checked ? (double)numericUpDownRestartVoltage.Value : 0;
		}

		/// <summary>
		/// Stores a duration as a time of day on the base date; e.g. 90 s shows as 00:01:30. The
		/// base date is taken from dateTimePickerInterval for both pickers, and both have the same
		/// MinDate.
		/// </summary>
		void SetDateTimePickerInterval(DateTimePicker picker, TimeSpan interval)
		{
			DateTime day0 = dateTimePickerInterval.MinDate.Date;
			DateTime value = day0.Add(RestrictToValidRange(interval));
			picker.Value = value;
		}

		void UpdateAdvanceOptionsVisibility()
		{
			bool advanced = ConfiguratorSettings.Default.ExternalBatteryAdvancedOptions;
			groupBoxAdvancedOptions.Visible = advanced;
			groupBoxBatteryMonitoring.Visible = advanced;
		}

		void UpdateCloseRelayEnabling()
		{
			// A box can be checked from the configuration yet disabled when power control is off;
			// the delay is enabled only when both conditions hold.
			bool enable = checkBoxCloseRelayForReading.Checked && checkBoxCloseRelayForReading.Enabled;
			numericUpDownDelayBeforeReading.Enabled = enable;
			labelDelayBeforeReadingUnit.Enabled = enable;
		}

		void UpdateExternalBatteryVoltagesEnabling()
		{
			bool minimumEnabled = checkBoxMinimumVoltage.Checked && checkBoxMinimumVoltage.Enabled;
			numericUpDownMinimumVoltage.Enabled = minimumEnabled;
			labelMinimumVoltageUnit.Enabled = minimumEnabled;
			// A box that is checked but disabled keeps Checked, so SaveSettings stores this
			// default rather than 0.
			if (!minimumEnabled)
			{
				numericUpDownMinimumVoltage.Value = (decimal)defaultMinimumVoltage;
			}

			bool restartEnabled = checkBoxRestartVoltage.Checked && checkBoxRestartVoltage.Enabled;
			numericUpDownRestartVoltage.Enabled = restartEnabled;
			labelRestartVoltageUnit.Enabled = restartEnabled;
			if (!restartEnabled)
			{
				numericUpDownRestartVoltage.Value = (decimal)defaultRestartVoltage;
			}
		}

		bool ValidateIntervals()
		{
			// Returns false to cancel Next. A fast interval longer than the regular one is always
			// rejected; otherwise a regular interval under 10 s takes focus before a short fast
			// one. Example: regular 5 s and fast 3 s ask for confirmation and focus the regular
			// picker.
			bool valid = true;
			TimeSpan interval = RestrictToValidRange(dateTimePickerInterval.Value.TimeOfDay);
			TimeSpan fastInterval = RestrictToValidRange(dateTimePickerFastInterval.Value.TimeOfDay);

			if (interval < fastInterval)
			{
				MessageBox.Show(this.ParentForm, TelveTiaResources.WarningIntervalSmallerThanFastOne, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				dateTimePickerInterval.Focus();
				valid = false;
			}
			else
			{
				bool confirmationRequired = false;
				if (interval < minConfirmedInterval)
				{
					confirmationRequired = true;
					valid = false;
					dateTimePickerInterval.Focus();
				}
				else if (fastInterval < minConfirmedInterval)
				{
					confirmationRequired = true;
					valid = false;
					dateTimePickerFastInterval.Focus();
				}
				if (confirmationRequired)
				{
					DialogResult result = MessageBox.Show(this.ParentForm, TelveTiaResources.ConfirmSmallReadingInterval, Application.ProductName,
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
					switch (result)
					{
						case DialogResult.Yes: valid = true; break;
						// Button2, No, is the default, so pressing Enter or closing the box
						// rejects the short interval.
						case DialogResult.No: default: valid = false; break;
					}
				}
			}

			return valid;
		}

		#region Event handlers

		void ExternalBatterySetup_SetActive(object sender, CancelEventArgs e)
		{
			if (DesignMode) return;

			this.BannerImage = configuration.BannerImage;
			// Loading sets Checked on checkboxes, which raises CheckedChanged; the guard keeps
			// those handlers from running on half-loaded controls.
			preventUpdate++;
			try
			{
				LoadFromSettings();
				UpdateCloseRelayEnabling();
				UpdateExternalBatteryVoltagesEnabling();
			}
			finally
			{
				preventUpdate--;
			}
		}

		void checkBoxCloseRelayForReading_CheckedChanged(object sender, EventArgs e)
		{
			if (preventUpdate == 0)
			{
				UpdateCloseRelayEnabling();
			}
		}

		void ExternalBatterySetup_Leave(object sender, EventArgs e)
		{
			if (DesignMode) return;

			SaveSettings();
		}

		void checkBoxMinimumVoltage_CheckedChanged(object sender, EventArgs e)
		{
			if (preventUpdate == 0)
			{
				UpdateExternalBatteryVoltagesEnabling();
			}
		}

		void checkBoxRestartVoltage_CheckedChanged(object sender, EventArgs e)
		{
			if (preventUpdate == 0)
			{
				UpdateExternalBatteryVoltagesEnabling();
			}
		}

		void ExternalBatterySetup_PreActivate(object sender, CancelEventArgs e)
		{
			// Only these four battery sources can show the page, and then only if
			// ExternalBatteryPage is set; any other source always skips it.
			switch (configuration.SelectedProduct.SelectedPowerSource)
			{
				case PowerSources.InternalBatteries:
				case PowerSources.ExternalBattery:
				case PowerSources.ExternalLithiumBattery:
				case PowerSources.ACWithLithiumBatteryBackup:
				{
					if (!ConfiguratorSettings.Default.ExternalBatteryPage)
					{	// Hide this page
						e.Cancel = true;
					}
					break;
				}
				default:
					e.Cancel = true;
					break;
			}
		}

		void ExternalBatterySetup_Load(object sender, EventArgs e)
		{
			// The settings object is shared and outlives the page; its event holds a reference to
			// this page until Dispose removes the handler.
			ConfiguratorSettings.Default.PropertyChanged += new PropertyChangedEventHandler(ConfiguratorSettings_PropertyChanged);
		}

		void ConfiguratorSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateAdvanceOptionsVisibility();
		}

		// Normalize the date in the picker
		void dateTimePickerInterval_Validated(object sender, EventArgs e)
		{
			TimeSpan interval = dateTimePickerInterval.Value.TimeOfDay;
			// Writing the value back through SetDateTimePickerInterval clamps it to 1 s..12 h on
			// the base date.
			SetDateTimePickerInterval(dateTimePickerInterval, interval);
		}

		void dateTimePickerFastInterval_Validated(object sender, EventArgs e)
		{
			TimeSpan interval = dateTimePickerFastInterval.Value.TimeOfDay;
			SetDateTimePickerInterval(dateTimePickerFastInterval, interval);
		}

		void ExternalBatterySetup_WizardNext(object sender, WizardPageEventArgs e)
		{
			if (!ValidateIntervals()) e.Cancel = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
				// A new delegate instance still removes the handler, because delegates compare
				// equal when their target and method match.
				ConfiguratorSettings.Default.PropertyChanged -= new PropertyChangedEventHandler(ConfiguratorSettings_PropertyChanged);
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Voltage boxes take 6–15 V with one decimal; both pickers span 00:00 to 12:59:59.999 in
		/// up-down mode, so the 12 h limit comes only from RestrictToValidRange.
		/// </summary>
		void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ExternalBatterySetup));
			this.labelRegularInterval = new Label();
			this.labelFastInterval = new Label();
			this.numericUpDownDelayBeforeReading = new NumericUpDownWithNumPad();
			this.labelDelayBeforeReadingUnit = new Label();
			this.numericUpDownMinimumVoltage = new NumericUpDownWithNumPad();
			this.labelMinimumVoltageUnit = new Label();
			this.numericUpDownRestartVoltage = new NumericUpDownWithNumPad();
			this.labelRestartVoltageUnit = new Label();
			this.labelNumberOfReadings = new Label();
			this.numericUpDownNumberOfReadings = new NumericUpDownWithNumPad();
			this.checkBoxCloseRelayForReading = new CheckBox();
			this.groupBoxInterval = new GroupBox();
			this.dateTimePickerFastInterval = new DateTimePicker();
			this.dateTimePickerInterval = new DateTimePicker();
			this.groupBoxBatteryMonitoring = new GroupBox();
			this.labelBatteryMonitoringInfo = new Label();
			this.tableLayoutPanelNoBatteryStatus = new TableLayoutPanel();
			this.pictureBoxWarning = new PictureBox();
			this.labelMessage = new Label();
			this.checkBoxRestartVoltage = new CheckBox();
			this.checkBoxMinimumVoltage = new CheckBox();
			this.groupBoxAdvancedOptions = new GroupBox();
			this.labelCloseRelayInfo = new Label();
			((ISupportInitialize)(this.numericUpDownDelayBeforeReading)).BeginInit();
			((ISupportInitialize)(this.numericUpDownMinimumVoltage)).BeginInit();
			((ISupportInitialize)(this.numericUpDownRestartVoltage)).BeginInit();
			((ISupportInitialize)(this.numericUpDownNumberOfReadings)).BeginInit();
			this.groupBoxInterval.SuspendLayout();
			this.groupBoxBatteryMonitoring.SuspendLayout();
			this.tableLayoutPanelNoBatteryStatus.SuspendLayout();
			((ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
			this.groupBoxAdvancedOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// Banner
			// 
			resources.ApplyResources(this.Banner, "Banner");
			// 
			// labelRegularInterval
			// 
			resources.ApplyResources(this.labelRegularInterval, "labelRegularInterval");
			this.labelRegularInterval.Name = "labelRegularInterval";
			// 
			// labelFastInterval
			// 
			resources.ApplyResources(this.labelFastInterval, "labelFastInterval");
			this.labelFastInterval.Name = "labelFastInterval";
			// 
			// numericUpDownDelayBeforeReading
			// 
			resources.ApplyResources(this.numericUpDownDelayBeforeReading, "numericUpDownDelayBeforeReading");
			this.numericUpDownDelayBeforeReading.Maximum = new decimal(new int[] { 30000, 0, 0, 0 });
			this.numericUpDownDelayBeforeReading.Name = "numericUpDownDelayBeforeReading";
			// 
			// labelDelayBeforeReadingUnit
			// 
			resources.ApplyResources(this.labelDelayBeforeReadingUnit, "labelDelayBeforeReadingUnit");
			this.labelDelayBeforeReadingUnit.Name = "labelDelayBeforeReadingUnit";
			// 
			// numericUpDownMinimumVoltage
			// 
			resources.ApplyResources(this.numericUpDownMinimumVoltage, "numericUpDownMinimumVoltage");
			this.numericUpDownMinimumVoltage.DecimalPlaces = 1;
			this.numericUpDownMinimumVoltage.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
			this.numericUpDownMinimumVoltage.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
			this.numericUpDownMinimumVoltage.Name = "numericUpDownMinimumVoltage";
			this.numericUpDownMinimumVoltage.Value = new decimal(new int[] { 9, 0, 0, 0 });
			// 
			// labelMinimumVoltageUnit
			// 
			resources.ApplyResources(this.labelMinimumVoltageUnit, "labelMinimumVoltageUnit");
			this.labelMinimumVoltageUnit.Name = "labelMinimumVoltageUnit";
			// 
			// numericUpDownRestartVoltage
			// 
			resources.ApplyResources(this.numericUpDownRestartVoltage, "numericUpDownRestartVoltage");
			this.numericUpDownRestartVoltage.DecimalPlaces = 1;
			this.numericUpDownRestartVoltage.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
			this.numericUpDownRestartVoltage.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
			this.numericUpDownRestartVoltage.Name = "numericUpDownRestartVoltage";
			this.numericUpDownRestartVoltage.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// labelRestartVoltageUnit
			// 
			resources.ApplyResources(this.labelRestartVoltageUnit, "labelRestartVoltageUnit");
			this.labelRestartVoltageUnit.Name = "labelRestartVoltageUnit";
			// 
			// labelNumberOfReadings
			// 
			resources.ApplyResources(this.labelNumberOfReadings, "labelNumberOfReadings");
			this.labelNumberOfReadings.Name = "labelNumberOfReadings";
			// 
			// numericUpDownNumberOfReadings
			// 
			resources.ApplyResources(this.numericUpDownNumberOfReadings, "numericUpDownNumberOfReadings");
			this.numericUpDownNumberOfReadings.Maximum = new decimal(new int[] { 250, 0, 0, 0 });
			this.numericUpDownNumberOfReadings.Name = "numericUpDownNumberOfReadings";
			// 
			// checkBoxCloseRelayForReading
			// 
			resources.ApplyResources(this.checkBoxCloseRelayForReading, "checkBoxCloseRelayForReading");
			this.checkBoxCloseRelayForReading.Name = "checkBoxCloseRelayForReading";
			this.checkBoxCloseRelayForReading.UseVisualStyleBackColor = true;
			this.checkBoxCloseRelayForReading.CheckedChanged += new EventHandler(this.checkBoxCloseRelayForReading_CheckedChanged);
			// 
			// groupBoxInterval
			// 
			resources.ApplyResources(this.groupBoxInterval, "groupBoxInterval");
			this.groupBoxInterval.Controls.Add(this.labelFastInterval);
			this.groupBoxInterval.Controls.Add(this.dateTimePickerFastInterval);
			this.groupBoxInterval.Controls.Add(this.dateTimePickerInterval);
			this.groupBoxInterval.Controls.Add(this.labelRegularInterval);
			this.groupBoxInterval.Name = "groupBoxInterval";
			this.groupBoxInterval.TabStop = false;
			// 
			// dateTimePickerFastInterval
			// 
			resources.ApplyResources(this.dateTimePickerFastInterval, "dateTimePickerFastInterval");
			this.dateTimePickerFastInterval.Format = DateTimePickerFormat.Custom;
			this.dateTimePickerFastInterval.MaxDate = new DateTime(2000, 1, 1, 12, 59, 59, 999);
			this.dateTimePickerFastInterval.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dateTimePickerFastInterval.Name = "dateTimePickerFastInterval";
			this.dateTimePickerFastInterval.ShowUpDown = true;
			this.dateTimePickerFastInterval.Value = new DateTime(2000, 1, 1, 0, 0, 10, 0);
			this.dateTimePickerFastInterval.Validated += new EventHandler(this.dateTimePickerFastInterval_Validated);
			// 
			// dateTimePickerInterval
			// 
			resources.ApplyResources(this.dateTimePickerInterval, "dateTimePickerInterval");
			this.dateTimePickerInterval.Format = DateTimePickerFormat.Custom;
			this.dateTimePickerInterval.MaxDate = new DateTime(2000, 1, 1, 12, 59, 59, 999);
			this.dateTimePickerInterval.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dateTimePickerInterval.Name = "dateTimePickerInterval";
			this.dateTimePickerInterval.ShowUpDown = true;
			this.dateTimePickerInterval.Value = new DateTime(2000, 1, 1, 0, 1, 0, 0);
			this.dateTimePickerInterval.Validated += new EventHandler(this.dateTimePickerInterval_Validated);
			// 
			// groupBoxBatteryMonitoring
			// 
			resources.ApplyResources(this.groupBoxBatteryMonitoring, "groupBoxBatteryMonitoring");
			this.groupBoxBatteryMonitoring.Controls.Add(this.labelBatteryMonitoringInfo);
			this.groupBoxBatteryMonitoring.Controls.Add(this.tableLayoutPanelNoBatteryStatus);
			this.groupBoxBatteryMonitoring.Controls.Add(this.checkBoxRestartVoltage);
			this.groupBoxBatteryMonitoring.Controls.Add(this.checkBoxMinimumVoltage);
			this.groupBoxBatteryMonitoring.Controls.Add(this.numericUpDownMinimumVoltage);
			this.groupBoxBatteryMonitoring.Controls.Add(this.labelRestartVoltageUnit);
			this.groupBoxBatteryMonitoring.Controls.Add(this.numericUpDownRestartVoltage);
			this.groupBoxBatteryMonitoring.Controls.Add(this.labelMinimumVoltageUnit);
			this.groupBoxBatteryMonitoring.Name = "groupBoxBatteryMonitoring";
			this.groupBoxBatteryMonitoring.TabStop = false;
			// 
			// labelBatteryMonitoringInfo
			// 
			resources.ApplyResources(this.labelBatteryMonitoringInfo, "labelBatteryMonitoringInfo");
			this.labelBatteryMonitoringInfo.ForeColor = SystemColors.GrayText;
			this.labelBatteryMonitoringInfo.Name = "labelBatteryMonitoringInfo";
			// 
			// tableLayoutPanelNoBatteryStatus
			// 
			resources.ApplyResources(this.tableLayoutPanelNoBatteryStatus, "tableLayoutPanelNoBatteryStatus");
			this.tableLayoutPanelNoBatteryStatus.BackColor = SystemColors.Info;
			this.tableLayoutPanelNoBatteryStatus.Controls.Add(this.pictureBoxWarning, 0, 0);
			this.tableLayoutPanelNoBatteryStatus.Controls.Add(this.labelMessage, 1, 0);
			this.tableLayoutPanelNoBatteryStatus.Name = "tableLayoutPanelNoBatteryStatus";
			// 
			// pictureBoxWarning
			// 
			resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
			this.pictureBoxWarning.Name = "pictureBoxWarning";
			this.pictureBoxWarning.TabStop = false;
			// 
			// labelMessage
			// 
			resources.ApplyResources(this.labelMessage, "labelMessage");
			this.labelMessage.ForeColor = SystemColors.InfoText;
			this.labelMessage.Name = "labelMessage";
			// 
			// checkBoxRestartVoltage
			// 
			resources.ApplyResources(this.checkBoxRestartVoltage, "checkBoxRestartVoltage");
			this.checkBoxRestartVoltage.Name = "checkBoxRestartVoltage";
			this.checkBoxRestartVoltage.UseVisualStyleBackColor = true;
			this.checkBoxRestartVoltage.CheckedChanged += new EventHandler(this.checkBoxRestartVoltage_CheckedChanged);
			// 
			// checkBoxMinimumVoltage
			// 
			resources.ApplyResources(this.checkBoxMinimumVoltage, "checkBoxMinimumVoltage");
			this.checkBoxMinimumVoltage.Name = "checkBoxMinimumVoltage";
			this.checkBoxMinimumVoltage.UseVisualStyleBackColor = true;
			this.checkBoxMinimumVoltage.CheckedChanged += new EventHandler(this.checkBoxMinimumVoltage_CheckedChanged);
			// 
			// groupBoxAdvancedOptions
			// 
			resources.ApplyResources(this.groupBoxAdvancedOptions, "groupBoxAdvancedOptions");
			this.groupBoxAdvancedOptions.Controls.Add(this.labelCloseRelayInfo);
			this.groupBoxAdvancedOptions.Controls.Add(this.numericUpDownNumberOfReadings);
			this.groupBoxAdvancedOptions.Controls.Add(this.checkBoxCloseRelayForReading);
			this.groupBoxAdvancedOptions.Controls.Add(this.labelDelayBeforeReadingUnit);
			this.groupBoxAdvancedOptions.Controls.Add(this.labelNumberOfReadings);
			this.groupBoxAdvancedOptions.Controls.Add(this.numericUpDownDelayBeforeReading);
			this.groupBoxAdvancedOptions.Name = "groupBoxAdvancedOptions";
			this.groupBoxAdvancedOptions.TabStop = false;
			// 
			// labelCloseRelayInfo
			// 
			resources.ApplyResources(this.labelCloseRelayInfo, "labelCloseRelayInfo");
			this.labelCloseRelayInfo.ForeColor = SystemColors.GrayText;
			this.labelCloseRelayInfo.Name = "labelCloseRelayInfo";
			// 
			// ExternalBatterySetup
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupBoxAdvancedOptions);
			this.Controls.Add(this.groupBoxBatteryMonitoring);
			this.Controls.Add(this.groupBoxInterval);
			this.Name = "ExternalBatterySetup";
			this.PreActivate += new CancelEventHandler(this.ExternalBatterySetup_PreActivate);
			this.SetActive += new CancelEventHandler(this.ExternalBatterySetup_SetActive);
			this.WizardNext += new WizardPageEventHandler(this.ExternalBatterySetup_WizardNext);
			this.Load += new EventHandler(this.ExternalBatterySetup_Load);
			this.Leave += new EventHandler(this.ExternalBatterySetup_Leave);
			this.Controls.SetChildIndex(this.groupBoxInterval, 0);
			this.Controls.SetChildIndex(this.groupBoxBatteryMonitoring, 0);
			this.Controls.SetChildIndex(this.Banner, 0);
			this.Controls.SetChildIndex(this.groupBoxAdvancedOptions, 0);
			((ISupportInitialize)(this.numericUpDownDelayBeforeReading)).EndInit();
			((ISupportInitialize)(this.numericUpDownMinimumVoltage)).EndInit();
			((ISupportInitialize)(this.numericUpDownRestartVoltage)).EndInit();
			((ISupportInitialize)(this.numericUpDownNumberOfReadings)).EndInit();
			this.groupBoxInterval.ResumeLayout(false);
			this.groupBoxInterval.PerformLayout();
			this.groupBoxBatteryMonitoring.ResumeLayout(false);
			this.groupBoxBatteryMonitoring.PerformLayout();
			this.tableLayoutPanelNoBatteryStatus.ResumeLayout(false);
			((ISupportInitialize)(this.pictureBoxWarning)).EndInit();
			this.groupBoxAdvancedOptions.ResumeLayout(false);
			this.groupBoxAdvancedOptions.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
