namespace BriraRa.BraveTia.Configurator
{
    partial class ReportOptionsPage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportOptionsPage));
            this.labelMinimumEventDuration = new System.Windows.Forms.Label();
            this.dateTimePickerMinimumEventDuration = new System.Windows.Forms.DateTimePicker();
            this.groupBoxFlowAndDigitalReports = new System.Windows.Forms.GroupBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxFlowAndDigitalReports.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // labelMinimumEventDuration
            // 
            resources.ApplyResources(this.labelMinimumEventDuration, "labelMinimumEventDuration");
            this.labelMinimumEventDuration.Name = "labelMinimumEventDuration";
            this.toolTip.SetToolTip(this.labelMinimumEventDuration, resources.GetString("labelMinimumEventDuration.ToolTip"));
            // 
            // dateTimePickerMinimumEventDuration
            // 
            resources.ApplyResources(this.dateTimePickerMinimumEventDuration, "dateTimePickerMinimumEventDuration");
            this.dateTimePickerMinimumEventDuration.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerMinimumEventDuration.Name = "dateTimePickerMinimumEventDuration";
            this.dateTimePickerMinimumEventDuration.ShowUpDown = true;
            this.dateTimePickerMinimumEventDuration.Value = new System.DateTime(2000, 1, 1, 0, 15, 0, 0);
            // 
            // groupBoxFlowAndDigitalReports
            // 
            resources.ApplyResources(this.groupBoxFlowAndDigitalReports, "groupBoxFlowAndDigitalReports");
            this.groupBoxFlowAndDigitalReports.Controls.Add(this.dateTimePickerMinimumEventDuration);
            this.groupBoxFlowAndDigitalReports.Controls.Add(this.labelMinimumEventDuration);
            this.groupBoxFlowAndDigitalReports.Name = "groupBoxFlowAndDigitalReports";
            this.groupBoxFlowAndDigitalReports.TabStop = false;
            this.Controls.Add(this.groupBoxFlowAndDigitalReports);
            // 
            // ReportOptionsPage
            // 
            this.Name = "ReportOptionsPage";
            resources.ApplyResources(this, "$this");
            this.PreActivate += new System.ComponentModel.CancelEventHandler(this.ReportOptionsPage_PreActivate);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.ReportOptionsPage_SetActive);
            this.Leave += new System.EventHandler(this.ReportOptionsPage_Leave);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.groupBoxFlowAndDigitalReports, 0);
            this.groupBoxFlowAndDigitalReports.ResumeLayout(false);
            this.groupBoxFlowAndDigitalReports.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelMinimumEventDuration;
        private System.Windows.Forms.DateTimePicker dateTimePickerMinimumEventDuration;
        private System.Windows.Forms.GroupBox groupBoxFlowAndDigitalReports;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
