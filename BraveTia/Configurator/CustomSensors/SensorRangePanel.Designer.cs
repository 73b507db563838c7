using BriraRa.Common.WinForms;
namespace BriraRa.BraveTia.Configurator.CustomSensors
{
partial class SensorRangePanel
{
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	#region Component Designer generated code

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorRangePanel));
		this.checkBoxReverseDirection = new System.Windows.Forms.CheckBox();
		this.labelMinValue = new System.Windows.Forms.Label();
		this.numericUpDownZeroVal = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
		this.numericUpDownMaxVal = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
		this.labelUnitHigh = new System.Windows.Forms.Label();
		this.labelMaxValue = new System.Windows.Forms.Label();
		this.labelUnitLow = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownZeroVal)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVal)).BeginInit();
		this.SuspendLayout();
		// 
		// checkBoxReverseDirection
		// 
		resources.ApplyResources(this.checkBoxReverseDirection, "checkBoxReverseDirection");
		this.checkBoxReverseDirection.Name = "checkBoxReverseDirection";
		this.checkBoxReverseDirection.UseVisualStyleBackColor = true;
		// 
		// labelMinValue
		// 
		resources.ApplyResources(this.labelMinValue, "labelMinValue");
		this.labelMinValue.Name = "labelMinValue";
		// 
		// numericUpDownZeroVal
		// 
		this.numericUpDownZeroVal.DecimalPlaces = 2;
		resources.ApplyResources(this.numericUpDownZeroVal, "numericUpDownZeroVal");
		this.numericUpDownZeroVal.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
		this.numericUpDownZeroVal.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
		this.numericUpDownZeroVal.Name = "numericUpDownZeroVal";
		// 
		// numericUpDownMaxVal
		// 
		this.numericUpDownMaxVal.DecimalPlaces = 2;
		resources.ApplyResources(this.numericUpDownMaxVal, "numericUpDownMaxVal");
		this.numericUpDownMaxVal.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
		this.numericUpDownMaxVal.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
		this.numericUpDownMaxVal.Name = "numericUpDownMaxVal";
		// 
		// labelUnitHigh
		// 
		resources.ApplyResources(this.labelUnitHigh, "labelUnitHigh");
		this.labelUnitHigh.Name = "labelUnitHigh";
		// 
		// labelMaxValue
		// 
		resources.ApplyResources(this.labelMaxValue, "labelMaxValue");
		this.labelMaxValue.Name = "labelMaxValue";
		// 
		// labelUnitLow
		// 
		resources.ApplyResources(this.labelUnitLow, "labelUnitLow");
		this.labelUnitLow.Name = "labelUnitLow";
		// 
		// SensorRangePanel
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.checkBoxReverseDirection);
		this.Controls.Add(this.labelMinValue);
		this.Controls.Add(this.numericUpDownZeroVal);
		this.Controls.Add(this.numericUpDownMaxVal);
		this.Controls.Add(this.labelUnitHigh);
		this.Controls.Add(this.labelMaxValue);
		this.Controls.Add(this.labelUnitLow);
		this.Name = "SensorRangePanel";
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownZeroVal)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVal)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	private System.Windows.Forms.CheckBox checkBoxReverseDirection;
	private System.Windows.Forms.Label labelMinValue;
	private NumericUpDownWithNumPad numericUpDownZeroVal;
	private NumericUpDownWithNumPad numericUpDownMaxVal;
	private System.Windows.Forms.Label labelUnitHigh;
	private System.Windows.Forms.Label labelMaxValue;
	private System.Windows.Forms.Label labelUnitLow;

	#endregion
}
}
