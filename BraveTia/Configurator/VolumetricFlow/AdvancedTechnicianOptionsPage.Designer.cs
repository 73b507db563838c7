namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
    partial class AdvancedTechnicianOptionsPage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedTechnicianOptionsPage));
            this.propertyGridOptions = new System.Windows.Forms.PropertyGrid();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // propertyGridOptions
            // 
            resources.ApplyResources(this.propertyGridOptions, "propertyGridOptions");
            this.propertyGridOptions.ContextMenuStrip = this.contextMenuStrip;
            this.propertyGridOptions.Name = "propertyGridOptions";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.resetToolStripMenuItem,
                this.resetallToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            resources.ApplyResources(this.resetToolStripMenuItem, "resetToolStripMenuItem");
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // resetallToolStripMenuItem
            // 
            this.resetallToolStripMenuItem.Name = "resetallToolStripMenuItem";
            resources.ApplyResources(this.resetallToolStripMenuItem, "resetallToolStripMenuItem");
            this.resetallToolStripMenuItem.Click += new System.EventHandler(this.resetallToolStripMenuItem_Click);
            // 
            // AdvancedTechnicianOptionsPage
            // 
            this.Controls.Add(this.propertyGridOptions);
            this.Name = "AdvancedTechnicianOptionsPage";
            resources.ApplyResources(this, "$this");
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.AdvancedTechnicianOptionsPage_PreActivate);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.AdvancedTechnicianOptionsPage_SetActive);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.propertyGridOptions, 0);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PropertyGrid propertyGridOptions;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetallToolStripMenuItem;
    }
}
