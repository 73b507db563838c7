/*
 * Lets the user edit the flow of every pump combination and the flow share used when two, three or
 * four pumps run together. Values are read from and written to the shared configuration's
 * VolucalcConfiguration. SetActive loads the configuration into the controls under the
 * preventUpdate guard, so the handlers that write values back stay silent while loading. After
 * that, each grid edit or ratio change goes straight into the configuration. WizardNext stores the
 * auto-update option and refuses to leave while any single-pump combination has no flow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BriraRa.Common.WinForms;
using BriraRa.Controls.Station;
using BriraRa.BraveTia.Models;
using BriraRa.Project.Configuration;
using Wizard.UI;

namespace BriraRa.BraveTia.Configurator
{
    public class CombinationsFlowsPage : InternalWizardPage
    {
        private readonly DeviceConfiguration configuration;
        /// <summary>
        /// combination holds the number of combination codes, 2 to the power of the pump count. It
        /// starts at 1, so the check in WizardNext tests no code before the page has loaded.
        /// preventUpdate is a nesting counter, and while it is above zero, edits are not written to
        /// the configuration.
        /// </summary>
        private int combination = 1, preventUpdate;
        private int pumps;

        private IContainer components;
        private GroupBox groupBoxCombinationsRatios;
        private Label labelFourPumpsPercent;
        private Label labelThreePumpsPercent;
        private Label labelTwoPumpsPercent;
        private Label labelFourPumps;
        private Label labelTwoPumps;
        private Label labelThreePumps;
        private NumericUpDownWithNumPad numericUpDownThreePumps;
        private NumericUpDownWithNumPad numericUpDownFourPumps;
        private NumericUpDownWithNumPad numericUpDownTwoPumps;
        private CombinationFlowsControl combinationFlowsControl;
        private Label labelCombinationsFlows;
        private CheckBox checkBoxAllowsAutoUpdate;

        public CombinationsFlowsPage(IWizardConfigurationModel model)
        {
            InitializeComponent();
            configuration = model.Configuration;
        }

        private void LoadCombinationsFlowsAndRatios()
        {
            VolucalcConfiguration volucalcConfiguration = configuration.VolucalcConfiguration;
            pumps = volucalcConfiguration.TotalPumps;
            // With 3 pumps this gives 8 codes, 0 to 7, and one flow is read for each.
            combination = (int) Math.Pow(2, pumps);

            double[] flows = new double[combination];
            for (uint count = 0; count < combination; count++)
                flows[count] = volucalcConfiguration.GetCombinationFlow(count);
            combinationFlowsControl.LoadData(pumps, flows);

            UpdateCombinationRatioFromSettings(2, labelTwoPumps, numericUpDownTwoPumps, labelTwoPumpsPercent);
            UpdateCombinationRatioFromSettings(3, labelThreePumps, numericUpDownThreePumps, labelThreePumpsPercent);
            UpdateCombinationRatioFromSettings(4, labelFourPumps, numericUpDownFourPumps, labelFourPumpsPercent);

            // Ratios only matter when two or more pumps run together, so with one pump the whole
            // group is disabled.
            groupBoxCombinationsRatios.Enabled = pumps >= 2;

            // Under OnePumpPerCombinationCode the auto-update box is unchecked and disabled, which
            // also makes WizardNext clear that option.
            if (volucalcConfiguration.MainAlgorithm == FlowAlgorithm.CombinationsFlow)
            {
                checkBoxAllowsAutoUpdate.Enabled = false;
                checkBoxAllowsAutoUpdate.Checked = false;
            }
            else
            {
                checkBoxAllowsAutoUpdate.Enabled = true;
                checkBoxAllowsAutoUpdate.Checked =
                    volucalcConfiguration.HasAlgorithmOption(FlowAlgorithmOptions.AutoUpdateSpecifiedCapacities);
            }
        }

        private void UpdateCombinationRatioFromSettings(int ratioPumpCount, Label labelRatioPumps,
                                                        NumericUpDown numericUpDownRatioPumps,
                                                        Label labelRatioPumpsPercent)
        {
            // The ratio is stored as a fraction and shown as a percent, so 0.75 becomes 75. A NaN
            // ratio leaves the box at its current value.
            float ratio = configuration.VolucalcConfiguration.GetCombinationRatio(ratioPumpCount);
            if (!float.IsNaN(ratio))
                numericUpDownRatioPumps.SetValueRestrictedToRange(ratio*100);
            // Rows for more pumps than exist are disabled but keep their value; with 3 pumps only
            // the four-pump row is off.
            bool isEnabled = ratioPumpCount <= pumps;
            labelRatioPumps.Enabled = isEnabled;
            numericUpDownRatioPumps.Enabled = isEnabled;
            labelRatioPumpsPercent.Enabled = isEnabled;
        }

        private void SaveCombinationRatio(NumericUpDown numericUpDown, int ratioPumpCount)
        {
            // Nothing is saved while loading; otherwise a box showing 67.0 is saved as 0.67.
            if (preventUpdate == 0)
                configuration.VolucalcConfiguration.SetCombinationRatio(
                    ratioPumpCount, (float) (numericUpDown.Value/100));
        }

        #region Form Event Handlers

        private void CombinationsFlowsPage_PreActivate(object sender, CancelEventArgs e)
        {
            // Activation is cancelled when the product has no pumps, or when the algorithm is not
            // OnePumpPerCombinationCode and DoNotForceLowestPump is not set.
            if (configuration.SelectedProduct.ElectricityAndPumpInfo.Pumps == 0)
            {
                e.Cancel = true;
                return;
            }

            VolucalcConfiguration volucalcConfiguration = configuration.VolucalcConfiguration;
            if ((volucalcConfiguration.MainAlgorithm != FlowAlgorithm.CombinationsFlow) &&
                !volucalcConfiguration.HasAlgorithmOption(FlowAlgorithmOptions.UsesSpecifiedCapacities))
                e.Cancel = true;
        }

        private void CombinationsFlowsPage_SetActive(object sender, CancelEventArgs e)
        {
            BannerImage = configuration.BannerImage;
            // The counter is raised before loading, so the ValueChanged and CombinationFlowEndEdit
            // handlers fired by filling the controls don't write the values back. The finally
            // block restores it even if loading throws.
            preventUpdate++;
            try
            {
                LoadCombinationsFlowsAndRatios();
            }
            finally
            {
                preventUpdate--;
            }
        }

        private void CombinationsFlowsPage_WizardNext(object sender, WizardPageEventArgs e)
        {
            // The grid's current row is committed before the flows are read below.
            combinationFlowsControl.CommitRow();

            bool valid = true;
            VolucalcConfiguration volucalc = configuration.VolucalcConfiguration;
            if (volucalc.MainAlgorithm == FlowAlgorithm.CombinationsFlow)
            {
                // Checks codes 1, 2, 4 and so on below combination, which are the single-pump
                // codes; with 3 pumps that is 1, 2 and 4. A NaN flow in any of them fails the
                // page.
                for (int count = 1; count < combination; count *= 2)
                {
                    if (Single.IsNaN(volucalc.GetCombinationFlow((uint) count)))
                    {
                        valid = false;
                        break;
                    }
                }
            }

            // The option is cleared and then set again from the checkbox. It is stored before the
            // validity result is acted on, so it is kept even when leaving is refused.
            FlowAlgorithmOptions algorithmOptions = volucalc.AlgorithmOptions &
                                                    ~FlowAlgorithmOptions.AutoUpdateSpecifiedCapacities;
            if (checkBoxAllowsAutoUpdate.Enabled && checkBoxAllowsAutoUpdate.Checked)
                algorithmOptions |= FlowAlgorithmOptions.AutoUpdateSpecifiedCapacities;
            volucalc.AlgorithmOptions = algorithmOptions;

            if (!valid)
            {
                MessageBox.Show(ParentForm, TelveTiaResources.ValidationSinglePumpCombinationFlowRequired,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        #endregion

        #region Controls Event Handlers

        private void combinationFlowsControl_CombinationFlowEndEdit(object sender, CombinationFlowEndEditArgs e)
        {
            // An emptied cell is stored as NaN, which is the value the single-pump check in
            // WizardNext treats as missing.
            if (preventUpdate == 0)
                configuration.VolucalcConfiguration.SetCombinationFlow(e.CombinationCode,
                                                                       e.Flow.HasValue
                                                                           ? (float) e.Flow.Value
                                                                           : Single.NaN);
        }

        private void numericUpDownTwoPumps_ValueChanged(object sender, EventArgs e)
        {
            SaveCombinationRatio(numericUpDownTwoPumps, 2);
        }

        private void numericUpDownThreePumps_ValueChanged(object sender, EventArgs e)
        {
            SaveCombinationRatio(numericUpDownThreePumps, 3);
        }

        private void numericUpDownFourPumps_ValueChanged(object sender, EventArgs e)
        {
            SaveCombinationRatio(numericUpDownFourPumps, 4);
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires PreActivate, SetActive, WizardNext and the control events
        /// to the handlers above. The ratio boxes start at 75, 67 and 60 until SetActive loads the
        /// settings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CombinationsFlowsPage));
            this.groupBoxCombinationsRatios = new GroupBox();
            this.labelFourPumpsPercent = new Label();
            this.labelThreePumpsPercent = new Label();
            this.labelTwoPumpsPercent = new Label();
            this.labelFourPumps = new Label();
            this.labelTwoPumps = new Label();
            this.labelThreePumps = new Label();
            this.numericUpDownThreePumps = new NumericUpDownWithNumPad();
            this.numericUpDownFourPumps = new NumericUpDownWithNumPad();
            this.numericUpDownTwoPumps = new NumericUpDownWithNumPad();
            this.combinationFlowsControl = new CombinationFlowsControl();
            this.labelCombinationsFlows = new Label();
            this.checkBoxAllowsAutoUpdate = new CheckBox();
            this.groupBoxCombinationsRatios.SuspendLayout();
            ((ISupportInitialize) (this.numericUpDownThreePumps)).BeginInit();
            ((ISupportInitialize) (this.numericUpDownFourPumps)).BeginInit();
            ((ISupportInitialize) (this.numericUpDownTwoPumps)).BeginInit();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // groupBoxCombinationsRatios
            // 
            resources.ApplyResources(this.groupBoxCombinationsRatios, "groupBoxCombinationsRatios");
            this.groupBoxCombinationsRatios.Controls.Add(this.labelFourPumpsPercent);
            this.groupBoxCombinationsRatios.Controls.Add(this.labelThreePumpsPercent);
            this.groupBoxCombinationsRatios.Controls.Add(this.labelTwoPumpsPercent);
            this.groupBoxCombinationsRatios.Controls.Add(this.labelFourPumps);
            this.groupBoxCombinationsRatios.Controls.Add(this.labelTwoPumps);
            this.groupBoxCombinationsRatios.Controls.Add(this.labelThreePumps);
            this.groupBoxCombinationsRatios.Controls.Add(this.numericUpDownThreePumps);
            this.groupBoxCombinationsRatios.Controls.Add(this.numericUpDownFourPumps);
            this.groupBoxCombinationsRatios.Controls.Add(this.numericUpDownTwoPumps);
            this.groupBoxCombinationsRatios.Name = "groupBoxCombinationsRatios";
            this.groupBoxCombinationsRatios.TabStop = false;
            // 
            // labelFourPumpsPercent
            // 
            resources.ApplyResources(this.labelFourPumpsPercent, "labelFourPumpsPercent");
            this.labelFourPumpsPercent.Name = "labelFourPumpsPercent";
            // 
            // labelThreePumpsPercent
            // 
            resources.ApplyResources(this.labelThreePumpsPercent, "labelThreePumpsPercent");
            this.labelThreePumpsPercent.Name = "labelThreePumpsPercent";
            // 
            // labelTwoPumpsPercent
            // 
            resources.ApplyResources(this.labelTwoPumpsPercent, "labelTwoPumpsPercent");
            this.labelTwoPumpsPercent.Name = "labelTwoPumpsPercent";
            // 
            // labelFourPumps
            // 
            resources.ApplyResources(this.labelFourPumps, "labelFourPumps");
            this.labelFourPumps.Name = "labelFourPumps";
            // 
            // labelTwoPumps
            // 
            resources.ApplyResources(this.labelTwoPumps, "labelTwoPumps");
            this.labelTwoPumps.Name = "labelTwoPumps";
            // 
            // labelThreePumps
            // 
            resources.ApplyResources(this.labelThreePumps, "labelThreePumps");
            this.labelThreePumps.Name = "labelThreePumps";
            // 
            // numericUpDownThreePumps
            // 
            this.numericUpDownThreePumps.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownThreePumps, "numericUpDownThreePumps");
            this.numericUpDownThreePumps.Name = "numericUpDownThreePumps";
            this.numericUpDownThreePumps.Value = new decimal(new int[] {67, 0, 0, 0});
            this.numericUpDownThreePumps.ValueChanged += new EventHandler(this.numericUpDownThreePumps_ValueChanged);
            // 
            // numericUpDownFourPumps
            // 
            this.numericUpDownFourPumps.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownFourPumps, "numericUpDownFourPumps");
            this.numericUpDownFourPumps.Name = "numericUpDownFourPumps";
            this.numericUpDownFourPumps.Value = new decimal(new int[] {60, 0, 0, 0});
            this.numericUpDownFourPumps.ValueChanged += new EventHandler(this.numericUpDownFourPumps_ValueChanged);
            // 
            // numericUpDownTwoPumps
            // 
            this.numericUpDownTwoPumps.DecimalPlaces = 1;
            resources.ApplyResources(this.numericUpDownTwoPumps, "numericUpDownTwoPumps");
            this.numericUpDownTwoPumps.Name = "numericUpDownTwoPumps";
            this.numericUpDownTwoPumps.Value = new decimal(new int[] {75, 0, 0, 0});
            this.numericUpDownTwoPumps.ValueChanged += new EventHandler(this.numericUpDownTwoPumps_ValueChanged);
            // 
            // combinationFlowsControl
            // 
            resources.ApplyResources(this.combinationFlowsControl, "combinationFlowsControl");
            this.combinationFlowsControl.Name = "combinationFlowsControl";
            this.combinationFlowsControl.CombinationFlowEndEdit +=
                new EventHandler<CombinationFlowEndEditArgs>(this.combinationFlowsControl_CombinationFlowEndEdit);
            // 
            // labelCombinationsFlows
            // 
            resources.ApplyResources(this.labelCombinationsFlows, "labelCombinationsFlows");
            this.labelCombinationsFlows.Name = "labelCombinationsFlows";
            // 
            // checkBoxAllowsAutoUpdate
            // 
            resources.ApplyResources(this.checkBoxAllowsAutoUpdate, "checkBoxAllowsAutoUpdate");
            this.checkBoxAllowsAutoUpdate.Name = "checkBoxAllowsAutoUpdate";
            this.checkBoxAllowsAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // CombinationsFlowsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxAllowsAutoUpdate);
            this.Controls.Add(this.labelCombinationsFlows);
            this.Controls.Add(this.combinationFlowsControl);
            this.Controls.Add(this.groupBoxCombinationsRatios);
            this.Name = "CombinationsFlowsPage";
            this.PreActivate += new CancelEventHandler(this.CombinationsFlowsPage_PreActivate);
            this.SetActive += new CancelEventHandler(this.CombinationsFlowsPage_SetActive);
            this.WizardNext += new WizardPageEventHandler(this.CombinationsFlowsPage_WizardNext);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.groupBoxCombinationsRatios, 0);
            this.Controls.SetChildIndex(this.combinationFlowsControl, 0);
            this.Controls.SetChildIndex(this.labelCombinationsFlows, 0);
            this.Controls.SetChildIndex(this.checkBoxAllowsAutoUpdate, 0);
            this.groupBoxCombinationsRatios.ResumeLayout(false);
            this.groupBoxCombinationsRatios.PerformLayout();
            ((ISupportInitialize) (this.numericUpDownThreePumps)).EndInit();
            ((ISupportInitialize) (this.numericUpDownFourPumps)).EndInit();
            ((ISupportInitialize) (this.numericUpDownTwoPumps)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
