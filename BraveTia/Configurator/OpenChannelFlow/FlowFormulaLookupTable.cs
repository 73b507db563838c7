/*
 * A settings panel edits a lookup table that pairs water levels with flow rates in a two-column
 * grid bound to an in-memory data source. On load it reads rows from the shared configuration's
 * lookup data, converts them into the display units and fills the grid. On validation it commits
 * any pending cell edit, converts every row back to project units and hands them to the lookup
 * data for checking and saving, showing a warning for each rejected result. Keyboard handling lets
 * the user add rows with Insert and delete the selected rows with Delete after confirming.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

using BriraRa.Common.Units.Converters;
using BriraRa.Project.Configuration;
using BriraRa.Project.Flow;

namespace BriraRa.BraveTia.Configurator.OpenChannelFlow
{
    /// <summary>
    /// Panel for configure a flow formula of type LookupTable
    /// </summary>
    public class FlowFormulaLookupTable : FlowFormulaBasePanel
    {
        /// <summary>
        /// The same keys name both the grid columns and the data source columns in
        /// InitializeComponent, and LevelColumn and FlowColumn look the grid columns up by them.
        /// </summary>
        private const string keyColumnLevel = "Level";
        private const string keyColumnFlow = "Flow";

        /// <summary>
        /// The defaults 0 and 1 match the designer column order; outside design mode the
        /// constructor replaces them with the real grid column indices.
        /// </summary>
        private int indexLevelColumn = 0;
        private int indexFlowColumn = 1;

        /// <summary>
        /// Configuration data
        /// </summary>
        private DeviceConfiguration context;

        private System.ComponentModel.IContainer components;
        private Label labelFlowFromLevels;
        private Label labelLevelRelativeToOverflow;
        private BriraRa.Controls.Grid.Grid gridLevelsFlow;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceLevelsFlow;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlowFormulaLookupTable"/> class.
        /// </summary>
        /// <param name="context">The configuration data.</param>
        public FlowFormulaLookupTable(DeviceConfiguration context) : base()
        {
            this.context = context;
            InitializeComponent();
            // DesignMode is checked because the column lookups go through the grid layout, which
            // is skipped when the designer builds the panel.
            if (!DesignMode)
            {
                indexLevelColumn = LevelColumn.Index;
                indexFlowColumn = FlowColumn.Index;
            }
        }

        /// <summary>
        /// Initializes the fields in the form from the settings provided by the formula.
        /// </summary>
        /// <param name="formula">Flow Formula that contains configuration data</param>
        /// <param name="flowConfiguration">Open Channel flow configuration for common values</param>
        /// <param name="isLoading">True of the controls is being load</param>
        protected override void DoLoadFromSettings(FlowFormulaBase formula, OpenChannelFlowConfiguration flowConfiguration, bool isLoading)
        {
            base.DoLoadFromSettings(formula, flowConfiguration, isLoading);

            // Rows are filled only on the loading pass; later calls only refresh the messages, so
            // edits already made in the grid are kept.
            if (isLoading)
            {
                LoadDataFromDeviceSetup();

                // Clearing the selection and activating the first row leaves the grid with a
                // focused row but nothing selected, so an immediate Delete press finds no rows to
                // remove.
                gridLevelsFlow.Selected.Rows.Clear();
                if (gridLevelsFlow.Rows.Count > 0)
                {
                    gridLevelsFlow.ActiveRow = gridLevelsFlow.Rows[0];
                }
                UpdateColumnsTitles();
            }

            UpdateMessages();
        }

        /// <summary>
        /// Validate the content of the form controls and update the configuration
        /// </summary>
        /// <param name="validate">if set to <c>true</c> the content of the controls will be validate before to update the configuration.</param>
        /// <returns><c>true</c> if the form is valid, or validate is set to <c>false</c>; otherwise, <c>false</c>.</returns>
        protected override bool DoValidateAndUpdateConfiguration(bool validate)
        {
            //Exit edit mode and apply changes in the current cell to the data source before begin.
            gridLevelsFlow.PerformAction(UltraGridAction.ExitEditMode);

            // A failed base validation skips the table entirely, so no table warning is shown and
            // LookUpTableSize is left unchanged.
            bool result = base.DoValidateAndUpdateConfiguration(validate);

            if (result)
            {
                //Make sure the data is saved in the project units.
                List<FlowLookUpData.RowData> rows = GetRowsDataInDefaultUnits();
                result = ValidateAndSaveToDeviceData(rows, validate);
            }

            return result;
        }

        /// <summary>
        /// Returns false both when nothing is selected and when the user declines. Button2 (No) is
        /// the default, so pressing Enter cancels the deletion.
        /// </summary>
        private bool ConfirmDeleteSelectedRows()
        {
            bool result = false;
            SelectedRowsCollection selectedRows = gridLevelsFlow.Selected.Rows;
            if (selectedRows.Count > 0)
            {
                //Confirm deletion
                string message = selectedRows.Count == 1 ? TelveTiaResources.ConfirmDeleteOpenChannelFlowRow :
                    string.Format(TelveTiaResources.ConfirmDeleteOpenChannelFlowRows, selectedRows.Count);

                DialogResult dialogResult = MessageBox.Show(ParentForm, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                switch (dialogResult)
                {
                    case DialogResult.Yes:
                        result = true;
                        break;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Data source rows are removed by ListIndex, which is their position in the bound list,
        /// while the reselection uses the grid's visible Index.
        /// </summary>
        private void DeleteSelectedRows()
        {
            SelectedRowsCollection selectedRows = gridLevelsFlow.Selected.Rows;
            if (selectedRows.Count > 0)
            {
                List<int> indices = new List<int>();
                foreach (UltraGridRow row in selectedRows)
                {
                    indices.Add(row.ListIndex);
                }
                int firstRowIndex = selectedRows[0].Index;
                // Removing from the highest index down keeps the remaining indices valid. For
                // selected indices 1 and 3, removing 3 and then 1 works, whereas removing 1 first
                // would shift the old row 4 into index 3 and delete it instead.
                foreach (int i in indices.OrderByDescending(x => x))
                {
                    ultraDataSourceLevelsFlow.Rows.RemoveAt(i);
                }
                gridLevelsFlow.Refresh();

                //Select the row at the same position after deletion
                if (firstRowIndex >= gridLevelsFlow.Rows.Count)
                {
                    firstRowIndex = gridLevelsFlow.Rows.Count - 1;
                }

                if (firstRowIndex >= 0)
                {
                    UltraGridRow rowAtPosition = gridLevelsFlow.Rows[firstRowIndex];
                    rowAtPosition.Selected = true;
                    gridLevelsFlow.ActiveRow = rowAtPosition;
                }
            }
        }

        /// <summary>
        /// Reads each data source row in order and converts its values from display units to
        /// project units with ConvertFrom. This is the reverse of the ConvertTo calls in
        /// ReloadRows.
        /// </summary>
        private List<FlowLookUpData.RowData> GetRowsDataInDefaultUnits()
        {
            List<FlowLookUpData.RowData> data = new List<FlowLookUpData.RowData>(ultraDataSourceLevelsFlow.Rows.Count);
            
            LengthUnitConverter lengthConverter = context.UnitManager.LengthUnitConverter;
            FlowUnitConverter flowConverter = context.UnitManager.FlowUnitConverter;

            foreach (Infragistics.Win.UltraWinDataSource.UltraDataRow row in ultraDataSourceLevelsFlow.Rows)
            {
                // A cell that holds no double, such as an empty cell, yields null here rather than
                // throwing.
                double? level = row.GetCellValue(indexLevelColumn) as double?;
                double? flow = row.GetCellValue(indexFlowColumn) as double?;

                FlowLookUpData.RowData rowData = new FlowLookUpData.RowData()
                {
                    Flow = flowConverter.ConvertFrom(flow),
                    Level = lengthConverter.ConvertFrom(level),
                };

                data.Add(rowData);
            }

            return data;
        }

        /// <summary>
        /// Gets the grid column.
        /// </summary>
        /// <value>The grid column.</value>
        private UltraGridColumn FlowColumn
        {
            get
            {
                return gridLevelsFlow.DisplayLayout.Bands[0].Columns[keyColumnFlow];
            }
        }

        /// <summary>
        /// Gets the adjusted row count from device data.
        /// </summary>
        /// <returns>The adjusted row count from device data</returns>
        private int GetAdjustedRowCountFromDeviceData()
        {
            // parameter1 of the flow parameters is read as the stored row count and cast to int
            // before the lookup data adjusts it.
            int rowCount = (int)context.dSettings.openChannelFlowSettings.flowParameters.parameter1;
            return context.FlowLookUpData.GetAdjustedRowCount(rowCount);
        }

        /// <summary>
        /// Gets the grid column.
        /// </summary>
        /// <value>The grid column.</value>
        private UltraGridColumn LevelColumn
        {
            get
            {
                return gridLevelsFlow.DisplayLayout.Bands[0].Columns[keyColumnLevel];
            }
        }

        /// <summary>
        /// Loads the data from device setup.
        /// </summary>
        private void LoadDataFromDeviceSetup()
        {
            // Without lookup data the grid is left as it is, and ValidateAndSaveToDeviceData
            // creates the data object on the first save.
            if (context.FlowLookUpData != null)
            {
                int rowCount = GetAdjustedRowCountFromDeviceData();

                List<FlowLookUpData.RowData> rows = context.FlowLookUpData.LoadRows(rowCount);
                ReloadRows(rows);
            }
        }

        /// <summary>
        /// Refresh the grid with the rows provided
        /// </summary>
        /// <param name="rowsToReload">The rows to reload.</param>
        private void ReloadRows(List<FlowLookUpData.RowData> rowsToReload)
        {
            LengthUnitConverter lengthConverter = context.UnitManager.LengthUnitConverter;
            FlowUnitConverter flowConverter = context.UnitManager.FlowUnitConverter;

            // These are grid column indices, used as data source cell indices; they line up
            // because both column sets are declared in the same order in InitializeComponent.
            int levelColumnIndex = LevelColumn.Index;
            int flowColumnIndex = FlowColumn.Index;

            // Rows are only ever added here. If the data source already has more rows than
            // rowsToReload, the extra rows stay, and a null Level or Flow leaves that cell's
            // current value in place.
            for (int i = ultraDataSourceLevelsFlow.Rows.Count; i < rowsToReload.Count; i++)
            {
                ultraDataSourceLevelsFlow.Rows.Add();
            }

            for (int i = 0, count = rowsToReload.Count; i != count; i++)
            {
                FlowLookUpData.RowData rowData = rowsToReload[i];
                Infragistics.Win.UltraWinDataSource.UltraDataRow row = ultraDataSourceLevelsFlow.Rows[i];
                if (rowData.Level.HasValue)
                {
                    double value = lengthConverter.ConvertTo(rowData.Level.Value);
                    row.SetCellValue(levelColumnIndex, value);
                }
                if (rowData.Flow.HasValue)
                {
                    double value = flowConverter.ConvertTo(rowData.Flow.Value);
                    row.SetCellValue(flowColumnIndex, value);
                }
            }
        }

        /// <summary>
        /// Updates the grid column captions with the current width unit
        /// </summary>
        private void UpdateColumnsTitles()
        {
            // Captions take the form "caption (symbol)", built from the current length and flow
            // unit symbols, so they must be rebuilt whenever the units may have changed.
            string unit = context.UnitManager.GetMeasureUnitSymbol(MeasureType.Length);
            LevelColumn.Header.Caption = string.Format("{0} ({1})", TelveTiaResources.LookupTableLevels, unit);

            unit = context.UnitManager.GetMeasureUnitSymbol(MeasureType.Flow);
            FlowColumn.Header.Caption = string.Format("{0} ({1})", TelveTiaResources.LookupTableFlow, unit);
        }

        /// <summary>
        /// Updates the informational messages
        /// </summary>
        private void UpdateMessages()
        {
            // The note that levels are relative to the overflow is shown only while AnalogOverflow
            // is set, and it is rechecked on every DoLoadFromSettings call.
            labelLevelRelativeToOverflow.Visible = context.dSettings.openChannelFlowSettings.AnalogOverflow;
        }

        /// <summary>
        /// Validates and saves to device data.
        /// </summary>
        /// <param name="data">The data to validate and save.</param>
        /// <param name="validate">If set to <c>true</c> [validate].</param>
        /// <returns><c>false</c> if the data is not valid</returns>
        private bool ValidateAndSaveToDeviceData(List<FlowLookUpData.RowData> data, bool validate)
        {
            if (context.FlowLookUpData == null)
            {
                context.FlowLookUpData = new FlowLookUpData();
            }
            int rowCount;
            FlowLookUpData.ValidationResult result = context.FlowLookUpData.ValidateAndSaveToDeviceData(data,
                validate, out rowCount);

            bool ok = false;
            string message = null;
            // Only NoError returns true. Any other result listed here shows its warning, and a
            // result value not listed shows nothing but still returns false.
            switch (result)
            {
                case FlowLookUpData.ValidationResult.DuplicateLevels:
                    message = TelveTiaResources.DuplicateLevels;
                    break;
                case FlowLookUpData.ValidationResult.EmptyFlow:
                    message = TelveTiaResources.EmptyFlowValue;
                    break;
                case FlowLookUpData.ValidationResult.MissingGap:
                    message = TelveTiaResources.MissingFlowLevel;
                    break;
                case FlowLookUpData.ValidationResult.NoError:
                    ok = true;
                    break;
                case FlowLookUpData.ValidationResult.EmptyTable:
                    message = TelveTiaResources.RequireAtLeastOneLevel;
                    break;
            }

            if (message != null)
            {
                MessageBox.Show(ParentForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The row count reported by the lookup data is stored whatever the validation result
            // was.
            CurrentFlowConfiguration.LookUpTableSize = rowCount;
            return ok;
        }

        /// <summary>
        /// When the control is loaded, update the column titles with the current configuration.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void FlowFormulaLookupTable_Load(object sender, EventArgs e)
        {
            // Titles are refreshed here as well as in DoLoadFromSettings, so the captions show
            // units even before settings are loaded.
            if (!DesignMode)
            {
                UpdateColumnsTitles();
            }
        }

        /// <summary>
        /// When:
        /// Insert: Start editing a new row.
        /// Delete: Confirm and delete selected rows
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void gridLevelsFlow_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyData;
            switch (key)
            {
                case Keys.Insert:
                    // Insert is always marked handled, but a new row is started only when no cell
                    // is active.
                    if (gridLevelsFlow.ActiveCell == null)
                    {
                        //Start editing a new row
                        InsertNewRow();
                    }
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    // Delete is left unhandled while a cell is active, so it still reaches the
                    // cell being edited instead of removing rows.
                    if (gridLevelsFlow.ActiveCell == null)
                    {
                        //Confirm deletion and delete selected rows
                        if (ConfirmDeleteSelectedRows())
                        {
                            DeleteSelectedRows();
                        }
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Activating the template add row relies on the FixedAddRowOnTop setting made in
        /// InitializeComponent. Toggling edit mode then places the cursor in it for typing.
        /// </summary>
        private void InsertNewRow()
        {
            //Start editing a new row
            gridLevelsFlow.DisplayLayout.Rows.TemplateAddRow.Activate();
            gridLevelsFlow.Helper.ToggleEditionMode();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the data source, which was created with this container, so disposing
            // it also releases the data source.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one band with the Level and Flow columns, types both data source columns as
        /// double, binds the grid to the data source and wires the KeyDown and Load handlers.
        /// BeginInit and EndInit bracket the setup so the grid and data source apply it as a batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowFormulaLookupTable));
            UltraGridBand ultraGridBand1 = new UltraGridBand("Band 0", -1);
            UltraGridColumn ultraGridColumn1 = new UltraGridColumn(keyColumnLevel);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            UltraGridColumn ultraGridColumn2 = new UltraGridColumn(keyColumnFlow);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(16453722);
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(20856601);
            Infragistics.Win.ValueList valueList3 = new Infragistics.Win.ValueList(27721316);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnLevel);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnFlow);
            this.labelFlowFromLevels = new Label();
            this.labelLevelRelativeToOverflow = new Label();
            this.gridLevelsFlow = new BriraRa.Controls.Grid.Grid();
            this.ultraDataSourceLevelsFlow = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridLevelsFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceLevelsFlow)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFlowFromLevels
            // 
            resources.ApplyResources(this.labelFlowFromLevels, "labelFlowFromLevels");
            this.labelFlowFromLevels.Name = "labelFlowFromLevels";
            // 
            // labelLevelRelativeToOverflow
            // 
            this.labelLevelRelativeToOverflow.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(this.labelLevelRelativeToOverflow, "labelLevelRelativeToOverflow");
            this.labelLevelRelativeToOverflow.Name = "labelLevelRelativeToOverflow";
            // 
            // gridLevelsFlow
            // 
            resources.ApplyResources(this.gridLevelsFlow, "gridLevelsFlow");
            this.gridLevelsFlow.DataSource = this.ultraDataSourceLevelsFlow;
            this.gridLevelsFlow.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            ultraGridColumn1.CellAppearance = appearance1;
            resources.ApplyResources(ultraGridColumn1, "ultraGridColumn1");
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 110;
            ultraGridColumn1.ForceApplyResources = "";
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            ultraGridColumn2.CellAppearance = appearance2;
            resources.ApplyResources(ultraGridColumn2, "ultraGridColumn2");
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 129;
            ultraGridColumn2.ForceApplyResources = "";
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.gridLevelsFlow.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridLevelsFlow.DisplayLayout.MaxColScrollRegions = 1;
            this.gridLevelsFlow.DisplayLayout.MaxRowScrollRegions = 1;
            this.gridLevelsFlow.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;
            this.gridLevelsFlow.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridLevelsFlow.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance19.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance19, "appearance19");
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            appearance19.ForceApplyResources = "|FontData";
            this.gridLevelsFlow.DisplayLayout.Override.CellAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance20, "appearance20");
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            appearance20.ForceApplyResources = "|FontData";
            this.gridLevelsFlow.DisplayLayout.Override.RowAppearance = appearance20;
            this.gridLevelsFlow.DisplayLayout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.VisibleIndex;
            this.gridLevelsFlow.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            this.gridLevelsFlow.DisplayLayout.TabNavigation = TabNavigation.NextControl;
            valueList1.Key = "Functions";
            valueList1.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            valueList2.Key = "Sensors";
            valueList2.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            valueList3.Key = "IOs";
            this.gridLevelsFlow.DisplayLayout.ValueLists.AddRange(new Infragistics.Win.ValueList[] {
            valueList1,
            valueList2,
            valueList3});
            this.gridLevelsFlow.Name = "gridLevelsFlow";
            this.gridLevelsFlow.TabNavigationNextCellInEditMode = true;
            this.gridLevelsFlow.ToggleEditionModeWithF2 = true;
            this.gridLevelsFlow.KeyDown += new KeyEventHandler(this.gridLevelsFlow_KeyDown);
            // 
            // ultraDataSourceLevelsFlow
            // 
            ultraDataColumn1.DataType = typeof(double);
            ultraDataColumn2.DataType = typeof(double);
            this.ultraDataSourceLevelsFlow.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            // 
            // FlowFormulaLookupTable
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gridLevelsFlow);
            this.Controls.Add(this.labelLevelRelativeToOverflow);
            this.Controls.Add(this.labelFlowFromLevels);
            this.Name = "FlowFormulaLookupTable";
            this.Load += new EventHandler(this.FlowFormulaLookupTable_Load);
            this.Controls.SetChildIndex(this.labelFlowFromLevels, 0);
            this.Controls.SetChildIndex(this.labelLevelRelativeToOverflow, 0);
            this.Controls.SetChildIndex(this.gridLevelsFlow, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridLevelsFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceLevelsFlow)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
