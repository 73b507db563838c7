/*
 * Edits a pump curve setup in a dialog. A clone of the manager's current setup is shown in the
 * controls in the user's display units, and it is written back to the manager only when OK passes
 * every check. UpdateFromLocalSetup fills the controls and UpdateLocalSetup reads them back in
 * internal units; the unit change events call this pair around a unit switch so values survive it.
 * Create mode allows every field, while edit mode locks the information group and the initial
 * speed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BriraRa.Common.Context;
using BriraRa.Common.Units;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.WinForms;
using BriraRa.DevicesConfigurator;
using BriraRa.BraveTia.Configurator;
using BriraRa.BraveTia.PumpCurvesUI;
using BriraRa.Project.PumpCurves;

namespace BriraRa.PumpCurveEditor
{
    public partial class FormPumpCurveSetup : Form
    {
        private PumpCurvesManager manager;
        private UnitManager unitManager;
        /// <summary>
        /// Raised while UpdateFromLocalSetup fills the controls and lowered again in its finally
        /// block.
        /// </summary>
        private int preventUpdate;
        /// <summary>
        /// True for a new curve: the information and speed fields stay enabled and a name whose
        /// file already exists is refused.
        /// </summary>
        private bool createMode;
        PumpCurveSetup localSetup;

        public FormPumpCurveSetup(PumpCurvesManager manager, UnitManager unitManager, bool createMode)
        {
            InitializeComponent();
            if (!DesignMode)
            {
                this.createMode = createMode;
                this.manager = manager;
                this.unitManager = unitManager;
                // Edits go to this clone; manager.CurrentSetup is replaced only in buttonOK_Click.
                localSetup = manager.CurrentSetup.Clone();
                UpdateFromLocalSetup();
            }
        }

        void UpdateFromLocalSetup()
        {
            preventUpdate++;
            try
            {
                UpdateFlowUpDown(numericUpDownFlowInterval, localSetup.FlowInterval);
                UpdateFlowUpDown(numericUpDownFlowMaximum, localSetup.FlowMaximum);
                UpdateFlowUpDown(numericUpDownFlowMinimum, localSetup.FlowMinimum);
                UpdateHeadUpDown(numericUpDownHeadInterval, localSetup.HeadInterval);
                UpdateHeadUpDown(numericUpDownHeadMaximum, localSetup.HeadMaximum);
                UpdateHeadUpDown(numericUpDownHeadMinimum, localSetup.HeadMinimum);
                numericUpDownSpeed.Maximum = 10000;
                numericUpDownSpeed.SetValueRestrictedToRange(localSetup.InitialSpeed);
                LengthUnitConverter lc = unitManager.LengthUnitConverter;
                // Ticked in create mode even without a stored size, so a new curve starts with the
                // impeller size field enabled.
                checkBoxImpellerSize.Checked = createMode || localSetup.ImpellerSize != null;
                if (localSetup.ImpellerSize != null)
                {
                    // The maximum is lifted first because assigning a Value above Maximum throws;
                    // lowering Maximum afterwards brings a larger value down to it.
                    numericUpDownImpellerSize.Maximum = Decimal.MaxValue;
                    numericUpDownImpellerSize.Value =(decimal) lc.ConvertTo(((double)localSetup.ImpellerSize));
                }
                numericUpDownImpellerSize.Maximum = (decimal)lc.ConvertTo(3.0);
                numericUpDownImpellerSize.DecimalPlaces = unitManager.ComputeSmallLengthDecimals();
                textBoxPumpName.Text = localSetup.Name;
                labelImpellerSizeUnit.Text=labelHeadUnit.Text = unitManager.GetMeasureUnitSymbol(MeasureType.Length);
                labelFlowUnit.Text = unitManager.GetMeasureUnitSymbol(MeasureType.Flow);
                // Called directly because setting Checked to its current state raises no
                // CheckedChanged.
                UpdateImpellerSizeEnabling();
            }
            finally
            {
                preventUpdate--;
            }
        }

        /// <summary>
        /// Maximum and decimals for the current flow unit are set before the value, so the value is
        /// set against this unit's range.
        /// </summary>
        void UpdateFlowUpDown(NumericUpDown upDown, double flow)
        {
            FlowUnitConverter fc = unitManager.FlowUnitConverter;
            upDown.Maximum = (decimal)fc.ConvertTo(100000.0);
            upDown.DecimalPlaces = unitManager.ComputeFlowDecimals();
            upDown.SetValueRestrictedToRange(fc.ConvertTo(flow));
        }

        void UpdateHeadUpDown(NumericUpDown upDown, double head)
        {
            LengthUnitConverter lc = unitManager.LengthUnitConverter;
            upDown.Maximum = (decimal)lc.ConvertTo(500.0);
            upDown.DecimalPlaces = unitManager.ComputeLengthDecimals();
            upDown.SetValueRestrictedToRange(lc.ConvertTo(head));
        }

        void UpdateImpellerSizeEnabling()
        {
            labelImpellerSizeUnit.Enabled = numericUpDownImpellerSize.Enabled = checkBoxImpellerSize.Checked;
        }

        /// <summary>
        /// Converts every control from display units back to internal units; an unticked impeller
        /// size stores null and the name is trimmed.
        /// </summary>
        void UpdateLocalSetup()
        {
            LengthUnitConverter lc = unitManager.LengthUnitConverter;
            FlowUnitConverter fc = unitManager.FlowUnitConverter;
            localSetup.FlowInterval = fc.ConvertFrom((double)numericUpDownFlowInterval.Value);
            localSetup.FlowMaximum = fc.ConvertFrom((double)numericUpDownFlowMaximum.Value);
            localSetup.FlowMinimum = fc.ConvertFrom((double)numericUpDownFlowMinimum.Value);
            localSetup.HeadInterval = lc.ConvertFrom((double)numericUpDownHeadInterval.Value);
            localSetup.HeadMaximum = lc.ConvertFrom((double)numericUpDownHeadMaximum.Value);
            localSetup.HeadMinimum = lc.ConvertFrom((double)numericUpDownHeadMinimum.Value);
            if (checkBoxImpellerSize.Checked )
            {
                localSetup.ImpellerSize = lc.ConvertFrom((double)numericUpDownImpellerSize.Value);
            }
            else
            {
                localSetup.ImpellerSize = null;
            }
            localSetup.InitialSpeed = (double)numericUpDownSpeed.Value;
            localSetup.Name = textBoxPumpName.Text.Trim();
        }

        /// <summary>
        /// Flow is checked before head, and the first failure stops the checks so only one warning
        /// shows.
        /// </summary>
        bool ValidateChartSetup()
        {
            return 
                ValidateRange(numericUpDownFlowMinimum, numericUpDownFlowMaximum, numericUpDownFlowInterval) &&
                ValidateRange(numericUpDownHeadMinimum, numericUpDownHeadMaximum, numericUpDownHeadInterval);
        }

        bool ValidateRange(NumericUpDown upDownMinimum, NumericUpDown upDownMaximum, NumericUpDown upDownInterval)
        {
            // Equal ends give a zero range; otherwise either order of minimum and maximum is
            // accepted, as the range uses the absolute difference.
            if (upDownMinimum.Value == upDownMaximum.Value)
            {
                MessageBox.Show(ParentForm,
                    TelveTiaResources.WarningInvalidRange,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                upDownMaximum.Focus();
                return false;
            }
            // A zero interval skips the check. Otherwise the interval must lie between range/50
            // and range: with minimum 0 and maximum 100, intervals 2 to 100 pass, 1 fails since
            // 1*50 < 100, and 150 fails as it exceeds the range.
            if (upDownInterval.Value != 0)
            {
                decimal range = Math.Abs(upDownMaximum.Value - upDownMinimum.Value);
                if (upDownInterval.Value > range || upDownInterval.Value*50 < range)
                {
                    MessageBox.Show(ParentForm,
                        TelveTiaResources.WarningInvalidInterval,
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    upDownInterval.Focus();
                    return false;
                }
            }
            return true;
        }

        bool ValidateLocalSetupImpellerSize()
        {
            // Checked only while the field is enabled, that is while the impeller size box is
            // ticked; zero or negative sizes are refused.
            if (numericUpDownImpellerSize.Enabled && numericUpDownImpellerSize.Value <= 0m)
            {
                MessageBox.Show(ParentForm,
                    TelveTiaResources.WarningInvalidImpellerSize,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                numericUpDownImpellerSize.Focus();
                return false;
            }
            return true;
        }

        bool ValidateLocalSetupInitialSpeed()
        {
            // In edit mode the speed control is disabled on load, so this check applies only to
            // new curves.
            if (numericUpDownSpeed.Enabled && numericUpDownSpeed.Value == 0m)
            {
                MessageBox.Show(ParentForm,
                    TelveTiaResources.WarningInvalidSpeed,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                numericUpDownSpeed.Focus();
                return false;
            }
            return true;
        }

        bool ValidateLocalSetupPumpName()
        {
            string filePath;
            string reason = null;
            // ValidateName also yields the file path the curve would use; in create mode an
            // existing file at that path is refused, while an edit may reuse it.
            if (manager.ValidateName(localSetup.Name, out filePath))
            {
                if (createMode && File.Exists(filePath))
                {
                    reason = PumpCurvesResources.StringCurveNameAlreadyUsed;
                }
            }
            else
            {
                reason = PumpCurvesResources.StringInvalidCurveFileName;
            }
            if (reason != null)
            {
                MessageBox.Show(this,
                    reason,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                textBoxPumpName.Focus();
                return false;
            }
            return true;
        }

        private void FormPumpCurveSetup_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // Editing an existing curve locks its identifying information and its initial
                // speed.
                if (!createMode)
                {
                    groupBoxInformation.Enabled = false;
                    labelInitialPumpSpeed.Enabled = false;
                    numericUpDownSpeed.Enabled = false;
                    labelRpm.Enabled = false;

                }
                unitManager.OnUnitChanging += new EventHandler(unitManager_OnUnitChanging);
                unitManager.OnUnitChanged += new EventHandler(unitManager_OnUnitChanged);
            }
        }


        /// <summary>
        /// After the unit switch, the stored values are shown again in the new units.
        /// </summary>
        void unitManager_OnUnitChanged(object sender, EventArgs e)
        {
            UpdateFromLocalSetup();
        }

        /// <summary>
        /// Before the unit switch, the controls are captured in internal units so nothing is lost
        /// when the conversion changes.
        /// </summary>
        void unitManager_OnUnitChanging(object sender, EventArgs e)
        {
            UpdateLocalSetup();
        }

        private void linkLabelAdvancedSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FormAdvancedPumpCurveSetup f = new FormAdvancedPumpCurveSetup())
            {
                // The advanced dialog receives the working copy, and on OK its result replaces it;
                // on cancel the working copy stays as it was.
                f.PumpCurveSetup = localSetup;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    localSetup = f.PumpCurveSetup;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Controls are read into the working copy first so the name check sees the trimmed
            // name; the checks then run in order and stop at the first failure, which focuses its
            // control.
            UpdateLocalSetup();
            if (ValidateLocalSetupPumpName()&&
                ValidateLocalSetupImpellerSize() && 
                ValidateChartSetup() && 
                ValidateLocalSetupInitialSpeed())
            {
                // Only now does the manager receive the edited setup; setting DialogResult closes
                // the form when it is shown as a dialog.
                manager.CurrentSetup = localSetup;
                DialogResult = DialogResult.OK;
            }
        }

        private void linkLabelOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the application options on the Units page; a unit change made there reaches
            // this form through the unit events.
            FormAppBase.ApplicationContext.DisplaysToolsOptions(this, "Units");
        }

        private void checkBoxImpellerSize_CheckedChanged(object sender, EventArgs e)
        {
            UpdateImpellerSizeEnabling();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handlers added on load; a new delegate on the same instance and
                // method matches the subscribed one, since delegates compare by target and method.
                unitManager.OnUnitChanging -= new EventHandler(unitManager_OnUnitChanging);
                unitManager.OnUnitChanged -= new EventHandler(unitManager_OnUnitChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    }
}
