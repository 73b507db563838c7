namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
    partial class WellVolumeFormulasPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WellVolumeFormulasPanel));
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.webBrowserFormula = new System.Windows.Forms.WebBrowser();
            this.labelFormulaInfo = new System.Windows.Forms.Label();
            this.labelCumulativeOrRelative = new System.Windows.Forms.Label();
            this.radioButtonCumulative = new System.Windows.Forms.RadioButton();
            this.radioButtonRelative = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonModify = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.wellVolumeFormulasGrid = new WellVolumeFormulasGrid();
            this.labelFormulaTable = new System.Windows.Forms.Label();
            this.flowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // webBrowserFormula
            // 
            this.webBrowserFormula.AllowNavigation = false;
            this.webBrowserFormula.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowserFormula, "webBrowserFormula");
            this.webBrowserFormula.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserFormula.Name = "webBrowserFormula";
            this.webBrowserFormula.ScriptErrorsSuppressed = true;
            this.webBrowserFormula.ScrollBarsEnabled = false;
            this.webBrowserFormula.WebBrowserShortcutsEnabled = false;
            // 
            // labelFormulaInfo
            // 
            resources.ApplyResources(this.labelFormulaInfo, "labelFormulaInfo");
            this.labelFormulaInfo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labelFormulaInfo.Name = "labelFormulaInfo";
            // 
            // labelCumulativeOrRelative
            // 
            resources.ApplyResources(this.labelCumulativeOrRelative, "labelCumulativeOrRelative");
            this.labelCumulativeOrRelative.Name = "labelCumulativeOrRelative";
            // 
            // radioButtonCumulative
            // 
            resources.ApplyResources(this.radioButtonCumulative, "radioButtonCumulative");
            this.radioButtonCumulative.Name = "radioButtonCumulative";
            this.radioButtonCumulative.TabStop = true;
            this.toolTip.SetToolTip(this.radioButtonCumulative, resources.GetString("radioButtonCumulative.ToolTip"));
            this.radioButtonCumulative.UseVisualStyleBackColor = true;
            this.radioButtonCumulative.CheckedChanged += new System.EventHandler(this.radioButtonCumulative_CheckedChanged);
            // 
            // radioButtonRelative
            // 
            resources.ApplyResources(this.radioButtonRelative, "radioButtonRelative");
            this.radioButtonRelative.Name = "radioButtonRelative";
            this.radioButtonRelative.TabStop = true;
            this.toolTip.SetToolTip(this.radioButtonRelative, resources.GetString("radioButtonRelative.ToolTip"));
            this.radioButtonRelative.UseVisualStyleBackColor = true;
            this.radioButtonRelative.CheckedChanged += new System.EventHandler(this.radioButtonRelative_CheckedChanged);
            // 
            // flowLayoutPanel
            // 
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Controls.Add(this.labelCumulativeOrRelative);
            this.flowLayoutPanel.Controls.Add(this.radioButtonCumulative);
            this.flowLayoutPanel.Controls.Add(this.radioButtonRelative);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // buttonModify
            // 
            resources.ApplyResources(this.buttonModify, "buttonModify");
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // wellVolumeFormulasGrid
            // 
            resources.ApplyResources(this.wellVolumeFormulasGrid, "wellVolumeFormulasGrid");
            this.wellVolumeFormulasGrid.Name = "wellVolumeFormulasGrid";
            this.wellVolumeFormulasGrid.SelectedItem = null;
            this.wellVolumeFormulasGrid.OnModifySelection += new System.EventHandler(this.wellVolumeFormulasGrid_OnModifySelection);
            this.wellVolumeFormulasGrid.SelectionChanged += new System.EventHandler(this.wellVolumeFormulasGrid_SelectionChanged);
            // 
            // labelFormulaTable
            // 
            resources.ApplyResources(this.labelFormulaTable, "labelFormulaTable");
            this.labelFormulaTable.Name = "labelFormulaTable";
            // 
            // WellVolumeFormulasPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelFormulaTable);
            this.Controls.Add(this.flowLayoutPanel);
            this.Controls.Add(this.labelFormulaInfo);
            this.Controls.Add(this.webBrowserFormula);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.wellVolumeFormulasGrid);
            this.Name = "WellVolumeFormulasPanel";
            this.Load += new System.EventHandler(this.WellVolumeFormulasPanel_Load);
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private WellVolumeFormulasGrid wellVolumeFormulasGrid;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.WebBrowser webBrowserFormula;
        private System.Windows.Forms.Label labelFormulaInfo;
        private System.Windows.Forms.Label labelCumulativeOrRelative;
        private System.Windows.Forms.RadioButton radioButtonCumulative;
        private System.Windows.Forms.RadioButton radioButtonRelative;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label labelFormulaTable;
    }
}
