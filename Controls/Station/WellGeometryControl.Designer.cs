namespace BriraRa.Controls.Station
{
	partial class WellGeometryControl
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WellGeometryControl));
			this.lblB = new System.Windows.Forms.Label();
			this.labelUnitB = new System.Windows.Forms.Label();
			this.labelUnitA = new System.Windows.Forms.Label();
			this.lblA = new System.Windows.Forms.Label();
			this.labelDimensions = new System.Windows.Forms.Label();
			this.labelGeometry = new System.Windows.Forms.Label();
			this.comboBoxGeometry = new System.Windows.Forms.ComboBox();
			this.unitComponent = new BriraRa.Common.WinForms.Units.UnitComponent(this.components);
			this.numericUpDownB = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			this.numericUpDownA = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownA)).BeginInit();
			this.SuspendLayout();
			// 
			// lblB
			// 
			resources.ApplyResources(this.lblB, "lblB");
			this.lblB.Name = "lblB";
			// 
			// labelUnitB
			// 
			resources.ApplyResources(this.labelUnitB, "labelUnitB");
			this.labelUnitB.Name = "labelUnitB";
			// 
			// labelUnitA
			// 
			resources.ApplyResources(this.labelUnitA, "labelUnitA");
			this.labelUnitA.Name = "labelUnitA";
			// 
			// lblA
			// 
			resources.ApplyResources(this.lblA, "lblA");
			this.lblA.Name = "lblA";
			// 
			// labelDimensions
			// 
			resources.ApplyResources(this.labelDimensions, "labelDimensions");
			this.labelDimensions.Name = "labelDimensions";
			// 
			// labelGeometry
			// 
			resources.ApplyResources(this.labelGeometry, "labelGeometry");
			this.labelGeometry.Name = "labelGeometry";
			this.labelGeometry.Click += new System.EventHandler(this.labelGeometry_Click);
			// 
			// comboBoxGeometry
			// 
			this.comboBoxGeometry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGeometry.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxGeometry, "comboBoxGeometry");
			this.comboBoxGeometry.Name = "comboBoxGeometry";
			this.comboBoxGeometry.Sorted = true;
			this.comboBoxGeometry.SelectedIndexChanged += new System.EventHandler(this.comboBoxGeometry_SelectedIndexChanged);
			// 
			// unitComponent
			// 
			this.unitComponent.AutoDetectChanges = true;
			this.unitComponent.OnUnitChanging += new System.EventHandler(this.unitManager_OnUnitChanging);
			this.unitComponent.OnUnitChanged += new System.EventHandler(this.unitManager_OnUnitChanged);
			// 
			// numericUpDownB
			// 
			this.numericUpDownB.DecimalPlaces = 3;
			resources.ApplyResources(this.numericUpDownB, "numericUpDownB");
			this.numericUpDownB.Maximum = new decimal(new int[] {
			100000,
			0,
			0,
			0});
			this.numericUpDownB.Name = "numericUpDownB";
			this.numericUpDownB.ValueChanged += new System.EventHandler(this.numericUpDownB_ValueChanged);
			this.numericUpDownB.Validated += new System.EventHandler(this.numericUpDownB_Validated);
			// 
			// numericUpDownA
			// 
			this.numericUpDownA.DecimalPlaces = 3;
			resources.ApplyResources(this.numericUpDownA, "numericUpDownA");
			this.numericUpDownA.Maximum = new decimal(new int[] {
			100000,
			0,
			0,
			0});
			this.numericUpDownA.Name = "numericUpDownA";
			this.numericUpDownA.ValueChanged += new System.EventHandler(this.numericUpDownA_ValueChanged);
			this.numericUpDownA.Validated += new System.EventHandler(this.numericUpDownA_Validated);
			// 
			// WellGeometryControl
			// 
			this.Controls.Add(this.numericUpDownB);
			this.Controls.Add(this.numericUpDownA);
			this.Controls.Add(this.comboBoxGeometry);
			this.Controls.Add(this.lblB);
			this.Controls.Add(this.labelGeometry);
			this.Controls.Add(this.labelUnitB);
			this.Controls.Add(this.labelDimensions);
			this.Controls.Add(this.labelUnitA);
			this.Controls.Add(this.lblA);
			this.Name = "WellGeometryControl";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.StationSetupWellPanel_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownA)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelGeometry;
		private System.Windows.Forms.ComboBox comboBoxGeometry;
		private System.Windows.Forms.Label labelUnitA;
		private System.Windows.Forms.Label lblA;
		private System.Windows.Forms.Label labelDimensions;
		private System.Windows.Forms.Label lblB;
		private System.Windows.Forms.Label labelUnitB;
		private BriraRa.Common.WinForms.Units.UnitComponent unitComponent;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownA;
		private BriraRa.Common.WinForms.NumericUpDownWithNumPad numericUpDownB;
	}
}
