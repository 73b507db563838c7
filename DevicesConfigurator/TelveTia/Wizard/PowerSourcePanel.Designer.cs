namespace BriraRa.DevicesConfigurator.TelveTia.Wizard
{
    partial class PowerSourcePanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSourcePanel));
            this.groupBoxPowerSource = new System.Windows.Forms.GroupBox();
            this.checkBoxLithiumBattery = new System.Windows.Forms.CheckBox();
            this.radioButtonInternalBatteries = new System.Windows.Forms.RadioButton();
            this.radioButtonACWithBatteryBackup = new System.Windows.Forms.RadioButton();
            this.radioButtonExternalBatteries = new System.Windows.Forms.RadioButton();
            this.radioButtonACAdapter = new System.Windows.Forms.RadioButton();
            this.groupBoxPowerSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPowerSource
            // 
            resources.ApplyResources(this.groupBoxPowerSource, "groupBoxPowerSource");
            this.groupBoxPowerSource.Controls.Add(this.checkBoxLithiumBattery);
            this.groupBoxPowerSource.Controls.Add(this.radioButtonInternalBatteries);
            this.groupBoxPowerSource.Controls.Add(this.radioButtonACWithBatteryBackup);
            this.groupBoxPowerSource.Controls.Add(this.radioButtonExternalBatteries);
            this.groupBoxPowerSource.Controls.Add(this.radioButtonACAdapter);
            this.groupBoxPowerSource.Name = "groupBoxPowerSource";
            this.groupBoxPowerSource.TabStop = false;
            // 
            // checkBoxLithiumBattery
            // 
            resources.ApplyResources(this.checkBoxLithiumBattery, "checkBoxLithiumBattery");
            this.checkBoxLithiumBattery.Name = "checkBoxLithiumBattery";
            this.checkBoxLithiumBattery.UseVisualStyleBackColor = true;
            this.checkBoxLithiumBattery.CheckedChanged += new System.EventHandler(this.checkBoxLithiumBattery_CheckedChanged);
            // 
            // radioButtonInternalBatteries
            // 
            resources.ApplyResources(this.radioButtonInternalBatteries, "radioButtonInternalBatteries");
            this.radioButtonInternalBatteries.Name = "radioButtonInternalBatteries";
            this.radioButtonInternalBatteries.UseVisualStyleBackColor = true;
            this.radioButtonInternalBatteries.CheckedChanged += new System.EventHandler(this.radioButtonInternalBatteries_CheckedChanged);
            // 
            // radioButtonACWithBatteryBackup
            // 
            resources.ApplyResources(this.radioButtonACWithBatteryBackup, "radioButtonACWithBatteryBackup");
            this.radioButtonACWithBatteryBackup.Name = "radioButtonACWithBatteryBackup";
            this.radioButtonACWithBatteryBackup.UseVisualStyleBackColor = true;
            this.radioButtonACWithBatteryBackup.CheckedChanged += new System.EventHandler(this.radioButtonACWithBatteryBackup_CheckedChanged);
            // 
            // radioButtonExternalBatteries
            // 
            resources.ApplyResources(this.radioButtonExternalBatteries, "radioButtonExternalBatteries");
            this.radioButtonExternalBatteries.Name = "radioButtonExternalBatteries";
            this.radioButtonExternalBatteries.UseVisualStyleBackColor = true;
            this.radioButtonExternalBatteries.CheckedChanged += new System.EventHandler(this.radioButtonExternalBatteries_CheckedChanged);
            // 
            // radioButtonACAdapter
            // 
            resources.ApplyResources(this.radioButtonACAdapter, "radioButtonACAdapter");
            this.radioButtonACAdapter.Name = "radioButtonACAdapter";
            this.radioButtonACAdapter.UseVisualStyleBackColor = true;
            this.radioButtonACAdapter.CheckedChanged += new System.EventHandler(this.radioButtonACAdapter_CheckedChanged);
            // 
            // PowerSourcePanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxPowerSource);
            this.Name = "PowerSourcePanel";
            this.groupBoxPowerSource.ResumeLayout(false);
            this.groupBoxPowerSource.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxPowerSource;
        private System.Windows.Forms.RadioButton radioButtonInternalBatteries;
        private System.Windows.Forms.RadioButton radioButtonExternalBatteries;
        private System.Windows.Forms.RadioButton radioButtonACAdapter;
        private System.Windows.Forms.RadioButton radioButtonACWithBatteryBackup;
        private System.Windows.Forms.CheckBox checkBoxLithiumBattery;
    }
}
