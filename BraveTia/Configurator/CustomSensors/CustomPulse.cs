/*
 * A dialog that edits one pulse sensor's measure type and calibration maximum. The constructor
 * fills the measure combo from the sensor's supported types and then copies the sensor settings
 * into the controls. maxValue keeps the maximum in the converter's base form: ConvertTo turns it
 * into the shown number, and ConvertFrom reads the shown number back. The form subscribes to
 * unit-change events on Load and unsubscribes in Dispose. OK writes the measure type, unit code
 * and limits back to sensorIOInfo and assigns that sensor to deviceIOFunction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using BriraRa.Common.Context;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.WinForms;
using BriraRa.Project.Functions;
using BriraRa.Project.Sensors;
using BriraRa.Project.Configuration;

namespace BriraRa.BraveTia.Configurator.CustomSensors {
	public class CustomPulse : Form {
		private DeviceConfiguration context;
		/// <summary>
		/// Captured from the designer text before the label is first formatted, because
		/// UpdateUnitsLabels overwrites the label and would otherwise lose the format.
		/// </summary>
		private string pulseLabelFormat;
		/// <summary>
		/// Held in the form ConvertFrom yields, so the value survives a unit switch; it is 0 while
		/// field calibration is selected.
		/// </summary>
		private double maxValue;
		/// <summary>
		/// Counter that is above zero while code sets the radio buttons, so their CheckedChanged
		/// handlers do nothing then.
		/// </summary>
		private int preventUpdate;
		private readonly SensorIOInfo sensorIOInfo;
		private DeviceIOFunction deviceIOFunction;
		private IContainer components;
		private ComboBox comboBoxDataType;
		private Label labelMeasureType;
		private Label labelAccumulation;
		private NumericUpDownWithNumPad numericUpDownMaxVal;
		private Button buttonCancel;
		private Button buttonOK;
		private Label labelUnitPerPulse;
		private LinkLabelWithMnemonic linkLabelOptions;
		private Label labelCalibrationLocation;
		private RadioButton radioButtonField;
		private RadioButton radioButtonNow;
		private GroupBox groupBoxCalibration;
		/// <summary>
		/// Combo item that pairs a measure type with its display name; ToString gives both the
		/// shown and the sorted text.
		/// </summary>
		public class MeasureInfo {
			private string measureName;
			public MeasureInfo(MeasureType measureType, string measureName) {
				MeasureType = measureType;
				this.measureName = measureName;
			}

			public MeasureType MeasureType { get; private set; }

			public override string ToString() {
				return measureName;
			}
		}

		public CustomPulse(DeviceConfiguration context, DeviceIOFunction deviceIOFunction, SensorIOInfo sensorIOInfo) {
			InitializeComponent();
			if (!DesignMode) {
				this.context = context;
				this.deviceIOFunction = deviceIOFunction;
				this.sensorIOInfo = sensorIOInfo;
				pulseLabelFormat = labelUnitPerPulse.Text;
				FillMeasureTypesCombo();
				UpdateControlsFromSettings();
			}
		}

		private void FillMeasureTypesCombo() {
			List<MeasureInfo> measureTypes = new List<MeasureInfo>();
			Object selected = null;
			// If CurrentMeasureType is not among the supported types, selected stays null and the
			// combo ends with no selection.
			foreach (MeasureType measureType in sensorIOInfo.Info.SupportedMeasureTypes) {
				MeasureInfo measureInfo = new MeasureInfo(measureType, context.UnitManager.GetMeasureName(measureType));
				if (measureType == sensorIOInfo.CurrentMeasureType) {
					selected = measureInfo;
				}
				measureTypes.Add(measureInfo);
			}
			comboBoxDataType.Items.AddRange(measureTypes.ToArray());
			comboBoxDataType.SelectedItem = selected;
			// With a single supported type there is nothing to choose, so the combo is disabled.
			comboBoxDataType.Enabled = comboBoxDataType.Items.Count > 1;
		}

		private IUnitConverter GetConverter(MeasureType measureType) {
			return context.UnitManager.GetConverter(measureType);
		}

		private MeasureType GetSelectedMeasureType() {
			// The as cast yields null when nothing is selected, so callers need a selection.
			return (comboBoxDataType.SelectedItem as MeasureInfo).MeasureType;
		}

		private bool IsCalibrationDoneNow {
			get { return radioButtonNow.Checked; }
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void SaveChangesToContext() {
			bool fieldCalibrate = true;
			if (IsCalibrationDoneNow) {
				SaveMeasuresToLocalData();
				fieldCalibrate = false;
			}

			// Measure information
			MeasureType measureType = GetSelectedMeasureType();
			byte unitCode = context.UnitManager.GetUnitCode(measureType);
			sensorIOInfo.SetCurrentMeasureType(measureType, unitCode);
			sensorIOInfo.MinValue = 0;
			// NaN stands for no maximum under field calibration; TestAndGetValue turns it back
			// into 0 when the dialog reloads.
			sensorIOInfo.MaxValue = fieldCalibrate ? Double.NaN : maxValue;
			sensorIOInfo.FieldCalibrate = fieldCalibrate;
			deviceIOFunction.CurrentSensor = sensorIOInfo;
		}

		private void SaveMeasuresToLocalData() {
			if (IsCalibrationDoneNow) {
				MeasureType measureType = GetSelectedMeasureType();
				IUnitConverter converter = context.UnitManager.GetConverter(measureType);
				// Reads the shown number in the current unit and stores it in base form.
				maxValue = converter.ConvertFrom((double)numericUpDownMaxVal.Value);
			}
		}

		private void SetSelectedMeasureType(MeasureType measureType) {
			foreach (MeasureInfo measureInfo in comboBoxDataType.Items) {
				if (measureInfo.MeasureType == measureType) {
					comboBoxDataType.SelectedItem = measureInfo;
					return;
				}
			}
		}

		/// <summary>
		/// Example: a stored NaN maximum is shown as 0, so the numeric control always gets a
		/// number.
		/// </summary>
		private static double TestAndGetValue(double value) {
			if (Double.IsNaN(value)) {
				return 0;
			}
			return value;
		}

		private void UpdateCalibrationEnabling() {
			groupBoxCalibration.Enabled = IsCalibrationDoneNow;
		}

		private void UpdateControlsFromSettings() {
			// The try/finally restores the counter even if setup throws, so the radio handlers are
			// not left muted.
			preventUpdate++;
			try {
				if (sensorIOInfo.FieldCalibrate) {
					radioButtonField.Checked = true;
					maxValue = 0;
				} else {
					radioButtonNow.Checked = true;
					maxValue = TestAndGetValue(sensorIOInfo.MaxValue);
				}
				// Must run after maxValue is set, because it displays that value.
				UpdateMeasureFromLocalData();

				// The radios still show the stored choice but are locked when the sensor info does
				// not allow configuring where calibration happens.
				bool enable = sensorIOInfo.Info.HasConfigurableFieldCalibrate;
				labelCalibrationLocation.Enabled = enable;
				radioButtonNow.Enabled = enable;
				radioButtonField.Enabled = enable;
				// Called explicitly because the radio handlers were suppressed above.
				UpdateCalibrationEnabling();
			} finally {
				preventUpdate--;
			}
		}

		private void UpdateMeasureFromLocalData() {
			MeasureType measureType = GetSelectedMeasureType();
			IUnitConverter converter = GetConverter(measureType);
			numericUpDownMaxVal.SetValueRestrictedToRange(converter.ConvertTo(maxValue));
			if (measureType != GetSelectedMeasureType()) {
				// we need to update content
				SetSelectedMeasureType(measureType);
			}
			UpdateUnitsLabels(measureType);
		}

		private void UpdateUnitsLabels(MeasureType measureType) {
			String symbol = context.GetMeasureUnitSymbol(measureType);
			labelUnitPerPulse.Text = String.Format(pulseLabelFormat, symbol);
		}

		private void buttonOK_Click(object sender, EventArgs e) {
			// buttonOK has DialogResult.OK, so the form closes after this runs; Cancel skips
			// saving and leaves sensorIOInfo untouched.
			SaveChangesToContext();
		}

		private void comboBoxDataType_SelectedIndexChanged(object sender, EventArgs e) {
			// Switching type only relabels; the number in the control is not converted.
			UpdateUnitsLabels(GetSelectedMeasureType());
		}

		private void linkLabelOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			FormAppBase.ApplicationContext.DisplaysToolsOptions(this, "Units");
		}

		private void CustomSensor_Load(object sender, EventArgs e) {
			// Paired with PreDispose so the UnitManager handlers live only as long as the form.
			context.UnitManager.OnUnitChanged += UnitManager_OnUnitChanged;
			context.UnitManager.OnUnitChanging += UnitManager_OnUnitChanging;
		}

		/// <summary>
		/// After the unit changes, the saved maxValue is shown again through the new unit's
		/// converter.
		/// </summary>
		private void UnitManager_OnUnitChanged(object sender, EventArgs e) {
			UpdateMeasureFromLocalData();
		}

		/// <summary>
		/// Without this, an edit typed in the old unit would be lost, because OnUnitChanged
		/// redisplays maxValue.
		/// </summary>
		private void UnitManager_OnUnitChanging(object sender, EventArgs e) {
			// Save measures before change occurs
			SaveMeasuresToLocalData();
		}

		private void radioButtonNow_CheckedChanged(object sender, EventArgs e) {
			// Checking one radio unchecks the other, so both handlers fire on one click; each only
			// refreshes the group box.
			if (preventUpdate == 0) {
				UpdateCalibrationEnabling();
			}
		}

		private void radioButtonField_CheckedChanged(object sender, EventArgs e) {
			if (preventUpdate == 0) {
				UpdateCalibrationEnabling();
			}
		}

		private void PreDispose() {
			context.UnitManager.OnUnitChanged -= UnitManager_OnUnitChanged;
			context.UnitManager.OnUnitChanging -= UnitManager_OnUnitChanging;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				PreDispose();
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The combo is Sorted, so its items appear in order of their display names, not in
		/// SupportedMeasureTypes order.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomPulse));
			comboBoxDataType = new ComboBox();
			labelMeasureType = new Label();
			labelAccumulation = new Label();
			numericUpDownMaxVal = new NumericUpDownWithNumPad();
			buttonCancel = new Button();
			buttonOK = new Button();
			labelUnitPerPulse = new Label();
			linkLabelOptions = new LinkLabelWithMnemonic();
			labelCalibrationLocation = new Label();
			radioButtonField = new RadioButton();
			radioButtonNow = new RadioButton();
			groupBoxCalibration = new GroupBox();
			((ISupportInitialize)numericUpDownMaxVal).BeginInit();
			groupBoxCalibration.SuspendLayout();
			SuspendLayout();
			// comboBoxDataType
			resources.ApplyResources(comboBoxDataType, "comboBoxDataType");
			comboBoxDataType.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxDataType.FormattingEnabled = true;
			comboBoxDataType.Name = "comboBoxDataType";
			comboBoxDataType.Sorted = true;
			comboBoxDataType.SelectedIndexChanged += comboBoxDataType_SelectedIndexChanged;
			// labelMeasureType
			resources.ApplyResources(labelMeasureType, "labelMeasureType");
			labelMeasureType.Name = "labelMeasureType";
			// labelAccumulation
			resources.ApplyResources(labelAccumulation, "labelAccumulation");
			labelAccumulation.Name = "labelAccumulation";
			// numericUpDownMaxVal
			resources.ApplyResources(numericUpDownMaxVal, "numericUpDownMaxVal");
			numericUpDownMaxVal.DecimalPlaces = 2;
			numericUpDownMaxVal.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
			numericUpDownMaxVal.Name = "numericUpDownMaxVal";
			// buttonCancel
			resources.ApplyResources(buttonCancel, "buttonCancel");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Name = "buttonCancel";
			buttonCancel.UseVisualStyleBackColor = true;
			// buttonOK
			resources.ApplyResources(buttonOK, "buttonOK");
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Name = "buttonOK";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += buttonOK_Click;
			// labelUnitPerPulse
			resources.ApplyResources(labelUnitPerPulse, "labelUnitPerPulse");
			labelUnitPerPulse.Name = "labelUnitPerPulse";
			// linkLabelOptions
			resources.ApplyResources(linkLabelOptions, "linkLabelOptions");
			linkLabelOptions.LinkBehavior = LinkBehavior.HoverUnderline;
			linkLabelOptions.Name = "linkLabelOptions";
			linkLabelOptions.TabStop = true;
			linkLabelOptions.LinkClicked += linkLabelOptions_LinkClicked;
			// labelCalibrationLocation
			resources.ApplyResources(labelCalibrationLocation, "labelCalibrationLocation");
			labelCalibrationLocation.Name = "labelCalibrationLocation";
			// radioButtonField
			resources.ApplyResources(radioButtonField, "radioButtonField");
			radioButtonField.Name = "radioButtonField";
			radioButtonField.TabStop = true;
			radioButtonField.UseVisualStyleBackColor = true;
			radioButtonField.CheckedChanged += radioButtonField_CheckedChanged;
			// radioButtonNow
			resources.ApplyResources(radioButtonNow, "radioButtonNow");
			radioButtonNow.Name = "radioButtonNow";
			radioButtonNow.TabStop = true;
			radioButtonNow.UseVisualStyleBackColor = true;
			radioButtonNow.CheckedChanged += radioButtonNow_CheckedChanged;
			// groupBoxCalibration
			resources.ApplyResources(groupBoxCalibration, "groupBoxCalibration");
			groupBoxCalibration.Controls.Add(numericUpDownMaxVal);
			groupBoxCalibration.Controls.Add(labelAccumulation);
			groupBoxCalibration.Controls.Add(labelUnitPerPulse);
			groupBoxCalibration.Name = "groupBoxCalibration";
			groupBoxCalibration.TabStop = false;
			// CustomPulse
			AcceptButton = buttonOK;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			Controls.Add(groupBoxCalibration);
			Controls.Add(labelCalibrationLocation);
			Controls.Add(radioButtonField);
			Controls.Add(radioButtonNow);
			Controls.Add(linkLabelOptions);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			Controls.Add(labelMeasureType);
			Controls.Add(comboBoxDataType);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "CustomPulse";
			ShowIcon = false;
			ShowInTaskbar = false;
			Load += CustomSensor_Load;
			((ISupportInitialize)numericUpDownMaxVal).EndInit();
			groupBoxCalibration.ResumeLayout(false);
			groupBoxCalibration.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
