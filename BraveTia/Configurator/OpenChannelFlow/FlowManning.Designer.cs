namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
	partial class FlowManning
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowManning));
			this.numericUpDownPipeDiameter = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelPipeDiameter = new System.Windows.Forms.Label();
			this.labelManningCoefficient = new System.Windows.Forms.Label();
			this.numericUpDownCoefficient = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.comboBoxCoefficient = new System.Windows.Forms.ComboBox();
			this.labelPipeOrChannelSlope = new System.Windows.Forms.Label();
			this.numericUpDownPipeSlope = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelPipeDiameterUnit = new System.Windows.Forms.Label();
			this.labelSideAngleUnit = new System.Windows.Forms.Label();
			this.labelSideAngle = new System.Windows.Forms.Label();
			this.numericUpDownSideAngle = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelBottomWidthUnit = new System.Windows.Forms.Label();
			this.labelBottomWidth = new System.Windows.Forms.Label();
			this.numericUpDownBottomWidth = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelDeltaY_DeltaX = new System.Windows.Forms.Label();
			this.labelChannelSlope = new System.Windows.Forms.Label();
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.labelPercent = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPipeDiameter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCoefficient)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPipeSlope)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSideAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottomWidth)).BeginInit();
			this.tableLayoutPanelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// numericUpDownPipeDiameter
			// 
			resources.ApplyResources(this.numericUpDownPipeDiameter, "numericUpDownPipeDiameter");
			this.numericUpDownPipeDiameter.DecimalPlaces = 2;
			this.numericUpDownPipeDiameter.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numericUpDownPipeDiameter.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numericUpDownPipeDiameter.Name = "numericUpDownPipeDiameter";
			this.numericUpDownPipeDiameter.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownPipeDiameter.ValueChanged += new System.EventHandler(this.numericUpDownPipeDiameter_ValueChanged);
			// 
			// labelPipeDiameter
			// 
			resources.ApplyResources(this.labelPipeDiameter, "labelPipeDiameter");
			this.labelPipeDiameter.Name = "labelPipeDiameter";
			// 
			// labelManningCoefficient
			// 
			resources.ApplyResources(this.labelManningCoefficient, "labelManningCoefficient");
			this.labelManningCoefficient.Name = "labelManningCoefficient";
			// 
			// numericUpDownCoefficient
			// 
			resources.ApplyResources(this.numericUpDownCoefficient, "numericUpDownCoefficient");
			this.numericUpDownCoefficient.DecimalPlaces = 3;
			this.numericUpDownCoefficient.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
			this.numericUpDownCoefficient.Maximum = new decimal(new int[] { 999, 0, 0, 196608 });
			this.numericUpDownCoefficient.Minimum = new decimal(new int[] { 1, 0, 0, 196608 });
			this.numericUpDownCoefficient.Name = "numericUpDownCoefficient";
			this.numericUpDownCoefficient.Value = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numericUpDownCoefficient.ValueChanged += new System.EventHandler(this.numericUpDownCoefficient_ValueChanged);
			// 
			// comboBoxCoefficient
			// 
			resources.ApplyResources(this.comboBoxCoefficient, "comboBoxCoefficient");
			this.tableLayoutPanelMain.SetColumnSpan(this.comboBoxCoefficient, 2);
			this.comboBoxCoefficient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCoefficient.Name = "comboBoxCoefficient";
			this.comboBoxCoefficient.SelectedIndexChanged += new System.EventHandler(this.comboBoxCoefficient_SelectedIndexChanged);
			// 
			// labelPipeOrChannelSlope
			// 
			resources.ApplyResources(this.labelPipeOrChannelSlope, "labelPipeOrChannelSlope");
			this.labelPipeOrChannelSlope.Name = "labelPipeOrChannelSlope";
			// 
			// numericUpDownPipeSlope
			// 
			resources.ApplyResources(this.numericUpDownPipeSlope, "numericUpDownPipeSlope");
			this.numericUpDownPipeSlope.DecimalPlaces = 2;
			this.numericUpDownPipeSlope.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numericUpDownPipeSlope.Name = "numericUpDownPipeSlope";
			this.numericUpDownPipeSlope.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownPipeSlope.ValueChanged += new System.EventHandler(this.numericUpDownPipeSlope_ValueChanged);
			// 
			// labelPipeDiameterUnit
			// 
			resources.ApplyResources(this.labelPipeDiameterUnit, "labelPipeDiameterUnit");
			this.labelPipeDiameterUnit.Name = "labelPipeDiameterUnit";
			// 
			// labelSideAngleUnit
			// 
			resources.ApplyResources(this.labelSideAngleUnit, "labelSideAngleUnit");
			this.labelSideAngleUnit.Name = "labelSideAngleUnit";
			// 
			// labelSideAngle
			// 
			resources.ApplyResources(this.labelSideAngle, "labelSideAngle");
			this.labelSideAngle.Name = "labelSideAngle";
			// 
			// numericUpDownSideAngle
			// 
			resources.ApplyResources(this.numericUpDownSideAngle, "numericUpDownSideAngle");
			this.numericUpDownSideAngle.DecimalPlaces = 1;
			this.numericUpDownSideAngle.Maximum = new decimal(new int[] { 90, 0, 0, 0 });
			this.numericUpDownSideAngle.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericUpDownSideAngle.Name = "numericUpDownSideAngle";
			this.numericUpDownSideAngle.Value = new decimal(new int[] { 45, 0, 0, 0 });
			this.numericUpDownSideAngle.ValueChanged += new System.EventHandler(this.numericUpDownSideAngle_ValueChanged);
			// 
			// labelBottomWidthUnit
			// 
			resources.ApplyResources(this.labelBottomWidthUnit, "labelBottomWidthUnit");
			this.labelBottomWidthUnit.Name = "labelBottomWidthUnit";
			// 
			// labelBottomWidth
			// 
			resources.ApplyResources(this.labelBottomWidth, "labelBottomWidth");
			this.labelBottomWidth.Name = "labelBottomWidth";
			// 
			// numericUpDownBottomWidth
			// 
			resources.ApplyResources(this.numericUpDownBottomWidth, "numericUpDownBottomWidth");
			this.numericUpDownBottomWidth.DecimalPlaces = 2;
			this.numericUpDownBottomWidth.Name = "numericUpDownBottomWidth";
			this.numericUpDownBottomWidth.Value = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDownBottomWidth.ValueChanged += new System.EventHandler(this.numericUpDownBottomWidth_ValueChanged);
			// 
			// labelDeltaY_DeltaX
			// 
			resources.ApplyResources(this.labelDeltaY_DeltaX, "labelDeltaY_DeltaX");
			this.labelDeltaY_DeltaX.ForeColor = System.Drawing.SystemColors.GrayText;
			this.labelDeltaY_DeltaX.Name = "labelDeltaY_DeltaX";
			// 
			// labelChannelSlope
			// 
			resources.ApplyResources(this.labelChannelSlope, "labelChannelSlope");
			this.labelChannelSlope.Name = "labelChannelSlope";
			// 
			// tableLayoutPanelMain
			// 
			resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
			this.tableLayoutPanelMain.Controls.Add(this.labelSideAngleUnit, 2, 4);
			this.tableLayoutPanelMain.Controls.Add(this.labelManningCoefficient, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.labelSideAngle, 0, 4);
			this.tableLayoutPanelMain.Controls.Add(this.comboBoxCoefficient, 1, 0);
			this.tableLayoutPanelMain.Controls.Add(this.numericUpDownSideAngle, 1, 4);
			this.tableLayoutPanelMain.Controls.Add(this.numericUpDownPipeSlope, 1, 3);
			this.tableLayoutPanelMain.Controls.Add(this.labelPipeOrChannelSlope, 0, 3);
			this.tableLayoutPanelMain.Controls.Add(this.numericUpDownCoefficient, 3, 0);
			this.tableLayoutPanelMain.Controls.Add(this.labelBottomWidth, 0, 1);
			this.tableLayoutPanelMain.Controls.Add(this.numericUpDownBottomWidth, 1, 1);
			this.tableLayoutPanelMain.Controls.Add(this.labelPipeDiameter, 0, 2);
			this.tableLayoutPanelMain.Controls.Add(this.numericUpDownPipeDiameter, 1, 2);
			this.tableLayoutPanelMain.Controls.Add(this.labelPipeDiameterUnit, 2, 2);
			this.tableLayoutPanelMain.Controls.Add(this.labelBottomWidthUnit, 2, 1);
			this.tableLayoutPanelMain.Controls.Add(this.labelDeltaY_DeltaX, 3, 3);
			this.tableLayoutPanelMain.Controls.Add(this.labelPercent, 2, 3);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			// 
			// labelPercent
			// 
			resources.ApplyResources(this.labelPercent, "labelPercent");
			this.labelPercent.Name = "labelPercent";
			// 
			// FlowManning
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableLayoutPanelMain);
			this.Controls.Add(this.labelChannelSlope);
			this.Name = "FlowManning";
			this.Load += new System.EventHandler(this.FlowManning_Load);
			this.Controls.SetChildIndex(this.labelChannelSlope, 0);
			this.Controls.SetChildIndex(this.tableLayoutPanelMain, 0);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPipeDiameter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCoefficient)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPipeSlope)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSideAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBottomWidth)).EndInit();
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownPipeDiameter;
		private System.Windows.Forms.Label labelPipeDiameter;
		private System.Windows.Forms.Label labelManningCoefficient;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownCoefficient;
		private System.Windows.Forms.ComboBox comboBoxCoefficient;
		private System.Windows.Forms.Label labelPipeOrChannelSlope;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownPipeSlope;
		private System.Windows.Forms.Label labelPipeDiameterUnit;
		private System.Windows.Forms.Label labelSideAngleUnit;
		private System.Windows.Forms.Label labelSideAngle;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownSideAngle;
		private System.Windows.Forms.Label labelBottomWidthUnit;
		private System.Windows.Forms.Label labelBottomWidth;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownBottomWidth;
		private System.Windows.Forms.Label labelDeltaY_DeltaX;
		private System.Windows.Forms.Label labelChannelSlope;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private System.Windows.Forms.Label labelPercent;
	}
}
