namespace BriraRa.DevicesConfigurator.TelveTia.Wizard
{
    partial class PumpsPanel
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PumpsPanel));
            this.comboBoxVariableSpeedType = new System.Windows.Forms.ComboBox();
            this.numericUpDownPumps = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.groupBoxPumps = new System.Windows.Forms.GroupBox();
            this.radioButtonCurrentGlobal = new System.Windows.Forms.RadioButton();
            this.radioButtonCurrentPerPump = new System.Windows.Forms.RadioButton();
            this.radioButtonPowerModuleGlobal = new System.Windows.Forms.RadioButton();
            this.radioButtonPowerModulePerPump = new System.Windows.Forms.RadioButton();
            this.checkBoxPowerModules = new System.Windows.Forms.CheckBox();
            this.groupBoxMeasurementOptions = new System.Windows.Forms.GroupBox();
            this.panelPumpCurrentOptions = new System.Windows.Forms.Panel();
            this.panelPowerModuleOptions = new System.Windows.Forms.Panel();
            this.checkBoxReadVarialeSpeedCurrent = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPumps)).BeginInit();
            this.groupBoxPumps.SuspendLayout();
            this.groupBoxMeasurementOptions.SuspendLayout();
            this.panelPumpCurrentOptions.SuspendLayout();
            this.panelPowerModuleOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxVariableSpeedType
            // 
            resources.ApplyResources(this.comboBoxVariableSpeedType, "comboBoxVariableSpeedType");
            this.comboBoxVariableSpeedType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVariableSpeedType.FormattingEnabled = true;
            this.comboBoxVariableSpeedType.Name = "comboBoxVariableSpeedType";
            this.comboBoxVariableSpeedType.SelectedIndexChanged += new System.EventHandler(this.comboBoxVariableSpeedType_SelectedIndexChanged);
            // 
            // numericUpDownPumps
            // 
            resources.ApplyResources(this.numericUpDownPumps, "numericUpDownPumps");
            this.numericUpDownPumps.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDownPumps.Name = "numericUpDownPumps";
            this.numericUpDownPumps.ValueChanged += new System.EventHandler(this.numericUpDownPumps_ValueChanged);
            // 
            // groupBoxPumps
            // 
            resources.ApplyResources(this.groupBoxPumps, "groupBoxPumps");
            this.groupBoxPumps.Controls.Add(this.comboBoxVariableSpeedType);
            this.groupBoxPumps.Controls.Add(this.numericUpDownPumps);
            this.groupBoxPumps.Name = "groupBoxPumps";
            this.groupBoxPumps.TabStop = false;
            // 
            // radioButtonCurrentGlobal
            // 
            resources.ApplyResources(this.radioButtonCurrentGlobal, "radioButtonCurrentGlobal");
            this.radioButtonCurrentGlobal.Name = "radioButtonCurrentGlobal";
            this.radioButtonCurrentGlobal.TabStop = true;
            this.radioButtonCurrentGlobal.UseVisualStyleBackColor = true;
            this.radioButtonCurrentGlobal.CheckedChanged += new System.EventHandler(this.radioButtonCurrentGlobal_CheckedChanged);
            // 
            // radioButtonCurrentPerPump
            // 
            resources.ApplyResources(this.radioButtonCurrentPerPump, "radioButtonCurrentPerPump");
            this.radioButtonCurrentPerPump.Name = "radioButtonCurrentPerPump";
            this.radioButtonCurrentPerPump.TabStop = true;
            this.radioButtonCurrentPerPump.UseVisualStyleBackColor = true;
            this.radioButtonCurrentPerPump.CheckedChanged += new System.EventHandler(this.radioButtonCurrentPerPump_CheckedChanged);
            // 
            // radioButtonPowerModuleGlobal
            // 
            resources.ApplyResources(this.radioButtonPowerModuleGlobal, "radioButtonPowerModuleGlobal");
            this.radioButtonPowerModuleGlobal.Name = "radioButtonPowerModuleGlobal";
            this.radioButtonPowerModuleGlobal.UseVisualStyleBackColor = true;
            this.radioButtonPowerModuleGlobal.CheckedChanged += new System.EventHandler(this.radioButtonPowerModuleGlobal_CheckedChanged);
            // 
            // radioButtonPowerModulePerPump
            // 
            resources.ApplyResources(this.radioButtonPowerModulePerPump, "radioButtonPowerModulePerPump");
            this.radioButtonPowerModulePerPump.Checked = true;
            this.radioButtonPowerModulePerPump.Name = "radioButtonPowerModulePerPump";
            this.radioButtonPowerModulePerPump.TabStop = true;
            this.radioButtonPowerModulePerPump.UseVisualStyleBackColor = true;
            this.radioButtonPowerModulePerPump.CheckedChanged += new System.EventHandler(this.radioButtonPowerModulePerPump_CheckedChanged);
            // 
            // checkBoxPowerModules
            // 
            resources.ApplyResources(this.checkBoxPowerModules, "checkBoxPowerModules");
            this.checkBoxPowerModules.Name = "checkBoxPowerModules";
            this.checkBoxPowerModules.UseVisualStyleBackColor = true;
            this.checkBoxPowerModules.CheckedChanged += new System.EventHandler(this.checkBoxPowerModules_CheckedChanged);
            // 
            // groupBoxMeasurementOptions
            // 
            resources.ApplyResources(this.groupBoxMeasurementOptions, "groupBoxMeasurementOptions");
            this.groupBoxMeasurementOptions.Controls.Add(this.panelPumpCurrentOptions);
            this.groupBoxMeasurementOptions.Controls.Add(this.panelPowerModuleOptions);
            this.groupBoxMeasurementOptions.Controls.Add(this.checkBoxPowerModules);
            this.groupBoxMeasurementOptions.Controls.Add(this.checkBoxReadVarialeSpeedCurrent);
            this.groupBoxMeasurementOptions.Name = "groupBoxMeasurementOptions";
            this.groupBoxMeasurementOptions.TabStop = false;
            // 
            // panelPumpCurrentOptions
            // 
            this.panelPumpCurrentOptions.Controls.Add(this.radioButtonCurrentPerPump);
            this.panelPumpCurrentOptions.Controls.Add(this.radioButtonCurrentGlobal);
            resources.ApplyResources(this.panelPumpCurrentOptions, "panelPumpCurrentOptions");
            this.panelPumpCurrentOptions.Name = "panelPumpCurrentOptions";
            // 
            // panelPowerModuleOptions
            // 
            this.panelPowerModuleOptions.Controls.Add(this.radioButtonPowerModulePerPump);
            this.panelPowerModuleOptions.Controls.Add(this.radioButtonPowerModuleGlobal);
            resources.ApplyResources(this.panelPowerModuleOptions, "panelPowerModuleOptions");
            this.panelPowerModuleOptions.Name = "panelPowerModuleOptions";
            // 
            // checkBoxReadVarialeSpeedCurrent
            // 
            resources.ApplyResources(this.checkBoxReadVarialeSpeedCurrent, "checkBoxReadVarialeSpeedCurrent");
            this.checkBoxReadVarialeSpeedCurrent.Name = "checkBoxReadVarialeSpeedCurrent";
            this.checkBoxReadVarialeSpeedCurrent.UseVisualStyleBackColor = true;
            this.checkBoxReadVarialeSpeedCurrent.CheckedChanged += new System.EventHandler(this.checkBoxReadVarialeSpeedCurrent_CheckedChanged);
            // 
            // PumpsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxMeasurementOptions);
            this.Controls.Add(this.groupBoxPumps);
            this.Name = "PumpsPanel";
            this.Load += new System.EventHandler(this.PumpsPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPumps)).EndInit();
            this.groupBoxPumps.ResumeLayout(false);
            this.groupBoxMeasurementOptions.ResumeLayout(false);
            this.groupBoxMeasurementOptions.PerformLayout();
            this.panelPumpCurrentOptions.ResumeLayout(false);
            this.panelPumpCurrentOptions.PerformLayout();
            this.panelPowerModuleOptions.ResumeLayout(false);
            this.panelPowerModuleOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownPumps;
        private System.Windows.Forms.ComboBox comboBoxVariableSpeedType;
        private System.Windows.Forms.GroupBox groupBoxPumps;
        private System.Windows.Forms.RadioButton radioButtonCurrentGlobal;
        private System.Windows.Forms.RadioButton radioButtonCurrentPerPump;
        private System.Windows.Forms.RadioButton radioButtonPowerModuleGlobal;
        private System.Windows.Forms.RadioButton radioButtonPowerModulePerPump;
        private System.Windows.Forms.CheckBox checkBoxPowerModules;
        private System.Windows.Forms.GroupBox groupBoxMeasurementOptions;
        private System.Windows.Forms.CheckBox checkBoxReadVarialeSpeedCurrent;
        private System.Windows.Forms.Panel panelPumpCurrentOptions;
        private System.Windows.Forms.Panel panelPowerModuleOptions;
    }
}
