namespace BriraRa.PumpCurveEditor
{
    partial class FormPumpCurveSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPumpCurveSetup));
            this.groupBoxInformation = new System.Windows.Forms.GroupBox();
            this.labelImpellerSizeUnit = new System.Windows.Forms.Label();
            this.numericUpDownImpellerSize = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.checkBoxImpellerSize = new System.Windows.Forms.CheckBox();
            this.labelPumpName = new System.Windows.Forms.Label();
            this.textBoxPumpName = new System.Windows.Forms.TextBox();
            this.numericUpDownFlowInterval = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownFlowMaximum = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownFlowMinimum = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelInterval = new System.Windows.Forms.Label();
            this.labelMaximum = new System.Windows.Forms.Label();
            this.labelMinimum = new System.Windows.Forms.Label();
            this.numericUpDownHeadInterval = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownHeadMaximum = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.numericUpDownHeadMinimum = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.labelRpm = new System.Windows.Forms.Label();
            this.numericUpDownSpeed = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.linkLabelAdvancedSetup = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.linkLabelOptions = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelFlowUnit = new System.Windows.Forms.Label();
            this.labelInitialPumpSpeed = new System.Windows.Forms.Label();
            this.labelHeadUnit = new System.Windows.Forms.Label();
            this.labelFlow = new System.Windows.Forms.Label();
            this.labelHead = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowMaximum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowMinimum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeadInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeadMaximum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeadMinimum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeed)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInformation
            // 
            resources.ApplyResources(this.groupBoxInformation, "groupBoxInformation");
            this.groupBoxInformation.Controls.Add(this.labelImpellerSizeUnit);
            this.groupBoxInformation.Controls.Add(this.numericUpDownImpellerSize);
            this.groupBoxInformation.Controls.Add(this.checkBoxImpellerSize);
            this.groupBoxInformation.Controls.Add(this.labelPumpName);
            this.groupBoxInformation.Controls.Add(this.textBoxPumpName);
            this.groupBoxInformation.Name = "groupBoxInformation";
            this.groupBoxInformation.TabStop = false;
            // 
            // labelImpellerSizeUnit
            // 
            resources.ApplyResources(this.labelImpellerSizeUnit, "labelImpellerSizeUnit");
            this.labelImpellerSizeUnit.Name = "labelImpellerSizeUnit";
            // 
            // numericUpDownImpellerSize
            // 
            this.numericUpDownImpellerSize.DecimalPlaces = 2;
            this.numericUpDownImpellerSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUpDownImpellerSize, "numericUpDownImpellerSize");
            this.numericUpDownImpellerSize.Name = "numericUpDownImpellerSize";
            // 
            // checkBoxImpellerSize
            // 
            resources.ApplyResources(this.checkBoxImpellerSize, "checkBoxImpellerSize");
            this.checkBoxImpellerSize.Name = "checkBoxImpellerSize";
            this.checkBoxImpellerSize.UseVisualStyleBackColor = true;
            this.checkBoxImpellerSize.CheckedChanged += new System.EventHandler(this.checkBoxImpellerSize_CheckedChanged);
            // 
            // labelPumpName
            // 
            resources.ApplyResources(this.labelPumpName, "labelPumpName");
            this.labelPumpName.Name = "labelPumpName";
            // 
            // textBoxPumpName
            // 
            resources.ApplyResources(this.textBoxPumpName, "textBoxPumpName");
            this.textBoxPumpName.Name = "textBoxPumpName";
            // 
            // numericUpDownFlowInterval
            // 
            this.numericUpDownFlowInterval.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownFlowInterval, "numericUpDownFlowInterval");
            this.numericUpDownFlowInterval.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownFlowInterval.Name = "numericUpDownFlowInterval";
            // 
            // numericUpDownFlowMaximum
            // 
            this.numericUpDownFlowMaximum.DecimalPlaces = 1;
            this.numericUpDownFlowMaximum.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownFlowMaximum, "numericUpDownFlowMaximum");
            this.numericUpDownFlowMaximum.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownFlowMaximum.Name = "numericUpDownFlowMaximum";
            this.numericUpDownFlowMaximum.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numericUpDownFlowMinimum
            // 
            this.numericUpDownFlowMinimum.DecimalPlaces = 1;
            this.numericUpDownFlowMinimum.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownFlowMinimum, "numericUpDownFlowMinimum");
            this.numericUpDownFlowMinimum.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownFlowMinimum.Name = "numericUpDownFlowMinimum";
            // 
            // labelInterval
            // 
            resources.ApplyResources(this.labelInterval, "labelInterval");
            this.labelInterval.Name = "labelInterval";
            // 
            // labelMaximum
            // 
            resources.ApplyResources(this.labelMaximum, "labelMaximum");
            this.labelMaximum.Name = "labelMaximum";
            // 
            // labelMinimum
            // 
            resources.ApplyResources(this.labelMinimum, "labelMinimum");
            this.labelMinimum.Name = "labelMinimum";
            // 
            // numericUpDownHeadInterval
            // 
            this.numericUpDownHeadInterval.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownHeadInterval, "numericUpDownHeadInterval");
            this.numericUpDownHeadInterval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownHeadInterval.Name = "numericUpDownHeadInterval";
            // 
            // numericUpDownHeadMaximum
            // 
            this.numericUpDownHeadMaximum.DecimalPlaces = 1;
            this.numericUpDownHeadMaximum.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownHeadMaximum, "numericUpDownHeadMaximum");
            this.numericUpDownHeadMaximum.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownHeadMaximum.Name = "numericUpDownHeadMaximum";
            this.numericUpDownHeadMaximum.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // numericUpDownHeadMinimum
            // 
            this.numericUpDownHeadMinimum.DecimalPlaces = 1;
            this.numericUpDownHeadMinimum.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownHeadMinimum, "numericUpDownHeadMinimum");
            this.numericUpDownHeadMinimum.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownHeadMinimum.Name = "numericUpDownHeadMinimum";
            // 
            // labelRpm
            // 
            resources.ApplyResources(this.labelRpm, "labelRpm");
            this.labelRpm.Name = "labelRpm";
            // 
            // numericUpDownSpeed
            // 
            this.numericUpDownSpeed.DecimalPlaces = 1;
            this.numericUpDownSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownSpeed, "numericUpDownSpeed");
            this.numericUpDownSpeed.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownSpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpeed.Name = "numericUpDownSpeed";
            this.numericUpDownSpeed.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // linkLabelAdvancedSetup
            // 
            resources.ApplyResources(this.linkLabelAdvancedSetup, "linkLabelAdvancedSetup");
            this.linkLabelAdvancedSetup.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelAdvancedSetup.Name = "linkLabelAdvancedSetup";
            this.linkLabelAdvancedSetup.TabStop = true;
            this.linkLabelAdvancedSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdvancedSetup_LinkClicked);
            // 
            // linkLabelOptions
            // 
            resources.ApplyResources(this.linkLabelOptions, "linkLabelOptions");
            this.linkLabelOptions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelOptions.Name = "linkLabelOptions";
            this.linkLabelOptions.TabStop = true;
            this.linkLabelOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOptions_LinkClicked);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.labelRpm);
            this.groupBox1.Controls.Add(this.labelFlowUnit);
            this.groupBox1.Controls.Add(this.labelInitialPumpSpeed);
            this.groupBox1.Controls.Add(this.numericUpDownSpeed);
            this.groupBox1.Controls.Add(this.labelHeadUnit);
            this.groupBox1.Controls.Add(this.labelInterval);
            this.groupBox1.Controls.Add(this.labelFlow);
            this.groupBox1.Controls.Add(this.labelMaximum);
            this.groupBox1.Controls.Add(this.labelHead);
            this.groupBox1.Controls.Add(this.labelMinimum);
            this.groupBox1.Controls.Add(this.numericUpDownFlowInterval);
            this.groupBox1.Controls.Add(this.numericUpDownHeadMinimum);
            this.groupBox1.Controls.Add(this.numericUpDownFlowMaximum);
            this.groupBox1.Controls.Add(this.numericUpDownHeadInterval);
            this.groupBox1.Controls.Add(this.numericUpDownFlowMinimum);
            this.groupBox1.Controls.Add(this.numericUpDownHeadMaximum);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelFlowUnit
            // 
            resources.ApplyResources(this.labelFlowUnit, "labelFlowUnit");
            this.labelFlowUnit.Name = "labelFlowUnit";
            // 
            // labelInitialPumpSpeed
            // 
            resources.ApplyResources(this.labelInitialPumpSpeed, "labelInitialPumpSpeed");
            this.labelInitialPumpSpeed.Name = "labelInitialPumpSpeed";
            // 
            // labelHeadUnit
            // 
            resources.ApplyResources(this.labelHeadUnit, "labelHeadUnit");
            this.labelHeadUnit.Name = "labelHeadUnit";
            // 
            // labelFlow
            // 
            resources.ApplyResources(this.labelFlow, "labelFlow");
            this.labelFlow.Name = "labelFlow";
            // 
            // labelHead
            // 
            resources.ApplyResources(this.labelHead, "labelHead");
            this.labelHead.Name = "labelHead";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.linkLabelOptions);
            this.flowLayoutPanel1.Controls.Add(this.linkLabelAdvancedSetup);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // FormPumpCurveSetup
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxInformation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPumpCurveSetup";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormPumpCurveSetup_Load);
            this.groupBoxInformation.ResumeLayout(false);
            this.groupBoxInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImpellerSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowMaximum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlowMinimum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeadInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeadMaximum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeadMinimum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeed)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxInformation;
        private System.Windows.Forms.TextBox textBoxPumpName;
        private Common.WinForms.NumericUpDownWithNumPad numericUpDownFlowInterval;
        private Common.WinForms.NumericUpDownWithNumPad numericUpDownFlowMaximum;
        private Common.WinForms.NumericUpDownWithNumPad numericUpDownFlowMinimum;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.Label labelMaximum;
        private System.Windows.Forms.Label labelMinimum;
        private Common.WinForms.NumericUpDownWithNumPad numericUpDownHeadInterval;
        private Common.WinForms.NumericUpDownWithNumPad numericUpDownHeadMaximum;
        private Common.WinForms.NumericUpDownWithNumPad numericUpDownHeadMinimum;
        private System.Windows.Forms.Label labelRpm;
        private Common.WinForms.NumericUpDownWithNumPad numericUpDownSpeed;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private Common.WinForms.LinkLabelWithMnemonic linkLabelAdvancedSetup;
        private Common.WinForms.LinkLabelWithMnemonic linkLabelOptions;
        private System.Windows.Forms.Label labelInitialPumpSpeed;
        private System.Windows.Forms.Label labelImpellerSizeUnit;
        private Common.WinForms.NumericUpDownWithNumPad numericUpDownImpellerSize;
        private System.Windows.Forms.CheckBox checkBoxImpellerSize;
        private System.Windows.Forms.Label labelPumpName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelFlowUnit;
        private System.Windows.Forms.Label labelHeadUnit;
        private System.Windows.Forms.Label labelFlow;
        private System.Windows.Forms.Label labelHead;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
