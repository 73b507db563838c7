/*
 * Keeps a grid of per-level well volumes in step with a WellDimensionsData object. Setting
 * CurrentData adds one row per pump, converts the stored volumes into the user's volume unit and
 * shows that unit's symbol in the summary. Edited cells flow back through AfterRowUpdate, which
 * converts them out of the user unit into Volumes. A unit change re-converts the rows only when
 * the volume unit differs from the one last remembered. The convert link switches the well to
 * irregular geometry, makes the grid editable and raises SelectedGeometryChanged.
 */
using BriraRa.BraveTia.Controls.LiftStation;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using BriraRa.Common.Units.Converters;
using BriraRa.Common.WinForms.Units;
using BriraRa.Project.LiftStation;

namespace BriraRa.Controls.Station
{

    public partial class WellVolumesControl : UserControl
    {
        /// <summary>
        /// Key column holding the 1-based level number, so a row with LevelID 3 maps to Volumes[2].
        /// </summary>
        private const String keyColumnLevelName = "LevelID";

        private WellDimensionsData currentData;
        /// <summary>
        /// Volume unit the grid values were last converted into; unit-change handling compares
        /// against it so other unit changes leave the rows alone.
        /// </summary>
        private VolumeUnit oldVolumeUnit;

        [DefaultValue(true)]
        public Boolean ConvertLinkVisible
        {
            get { return this.linksGroupConvertToVolumes.Visible; }
            set { this.linksGroupConvertToVolumes.Visible = value; }
        }
        public WellDimensionsData CurrentData
        {
            get { return this.currentData; }
            set
            {
                // Reassigning the same instance does nothing; a new value must not be null, since
                // FillVolumes reads its MeasurementMode and PumpCount.
                if (value != this.currentData)
                {
                    this.currentData = value;
                    FillVolumes();
                    this.UpdateUnitLabels();

                    // Store the volume unit
                    this.oldVolumeUnit = this.unitComponent.Manager.VolumeUnitConverter.UserUnit;
                }
            }
        }

        /// <summary>
        /// Only irregular wells are checked; other geometries always pass. The first of the
        /// PumpCount volumes that is null, zero or negative stops the loop, and a warning is shown
        /// over the parent form before false is returned.
        /// </summary>
        public Boolean ValidateRequiredDimensionsFilled()
        {
            Boolean success = true;

            if (this.CurrentData.Geometry == WellGeometryType.VolumeBetweenLevels)
            {
                for (Int32 index = 0; index < this.CurrentData.PumpCount; index++)
                {
                    Double? volume = this.CurrentData.Volumes[index];

                    if (!volume.HasValue || volume.Value <= 0.0d)
                    {
                        success = false;

                        break;
                    }
                }
            }

            if (!success)
            {
                MessageBox.Show(this.ParentForm, LiftStationResources.WarningVolumesMustBePositive,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return success;
        }
        public WellVolumesControl()
        {
            InitializeComponent();
        }

        public event EventHandler SelectedGeometryChanged;

        private void FillVolumes()
        {
            LevelVolumeNameHelper helper = new LevelVolumeNameHelper(this.CurrentData.MeasurementMode);

            this.dataSourceVolumes.Rows.Clear();

            for (Int32 pump = 0; pump < CurrentData.PumpCount; pump++)
            {
                String volumeName = helper.GetVolumeNameFromIndex(pump);

                // LevelID is pump + 1, so pump 0 becomes level 1; the volume starts as null and is
                // filled by UpdateVolumeMeasurements from the stored data.
                this.dataSourceVolumes.Rows.Add(new Object[] { pump + 1, volumeName, null });
            }

            this.UpdateVolumeMeasurements();
        }
        private Int32 GetRowLevelId(UltraDataRow row)
        {
            return (Int32) row[keyColumnLevelName];
        }
        private Int32 GetRowLevelId(UltraGridRow row)
        {
            return (Int32) row.Cells[keyColumnLevelName].Value;
        }
        private Double? GetRowVolume(UltraGridRow row)
        {
            // The cell holds the value in the user's unit; ConvertFrom turns it back into the
            // stored unit, and a cell that is not a double gives null.
            Double? valueAsGrid = row.Cells["Volume"].Value as Double?;
            Double? volume = this.unitComponent.Manager.VolumeUnitConverter.ConvertFrom(valueAsGrid);

            return volume;
        }
        private void LoadColumnsCaptions()
        {
            this.gridVolumes.DisplayLayout.Bands[0].Columns[keyColumnLevelName].Header.Caption =
                LiftStationResources.CaptionVolumeId;
        }

        private void UpdateGeometryType()
        {
            Boolean isIrregular = this.CurrentData.Geometry == WellGeometryType.VolumeBetweenLevels;
            // Irregular wells hide the link, allow cell edits and enter edit mode on click;
            // otherwise the grid is read-only and a click selects the row.
            this.linksGroupConvertToVolumes.Visible = !isIrregular;

            this.gridVolumes.DisplayLayout.Override.AllowUpdate =
                isIrregular ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;

            this.gridVolumes.DisplayLayout.Override.CellClickAction = isIrregular
                                                                          ? Infragistics.Win.UltraWinGrid.
                                                                                CellClickAction.EditAndSelectText
                                                                          : Infragistics.Win.UltraWinGrid.
                                                                                CellClickAction.RowSelect;
        }
        private void UpdateVolumeMeasurements()
        {
            Double?[] volumes = this.CurrentData.Volumes;
            VolumeUnitConverter volumeUnitConverter = this.unitComponent.Manager.VolumeUnitConverter;

            foreach (UltraDataRow row in this.dataSourceVolumes.Rows)
            {
                Int32 index = GetRowLevelId(row);
                // Volumes needs at least as many entries as there are rows, because LevelID minus
                // one indexes it.
                Double? userVolume = volumeUnitConverter.ConvertTo(volumes[index - 1]);
                row["Volume"] = userVolume;
            }
        }
        private void UpdateUnitLabels()
        {
            String unit = this.unitComponent.Manager.VolumeUnitConverter.UnitSymbol;

            // The summary's DisplayFormat is set to the unit symbol so the total at the bottom
            // shows the current unit.
            foreach (Infragistics.Win.UltraWinGrid.SummarySettings summarySettings in this.gridVolumes.DisplayLayout.Bands[0].Summaries)
            {
                summarySettings.DisplayFormat = unit;
            }
        }

        private void StationSetupVolumesPanel_Load(Object sender, EventArgs e)
        {
            LoadColumnsCaptions();
        }

        private void unitManager_OnUnitChanging(Object sender, EventArgs e)
        {
        }
        private void unitManager_OnUnitChanged(Object sender, EventArgs e)
        {
            // Update the grid on a volume unit change.
            if (this.unitComponent.Manager.VolumeUnitConverter.UserUnit != this.oldVolumeUnit)
            {
                // Rows are converted before the labels change, and oldVolumeUnit is updated last
                // so the next change compares against this unit.
                this.UpdateVolumeMeasurements();
                this.UpdateUnitLabels();

                // Store new volume unit
                this.oldVolumeUnit = this.unitComponent.Manager.VolumeUnitConverter.UserUnit;
            }
        }

        private void gridVolumes_AfterRowUpdate(Object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
        {
            // A row with LevelID 2 writes its converted volume to Volumes[1].
            this.CurrentData.Volumes[this.GetRowLevelId(e.Row) - 1] = this.GetRowVolume(e.Row);
        }
        private void linkLabelChangeUnits_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the application options at their Units page.
            BriraRa.Common.Options.FormOptionsBase.ShowApplicationOptions(this.ParentForm, "Units");
        }
        private void linksGroupConvertToVolumes_MainLinkClicked(Object sender, EventArgs e)
        {
            // The geometry is set first because UpdateGeometryType reads it to decide editability;
            // listeners then receive the link's sender and arguments.
            this.CurrentData.Geometry = WellGeometryType.VolumeBetweenLevels;

            this.UpdateGeometryType();
            this.gridVolumes.Focus();

            if (SelectedGeometryChanged != null)
            {
                SelectedGeometryChanged(sender, e);
            }
        }
    }
}
