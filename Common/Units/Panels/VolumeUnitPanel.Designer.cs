namespace BriraRa.Common.Units.Panels
{
    partial class VolumeUnitPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxVolume;
        private System.Windows.Forms.RadioButton radioButtonCubicFeet;
        private System.Windows.Forms.RadioButton radioButtonImperialGallons;
        private System.Windows.Forms.RadioButton radioButtonLiters;
        private System.Windows.Forms.RadioButton radioButtonUSGallons;
        private System.Windows.Forms.RadioButton radioButtonCubicMeters;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeUnitPanel));
            this.ultraGroupBoxVolume = new Infragistics.Win.Misc.UltraGroupBox();
            this.radioButtonCubicFeet = new System.Windows.Forms.RadioButton();
            this.radioButtonImperialGallons = new System.Windows.Forms.RadioButton();
            this.radioButtonLiters = new System.Windows.Forms.RadioButton();
            this.radioButtonUSGallons = new System.Windows.Forms.RadioButton();
            this.radioButtonCubicMeters = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxVolume)).BeginInit();
            this.ultraGroupBoxVolume.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBoxVolume
            // 
            this.ultraGroupBoxVolume.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonCubicFeet);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonImperialGallons);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonLiters);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonUSGallons);
            this.ultraGroupBoxVolume.Controls.Add(this.radioButtonCubicMeters);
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
            // radioButtonCubicFeet
            // 
            resources.ApplyResources(this.radioButtonCubicFeet, "radioButtonCubicFeet");
            this.radioButtonCubicFeet.Name = "radioButtonCubicFeet";
            this.radioButtonCubicFeet.TabStop = true;
            this.radioButtonCubicFeet.UseVisualStyleBackColor = true;
            this.radioButtonCubicFeet.CheckedChanged += new System.EventHandler(this.radioButtonCubicFeet_CheckedChanged);
            // 
            // radioButtonImperialGallons
            // 
            resources.ApplyResources(this.radioButtonImperialGallons, "radioButtonImperialGallons");
            this.radioButtonImperialGallons.Name = "radioButtonImperialGallons";
            this.radioButtonImperialGallons.TabStop = true;
            this.radioButtonImperialGallons.UseVisualStyleBackColor = true;
            this.radioButtonImperialGallons.CheckedChanged += new System.EventHandler(this.radioButtonImperialGallons_CheckedChanged);
            // 
            // radioButtonLiters
            // 
            resources.ApplyResources(this.radioButtonLiters, "radioButtonLiters");
            this.radioButtonLiters.Name = "radioButtonLiters";
            this.radioButtonLiters.TabStop = true;
            this.radioButtonLiters.UseVisualStyleBackColor = true;
            this.radioButtonLiters.CheckedChanged += new System.EventHandler(this.radioButtonLiters_CheckedChanged);
            // 
            // radioButtonUSGallons
            // 
            resources.ApplyResources(this.radioButtonUSGallons, "radioButtonUSGallons");
            this.radioButtonUSGallons.Name = "radioButtonUSGallons";
            this.radioButtonUSGallons.TabStop = true;
            this.radioButtonUSGallons.UseVisualStyleBackColor = true;
            this.radioButtonUSGallons.CheckedChanged += new System.EventHandler(this.radioButtonUSGallons_CheckedChanged);
            // 
            // radioButtonCubicMeters
            // 
            resources.ApplyResources(this.radioButtonCubicMeters, "radioButtonCubicMeters");
            this.radioButtonCubicMeters.Name = "radioButtonCubicMeters";
            this.radioButtonCubicMeters.TabStop = true;
            this.radioButtonCubicMeters.UseVisualStyleBackColor = true;
            this.radioButtonCubicMeters.CheckedChanged += new System.EventHandler(this.radioButtonCubicMeters_CheckedChanged);
            // 
            // VolumeUnitPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBoxVolume);
            this.Name = "VolumeUnitPanel";
            this.Load += new System.EventHandler(this.VolumeUnitPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxVolume)).EndInit();
            this.ultraGroupBoxVolume.ResumeLayout(false);
            this.ultraGroupBoxVolume.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
