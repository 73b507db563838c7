namespace BriraRa.Common.Units.Panels
{
    partial class SelectUnitsPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectUnitsPanel));
            this.flowLayoutPredefinedSetups = new System.Windows.Forms.FlowLayoutPanel();
            this.labelPredefinedSetups = new System.Windows.Forms.Label();
            this.linkLabelInternational = new WinForms.LinkLabelWithMnemonic();
            this.linkLabelUnitedStates = new WinForms.LinkLabelWithMnemonic();
            this.areaUnitPanel = new AreaUnitPanel();
            this.lengthUnitPanel = new LengthUnitPanel();
            this.volumeUnitPanel = new VolumeUnitPanel();
            this.temperatureUnitPanel = new TemperatureUnitPanel();
            this.rainUnitPanel = new RainUnitPanel();
            this.flowUnitPanel = new FlowUnitPanel();
            this.pressureUnitPanel = new PressureUnitPanel();
            this.volumeEfficiencyUnitPanel = new VolumeEfficiencyUnitPanel();
            this.greenhouseGasUnitPanel = new GreenhouseGasUnitPanel();
            this.flowLayoutPredefinedSetups.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPredefinedSetups
            // 
            resources.ApplyResources(this.flowLayoutPredefinedSetups, "flowLayoutPredefinedSetups");
            this.flowLayoutPredefinedSetups.Controls.Add(this.labelPredefinedSetups);
            this.flowLayoutPredefinedSetups.Controls.Add(this.linkLabelInternational);
            this.flowLayoutPredefinedSetups.Controls.Add(this.linkLabelUnitedStates);
            this.flowLayoutPredefinedSetups.Name = "flowLayoutPredefinedSetups";
            // 
            // labelPredefinedSetups
            // 
            resources.ApplyResources(this.labelPredefinedSetups, "labelPredefinedSetups");
            this.labelPredefinedSetups.Name = "labelPredefinedSetups";
            // 
            // linkLabelInternational
            // 
            resources.ApplyResources(this.linkLabelInternational, "linkLabelInternational");
            this.linkLabelInternational.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelInternational.Name = "linkLabelInternational";
            this.linkLabelInternational.TabStop = true;
            this.linkLabelInternational.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelInternational_LinkClicked);
            // 
            // linkLabelUnitedStates
            // 
            resources.ApplyResources(this.linkLabelUnitedStates, "linkLabelUnitedStates");
            this.linkLabelUnitedStates.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelUnitedStates.Name = "linkLabelUnitedStates";
            this.linkLabelUnitedStates.TabStop = true;
            this.linkLabelUnitedStates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUnitedStates_LinkClicked);
            // 
            // areaUnitPanel
            // 
            resources.ApplyResources(this.areaUnitPanel, "areaUnitPanel");
            this.areaUnitPanel.CurrentAreaUnit = BriraRa.Common.Units.Converters.AreaUnit.SquaredMeters;
            this.areaUnitPanel.Name = "areaUnitPanel";
            this.areaUnitPanel.AreaUnitChanged += new System.EventHandler(this.Panel_UnitChanged);
            // 
            // lengthUnitPanel
            // 
            resources.ApplyResources(this.lengthUnitPanel, "lengthUnitPanel");
            this.lengthUnitPanel.CurrentLengthUnit = BriraRa.Common.Units.Converters.LengthUnit.Meters;
            this.lengthUnitPanel.Name = "lengthUnitPanel";
            this.lengthUnitPanel.LengthUnitChanged += new System.EventHandler(this.Panel_UnitChanged);
            // 
            // volumeUnitPanel
            // 
            resources.ApplyResources(this.volumeUnitPanel, "volumeUnitPanel");
            this.volumeUnitPanel.CurrentVolumeUnit = default(BriraRa.Common.Units.Converters.VolumeUnit);
            this.volumeUnitPanel.Name = "volumeUnitPanel";
            this.volumeUnitPanel.VolumeUnitChanged += new System.EventHandler(this.Panel_UnitChanged);
            // 
            // temperatureUnitPanel
            // 
            resources.ApplyResources(this.temperatureUnitPanel, "temperatureUnitPanel");
            this.temperatureUnitPanel.CurrentTemperatureUnit = default(BriraRa.Common.Units.Converters.TemperatureUnit);
            this.temperatureUnitPanel.Name = "temperatureUnitPanel";
            this.temperatureUnitPanel.TemperatureUnitChanged += new System.EventHandler(this.Panel_UnitChanged);
            // 
            // rainUnitPanel
            // 
            resources.ApplyResources(this.rainUnitPanel, "rainUnitPanel");
            this.rainUnitPanel.CurrentRainUnit = default(BriraRa.Common.Units.Converters.RainUnit);
            this.rainUnitPanel.Name = "rainUnitPanel";
            this.rainUnitPanel.RainUnitChanged += new System.EventHandler(this.Panel_UnitChanged);
            // 
            // flowUnitPanel
            // 
            resources.ApplyResources(this.flowUnitPanel, "flowUnitPanel");
            this.flowUnitPanel.CurrentFlowUnit = BriraRa.Common.Units.Converters.FlowUnit.CubicMetersPerHour;
            this.flowUnitPanel.Name = "flowUnitPanel";
            this.flowUnitPanel.FlowUnitChanged += new System.EventHandler(this.Panel_UnitChanged);
            // 
            // pressureUnitPanel
            // 
            resources.ApplyResources(this.pressureUnitPanel, "pressureUnitPanel");
            this.pressureUnitPanel.CurrentPressureUnit = BriraRa.Common.Units.Converters.PressureUnit.Pascal;
            this.pressureUnitPanel.Name = "pressureUnitPanel";
            this.pressureUnitPanel.PressureUnitChanged += new System.EventHandler(this.Panel_UnitChanged);
            // 
            // volumeEfficiencyUnitPanel
            // 
            resources.ApplyResources(this.volumeEfficiencyUnitPanel, "volumeEfficiencyUnitPanel");
            this.volumeEfficiencyUnitPanel.CurrentVolumeEfficiencyUnit = BriraRa.Common.Units.Converters.VolumeEfficiencyUnit.LitersPerWattHour;
            this.volumeEfficiencyUnitPanel.Name = "volumeEfficiencyUnitPanel";
            this.volumeEfficiencyUnitPanel.VolumeEfficiencyUnitChanged += new System.EventHandler(this.Panel_UnitChanged);
            // 
            // greenhouseGasUnitPanel
            // 
            resources.ApplyResources(this.greenhouseGasUnitPanel, "greenhouseGasUnitPanel");
            this.greenhouseGasUnitPanel.CurrentGreenhouseGasUnit = BriraRa.Common.Units.Converters.GreenhouseGasUnit.Kilograms;
            this.greenhouseGasUnitPanel.Name = "greenhouseGasUnitPanel";
            this.greenhouseGasUnitPanel.GreenhouseUnitChanged += new System.EventHandler(this.Panel_UnitChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPredefinedSetups);
            this.Controls.Add(this.greenhouseGasUnitPanel);
            this.Controls.Add(this.volumeEfficiencyUnitPanel);
            this.Controls.Add(this.pressureUnitPanel);
            this.Controls.Add(this.flowUnitPanel);
            this.Controls.Add(this.rainUnitPanel);
            this.Controls.Add(this.temperatureUnitPanel);
            this.Controls.Add(this.volumeUnitPanel);
            this.Controls.Add(this.lengthUnitPanel);
            this.Controls.Add(this.areaUnitPanel);
            this.Name = "SelectUnitsPanel";
            this.flowLayoutPredefinedSetups.ResumeLayout(false);
            this.flowLayoutPredefinedSetups.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private WinForms.LinkLabelWithMnemonic linkLabelUnitedStates;
        private WinForms.LinkLabelWithMnemonic linkLabelInternational;
        private AreaUnitPanel areaUnitPanel;
        private LengthUnitPanel lengthUnitPanel;
        private VolumeUnitPanel volumeUnitPanel;
        private TemperatureUnitPanel temperatureUnitPanel;
        private RainUnitPanel rainUnitPanel;
        private FlowUnitPanel flowUnitPanel;
        private PressureUnitPanel pressureUnitPanel;
        private VolumeEfficiencyUnitPanel volumeEfficiencyUnitPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPredefinedSetups;
        private GreenhouseGasUnitPanel greenhouseGasUnitPanel;
        private System.Windows.Forms.Label labelPredefinedSetups;
    }
}
