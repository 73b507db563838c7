namespace BriraRa.PumpCurveEditor
{
	partial class FormPumpCurveControls
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPumpCurveControls));
			this.linkLabelAddPoint = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
			this.linkLabelDeletePoint = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
			this.panelInformation = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.linkLabelSetup = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
			this.numericUpDownPointFlow = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelPointFlow = new System.Windows.Forms.Label();
			this.labelPointHead = new System.Windows.Forms.Label();
			this.numericUpDownSelectedPoint = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelSelectedPoint = new System.Windows.Forms.Label();
			this.numericUpDownPointHead = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelClose = new System.Windows.Forms.Label();
			this.linkLabelOptions = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelEstimationSpeed = new System.Windows.Forms.Label();
			this.numericUpDownEstimationSpeed = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.comboBoxPumpSpeed = new System.Windows.Forms.ComboBox();
			this.linkLabelAddSpeed = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
			this.groupBoxPumpSpeed = new System.Windows.Forms.GroupBox();
			this.linkLabelDeleteSpeed = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
			this.panelParameters = new System.Windows.Forms.Panel();
			this.groupBoxImpellerSize = new System.Windows.Forms.GroupBox();
			this.checkBoxImpellerSize = new System.Windows.Forms.CheckBox();
			this.labelImpellerSizeUnit = new System.Windows.Forms.Label();
			this.numericUpDownImpellerSize = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.groupBoxOpacity = new System.Windows.Forms.GroupBox();
			this.labelPercent = new System.Windows.Forms.Label();
			this.numericUpDownOpacity = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.groupBoxEstimation = new System.Windows.Forms.GroupBox();
			this.numericUpDownEstimationPumpCount = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.labelEstimationPumpCount = new System.Windows.Forms.Label();
			this.timerUpdateChart = new System.Windows.Forms.Timer(this.components);
			this.panelViewerFormHole = new System.Windows.Forms.Panel();
			this.timerPostShow = new System.Windows.Forms.Timer(this.components);
			this.panelInformation.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPointFlow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPointHead)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEstimationSpeed)).BeginInit();
			this.groupBoxPumpSpeed.SuspendLayout();
			this.panelParameters.SuspendLayout();
			this.groupBoxImpellerSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize)).BeginInit();
			this.groupBoxOpacity.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpacity)).BeginInit();
			this.groupBoxEstimation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEstimationPumpCount)).BeginInit();
			this.SuspendLayout();
			// 
			// linkLabelAddPoint
			// 
			resources.ApplyResources(this.linkLabelAddPoint, "linkLabelAddPoint");
			this.linkLabelAddPoint.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelAddPoint.Name = "linkLabelAddPoint";
			this.linkLabelAddPoint.TabStop = true;
			this.linkLabelAddPoint.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddPoint_LinkClicked);
			// 
			// linkLabelDeletePoint
			// 
			resources.ApplyResources(this.linkLabelDeletePoint, "linkLabelDeletePoint");
			this.linkLabelDeletePoint.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelDeletePoint.Name = "linkLabelDeletePoint";
			this.linkLabelDeletePoint.TabStop = true;
			this.linkLabelDeletePoint.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDeletePoint_LinkClicked);
			// 
			// panelInformation
			// 
			this.panelInformation.Controls.Add(this.tableLayoutPanel1);
			this.panelInformation.Controls.Add(this.buttonCancel);
			this.panelInformation.Controls.Add(this.buttonOK);
			resources.ApplyResources(this.panelInformation, "panelInformation");
			this.panelInformation.Name = "panelInformation";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.linkLabelSetup, 8, 0);
			this.tableLayoutPanel1.Controls.Add(this.linkLabelDeletePoint, 7, 0);
			this.tableLayoutPanel1.Controls.Add(this.linkLabelAddPoint, 6, 0);
			this.tableLayoutPanel1.Controls.Add(this.numericUpDownPointFlow, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelPointFlow, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelPointHead, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.numericUpDownSelectedPoint, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelSelectedPoint, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.numericUpDownPointHead, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelClose, 10, 0);
			this.tableLayoutPanel1.Controls.Add(this.linkLabelOptions, 9, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// linkLabelSetup
			// 
			resources.ApplyResources(this.linkLabelSetup, "linkLabelSetup");
			this.linkLabelSetup.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelSetup.Name = "linkLabelSetup";
			this.linkLabelSetup.TabStop = true;
			this.linkLabelSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSetup_LinkClicked);
			// 
			// numericUpDownPointFlow
			// 
			resources.ApplyResources(this.numericUpDownPointFlow, "numericUpDownPointFlow");
			this.numericUpDownPointFlow.DecimalPlaces = 2;
			this.numericUpDownPointFlow.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.numericUpDownPointFlow.Name = "numericUpDownPointFlow";
			this.numericUpDownPointFlow.ValueChanged += new System.EventHandler(this.numericUpDownPointFlow_ValueChanged);
			// 
			// labelPointFlow
			// 
			resources.ApplyResources(this.labelPointFlow, "labelPointFlow");
			this.labelPointFlow.Name = "labelPointFlow";
			// 
			// labelPointHead
			// 
			resources.ApplyResources(this.labelPointHead, "labelPointHead");
			this.labelPointHead.Name = "labelPointHead";
			// 
			// numericUpDownSelectedPoint
			// 
			resources.ApplyResources(this.numericUpDownSelectedPoint, "numericUpDownSelectedPoint");
			this.numericUpDownSelectedPoint.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numericUpDownSelectedPoint.Name = "numericUpDownSelectedPoint";
			this.numericUpDownSelectedPoint.ValueChanged += new System.EventHandler(this.numericUpDownSelectedPoint_ValueChanged);
			// 
			// labelSelectedPoint
			// 
			resources.ApplyResources(this.labelSelectedPoint, "labelSelectedPoint");
			this.labelSelectedPoint.Name = "labelSelectedPoint";
			// 
			// numericUpDownPointHead
			// 
			resources.ApplyResources(this.numericUpDownPointHead, "numericUpDownPointHead");
			this.numericUpDownPointHead.DecimalPlaces = 2;
			this.numericUpDownPointHead.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownPointHead.Name = "numericUpDownPointHead";
			this.numericUpDownPointHead.ValueChanged += new System.EventHandler(this.numericUpDownPointHead_ValueChanged);
			// 
			// labelClose
			// 
			resources.ApplyResources(this.labelClose, "labelClose");
			this.labelClose.Name = "labelClose";
			// 
			// linkLabelOptions
			// 
			resources.ApplyResources(this.linkLabelOptions, "linkLabelOptions");
			this.linkLabelOptions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelOptions.Name = "linkLabelOptions";
			this.linkLabelOptions.TabStop = true;
			this.linkLabelOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOptions_LinkClicked);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelEstimationSpeed
			// 
			resources.ApplyResources(this.labelEstimationSpeed, "labelEstimationSpeed");
			this.labelEstimationSpeed.Name = "labelEstimationSpeed";
			// 
			// numericUpDownEstimationSpeed
			// 
			this.numericUpDownEstimationSpeed.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			resources.ApplyResources(this.numericUpDownEstimationSpeed, "numericUpDownEstimationSpeed");
			this.numericUpDownEstimationSpeed.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownEstimationSpeed.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDownEstimationSpeed.Name = "numericUpDownEstimationSpeed";
			this.numericUpDownEstimationSpeed.Value = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numericUpDownEstimationSpeed.ValueChanged += new System.EventHandler(this.numericUpDownEstimationSpeed_ValueChanged);
			// 
			// comboBoxPumpSpeed
			// 
			this.comboBoxPumpSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxPumpSpeed, "comboBoxPumpSpeed");
			this.comboBoxPumpSpeed.FormattingEnabled = true;
			this.comboBoxPumpSpeed.Name = "comboBoxPumpSpeed";
			this.comboBoxPumpSpeed.SelectedIndexChanged += new System.EventHandler(this.comboBoxPumpSpeed_SelectedIndexChanged);
			// 
			// linkLabelAddSpeed
			// 
			resources.ApplyResources(this.linkLabelAddSpeed, "linkLabelAddSpeed");
			this.linkLabelAddSpeed.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelAddSpeed.Name = "linkLabelAddSpeed";
			this.linkLabelAddSpeed.TabStop = true;
			this.linkLabelAddSpeed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddSpeed_LinkClicked);
			// 
			// groupBoxPumpSpeed
			// 
			this.groupBoxPumpSpeed.Controls.Add(this.comboBoxPumpSpeed);
			this.groupBoxPumpSpeed.Controls.Add(this.linkLabelAddSpeed);
			this.groupBoxPumpSpeed.Controls.Add(this.linkLabelDeleteSpeed);
			resources.ApplyResources(this.groupBoxPumpSpeed, "groupBoxPumpSpeed");
			this.groupBoxPumpSpeed.Name = "groupBoxPumpSpeed";
			this.groupBoxPumpSpeed.TabStop = false;
			// 
			// linkLabelDeleteSpeed
			// 
			resources.ApplyResources(this.linkLabelDeleteSpeed, "linkLabelDeleteSpeed");
			this.linkLabelDeleteSpeed.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelDeleteSpeed.Name = "linkLabelDeleteSpeed";
			this.linkLabelDeleteSpeed.TabStop = true;
			this.linkLabelDeleteSpeed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDeleteSpeed_LinkClicked);
			// 
			// panelParameters
			// 
			resources.ApplyResources(this.panelParameters, "panelParameters");
			this.panelParameters.Controls.Add(this.groupBoxImpellerSize);
			this.panelParameters.Controls.Add(this.groupBoxOpacity);
			this.panelParameters.Controls.Add(this.groupBoxEstimation);
			this.panelParameters.Controls.Add(this.groupBoxPumpSpeed);
			this.panelParameters.Name = "panelParameters";
			// 
			// groupBoxImpellerSize
			// 
			this.groupBoxImpellerSize.Controls.Add(this.checkBoxImpellerSize);
			this.groupBoxImpellerSize.Controls.Add(this.labelImpellerSizeUnit);
			this.groupBoxImpellerSize.Controls.Add(this.numericUpDownImpellerSize);
			resources.ApplyResources(this.groupBoxImpellerSize, "groupBoxImpellerSize");
			this.groupBoxImpellerSize.Name = "groupBoxImpellerSize";
			this.groupBoxImpellerSize.TabStop = false;
			// 
			// checkBoxImpellerSize
			// 
			resources.ApplyResources(this.checkBoxImpellerSize, "checkBoxImpellerSize");
			this.checkBoxImpellerSize.Name = "checkBoxImpellerSize";
			this.checkBoxImpellerSize.UseVisualStyleBackColor = true;
			this.checkBoxImpellerSize.CheckedChanged += new System.EventHandler(this.checkBoxImpellerSize_CheckedChanged);
			// 
			// labelImpellerSizeUnit
			// 
			resources.ApplyResources(this.labelImpellerSizeUnit, "labelImpellerSizeUnit");
			this.labelImpellerSizeUnit.Name = "labelImpellerSizeUnit";
			// 
			// numericUpDownImpellerSize
			// 
			this.numericUpDownImpellerSize.DecimalPlaces = 2;
			this.numericUpDownImpellerSize.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numericUpDownImpellerSize, "numericUpDownImpellerSize");
			this.numericUpDownImpellerSize.Name = "numericUpDownImpellerSize";
			this.numericUpDownImpellerSize.ValueChanged += new System.EventHandler(this.numericUpDownImpellerSize_ValueChanged);
			// 
			// groupBoxOpacity
			// 
			this.groupBoxOpacity.Controls.Add(this.labelPercent);
			this.groupBoxOpacity.Controls.Add(this.numericUpDownOpacity);
			resources.ApplyResources(this.groupBoxOpacity, "groupBoxOpacity");
			this.groupBoxOpacity.Name = "groupBoxOpacity";
			this.groupBoxOpacity.TabStop = false;
			// 
			// labelPercent
			// 
			resources.ApplyResources(this.labelPercent, "labelPercent");
			this.labelPercent.Name = "labelPercent";
			// 
			// numericUpDownOpacity
			// 
			this.numericUpDownOpacity.Increment = new decimal(new int[] { 5, 0, 0, 0 });
			resources.ApplyResources(this.numericUpDownOpacity, "numericUpDownOpacity");
			this.numericUpDownOpacity.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
			this.numericUpDownOpacity.Name = "numericUpDownOpacity";
			this.numericUpDownOpacity.Value = new decimal(new int[] { 100, 0, 0, 0 });
			this.numericUpDownOpacity.ValueChanged += new System.EventHandler(this.numericUpDownOpacity_ValueChanged);
			// 
			// groupBoxEstimation
			// 
			this.groupBoxEstimation.Controls.Add(this.numericUpDownEstimationSpeed);
			this.groupBoxEstimation.Controls.Add(this.labelEstimationSpeed);
			this.groupBoxEstimation.Controls.Add(this.numericUpDownEstimationPumpCount);
			this.groupBoxEstimation.Controls.Add(this.labelEstimationPumpCount);
			resources.ApplyResources(this.groupBoxEstimation, "groupBoxEstimation");
			this.groupBoxEstimation.Name = "groupBoxEstimation";
			this.groupBoxEstimation.TabStop = false;
			// 
			// numericUpDownEstimationPumpCount
			// 
			resources.ApplyResources(this.numericUpDownEstimationPumpCount, "numericUpDownEstimationPumpCount");
			this.numericUpDownEstimationPumpCount.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
			this.numericUpDownEstimationPumpCount.Name = "numericUpDownEstimationPumpCount";
			this.numericUpDownEstimationPumpCount.ValueChanged += new System.EventHandler(this.numericUpDownEstimationPumpCount_ValueChanged);
			// 
			// labelEstimationPumpCount
			// 
			resources.ApplyResources(this.labelEstimationPumpCount, "labelEstimationPumpCount");
			this.labelEstimationPumpCount.Name = "labelEstimationPumpCount";
			// 
			// timerUpdateChart
			// 
			this.timerUpdateChart.Interval = 20;
			this.timerUpdateChart.Tick += new System.EventHandler(this.timerUpdateChart_Tick);
			// 
			// panelViewerFormHole
			// 
			resources.ApplyResources(this.panelViewerFormHole, "panelViewerFormHole");
			this.panelViewerFormHole.BackColor = System.Drawing.Color.White;
			this.panelViewerFormHole.Name = "panelViewerFormHole";
			// 
			// timerPostShow
			// 
			this.timerPostShow.Tick += new System.EventHandler(this.timerPostShow_Tick);
			// 
			// FormPumpCurveControls
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelViewerFormHole);
			this.Controls.Add(this.panelInformation);
			this.Controls.Add(this.panelParameters);
			this.MinimizeBox = false;
			this.Name = "FormPumpCurveControls";
			this.TransparencyKey = System.Drawing.Color.Orchid;
			this.Load += new System.EventHandler(this.FormPumpCurveControls_Load);
			this.Shown += new System.EventHandler(this.FormPumpCurveControls_Shown);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FormPumpCurveControls_Layout);
			this.Move += new System.EventHandler(this.FormPumpCurveControls_Move);
			this.Resize += new System.EventHandler(this.FormPumpCurveControls_Resize);
			this.panelInformation.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPointFlow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPointHead)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEstimationSpeed)).EndInit();
			this.groupBoxPumpSpeed.ResumeLayout(false);
			this.groupBoxPumpSpeed.PerformLayout();
			this.panelParameters.ResumeLayout(false);
			this.groupBoxImpellerSize.ResumeLayout(false);
			this.groupBoxImpellerSize.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize)).EndInit();
			this.groupBoxOpacity.ResumeLayout(false);
			this.groupBoxOpacity.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpacity)).EndInit();
			this.groupBoxEstimation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEstimationPumpCount)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelAddPoint;
		private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelDeletePoint;
		private System.Windows.Forms.Panel panelInformation;
		private System.Windows.Forms.Label labelPointFlow;
		private System.Windows.Forms.Label labelPointHead;
		private System.Windows.Forms.Label labelSelectedPoint;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownPointFlow;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownPointHead;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownSelectedPoint;
		private System.Windows.Forms.Label labelEstimationSpeed;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownEstimationSpeed;
		private System.Windows.Forms.ComboBox comboBoxPumpSpeed;
		private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelAddSpeed;
		private System.Windows.Forms.GroupBox groupBoxPumpSpeed;
		private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelDeleteSpeed;
		private System.Windows.Forms.Panel panelParameters;
		private System.Windows.Forms.GroupBox groupBoxEstimation;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownEstimationPumpCount;
		private System.Windows.Forms.Label labelEstimationPumpCount;
		private System.Windows.Forms.Timer timerUpdateChart;
		private System.Windows.Forms.Panel panelViewerFormHole;
		private System.Windows.Forms.GroupBox groupBoxOpacity;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownOpacity;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelPercent;
		private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelSetup;
		private System.Windows.Forms.Label labelClose;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private BriraRa.Common.WinForms.LinkLabelWithMnemonic linkLabelOptions;
		private System.Windows.Forms.GroupBox groupBoxImpellerSize;
		private System.Windows.Forms.CheckBox checkBoxImpellerSize;
		private System.Windows.Forms.Label labelImpellerSizeUnit;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownImpellerSize;
		private System.Windows.Forms.Timer timerPostShow;
	}
}
