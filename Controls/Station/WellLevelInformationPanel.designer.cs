namespace BriraRa.Controls.Station
{
    partial class WellLevelInformationPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WellLevelInformationPanel));
            this.grpInflowPosition = new System.Windows.Forms.GroupBox();
            this.optInflowPositionBelow = new System.Windows.Forms.RadioButton();
            this.cboInflowPosition = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.optInflowPositionOther = new System.Windows.Forms.RadioButton();
            this.optInflowPositionAbove = new System.Windows.Forms.RadioButton();
            this.optNumberLevelsComputed = new System.Windows.Forms.RadioButton();
            this.optCustom = new System.Windows.Forms.RadioButton();
            this.cboCustomNumberLevels = new BriraRa.Common.WinForms.NumericUpDownWithNumPad();
            this.grpNumberOfLevels = new System.Windows.Forms.GroupBox();
            this.labelComputedLevels = new System.Windows.Forms.Label();
            this.grpInflowPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboInflowPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCustomNumberLevels)).BeginInit();
            this.grpNumberOfLevels.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInflowPosition
            // 
            resources.ApplyResources(this.grpInflowPosition, "grpInflowPosition");
            this.grpInflowPosition.Controls.Add(this.optInflowPositionBelow);
            this.grpInflowPosition.Controls.Add(this.cboInflowPosition);
            this.grpInflowPosition.Controls.Add(this.optInflowPositionOther);
            this.grpInflowPosition.Controls.Add(this.optInflowPositionAbove);
            this.grpInflowPosition.Name = "grpInflowPosition";
            this.grpInflowPosition.TabStop = false;
            // 
            // optInflowPositionBelow
            // 
            resources.ApplyResources(this.optInflowPositionBelow, "optInflowPositionBelow");
            this.optInflowPositionBelow.Name = "optInflowPositionBelow";
            this.optInflowPositionBelow.TabStop = true;
            this.optInflowPositionBelow.UseVisualStyleBackColor = true;
            this.optInflowPositionBelow.CheckedChanged += new System.EventHandler(this.optInflowPositionBelow_CheckedChanged);
            // 
            // cboInflowPosition
            // 
            resources.ApplyResources(this.cboInflowPosition, "cboInflowPosition");
            this.cboInflowPosition.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.cboInflowPosition.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cboInflowPosition.Name = "cboInflowPosition";
            this.cboInflowPosition.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cboInflowPosition.ValueChanged += new System.EventHandler(this.cboInflowPosition_ValueChanged);
            // 
            // optInflowPositionOther
            // 
            resources.ApplyResources(this.optInflowPositionOther, "optInflowPositionOther");
            this.optInflowPositionOther.Name = "optInflowPositionOther";
            this.optInflowPositionOther.TabStop = true;
            this.optInflowPositionOther.UseVisualStyleBackColor = true;
            this.optInflowPositionOther.CheckedChanged += new System.EventHandler(this.optInflowPositionOther_CheckedChanged);
            // 
            // optInflowPositionAbove
            // 
            resources.ApplyResources(this.optInflowPositionAbove, "optInflowPositionAbove");
            this.optInflowPositionAbove.Name = "optInflowPositionAbove";
            this.optInflowPositionAbove.TabStop = true;
            this.optInflowPositionAbove.UseVisualStyleBackColor = true;
            this.optInflowPositionAbove.CheckedChanged += new System.EventHandler(this.optInflowPositionAbove_CheckedChanged);
            // 
            // optNumberLevelsComputed
            // 
            resources.ApplyResources(this.optNumberLevelsComputed, "optNumberLevelsComputed");
            this.optNumberLevelsComputed.Checked = true;
            this.optNumberLevelsComputed.Name = "optNumberLevelsComputed";
            this.optNumberLevelsComputed.TabStop = true;
            this.optNumberLevelsComputed.UseVisualStyleBackColor = true;
            this.optNumberLevelsComputed.CheckedChanged += new System.EventHandler(this.optNumberLevelsComputed_CheckedChanged);
            // 
            // optCustom
            // 
            resources.ApplyResources(this.optCustom, "optCustom");
            this.optCustom.Name = "optCustom";
            this.optCustom.UseVisualStyleBackColor = true;
            this.optCustom.CheckedChanged += new System.EventHandler(this.optCustom_CheckedChanged);
            // 
            // cboCustomNumberLevels
            // 
            resources.ApplyResources(this.cboCustomNumberLevels, "cboCustomNumberLevels");
            this.cboCustomNumberLevels.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.cboCustomNumberLevels.Name = "cboCustomNumberLevels";
            this.cboCustomNumberLevels.ValueChanged += new System.EventHandler(this.cboCustomNumberLevels_ValueChanged);
            // 
            // grpNumberOfLevels
            // 
            resources.ApplyResources(this.grpNumberOfLevels, "grpNumberOfLevels");
            this.grpNumberOfLevels.Controls.Add(this.labelComputedLevels);
            this.grpNumberOfLevels.Controls.Add(this.cboCustomNumberLevels);
            this.grpNumberOfLevels.Controls.Add(this.optCustom);
            this.grpNumberOfLevels.Controls.Add(this.optNumberLevelsComputed);
            this.grpNumberOfLevels.Name = "grpNumberOfLevels";
            this.grpNumberOfLevels.TabStop = false;
            // 
            // labelComputedLevels
            // 
            this.labelComputedLevels.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelComputedLevels, "labelComputedLevels");
            this.labelComputedLevels.Name = "labelComputedLevels";
            // 
            // WellLevelInformationPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpInflowPosition);
            this.Controls.Add(this.grpNumberOfLevels);
            this.Name = "WellLevelInformationPanel";
            this.grpInflowPosition.ResumeLayout(false);
            this.grpInflowPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboInflowPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCustomNumberLevels)).EndInit();
            this.grpNumberOfLevels.ResumeLayout(false);
            this.grpNumberOfLevels.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpInflowPosition;
        private System.Windows.Forms.RadioButton optInflowPositionBelow;
        private System.Windows.Forms.NumericUpDown cboInflowPosition;
        private System.Windows.Forms.RadioButton optInflowPositionOther;
        private System.Windows.Forms.RadioButton optInflowPositionAbove;
        private System.Windows.Forms.RadioButton optNumberLevelsComputed;
        private System.Windows.Forms.RadioButton optCustom;
        private System.Windows.Forms.NumericUpDown cboCustomNumberLevels;
        private System.Windows.Forms.GroupBox grpNumberOfLevels;
        private System.Windows.Forms.Label labelComputedLevels;
    }
}
