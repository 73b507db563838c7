/*
 * The wizard page of the well's volume formulas: a WellVolumeFormulasPanel on the formulas of the
 * volumetric flow configuration, shown when the well dimensions are used and the well's geometry
 * is given by formulas. Next validates and saves them, Back saves them unchecked.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using BriraRa.Project.LiftStation;
using Wizard.UI;

namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
    public class WellVolumeFormulaPage : InternalWizardPage
    {
        private readonly DeviceConfiguration configuration;

        private WellVolumeFormulasPanel wellVolumeFormulasPanel;

        public WellVolumeFormulaPage(IWizardConfigurationModel model)
        {
            InitializeComponent();
            // The panel is not filled here; it gets its data on each SetActive.
            this.configuration = model.Configuration;
        }

        private void WellVolumeFormulaPage_PreActivate(object sender, CancelEventArgs e)
        {
            var wellDimensions = configuration.VolucalcConfiguration.WellDimensions;
            // The page is kept only when the well dimensions are enabled and their geometry is
            // given by formulas; either condition failing cancels.
            if (!wellDimensions.Enabled || wellDimensions.Geometry != WellGeometryType.Formulas)
                e.Cancel = true;
        }

        private void WellVolumeFormulaPage_SetActive(object sender, CancelEventArgs e)
        {
            if (DesignMode)
                return;

            this.BannerImage = configuration.BannerImage;
            // Refilled from the configuration on each activation, together with the unit manager,
            // so the panel shows the formulas and units currently set.
            this.wellVolumeFormulasPanel.SetData(configuration.VolucalcConfiguration.VolumeFormulas, configuration.UnitManager);
        }

        private void WellVolumeFormulaPage_WizardNext(object sender, WizardPageEventArgs e)
        {
            // The formulas are written back only when the panel accepts them; otherwise the
            // configuration keeps its previous formulas and the wizard stays on this page.
            if (this.wellVolumeFormulasPanel.ValidateFormulas(configuration))
                configuration.VolucalcConfiguration.VolumeFormulas = this.wellVolumeFormulasPanel.GetData();
            else
                e.Cancel = true;
        }

        private void WellVolumeFormulaPage_WizardBack(object sender, WizardPageEventArgs e)
        {
            // Going back writes the panel's formulas unvalidated, so what was typed is kept for
            // the next visit.
            configuration.VolucalcConfiguration.VolumeFormulas = this.wellVolumeFormulasPanel.GetData();
        }

        private void InitializeComponent()
        {
            this.wellVolumeFormulasPanel = new WellVolumeFormulasPanel();
            this.SuspendLayout();
            // 
            // Banner
            // 
            this.Banner.Title = "Well volume";
            this.Banner.Subtitle = "Give the formulas that turn the level of the well into its volume.";
            // 
            // wellVolumeFormulasPanel
            // 
            this.wellVolumeFormulasPanel.Dock = DockStyle.Fill;
            this.wellVolumeFormulasPanel.Name = "wellVolumeFormulasPanel";
            // 
            // WellVolumeFormulaPage
            // 
            this.Controls.Add(this.wellVolumeFormulasPanel);
            this.Name = "WellVolumeFormulaPage";
            this.Size = new System.Drawing.Size(497, 360);
            this.PreActivate += new CancelEventHandler(this.WellVolumeFormulaPage_PreActivate);
            this.SetActive += new CancelEventHandler(this.WellVolumeFormulaPage_SetActive);
            this.WizardNext += new WizardPageEventHandler(this.WellVolumeFormulaPage_WizardNext);
            this.WizardBack += new WizardPageEventHandler(this.WellVolumeFormulaPage_WizardBack);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.wellVolumeFormulasPanel, 0);
            this.ResumeLayout(false);
        }
    }
}
