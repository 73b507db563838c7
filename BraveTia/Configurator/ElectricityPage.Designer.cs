namespace BriraRa.BraveTia.Configurator
{
    partial class ElectricityPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElectricityPage));
            this.electricityPanel = new BriraRa.DevicesConfigurator.TelveTia.Wizard.ElectricityPanel();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // electricityPanel
            // 
            resources.ApplyResources(this.electricityPanel, "electricityPanel");
            this.electricityPanel.Name = "electricityPanel";
            // 
            // ElectricityPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.electricityPanel);
            this.Name = "ElectricityPage";
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.ElectricityPage_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.ElectricityPage_WizardNext);
            this.Leave += new System.EventHandler(this.ElectricityPage_Leave);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.electricityPanel, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private DevicesConfigurator.TelveTia.Wizard.ElectricityPanel electricityPanel;


    }
}
