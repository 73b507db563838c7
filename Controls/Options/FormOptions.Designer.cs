using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;

using BriraRa.DevicesConfigurator;

namespace BriraRa.Controls.Options
{
    public class FormOptions : BriraRa.Common.Options.FormOptionsBase
    {
        private const string keyConfiguratorPanel = "Configurator";
        private const string keyGeneralPanel = "General";
        private const string keyUnitsPanel = "Units";

        public FormOptions()
        {
            InitializeComponent();
        }

        protected override BriraRa.Common.Options.BaseOptionsPanel CreatePanel(String key)
        {
            switch (key)
            {
                // panels
                case FormOptions.keyConfiguratorPanel:
                    return new BriraRa.BraveTia.Options.ConfiguratorPanel();
                case FormOptions.keyGeneralPanel:
                    return new BriraRa.DevicesConfigurator.Options.GeneralPanel();
                case FormOptions.keyUnitsPanel:
                    return new BriraRa.Common.Units.Panels.SelectUnitsPanel();
                default:
                    return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;

        private IContainer components = null;

        #region Designer generated
        #pragma warning disable 0169
        #pragma warning disable 0649

        private void InitializeComponent()
        {
            UltraTab ultraTab1 = new UltraTab();
            UltraTab ultraTab3 = new UltraTab();
            UltraTab ultraTab2 = new UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptions));
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlMain)).BeginInit();
            this.ultraTabControlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabControlMain
            // 
            this.ultraTabControlMain.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControlMain.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControlMain.Controls.Add(this.ultraTabPageControl3);
            this.helpProvider.SetHelpKeyword(this.ultraTabControlMain, resources.GetString("ultraTabControlMain.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ultraTabControlMain, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ultraTabControlMain.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ultraTabControlMain, resources.GetString("ultraTabControlMain.HelpString"));
            this.helpProvider.SetShowHelp(this.ultraTabControlMain, ((bool)(resources.GetObject("ultraTabControlMain.ShowHelp"))));
            this.ultraTabControlMain.TabPageMargins.ForceSerialization = true;
            ultraTab1.Key = "General";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab3.Key = "Configurator";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab2.Key = "Units";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            this.ultraTabControlMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab3,
            ultraTab2});
            this.ultraTabControlMain.Controls.SetChildIndex(this.ultraTabPageControl3, 0);
            this.ultraTabControlMain.Controls.SetChildIndex(this.ultraTabPageControl2, 0);
            this.ultraTabControlMain.Controls.SetChildIndex(this.ultraTabPageControl1, 0);
            // 
            // ultraTabPageControl1
            // 
            this.helpProvider.SetHelpKeyword(this.ultraTabPageControl1, resources.GetString("ultraTabPageControl1.HelpKeyword"));
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.helpProvider.SetShowHelp(this.ultraTabPageControl1, ((bool)(resources.GetObject("ultraTabPageControl1.ShowHelp"))));
            // 
            // ultraTabPageControl3
            // 
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.helpProvider.SetShowHelp(this.ultraTabPageControl3, ((bool)(resources.GetObject("ultraTabPageControl3.ShowHelp"))));
            // 
            // ultraTabPageControl2
            // 
            this.helpProvider.SetHelpKeyword(this.ultraTabPageControl2, resources.GetString("ultraTabPageControl2.HelpKeyword"));
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.helpProvider.SetShowHelp(this.ultraTabPageControl2, ((bool)(resources.GetObject("ultraTabPageControl2.ShowHelp"))));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HelpButton = false;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "FormOptions";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlMain)).EndInit();
            this.ultraTabControlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #pragma warning restore 0169
        #pragma warning restore 0649
        #endregion Designer generated

    }
}
