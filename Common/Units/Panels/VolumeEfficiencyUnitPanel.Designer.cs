namespace BriraRa.Common.Units.Panels
{
    partial class VolumeEfficiencyUnitPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxVolume;
        private System.Windows.Forms.RadioButton radioButtonImperialGallonsPerWh;
        private System.Windows.Forms.RadioButton radioButtonLitersPerWh;
        private System.Windows.Forms.RadioButton radioButtonUSGallonsPerWh;
        private System.Windows.Forms.RadioButton radioButtonImperialGallonsPerkWh;
        private System.Windows.Forms.RadioButton radioButtonLitersPerkWh;
        private System.Windows.Forms.RadioButton radioButtonUSGallonsPerkWh;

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
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeEfficiencyUnitPanel));
            this.ultraGroupBoxVolume = new Infragistics.Win.Misc.UltraGroupBox();
            this.radioButtonImperialGallonsPerkWh = new System.Windows.Forms.RadioButton();
            this.radioButtonImperialGallonsPerWh = new System.Windows.Forms.RadioButton();
            this.radioButtonLitersPerkWh = new System.Windows.Forms.RadioButton();
            this.radioButtonLitersPerWh = new System.Windows.Forms.RadioButton();
            this.radioButtonUSGallonsPerkWh = new System.Windows.Forms.RadioButton();
            this.radioButtonUSGallonsPerWh = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxVolume)).BeginInit();
            this.ultraGroupBoxVolume.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBoxVolume
            // 
            this.ultraGroupBoxVolume.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonImperialGallonsPerkWh);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonImperialGallonsPerWh);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonLitersPerkWh);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonLitersPerWh);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonUSGallonsPerkWh);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonUSGallonsPerWh);
            resources.ApplyResources(this.ultraGroupBoxVolume, "ultraGroupBoxVolume");
            appearance5.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance5.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.ultraGroupBoxVolume.HeaderAppearance = appearance5;
            this.ultraGroupBoxVolume.Name = "ultraGroupBoxVolume";
            // 
            // radioButtonImperialGallonsPerkWh
            // 
            resources.ApplyResources(this.radioButtonImperialGallonsPerkWh, "radioButtonImperialGallonsPerkWh");
            this.radioButtonImperialGallonsPerkWh.Name = "radioButtonImperialGallonsPerkWh";
            this.radioButtonImperialGallonsPerkWh.TabStop = true;
            this.radioButtonImperialGallonsPerkWh.UseVisualStyleBackColor = true;
            this.radioButtonImperialGallonsPerkWh.CheckedChanged += new System.EventHandler(this.radioButtonImperialGallonsPerkWh_CheckedChanged);
            // 
            // radioButtonImperialGallonsPerWh
            // 
            resources.ApplyResources(this.radioButtonImperialGallonsPerWh, "radioButtonImperialGallonsPerWh");
            this.radioButtonImperialGallonsPerWh.Name = "radioButtonImperialGallonsPerWh";
            this.radioButtonImperialGallonsPerWh.TabStop = true;
            this.radioButtonImperialGallonsPerWh.UseVisualStyleBackColor = true;
            this.radioButtonImperialGallonsPerWh.CheckedChanged += new System.EventHandler(this.radioButtonImperialGallonsPerWh_CheckedChanged);
            // 
            // radioButtonLitersPerkWh
            // 
            resources.ApplyResources(this.radioButtonLitersPerkWh, "radioButtonLitersPerkWh");
            this.radioButtonLitersPerkWh.Name = "radioButtonLitersPerkWh";
            this.radioButtonLitersPerkWh.TabStop = true;
            this.radioButtonLitersPerkWh.UseVisualStyleBackColor = true;
            this.radioButtonLitersPerkWh.CheckedChanged += new System.EventHandler(this.radioButtonLitersPerkWh_CheckedChanged);
            // 
            // radioButtonLitersPerWh
            // 
            resources.ApplyResources(this.radioButtonLitersPerWh, "radioButtonLitersPerWh");
            this.radioButtonLitersPerWh.Name = "radioButtonLitersPerWh";
            this.radioButtonLitersPerWh.TabStop = true;
            this.radioButtonLitersPerWh.UseVisualStyleBackColor = true;
            this.radioButtonLitersPerWh.CheckedChanged += new System.EventHandler(this.radioButtonLitersPerWh_CheckedChanged);
            // 
            // radioButtonUSGallonsPerkWh
            // 
            resources.ApplyResources(this.radioButtonUSGallonsPerkWh, "radioButtonUSGallonsPerkWh");
            this.radioButtonUSGallonsPerkWh.Name = "radioButtonUSGallonsPerkWh";
            this.radioButtonUSGallonsPerkWh.TabStop = true;
            this.radioButtonUSGallonsPerkWh.UseVisualStyleBackColor = true;
            this.radioButtonUSGallonsPerkWh.CheckedChanged += new System.EventHandler(this.radioButtonUSGallonsPerkWh_CheckedChanged);
            // 
            // radioButtonUSGallonsPerWh
            // 
            resources.ApplyResources(this.radioButtonUSGallonsPerWh, "radioButtonUSGallonsPerWh");
            this.radioButtonUSGallonsPerWh.Name = "radioButtonUSGallonsPerWh";
            this.radioButtonUSGallonsPerWh.TabStop = true;
            this.radioButtonUSGallonsPerWh.UseVisualStyleBackColor = true;
            this.radioButtonUSGallonsPerWh.CheckedChanged += new System.EventHandler(this.radioButtonUSGallonsPerWh_CheckedChanged);
            // 
            // VolumeEfficiencyUnitPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBoxVolume);
            this.Name = "VolumeEfficiencyUnitPanel";
            this.Load += new System.EventHandler(this.VolumeUnitPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxVolume)).EndInit();
            this.ultraGroupBoxVolume.ResumeLayout(false);
            this.ultraGroupBoxVolume.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
