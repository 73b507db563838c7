namespace BriraRa.Controls.Station
{
	partial class WellDimensionsControlMermaid
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WellDimensionsControlMermaid));
			this.groupBoxGeometry = new System.Windows.Forms.GroupBox();
			this.picWellGeometry = new System.Windows.Forms.PictureBox();
			this.wellGeometryControl = new WellGeometryControl();
			this.wellLevelInformationPanel = new WellLevelInformationPanel();
			this.groupBoxGeometry.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picWellGeometry)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxGeometry
			// 
			resources.ApplyResources(this.groupBoxGeometry, "groupBoxGeometry");
			this.groupBoxGeometry.Controls.Add(this.wellGeometryControl);
			this.groupBoxGeometry.Controls.Add(this.picWellGeometry);
			this.groupBoxGeometry.Name = "groupBoxGeometry";
			this.groupBoxGeometry.TabStop = false;
			// 
			// picWellGeometry
			// 
			resources.ApplyResources(this.picWellGeometry, "picWellGeometry");
			this.picWellGeometry.Name = "picWellGeometry";
			this.picWellGeometry.TabStop = false;
			// 
			// wellGeometryControl
			// 
			this.wellGeometryControl.AllowsGeometryOther = false;
			this.wellGeometryControl.CreationMode = false;
			this.wellGeometryControl.CurrentData = null;
			resources.ApplyResources(this.wellGeometryControl, "wellGeometryControl");
			this.wellGeometryControl.Name = "wellGeometryControl";
			this.wellGeometryControl.SelectedGeometryChanged += new System.EventHandler(this.wellGeometryControl_SelectedGeometryChanged);
			// 
			// wellLevelInformationPanel
			// 
			resources.ApplyResources(this.wellLevelInformationPanel, "wellLevelInformationPanel");
			this.wellLevelInformationPanel.CurrentData = null;
			this.wellLevelInformationPanel.Name = "wellLevelInformationPanel";
			this.wellLevelInformationPanel.SimplifiedMode = true;
			// 
			// WellDimensionsControlMermaid
			// 
			this.Controls.Add(this.groupBoxGeometry);
			this.Controls.Add(this.wellLevelInformationPanel);
			this.Name = "WellDimensionsControlMermaid";
			resources.ApplyResources(this, "$this");
			this.groupBoxGeometry.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picWellGeometry)).EndInit();
			this.ResumeLayout(false);
		}

		private WellLevelInformationPanel wellLevelInformationPanel;
		private System.Windows.Forms.GroupBox groupBoxGeometry;
		private WellGeometryControl wellGeometryControl;
		private System.Windows.Forms.PictureBox picWellGeometry;
	}
}
