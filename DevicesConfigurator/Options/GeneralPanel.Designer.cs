using System;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace BriraRa.DevicesConfigurator.Options
{
    public class GeneralPanel : BriraRa.Common.Options.BaseOptionsPanel
    {
        public GeneralPanel()
        {
            InitializeComponent();
        }

        protected override bool DoApplyChanges(BriraRa.Common.Options.EnsurePanelVisibleDelegate ensureVisible)
        {
            if (!base.DoApplyChanges(ensureVisible))
                return false;

            BriraRa.DevicesConfigurator.Properties.Settings settings = BriraRa.DevicesConfigurator.Properties.Settings.Default;
            if (radioButtonFrench.Checked)
                settings.Language = Language.French;
            else if (radioButtonEnglish.Checked)
                settings.Language = Language.English;
            else
                settings.Language = Language.Default;

            return true;
        }

        private void GeneralPanel_Load(object sender, EventArgs e)
        {
            switch (BriraRa.DevicesConfigurator.Properties.Settings.Default.Language)
            {
                case Language.Default:
                    radioButtonDefaultLanguage.Checked = true;
                    break;
                case Language.English:
                    radioButtonEnglish.Checked = true;
                    break;
                case Language.French:
                    radioButtonFrench.Checked = true;
                    break;
            }
        }

        private void radioButtonDefaultLanguage_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDefaultLanguage.Checked && BriraRa.DevicesConfigurator.Properties.Settings.Default.Language != Language.Default)
                SetModified();
        }

        private void radioButtonEnglish_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonEnglish.Checked && BriraRa.DevicesConfigurator.Properties.Settings.Default.Language != Language.English)
                SetModified();
        }

        private void radioButtonFrench_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonFrench.Checked && BriraRa.DevicesConfigurator.Properties.Settings.Default.Language != Language.French)
                SetModified();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private IContainer components = null;

        #region Designer generated
        #pragma warning disable 0169
        #pragma warning disable 0649

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.ultraGroupBoxLanguage = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.radioButtonFrench = new System.Windows.Forms.RadioButton();
            this.radioButtonEnglish = new System.Windows.Forms.RadioButton();
            this.radioButtonDefaultLanguage = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxLanguage)).BeginInit();
            this.ultraGroupBoxLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBoxLanguage
            // 
            resources.ApplyResources(this.ultraGroupBoxLanguage, "ultraGroupBoxLanguage");
            this.ultraGroupBoxLanguage.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedEdge;
            this.ultraGroupBoxLanguage.Controls.Add(this.ultraLabel1);
            this.ultraGroupBoxLanguage.Controls.Add(this.radioButtonFrench);
            this.ultraGroupBoxLanguage.Controls.Add(this.radioButtonEnglish);
            this.ultraGroupBoxLanguage.Controls.Add(this.radioButtonDefaultLanguage);
            appearance1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            appearance1.BackColor2 = System.Drawing.SystemColors.GradientInactiveCaption;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.ultraGroupBoxLanguage.HeaderAppearance = appearance1;
            this.ultraGroupBoxLanguage.Name = "ultraGroupBoxLanguage";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            appearance4.BackColor = System.Drawing.SystemColors.Info;
            appearance4.BorderColor = System.Drawing.Color.Red;
            appearance4.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            this.ultraLabel1.Appearance = appearance4;
            this.ultraLabel1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraLabel1.ImageSize = new System.Drawing.Size(32, 32);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Padding = new System.Drawing.Size(3, 0);
            // 
            // radioButtonFrench
            // 
            resources.ApplyResources(this.radioButtonFrench, "radioButtonFrench");
            this.radioButtonFrench.Name = "radioButtonFrench";
            this.radioButtonFrench.TabStop = true;
            this.radioButtonFrench.UseVisualStyleBackColor = true;
            this.radioButtonFrench.CheckedChanged += new System.EventHandler(this.radioButtonFrench_CheckedChanged);
            // 
            // radioButtonEnglish
            // 
            resources.ApplyResources(this.radioButtonEnglish, "radioButtonEnglish");
            this.radioButtonEnglish.Name = "radioButtonEnglish";
            this.radioButtonEnglish.TabStop = true;
            this.radioButtonEnglish.UseVisualStyleBackColor = true;
            this.radioButtonEnglish.CheckedChanged += new System.EventHandler(this.radioButtonEnglish_CheckedChanged);
            // 
            // radioButtonDefaultLanguage
            // 
            resources.ApplyResources(this.radioButtonDefaultLanguage, "radioButtonDefaultLanguage");
            this.radioButtonDefaultLanguage.Name = "radioButtonDefaultLanguage";
            this.radioButtonDefaultLanguage.TabStop = true;
            this.radioButtonDefaultLanguage.UseVisualStyleBackColor = true;
            this.radioButtonDefaultLanguage.CheckedChanged += new System.EventHandler(this.radioButtonDefaultLanguage_CheckedChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ultraGroupBoxLanguage);
            this.Name = "GeneralPanel";
            this.Load += new System.EventHandler(this.GeneralPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxLanguage)).EndInit();
            this.ultraGroupBoxLanguage.ResumeLayout(false);
            this.ultraGroupBoxLanguage.PerformLayout();
            this.ResumeLayout(false);

        }

        #pragma warning restore 0169
        #pragma warning restore 0649
        #endregion Designer generated

        private UltraGroupBox ultraGroupBoxLanguage;
        private UltraLabel ultraLabel1;
        private System.Windows.Forms.RadioButton radioButtonFrench;
        private System.Windows.Forms.RadioButton radioButtonEnglish;
        private System.Windows.Forms.RadioButton radioButtonDefaultLanguage;
    }
}
