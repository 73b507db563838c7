using BriraRa.Common.WinForms;
namespace BriraRa.BraveTia.Configurator.CustomSensors
{
partial class TwoPointsCalibrationPanel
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TwoPointsCalibrationPanel));
		this.labelSensorOutput = new System.Windows.Forms.Label();
		this.labelActualMeasure = new System.Windows.Forms.Label();
		this.labelPoint1 = new System.Windows.Forms.Label();
		this.numericUpDownSensor1 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
		this.numericUpDownSensor2 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
		this.numericUpDownMeasure1 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
		this.labelSensor2Unit = new System.Windows.Forms.Label();
		this.numericUpDownMeasure2 = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
		this.labelMeasure2Unit = new System.Windows.Forms.Label();
		this.labelSensor1Unit = new System.Windows.Forms.Label();
		this.labelPoint2 = new System.Windows.Forms.Label();
		this.labelMeasure1Unit = new System.Windows.Forms.Label();
		this.labelSensorMinValue = new System.Windows.Forms.Label();
		this.labelSensorMaxValue = new System.Windows.Forms.Label();
		this.labelSensorMinMeasure = new System.Windows.Forms.Label();
		this.labelSensorMaxMeasure = new System.Windows.Forms.Label();
		this.labelSensorMinUnit = new System.Windows.Forms.Label();
		this.labelSensorMaxUnit = new System.Windows.Forms.Label();
		this.labelSensorMinMeasureUnit = new System.Windows.Forms.Label();
		this.labelSensorMaxMeasureUnit = new System.Windows.Forms.Label();
		this.labelSensorMin = new System.Windows.Forms.Label();
		this.labelSensorMax = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensor1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensor2)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasure1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasure2)).BeginInit();
		this.SuspendLayout();
		// 
		// labelSensorOutput
		// 
		resources.ApplyResources(this.labelSensorOutput, "labelSensorOutput");
		this.labelSensorOutput.Name = "labelSensorOutput";
		// 
		// labelActualMeasure
		// 
		resources.ApplyResources(this.labelActualMeasure, "labelActualMeasure");
		this.labelActualMeasure.Name = "labelActualMeasure";
		// 
		// labelPoint1
		// 
		resources.ApplyResources(this.labelPoint1, "labelPoint1");
		this.labelPoint1.Name = "labelPoint1";
		// 
		// numericUpDownSensor1
		// 
		this.numericUpDownSensor1.DecimalPlaces = 2;
		resources.ApplyResources(this.numericUpDownSensor1, "numericUpDownSensor1");
		this.numericUpDownSensor1.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
		this.numericUpDownSensor1.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
		this.numericUpDownSensor1.Name = "numericUpDownSensor1";
		this.numericUpDownSensor1.ValueChanged += new System.EventHandler(this.numericUpDownSensor1_ValueChanged);
		// 
		// numericUpDownSensor2
		// 
		this.numericUpDownSensor2.DecimalPlaces = 2;
		resources.ApplyResources(this.numericUpDownSensor2, "numericUpDownSensor2");
		this.numericUpDownSensor2.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
		this.numericUpDownSensor2.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
		this.numericUpDownSensor2.Name = "numericUpDownSensor2";
		this.numericUpDownSensor2.ValueChanged += new System.EventHandler(this.numericUpDownSensor2_ValueChanged);
		// 
		// numericUpDownMeasure1
		// 
		this.numericUpDownMeasure1.DecimalPlaces = 2;
		resources.ApplyResources(this.numericUpDownMeasure1, "numericUpDownMeasure1");
		this.numericUpDownMeasure1.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
		this.numericUpDownMeasure1.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
		this.numericUpDownMeasure1.Name = "numericUpDownMeasure1";
		this.numericUpDownMeasure1.ValueChanged += new System.EventHandler(this.numericUpDownMeasure1_ValueChanged);
		// 
		// labelSensor2Unit
		// 
		resources.ApplyResources(this.labelSensor2Unit, "labelSensor2Unit");
		this.labelSensor2Unit.Name = "labelSensor2Unit";
		// 
		// numericUpDownMeasure2
		// 
		this.numericUpDownMeasure2.DecimalPlaces = 2;
		resources.ApplyResources(this.numericUpDownMeasure2, "numericUpDownMeasure2");
		this.numericUpDownMeasure2.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
		this.numericUpDownMeasure2.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
		this.numericUpDownMeasure2.Name = "numericUpDownMeasure2";
		this.numericUpDownMeasure2.ValueChanged += new System.EventHandler(this.numericUpDownMeasure2_ValueChanged);
		// 
		// labelMeasure2Unit
		// 
		resources.ApplyResources(this.labelMeasure2Unit, "labelMeasure2Unit");
		this.labelMeasure2Unit.Name = "labelMeasure2Unit";
		// 
		// labelSensor1Unit
		// 
		resources.ApplyResources(this.labelSensor1Unit, "labelSensor1Unit");
		this.labelSensor1Unit.Name = "labelSensor1Unit";
		// 
		// labelPoint2
		// 
		resources.ApplyResources(this.labelPoint2, "labelPoint2");
		this.labelPoint2.Name = "labelPoint2";
		// 
		// labelMeasure1Unit
		// 
		resources.ApplyResources(this.labelMeasure1Unit, "labelMeasure1Unit");
		this.labelMeasure1Unit.Name = "labelMeasure1Unit";
		// 
		// labelSensorMinValue
		// 
		this.labelSensorMinValue.ForeColor = System.Drawing.SystemColors.GrayText;
		resources.ApplyResources(this.labelSensorMinValue, "labelSensorMinValue");
		this.labelSensorMinValue.Name = "labelSensorMinValue";
		// 
		// labelSensorMaxValue
		// 
		this.labelSensorMaxValue.ForeColor = System.Drawing.SystemColors.GrayText;
		resources.ApplyResources(this.labelSensorMaxValue, "labelSensorMaxValue");
		this.labelSensorMaxValue.Name = "labelSensorMaxValue";
		// 
		// labelSensorMinMeasure
		// 
		this.labelSensorMinMeasure.ForeColor = System.Drawing.SystemColors.GrayText;
		resources.ApplyResources(this.labelSensorMinMeasure, "labelSensorMinMeasure");
		this.labelSensorMinMeasure.Name = "labelSensorMinMeasure";
		// 
		// labelSensorMaxMeasure
		// 
		this.labelSensorMaxMeasure.ForeColor = System.Drawing.SystemColors.GrayText;
		resources.ApplyResources(this.labelSensorMaxMeasure, "labelSensorMaxMeasure");
		this.labelSensorMaxMeasure.Name = "labelSensorMaxMeasure";
		// 
		// labelSensorMinUnit
		// 
		resources.ApplyResources(this.labelSensorMinUnit, "labelSensorMinUnit");
		this.labelSensorMinUnit.ForeColor = System.Drawing.SystemColors.GrayText;
		this.labelSensorMinUnit.Name = "labelSensorMinUnit";
		// 
		// labelSensorMaxUnit
		// 
		resources.ApplyResources(this.labelSensorMaxUnit, "labelSensorMaxUnit");
		this.labelSensorMaxUnit.ForeColor = System.Drawing.SystemColors.GrayText;
		this.labelSensorMaxUnit.Name = "labelSensorMaxUnit";
		// 
		// labelSensorMinMeasureUnit
		// 
		resources.ApplyResources(this.labelSensorMinMeasureUnit, "labelSensorMinMeasureUnit");
		this.labelSensorMinMeasureUnit.ForeColor = System.Drawing.SystemColors.GrayText;
		this.labelSensorMinMeasureUnit.Name = "labelSensorMinMeasureUnit";
		// 
		// labelSensorMaxMeasureUnit
		// 
		resources.ApplyResources(this.labelSensorMaxMeasureUnit, "labelSensorMaxMeasureUnit");
		this.labelSensorMaxMeasureUnit.ForeColor = System.Drawing.SystemColors.GrayText;
		this.labelSensorMaxMeasureUnit.Name = "labelSensorMaxMeasureUnit";
		// 
		// labelSensorMin
		// 
		resources.ApplyResources(this.labelSensorMin, "labelSensorMin");
		this.labelSensorMin.ForeColor = System.Drawing.SystemColors.GrayText;
		this.labelSensorMin.Name = "labelSensorMin";
		// 
		// labelSensorMax
		// 
		resources.ApplyResources(this.labelSensorMax, "labelSensorMax");
		this.labelSensorMax.ForeColor = System.Drawing.SystemColors.GrayText;
		this.labelSensorMax.Name = "labelSensorMax";
		// 
		// TwoPointsCalibrationPanel
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.labelSensorMax);
		this.Controls.Add(this.labelSensorMin);
		this.Controls.Add(this.labelSensorMaxMeasure);
		this.Controls.Add(this.labelSensorMaxValue);
		this.Controls.Add(this.labelSensorMinMeasure);
		this.Controls.Add(this.labelSensorMinValue);
		this.Controls.Add(this.labelSensorOutput);
		this.Controls.Add(this.labelActualMeasure);
		this.Controls.Add(this.labelPoint1);
		this.Controls.Add(this.numericUpDownSensor1);
		this.Controls.Add(this.numericUpDownSensor2);
		this.Controls.Add(this.numericUpDownMeasure1);
		this.Controls.Add(this.labelSensorMaxMeasureUnit);
		this.Controls.Add(this.labelSensorMaxUnit);
		this.Controls.Add(this.labelSensorMinMeasureUnit);
		this.Controls.Add(this.labelSensorMinUnit);
		this.Controls.Add(this.labelSensor2Unit);
		this.Controls.Add(this.numericUpDownMeasure2);
		this.Controls.Add(this.labelMeasure2Unit);
		this.Controls.Add(this.labelSensor1Unit);
		this.Controls.Add(this.labelPoint2);
		this.Controls.Add(this.labelMeasure1Unit);
		this.Name = "TwoPointsCalibrationPanel";
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensor1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownSensor2)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasure1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.numericUpDownMeasure2)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	private System.Windows.Forms.Label labelSensorOutput;
	private System.Windows.Forms.Label labelActualMeasure;
	private System.Windows.Forms.Label labelPoint1;
	private NumericUpDownWithNumPad numericUpDownSensor1;
	private NumericUpDownWithNumPad numericUpDownSensor2;
	private NumericUpDownWithNumPad numericUpDownMeasure1;
	private System.Windows.Forms.Label labelSensor2Unit;
	private NumericUpDownWithNumPad numericUpDownMeasure2;
	private System.Windows.Forms.Label labelMeasure2Unit;
	private System.Windows.Forms.Label labelSensor1Unit;
	private System.Windows.Forms.Label labelPoint2;
	private System.Windows.Forms.Label labelMeasure1Unit;
	private System.Windows.Forms.Label labelSensorMinValue;
	private System.Windows.Forms.Label labelSensorMaxValue;
	private System.Windows.Forms.Label labelSensorMinMeasure;
	private System.Windows.Forms.Label labelSensorMaxMeasure;
	private System.Windows.Forms.Label labelSensorMinUnit;
	private System.Windows.Forms.Label labelSensorMaxUnit;
	private System.Windows.Forms.Label labelSensorMinMeasureUnit;
	private System.Windows.Forms.Label labelSensorMaxMeasureUnit;
	private System.Windows.Forms.Label labelSensorMin;
	private System.Windows.Forms.Label labelSensorMax;

	#endregion
}
}
