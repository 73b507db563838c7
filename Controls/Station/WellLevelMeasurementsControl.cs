/*
 * Lets the user enter up to three depth readings per well level in a grid, stores them in a
 * WellDimensionsData object and checks them before the wizard moves on. Setting CurrentData
 * rebuilds one grid row per level and fills the measure cells from the model, converted into the
 * user's length unit. Edits flow back through BeforeRowUpdate, which converts each changed cell
 * and writes it into the matching Levels entry. Changing the measurement method clears the stored
 * readings, rebuilds the rows and raises MeasurementMethodChanged. A length-unit change redraws
 * the cells and footer labels from the model.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Linq;

using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinDataSource;

using BriraRa.Common.Units.Converters;
using BriraRa.Project.LiftStation;
using BriraRa.BraveTia.Controls.LiftStation;

namespace BriraRa.Controls.Station
{
    public partial class WellLevelMeasurementsControl : UserControl
    {
        #region Local Fields

        /// <summary>
        /// Combo item pairing a level measurement mode with its display text; ToString returns Name
        /// so the combo shows the text.
        /// </summary>
        private class MeasurementMethod
        {
            public string Name { get; set; }
            public LevelMeasurementMode MeasurementMode { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// These keys must match the column keys set up for the grid and the data source.
        /// </summary>
        const string keyColumnId = "ID";
        const string keyColumnLevel = "Level";
        const string keyColumnAverage = "Average";

        WellDimensionsData currentData;
        /// <summary>
        /// Length unit the grid values were last converted into; used to skip refreshes when some
        /// other unit changes.
        /// </summary>
        LengthUnit oldLengthUnit;
        #endregion

        #region Properties

        public WellLevelMeasurementsControl()
        {
            InitializeComponent();
        }

        public WellDimensionsData CurrentData
        {
            get { return currentData; }

            // Only a different object triggers a reload. The combo must already be filled by the
            // Load handler, or the mode lookup finds no item. The mode is selected last: it then
            // equals CurrentData.MeasurementMode, so the combo handler clears nothing.
            set {
                if(value != currentData) {
                    this.currentData = value;

                    LoadLevelMeasurements();
                    UpdateLevelUnitLabels();

                    oldLengthUnit = unitComponent.Manager.LengthUnitConverter.UserUnit;
                    SelectedLevelMeasurementMode = CurrentData.MeasurementMode;
                }
            }
        }

        #endregion

        #region Events
        public event EventHandler MeasurementMethodChanged;
        #endregion
        #region Public Methods

        /// <summary>
        /// Shows a warning and returns false on the first rule broken, in this order: every level
        /// needs an average, then the ordering or sign rule for the current mode.
        /// </summary>
        public bool ValidateRequiredDimensionsFilled()
        {
            Double minValue = double.MaxValue;
            Double maxValue = double.MinValue;
            String errorMessage = null;
            bool strictlyIncreasingFromTop = true;
            bool strictlyIncreasingFromBottom = true;
            bool allPositive = true;
            // One average to check per row, e.g. 3 pumps give 4 for FromTop and FromBottom, or 3
            // for BetweenLevels.
            int levelCount = ComputeRowCountForCurrentSetup();

            for(int i = 0; i < levelCount; i++)
            {
                double? levelValue = CurrentData.Levels[i].ComputeAverageLevel();
                if(!levelValue.HasValue)
                {
                    errorMessage = LiftStationResources.WarningMustSpecifyAtLeastOneMeasurePerLevel;
                    break;
                }
                else
                {
                    // Each value must exceed every earlier one for FromBottom and be below every
                    // earlier one for FromTop. The first value never clears either flag. Averages
                    // 1.0, 2.5, 4.0 pass FromBottom only, and 1.0, 1.0 fails both.
                    if (levelValue.Value > maxValue)
                        maxValue = levelValue.Value;
                    else
                        strictlyIncreasingFromBottom = false;

                    if (levelValue.Value < minValue)
                        minValue = levelValue.Value;
                    else
                        strictlyIncreasingFromTop = false;

                    // Zero counts as not positive.
                    if(levelValue.Value <= 0)
                        allPositive = false;
                }
            }



            if (errorMessage == null)
            {
                switch(CurrentData.MeasurementMode)
                {
                    case LevelMeasurementMode.TotalFromTop:
                    case LevelMeasurementMode.TotalFromBottom:
                        // A single level has no order to check.
                        if (errorMessage == null && levelCount > 1)
                        {
                            if (this.CurrentData.MeasurementMode == LevelMeasurementMode.TotalFromTop && !strictlyIncreasingFromTop)
                                errorMessage = LiftStationResources.WarningLevelMustIncreaseFromTop;
                            else if (this.CurrentData.MeasurementMode == LevelMeasurementMode.TotalFromBottom && !strictlyIncreasingFromBottom)
                                errorMessage = LiftStationResources.WarningLevelMustIncreaseFromBottom;
                        }
                        break;
                    case LevelMeasurementMode.BetweenLevels:
                        if (!allPositive)
                            errorMessage = LiftStationResources.WarningMeasureBetweenLevelsMustBePositive;
                        break;
                }
            }

            if(errorMessage != null)
            {
                MessageBox.Show(this.ParentForm, errorMessage, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return errorMessage == null;
        }

        #endregion

        #region Local Methods

        /// <summary>
        /// Copies one measure cell (measureNumber 1 to 3) into the model if the user changed it.
        /// The 1-based row ID selects the Levels entry and measureNumber - 1 selects the reading.
        /// An empty cell stores a value converted from null.
        /// </summary>
        void BeforeRowUpdateImpl(UltraGridRow row, int measureNumber)
        {
            string measureKey = GetMeasureKey(measureNumber);

            if (row.Cells[measureKey].DataChanged)
            {
                int index = GetRowLevelId(row) - 1;
                double? value = null;
                if (row.Cells[measureKey].Value.ToString() != string.Empty)
                    value = (double)row.Cells[measureKey].Value;
                CurrentData.Levels[index].Measurement[measureNumber-1] = unitComponent.Manager.LengthUnitConverter.ConvertFrom(value);
            }
        }

        /// <summary>
        /// Uses the row count of the mode still stored in CurrentData, so the combo handler calls
        /// it before assigning the new mode.
        /// </summary>
        private void ClearLevels()
        {
            int levelCount = ComputeRowCountForCurrentSetup();
            Levels[] levels = CurrentData.Levels;
            for (int i = 0; i < levelCount; i++)
            {
                double?[] measurements = levels[i].Measurement;
                for (int j = 0; j != measurements.Length; ++j)
                    measurements[j] = null;
            }
        }

        /// <summary>
        /// With zero pumps there are no rows, even for FromTop and FromBottom.
        /// </summary>
        private int ComputeRowCountForCurrentSetup()
        {
            int rows = CurrentData.PumpCount;
            if (rows > 0 && CurrentData.MeasurementMode != LevelMeasurementMode.BetweenLevels)
                ++rows;
            return rows;
        }

        private void FillMeasurementMethodCombo()
        {
            MeasurementMethod[] modes = new MeasurementMethod[] {
                new MeasurementMethod {
                    MeasurementMode = Project.LiftStation.LevelMeasurementMode.TotalFromBottom,
                    Name = LiftStationResources.LevelMeasurementFromBottom
                },
                new MeasurementMethod {
                    MeasurementMode = Project.LiftStation.LevelMeasurementMode.TotalFromTop,
                    Name = LiftStationResources.LevelMeasurementFromTop
                },
                new MeasurementMethod {
                    MeasurementMode = Project.LiftStation.LevelMeasurementMode.BetweenLevels,
                    Name = LiftStationResources.LevelMeasurementBetweenLevels
                },
            };

            // The items are added in this order: from bottom, from top, between levels.
            comboBoxMeasurementMethod.Items.AddRange(modes);
        }
        string GetMeasureKey(int measureNumber)
        {
            // Produces "Measure 1" to "Measure 3", the keys of the three reading columns.
            return string.Format("Measure {0}", measureNumber);
        }

        int GetRowLevelId(UltraGridRow row)
        {
            // The ID cell is 1-based and is filled by LoadLevelMeasurements.
            return (int)row.Cells[keyColumnId].Value;
        }

        int GetRowLevelId(UltraDataRow row)
        {
            return (int)row[keyColumnId];
        }

        private void LoadColumnsCaptions()
        {
            ColumnsCollection columns = gridLevelMeasurements.Rows.Band.Columns;
            columns[keyColumnId].Header.Caption = LiftStationResources.CaptionLevelId;
            columns[keyColumnLevel].Header.Caption = LiftStationResources.CaptionLevelName;
            columns[keyColumnAverage].Header.Caption = LiftStationResources.CaptionLevelAverage;
            for (int i = 1; i <= 3; ++i)
            {
                string measureKey = GetMeasureKey(i);
                // The CaptionLevelMeasureN resource is formatted with the measure number.
                columns[measureKey].Header.Caption = String.Format(LiftStationResources.CaptionLevelMeasureN, i);
            }
        }

        void LoadLevelMeasurements()
        {
            // Rebuilds every row from scratch, so row IDs always run 1..levels and line up with
            // CurrentData.Levels.
            int levels = ComputeRowCountForCurrentSetup();
            dataSourceLevelMeasurements.Rows.Clear();
            LevelVolumeNameHelper helper = new LevelVolumeNameHelper(this.CurrentData.MeasurementMode);
            LengthUnitConverter converter = unitComponent.Manager.LengthUnitConverter;

            for (int i = 0; i < levels; ++i)
            {
                dataSourceLevelMeasurements.Rows.Add(new object[] {
                    i + 1,              // Id
                    helper.GetLevelMeasureNameFromIndex(i),    // Level
                    null,               // Measure 1
                    null,               // Measure 2
                    null,               // Measure 3
                    0                   // Average
                });
            }
            // Fills the measure cells from the model after the rows exist.
            UpdateLevelMeasurements();
        }


        BriraRa.Project.LiftStation.LevelMeasurementMode SelectedLevelMeasurementMode
        {
            get
            {
                // Assumes an item is selected.
                return (comboBoxMeasurementMethod.SelectedItem as MeasurementMethod).MeasurementMode;
            }
            set
            {
                // If no item has the given mode, the selection stays as it was. Changing
                // SelectedItem raises SelectedIndexChanged.
                foreach (MeasurementMethod item in comboBoxMeasurementMethod.Items)
                {
                    if(item.MeasurementMode == value)
                    {
                        comboBoxMeasurementMethod.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites all three measure cells of every row with the stored values passed through
        /// ConvertTo, so it also serves to redraw after a unit change.
        /// </summary>
        void UpdateLevelMeasurements()
        {
            LengthUnitConverter unitConverter = unitComponent.Manager.LengthUnitConverter;
            Levels[] levels = CurrentData.Levels;

            foreach (UltraDataRow row in dataSourceLevelMeasurements.Rows)
            {
                int id = GetRowLevelId(row) - 1;

                for (int i = 0; i != 3; ++i)
                {
                    string measureKey = GetMeasureKey(i + 1);
                    double? from = levels[id].Measurement[i];
                    double? to = unitConverter.ConvertTo(from);
                    row[measureKey] = to;
                }
            }
        }

        void UpdateLevelUnitLabels()
        {
            string unitSymbol = this.unitComponent.Manager.LengthUnitConverter.UnitSymbol;
            // Each footer summary shows the current unit symbol as its display text.
            foreach (SummarySettings setting in gridLevelMeasurements.Rows.Band.Summaries)
                setting.DisplayFormat = unitSymbol;
        }
        #endregion

        #region Event Handlers

        private void StationSetupWellLevelMeasurementsPanel_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where resources and the combo are not needed.
            if (!DesignMode)
            {
                LoadColumnsCaptions();
                FillMeasurementMethodCombo();
                if (CurrentData != null)
                    SelectedLevelMeasurementMode = CurrentData.MeasurementMode;
            }
        }

        private void unitManager_OnUnitChanged(object sender, EventArgs e)
        {
            
            // The model holds the values as written through ConvertFrom, so only the display must
            // be redrawn. Unit changes that leave the length unit the same are ignored.
            if (unitComponent.Manager.LengthUnitConverter.UserUnit != oldLengthUnit)
            {
                UpdateLevelMeasurements();
                UpdateLevelUnitLabels();
                oldLengthUnit = unitComponent.Manager.LengthUnitConverter.UserUnit;
            }
        }

        private void unitManager_OnUnitChanging(object sender, EventArgs e)
        {
        }
        private void gridLevelMeasurements_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            // Commits all three measure cells into the model before the grid commits the row.
            BeforeRowUpdateImpl(e.Row, 1);
            BeforeRowUpdateImpl(e.Row, 2);
            BeforeRowUpdateImpl(e.Row, 3);
        }

        private void linkLabelChangeUnits_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the application options at the "Units" page.
            BriraRa.Common.Options.FormOptionsBase.ShowApplicationOptions(this.ParentForm, "Units");
        }

        private void comboBoxMeasurementMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            LevelMeasurementMode method = SelectedLevelMeasurementMode;
            // Also runs when the CurrentData setter selects the item. The mode is then already
            // equal, so nothing happens.
            if(method != CurrentData.MeasurementMode)
            {
                // Readings for the old setup are discarded before the rows are rebuilt for the new
                // mode.
                ClearLevels();
                CurrentData.MeasurementMode = method;
                LoadLevelMeasurements();

                if(this.MeasurementMethodChanged != null)
                    this.MeasurementMethodChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the unit handlers wired in InitializeComponent so the unit component no
                // longer calls into a disposed control.
                this.unitComponent.OnUnitChanged -= unitManager_OnUnitChanged;
                this.unitComponent.OnUnitChanging -= unitManager_OnUnitChanging;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
