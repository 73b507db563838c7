namespace BriraRa.BraveTia.Configurator
{
    partial class LiftStationMainPage
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiftStationMainPage));
            this.groupBoxAlgorithm = new System.Windows.Forms.GroupBox();
            this.radioButtonVolumetricWithLevel = new System.Windows.Forms.RadioButton();
            this.radioButtonVolumetricFlow = new System.Windows.Forms.RadioButton();
            this.radioButtonPumpsCurves = new System.Windows.Forms.RadioButton();
            this.radioButtonCombinationFlows = new System.Windows.Forms.RadioButton();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.radioButtonExternalFlow = new System.Windows.Forms.RadioButton();
            this.pumpsPanel = new BriraRa.DevicesConfigurator.TelveTia.Wizard.PumpsPanel();
            this.electricityPanel = new BriraRa.DevicesConfigurator.TelveTia.Wizard.ElectricityPanel();
            this.groupBoxExtraOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxUsesSpecifiedPumpsCapacities = new System.Windows.Forms.CheckBox();
            this.groupBoxAlgorithm.SuspendLayout();
            this.groupBoxExtraOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // groupBoxAlgorithm
            // 
            resources.ApplyResources(this.groupBoxAlgorithm, "groupBoxAlgorithm");
            this.groupBoxAlgorithm.Controls.Add(this.radioButtonVolumetricWithLevel);
            this.groupBoxAlgorithm.Controls.Add(this.radioButtonVolumetricFlow);
            this.groupBoxAlgorithm.Controls.Add(this.radioButtonPumpsCurves);
            this.groupBoxAlgorithm.Controls.Add(this.radioButtonCombinationFlows);
            this.groupBoxAlgorithm.Controls.Add(this.radioButtonNone);
            this.groupBoxAlgorithm.Controls.Add(this.radioButtonExternalFlow);
            this.groupBoxAlgorithm.Name = "groupBoxAlgorithm";
            this.groupBoxAlgorithm.TabStop = false;
            // 
            // radioButtonVolumetricWithLevel
            // 
            resources.ApplyResources(this.radioButtonVolumetricWithLevel, "radioButtonVolumetricWithLevel");
            this.radioButtonVolumetricWithLevel.Name = "radioButtonVolumetricWithLevel";
            this.radioButtonVolumetricWithLevel.TabStop = true;
            this.radioButtonVolumetricWithLevel.UseVisualStyleBackColor = true;
            this.radioButtonVolumetricWithLevel.CheckedChanged += new System.EventHandler(this.radioButtonVolumetricWithLevel_CheckedChanged);
            // 
            // radioButtonVolumetricFlow
            // 
            resources.ApplyResources(this.radioButtonVolumetricFlow, "radioButtonVolumetricFlow");
            this.radioButtonVolumetricFlow.Name = "radioButtonVolumetricFlow";
            this.radioButtonVolumetricFlow.TabStop = true;
            this.radioButtonVolumetricFlow.UseVisualStyleBackColor = true;
            this.radioButtonVolumetricFlow.CheckedChanged += new System.EventHandler(this.radioButtonVolumetricFlow_CheckedChanged);
            // 
            // radioButtonPumpsCurves
            // 
            resources.ApplyResources(this.radioButtonPumpsCurves, "radioButtonPumpsCurves");
            this.radioButtonPumpsCurves.Name = "radioButtonPumpsCurves";
            this.radioButtonPumpsCurves.TabStop = true;
            this.radioButtonPumpsCurves.UseVisualStyleBackColor = true;
            this.radioButtonPumpsCurves.CheckedChanged += new System.EventHandler(this.radioButtonPumpsCurves_CheckedChanged);
            // 
            // radioButtonCombinationFlows
            // 
            resources.ApplyResources(this.radioButtonCombinationFlows, "radioButtonCombinationFlows");
            this.radioButtonCombinationFlows.Name = "radioButtonCombinationFlows";
            this.radioButtonCombinationFlows.TabStop = true;
            this.radioButtonCombinationFlows.UseVisualStyleBackColor = true;
            this.radioButtonCombinationFlows.CheckedChanged += new System.EventHandler(this.radioButtonCombinationFlows_CheckedChanged);
            // 
            // radioButtonNone
            // 
            resources.ApplyResources(this.radioButtonNone, "radioButtonNone");
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.TabStop = true;
            this.radioButtonNone.UseVisualStyleBackColor = true;
            this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
            // 
            // radioButtonExternalFlow
            // 
            resources.ApplyResources(this.radioButtonExternalFlow, "radioButtonExternalFlow");
            this.radioButtonExternalFlow.Name = "radioButtonExternalFlow";
            this.radioButtonExternalFlow.TabStop = true;
            this.radioButtonExternalFlow.UseVisualStyleBackColor = true;
            this.radioButtonExternalFlow.CheckedChanged += new System.EventHandler(this.radioButtonExternalFlow_CheckedChanged);
            // 
            // pumpsPanel
            // 
            resources.ApplyResources(this.pumpsPanel, "pumpsPanel");
            this.pumpsPanel.Name = "pumpsPanel";
            this.pumpsPanel.PumpCountChanged += new System.EventHandler(this.pumpsPanel_PumpCountChanged);
            this.pumpsPanel.PumpsCurrentModeChanged += new System.EventHandler(this.pumpsPanel_PumpsCurrentModeChanged);
            // 
            // electricityPanel
            // 
            resources.ApplyResources(this.electricityPanel, "electricityPanel");
            this.electricityPanel.Name = "electricityPanel";
            // 
            // groupBoxExtraOptions
            // 
            resources.ApplyResources(this.groupBoxExtraOptions, "groupBoxExtraOptions");
            this.groupBoxExtraOptions.Controls.Add(this.checkBoxUsesSpecifiedPumpsCapacities);
            this.groupBoxExtraOptions.Name = "groupBoxExtraOptions";
            this.groupBoxExtraOptions.TabStop = false;
            // 
            // checkBoxUsesSpecifiedPumpsCapacities
            // 
            resources.ApplyResources(this.checkBoxUsesSpecifiedPumpsCapacities, "checkBoxUsesSpecifiedPumpsCapacities");
            this.checkBoxUsesSpecifiedPumpsCapacities.Name = "checkBoxUsesSpecifiedPumpsCapacities";
            this.checkBoxUsesSpecifiedPumpsCapacities.UseVisualStyleBackColor = true;
            this.checkBoxUsesSpecifiedPumpsCapacities.CheckedChanged += new System.EventHandler(this.checkBoxUsesSpecifiedPumpsCapacities_CheckedChanged);
            // 
            // LiftStationMainPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxExtraOptions);
            this.Controls.Add(this.electricityPanel);
            this.Controls.Add(this.pumpsPanel);
            this.Controls.Add(this.groupBoxAlgorithm);
            this.Name = "LiftStationMainPage";
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.LiftStationMainPage_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.LiftStationMainPage_WizardNext);
            this.Leave += new System.EventHandler(this.LiftStationMainPage_Leave);
            this.Controls.SetChildIndex(this.groupBoxAlgorithm, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.pumpsPanel, 0);
            this.Controls.SetChildIndex(this.electricityPanel, 0);
            this.Controls.SetChildIndex(this.groupBoxExtraOptions, 0);
            this.groupBoxAlgorithm.ResumeLayout(false);
            this.groupBoxAlgorithm.PerformLayout();
            this.groupBoxExtraOptions.ResumeLayout(false);
            this.groupBoxExtraOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxAlgorithm;
        private System.Windows.Forms.RadioButton radioButtonPumpsCurves;
        private System.Windows.Forms.RadioButton radioButtonCombinationFlows;
        private System.Windows.Forms.RadioButton radioButtonExternalFlow;
        private System.Windows.Forms.RadioButton radioButtonVolumetricFlow;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private BriraRa.DevicesConfigurator.TelveTia.Wizard.PumpsPanel pumpsPanel;
        private BriraRa.DevicesConfigurator.TelveTia.Wizard.ElectricityPanel electricityPanel;
        private System.Windows.Forms.RadioButton radioButtonVolumetricWithLevel;
        private System.Windows.Forms.GroupBox groupBoxExtraOptions;
        private System.Windows.Forms.CheckBox checkBoxUsesSpecifiedPumpsCapacities;
    }
}
