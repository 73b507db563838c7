/*
 * Lets the user edit a table of formulas that turn a well's level into volume, held in
 * wellVolumeFormulasGrid, and switch the table between cumulative and relative formulas. SetData
 * loads the grid and sets the radio buttons to match the loaded data. While it runs, the
 * preventUpdate counter stops the CheckedChanged and SelectionChanged handlers from acting. Add
 * and Modify open a FormVolumeFormula dialog and write its result back to the grid.
 * ValidateFormulas checks the grid's data and selects the entry at fault. The dialog gets
 * unitManager, which stays null until SetData runs.
 */
using System.Windows.Forms;

using BriraRa.Common.Units;
using BriraRa.Common.WinForms;
using BriraRa.Project;
using BriraRa.Project.Configuration;
using BriraRa.Project.VolumetricFlow;


namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
    public partial class WellVolumeFormulasPanel : UserControl
    {
        public WellVolumeFormulasPanel()
        {
            InitializeComponent();
        }

        public VolumeFormulaEntries GetData()
        {
            return wellVolumeFormulasGrid.GetData();
        }

        public void SetData(VolumeFormulaEntries volumeFormulas, UnitManager unitManager)
        {
            // The try/finally brings the count back to zero even if loading throws. Otherwise the
            // radio handlers would stay silenced from then on.
            preventUpdate++;
            try
            {
                this.unitManager = unitManager;

                wellVolumeFormulasGrid.SetData(volumeFormulas, unitManager);

                // Setting Checked raises CheckedChanged. Because preventUpdate is above zero, the
                // handlers skip conversion, so freshly loaded relative data is not converted
                // again.
                if (wellVolumeFormulasGrid.GetData().IsUsingRelativeFormulas)
                    radioButtonRelative.Checked = true;
                else radioButtonCumulative.Checked = true;

                UpdateEnabling();
            }
            finally
            {
                preventUpdate--;
            }
        }

        void ShowFormulaEditor(VolumeFormulaEntry entry, bool addMode)
        {
            // Add mode passes a null entry on purpose. Modify with nothing selected does nothing.
            if (!addMode && entry == null)
                return;

            using (FormVolumeFormula formVolumeFormula = new FormVolumeFormula(
                    entry, wellVolumeFormulasGrid.GetData(), unitManager, addMode))
            {
                // Any result other than OK, such as Cancel, leaves the grid untouched.
                if (formVolumeFormula.ShowDialog(this.ParentForm) != DialogResult.OK)
                    return;

                if (addMode)
                    wellVolumeFormulasGrid.AddEntry(formVolumeFormula.Entry);
                else wellVolumeFormulasGrid.UpdateEntry(entry, formVolumeFormula.Entry);

                UpdateEnabling();
            }
        }

        void UpdateEnabling()
        {
            bool b = (wellVolumeFormulasGrid.SelectedItem != null);

            buttonDelete.Enabled = b;
            buttonModify.Enabled = b;
        }

        public bool ValidateFormulas(DeviceConfiguration context)
        {
            FlowFormulasValidationHelper validationHelper =
                      new FlowFormulasValidationHelper(context, GetData(), this.ParentForm);

            bool found;
            VolumeFormulaEntry entry;
            if (validationHelper.ValidateFormulas(out found, out entry))
                return true;

            // A failed check may not point at a single entry. Only when found is true does the
            // grid get focus and the faulty entry become selected.
            if (found)
            {
                wellVolumeFormulasGrid.Focus();
                wellVolumeFormulasGrid.SelectedItem = entry;
            }

            return false;
        }

        void UpdateFormulaText()
        {
            // Renders the cubic V = Ah³ + Bh² + Ch + D as HTML in the browser control.
            string html = WebBrowserExtensions.AddSurroundingHtml(this, "V = A<i>h</i><sup>3</sup> + B<i>h</i><sup>2</sup> + C<i>h</i> + D");
            webBrowserFormula.SetDocumentTextWorkaround(html);
        }

		#region Event handlers

        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            if (wellVolumeFormulasGrid.ValidateCanAddEntry())
                ShowFormulaEditor(null, true);
        }

        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            wellVolumeFormulasGrid.DeleteSelectedEntry();
        }

        private void WellVolumeFormulasPanel_Load(object sender, System.EventArgs e)
        {
            UpdateFormulaText();
        }

        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            ShowFormulaEditor(wellVolumeFormulasGrid.SelectedItem, false);
        }

        private void radioButtonCumulative_CheckedChanged(object sender, System.EventArgs e)
        {
            // Switching buttons raises CheckedChanged on both the button losing its check and the
            // one gaining it. The Checked test makes only the newly checked one convert, and only
            // once.
            if (preventUpdate == 0 && radioButtonCumulative.Checked)
                wellVolumeFormulasGrid.ConvertToAbsoluteFormulas();
        }

        private void radioButtonRelative_CheckedChanged(object sender, System.EventArgs e)
        {
            if (preventUpdate == 0 && radioButtonRelative.Checked)
                wellVolumeFormulasGrid.ConvertToRelativeFormulas();
        }

        private void wellVolumeFormulasGrid_OnModifySelection(object sender, System.EventArgs e)
        {
            ShowFormulaEditor(wellVolumeFormulasGrid.SelectedItem, false);
        }

        private void wellVolumeFormulasGrid_SelectionChanged(object sender, System.EventArgs e)
        {
            // During SetData this is skipped because SetData calls UpdateEnabling itself once
            // loading is done.
            if (preventUpdate == 0)
                UpdateEnabling();
        }

		#endregion

        UnitManager unitManager;

        int preventUpdate;
    }
}
