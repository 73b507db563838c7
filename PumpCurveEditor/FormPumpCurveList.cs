/*
 * Lists the pump curve files of one folder in a grid and lets the user add, edit, rename and
 * delete them. Once the form is shown, a background worker reads every file with the curve
 * extension and passes each one to the UI thread. The UI thread adds a grid row and caches the
 * content in a dictionary keyed by file path. Grid rows are tied to cached content and files only
 * through the curve name in column 0. Edits run on a separate manager and are saved through the
 * form's shared manager only after the editor returns OK, and every change raises
 * OnPumpCurveChange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

using BriraRa.Common.Context;
using BriraRa.Common.Units;
using BriraRa.Common.WinForms;
using BriraRa.Controls.Grid;
using BriraRa.DevicesConfigurator;
using BriraRa.BraveTia.PumpCurvesUI;
using BriraRa.Project.PumpCurves;

namespace BriraRa.PumpCurveEditor
{
    /// <summary>
    /// Form used to list all of the pump curves in a directory
    /// </summary>
    public class FormPumpCurveList : Form
    {
        #region Information for column keys
        /// <summary>
        /// Column keys are shared by the data source, the grid band and SetCellValue calls, so
        /// renaming one key means changing all three.
        /// </summary>
        private const string keyColumnDescription = "Description";

        private const string keyColumnImpellerSize = "ImpellerSize";

        private const string keyColumnName = "Name";

        private const string keyColumnPreview = "Preview";

        /// <summary>
        /// Key of the footer summary under the impeller size column; its DisplayFormat is replaced
        /// with the length unit symbol at load time and whenever the unit changes.
        /// </summary>
        private const string keySummaryUnit = "unit";

        #endregion Information for column keys

        #region Actual Directory
        /// <summary>
        /// Folder actually searched: the same as directory, except that null is replaced by the
        /// manager's default folder on first read.
        /// </summary>
        string actualDirectory;

        /// <summary>
        /// Folder as set by the caller; null means the default folder.
        /// </summary>
        string directory;

        #endregion

        #region Pump curve manager

        /// <summary>
        /// Created lazily on first use of Manager and then reused for loading, saving and renaming.
        /// </summary>
        PumpCurvesManager manager;

        
        #endregion Pump curve manager

        #region Files loaded from manager
        /// <summary>
        /// Maps a full file path to the content loaded from it; lookups by curve name walk all
        /// entries and take the first match.
        /// </summary>
        private Dictionary<string, PumpCurveFileContent> files = new Dictionary<string, PumpCurveFileContent>();
        #endregion Files loaded from manager

        #region Flags
        /// <summary>
        /// Set when the user closes the form while files are still loading, so the load-completed
        /// handler closes it afterwards.
        /// </summary>
        bool autoClose;

        /// <summary>
        /// Becomes true on the first load; after that, changing Directory reloads the list at once.
        /// </summary>
        bool displayed;

        #endregion Flags

        #region PumpCurveEventsArg
        /// <summary>
        /// OldCurveName is null when a curve is added, and NewCurveName is left unset when a curve
        /// is deleted.
        /// </summary>
        public event EventHandler<PumpCurveEventsArg> OnPumpCurveChange;

        #endregion PumpCurveEventsArg

        #region Events
        /// <summary>
        /// Curve name to select after the first load finishes; cleared once applied.
        /// </summary>
        private string preferredSelection;
        #endregion Events

        #region Class LoadProgressUserState
        /// <summary>
        /// Carries one file's path and loaded content from the worker thread to the ProgressChanged
        /// handler on the UI thread.
        /// </summary>
        private class LoadProgressUserState
        {
            public string FileName
            {
                get;
                set;
            }

            public PumpCurveFileContent FileContent
            {
                get;
                set;
            }
        }
        #endregion Class LoadProgressUserState

        #region Units
        UnitManager unitManager;
        #endregion Units

        /// <summary>
        /// Constructor by default
        /// </summary>
        /// <param name="unitManager">UnitManager object</param>
        /// <param name="preferredSelection">curve name to select at startup</param>
        public FormPumpCurveList(UnitManager unitManager, string preferredSelection = null)
        {
            this.InitializeComponent();
            this.preferredSelection = preferredSelection;
            this.unitManager = unitManager;
        }

        #region Directory
        /// <summary>
        /// Directory to search pump curves files in
        /// </summary>
        public string Directory
        {
            get
            {
                return this.directory;
            }

            set
            {
                // An empty string is treated like null, so both mean the default folder.
                if (value == string.Empty)
                {
                    value = null;
                }

                if (value != this.directory)
                {
                    // Resetting actualDirectory drops any default that was applied earlier, and a
                    // null value falls back to the default again on next read; the manager follows.
                    this.actualDirectory = this.directory = value;
                    this.manager = null;
                    if (this.displayed)
                    {
                        // UpdatePumpCurveList throws while a load is still running, so setting a
                        // new folder during a load fails here.
                        this.UpdatePumpCurveList();
                    }
                }
            }
        }

        private string ActualDirectory
        {
            get
            {
                // Falls back to the manager's default folder, and the result is cached so later
                // reads return the same path.
                if (this.actualDirectory == null)
                {
                    this.actualDirectory = PumpCurvesManager.DefaultDirectory;
                }

                return this.actualDirectory;
            }
        }
        #endregion Directory

        #region Pump curves manager
        private PumpCurvesManager Manager
        {
            get
            {
                // Built from ActualDirectory the first time it is needed after Directory is set.
                if (this.manager == null)
                {
                    this.manager = new PumpCurvesManager(ActualDirectory);
                }

                return this.manager;
            }
        }
        #endregion Pump curves manager

        #region Methods
        private void AddPumpCurveToList()
        {
            // Adds a row for the setup and curves currently held by the shared manager, which is
            // why callers save or set the current file first.
            this.AddPumpCurveToList(this.Manager.CurrentSetup, this.Manager.CurrentCurves);
        }

        private void AddPumpCurveToList(PumpCurveSetup setup, IEnumerable<PumpCurveSpeedPoints> curves)
        {
            UltraDataRow dataRow = this.ultraDataSourceCurve.Rows.Add();
            this.UpdateDataRowFromSetup(dataRow, setup, curves);

            // When the row just added is the only one, it is selected and made active so the edit
            // buttons have a target right away.
            if (this.gridCurves.Rows.Count == 1)
            {
                UltraGridRow gridRow = this.gridCurves.Rows[0];
                this.gridCurves.Selected.Rows.Add(gridRow);
                this.gridCurves.ActiveRow = gridRow;

                this.UpdateEnabling();
            }
        }

        /// <summary>
        /// Replaces each character not allowed in a file name with an underscore and keeps the
        /// rest; for example "A/B:C" gives "A_B_C". Returns the name unchanged when no such
        /// character is found.
        /// </summary>
        private string AdjustFileName(string name)
        {
            string adjustedName = name;
            char[] invalidChars = Path.GetInvalidFileNameChars();
            
            int invalidIndex = name.IndexOfAny(invalidChars);

            if (invalidIndex >= 0)
            {
                StringBuilder builder = new StringBuilder();
                int startIndex = 0;
                do
                {
                    // Copies the valid run between the previous invalid character and this one;
                    // the tail after the last invalid character is appended after the loop.
                    builder.Append(name.Substring(startIndex, invalidIndex - startIndex));
                    builder.Append("_");
                    startIndex = invalidIndex + 1;
                    invalidIndex = name.IndexOfAny(invalidChars, startIndex);
                }
                while (invalidIndex >= 0);

                builder.Append(name.Substring(startIndex));
                adjustedName = builder.ToString();
            }

            return adjustedName;
        }

        private bool ConfirmDeleteCurves(SelectedRowsCollection gridRows)
        {
            // With no selected rows the message stays null, so the result is false and no prompt
            // is shown.
            string message = null;
            if (gridRows.Count == 1)
            {
                string curveName = gridRows[0].Cells[0].Value.ToString();
                message = string.Format(PumpCurvesResources.ConfirmSingleDelete, curveName);
            }
            else if (gridRows.Count > 1)
            {
                message = string.Format(PumpCurvesResources.ConfirmMultipleDeletes, gridRows.Count);
            }

            bool result = message != null && MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
            return result;
        }

        private void DisplayPumpCurveEditor(PumpCurvesManager localManager, bool isNewCurve)
        {
            // The editor works on localManager; the shared manager is only touched below, after
            // the user confirms with OK.
            using (FormPumpCurveControls displayTesterWindow = new FormPumpCurveControls(localManager, this.unitManager, false))
            {
                if (displayTesterWindow.ShowAlone(this) == DialogResult.OK)
                {
                    //set manager to save (even brand new curve)
                    PumpCurveFileContent fileContent = new PumpCurveFileContent { Curves = new List<PumpCurveSpeedPoints>(localManager.CurrentCurves), Setup = localManager.CurrentSetup };
                    this.Manager.SetCurrentFile(fileContent);

                    //post curve
                    this.Manager.SaveCurrentCurve();
                    // CurrentFileName is read after saving, so the cache is keyed by the path the
                    // save produced; a new curve gets a new key and an edited one overwrites its
                    // entry.
                    this.files[this.Manager.CurrentFileName] = fileContent;
                    if (isNewCurve)
                    {
                        this.AddPumpCurveToList();
                        // Selected by name rather than by index because the new row's grid
                        // position depends on the current sort.
                        this.SelectGridRowWithName(fileContent.Setup.Name);
                    }
                    else
                    {
                        this.UpdateSelectedPumpCurveFromManager();
                    }

                    this.UpdateEnabling();
                    if (OnPumpCurveChange != null)
                    {
                        PumpCurveEventsArg e = new PumpCurveEventsArg();
                        // For an edit, old and new names are the same because the editor's result
                        // is reported under the saved setup's name.
                        e.OldCurveName = isNewCurve ? null : fileContent.Setup.Name;
                        e.NewCurveName = fileContent.Setup.Name;
                        OnPumpCurveChange(this, e);
                    }

                    // Update sorting
                    this.gridCurves.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
                }
            }
        }

        private static string GetRowCurveName(UltraGridRow gridRow)
        {
            // Cell 0 is the Name column, the first column of the data source.
            return gridRow.Cells[0].Value.ToString();
        }

        /// <summary>
        /// Retrieves curve name and content using a grid row data
        /// </summary>
        /// <param name="gridRow">The grid row to obtain information from</param>
        /// <param name="fileName">Output fileName</param>
        /// <param name="content">Unloaded fileContent.</param>
        private bool GetRowFileNameAndContent(UltraGridRow gridRow, out string fileName, out PumpCurveFileContent content)
        {
            bool result = false;
            fileName = null;
            content = null;
            var curveName = GetRowCurveName(gridRow);
            // Returns the first cached entry whose setup name equals the row's name; if two files
            // share a curve name, the first one in the dictionary wins.
            foreach (KeyValuePair<string, PumpCurveFileContent> fileAndContent in this.files)
            {
                if (fileAndContent.Value.Setup.Name == curveName)
                {
                    fileName = fileAndContent.Key;
                    content = fileAndContent.Value;
                    result = true;
                    break;
                }
            }

            return result;
        }

        private void LoadColumnsCaptions()
        {
            ColumnsCollection columns = this.gridCurves.DisplayLayout.Bands[0].Columns;
            columns[keyColumnDescription].Header.Caption = PumpCurvesResources.ColumnDescription;
            columns[keyColumnName].Header.Caption = PumpCurvesResources.ColumnName;
            columns[keyColumnPreview].Header.Caption = PumpCurvesResources.ColumnPreview;
            columns[keyColumnImpellerSize].Header.Caption = PumpCurvesResources.ColumnImpellerSize;
        }

        private void ModifySelectedRow()
        {
            SelectedRowsCollection gridRows = this.gridCurves.Selected.Rows;
            if (gridRows.Count > 0)
            {
                string fileName;
                PumpCurveFileContent fileContent;
                // Uses a separate manager on the same folder so the shared manager's current curve
                // is unchanged if the editor is cancelled.
                PumpCurvesManager localManager = new PumpCurvesManager(this.Manager.Directory);
                if (this.GetRowFileNameAndContent(gridRows[0], out fileName, out fileContent))
                {
                    PumpCurveFileContent loadedContent;
                    // Reloads the file from disk instead of using the cached content, so the
                    // editor starts from the saved state.
                    localManager.LoadFromFile(fileName, out loadedContent);
                    localManager.SetCurrentFile(loadedContent);
                    this.DisplayPumpCurveEditor(localManager, false);
                }
            }
        }

        private void SelectGridRowWithName(string name)
        {
            // When no row has the name, the current selection is left as it is.
            foreach (UltraGridRow gridRow in this.gridCurves.Rows)
            {
                if (GetRowCurveName(gridRow) == name)
                {
                    this.gridCurves.Selected.Rows.Clear();
                    this.gridCurves.Selected.Rows.Add(gridRow);
                    this.gridCurves.ActiveRow = gridRow;
                    break;
                }
            }
        }

        private void UpdateDataRowFromSetup(UltraDataRow dataRow, PumpCurveSetup setup, IEnumerable<PumpCurveSpeedPoints> curves)
        {
            // Curves without a point list count as zero points; for example two curves with 5 and
            // 3 points give nCurves 2 and nPoints 8.
            int nPoints = curves.Sum(x => x.Points != null ? x.Points.Count : 0);
            int nCurves = curves.Count();

            string desc = string.Format(PumpCurvesResources.StringCurvesDescription, nCurves, nPoints);

            // The setup is kept in the row's Tag so impeller sizes can be converted again when the
            // length unit changes.
            dataRow.Tag = setup;
            dataRow.SetCellValue(keyColumnName, setup.Name);
            dataRow.SetCellValue(keyColumnDescription, desc);
            dataRow.SetCellValue(keyColumnPreview, null);
            dataRow.SetCellValue(keyColumnImpellerSize, this.unitManager.LengthUnitConverter.ConvertTo(setup.ImpellerSize));
        }

        private void UpdateEnabling()
        {
            // Delete accepts one or more selected rows, while Modify and Rename need exactly one.
            bool singleSelect = this.gridCurves.Selected.Rows.Count == 1;
            bool multipleSelect = this.gridCurves.Selected.Rows.Count >= 1;
            this.buttonDelete.Enabled = multipleSelect;
            this.buttonModify.Enabled = singleSelect;
            this.buttonRename.Enabled = singleSelect;
        }

        private void UpdateImpellerSizesUnit()
        {
            UltraGridBand band = this.gridCurves.DisplayLayout.Bands[0];

            // Impeller size column and summary
            band.Summaries[keySummaryUnit].DisplayFormat = this.unitManager.LengthUnitConverter.UnitSymbol;
            // Decimal count comes from the unit manager; for example 2 gives the format "N2",
            // which shows 12.5 as "12.50".
            band.Columns[keyColumnImpellerSize].Format = string.Format("N{0}", this.unitManager.ComputeSmallLengthDecimals());
        }

        private void UpdateImpellerSizesValues()
        {
            // Impeller sizes values
            foreach (UltraGridRow gridRow in this.gridCurves.Rows)
            {
                // ListIndex points to the data source row behind the grid row, whatever the
                // current sort order.
                UltraDataRow dataRow = this.ultraDataSourceCurve.Rows[gridRow.ListIndex];
                PumpCurveSetup setup = dataRow.Tag as PumpCurveSetup;
                // Rows without a setup in their Tag are skipped and keep their old value.
                if (setup != null)
                {
                    dataRow.SetCellValue(keyColumnImpellerSize, this.unitManager.LengthUnitConverter.ConvertTo(setup.ImpellerSize));
                }
            }
        }

        private void UpdateSelectedPumpCurveFromManager()
        {
            // Needs at least one selected row; callers reach it only from the editor opened on the
            // selected row.
            UltraGridRow gridRow = this.gridCurves.Selected.Rows[0];
            UltraDataRow dataRow = this.ultraDataSourceCurve.Rows[gridRow.ListIndex];
            this.UpdateDataRowFromSetup(dataRow, this.Manager.CurrentSetup, this.Manager.CurrentCurves);
        }

        private void UpdatePumpCurveList()
        {
            // Only one load can run at a time; starting a second one is refused with an exception.
            if (this.backgroundWorkerLoadFiles.IsBusy)
            {
                throw new InvalidOperationException();
            }

            // From now on, changes to Directory trigger an immediate reload.
            this.displayed = true;
            this.ultraDataSourceCurve.Rows.Clear();
            this.files.Clear();
            this.UpdateEnabling();

            this.progressBarLoadFiles.Visible = true;
            // The folder is read here on the UI thread and passed as the worker argument.
            this.backgroundWorkerLoadFiles.RunWorkerAsync(this.ActualDirectory);
        }
        #endregion Methods

        #region Event handling

        private void FormPumpCurveList_Shown(object sender, EventArgs e)
        {
            this.UpdatePumpCurveList();
        }

        #region Background load file worker
        /// <summary>
        /// Runs on a worker thread; it only reads files and reports each one, and all grid and
        /// dictionary updates happen in ProgressChanged.
        /// </summary>
        private void backgroundWorkerLoadFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            string dir = e.Argument as string;
            foreach (string file in System.IO.Directory.EnumerateFiles(dir, "*" + PumpCurvesManager.FileExtension))
            {
                PumpCurveFileContent content;
                this.Manager.LoadFromFile(file, out content);
                var progress = new LoadProgressUserState { FileContent = content, FileName = file };
                // The percentage is always 0 because the marquee progress bar shows no amount;
                // only the user state matters.
                this.backgroundWorkerLoadFiles.ReportProgress(0, progress);
            }
        }

        private void backgroundWorkerLoadFiles_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            LoadProgressUserState progress = e.UserState as LoadProgressUserState;
            this.AddPumpCurveToList(progress.FileContent.Setup, progress.FileContent.Curves);
            // The file path is the key; Add throws if the same path is already cached.
            this.files.Add(progress.FileName, progress.FileContent);
        }

        private void backgroundWorkerLoadFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // The preferred selection is applied only after the first complete load and then
            // cleared so later reloads keep the user's selection.
            if (this.preferredSelection != null)
            {
                this.SelectGridRowWithName(this.preferredSelection);
                this.preferredSelection = null;
            }

            if (this.autoClose)
            {
                // Setting DialogResult closes the dialog the user tried to close while files were
                // loading.
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.progressBarLoadFiles.Visible = false;
                this.UpdateEnabling();
            }
        }
        #endregion Background load file worker

        #region Buttons event handling
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            PumpCurveSetup curveSetup = null;
            // The setup dialog fills localManager; the editor then starts from that setup, and
            // nothing is saved unless both dialogs return OK.
            PumpCurvesManager localManager = new PumpCurvesManager(this.Manager.Directory);
            using (FormPumpCurveSetup configWindow = new FormPumpCurveSetup(localManager, this.unitManager, true))
            {
                if (configWindow.ShowDialog(this) == DialogResult.OK)
                {
                    curveSetup = localManager.CurrentSetup;
                }
            }

            if (curveSetup != null)
            {
                this.DisplayPumpCurveEditor(localManager, true);
            }
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            this.ModifySelectedRow();
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            SelectedRowsCollection gridRows = this.gridCurves.Selected.Rows;
            if (gridRows.Count > 0)
            {
                string fileName;
                PumpCurveFileContent fileContent;
                var gridRow = gridRows[0];
                if (this.GetRowFileNameAndContent(gridRow, out fileName, out fileContent))
                {
                    // The rename dialog gets the shared manager and may return a new file name as
                    // well as a new curve name.
                    using (FormRenamePumpCurve renameWindow = new FormRenamePumpCurve(this.Manager))
                    {
                        renameWindow.CurveName = fileContent.Setup.Name;
                        renameWindow.FileName = fileName;
                        if (renameWindow.ShowDialog(this) == DialogResult.OK)
                        {
                            string oldCurveName = fileContent.Setup.Name;
                            // The cache entry is moved to the file name returned by the dialog so
                            // later lookups find the renamed file.
                            this.files.Remove(fileName);
                            fileContent.Setup.Name = renameWindow.CurveName;
                            this.files.Add(renameWindow.FileName, fileContent);
                            this.UpdateDataRowFromSetup(this.ultraDataSourceCurve.Rows[gridRow.ListIndex], fileContent.Setup, fileContent.Curves);
                            // The shared manager is loaded with the renamed content before saving
                            // so the save writes this curve.
                            this.Manager.CurrentCurves = fileContent.Curves;
                            this.Manager.CurrentSetup = fileContent.Setup;
                            this.Manager.SaveCurrentCurve();
                            if (OnPumpCurveChange != null)
                            {
                                PumpCurveEventsArg args = new PumpCurveEventsArg();
                                args.OldCurveName = oldCurveName;
                                args.NewCurveName = renameWindow.CurveName;
                                OnPumpCurveChange(this, args);
                            }
                        }
                    }
                }
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            SelectedRowsCollection gridRows = this.gridCurves.Selected.Rows;
            if (gridRows.Count > 0)
            {
                // Index of the last selected row, read before any row is removed, used later to
                // choose the row to select next.
                int lastGridIndex = gridRows[gridRows.Count - 1].Index;
                
                if (this.ConfirmDeleteCurves(gridRows))
                {
                    // A sorted set of data source indexes; row positions in the data source do not
                    // depend on the grid's sort order.
                    SortedSet<int> indexes = new SortedSet<int>();
                    foreach (var gridRow in gridRows)
                    {
                        indexes.Add(gridRow.ListIndex);
                    }

                    // Removing from the bottom to the top because the list is ordered and we want to remove the right indexes
                    foreach (int index in indexes.Reverse())
                    {
                        string curveName = this.ultraDataSourceCurve.Rows[index].GetCellValue(0).ToString();
                        // Finds the cached file with this curve name, deletes it from disk and
                        // drops it from the cache.
                        foreach (var pairFileContent in this.files)
                        {
                            if (pairFileContent.Value.Setup.Name == curveName)
                            {
                                // Delete file
                                File.Delete(pairFileContent.Key);
                                this.files.Remove(pairFileContent.Key);
                                // Leaving the loop right after Remove is required, because
                                // continuing to enumerate a dictionary that was just changed
                                // throws.
                                break;
                            }
                        }

                        // Removes the row from the grid
                        this.ultraDataSourceCurve.Rows.RemoveAt(index);

                        // Notify curve really deleted
                        if (OnPumpCurveChange != null)
                        {
                            PumpCurveEventsArg args = new PumpCurveEventsArg();
                            args.OldCurveName = curveName;
                            OnPumpCurveChange(this, args);
                        }
                    }

                    // Post selection of another one
                    if (this.gridCurves.Rows.Count > 0)
                    {
                        // Selects the row now at the place of the deleted block; for example six
                        // rows with rows 1 to 3 deleted give 3 - 3 + 1 = 1, the row that was below
                        // them. Deleting the last rows gives an index past the end, which is
                        // clamped to the new last row.
                        int index = lastGridIndex - indexes.Count + 1;
                        if (index >= this.gridCurves.Rows.Count)
                        {
                            index = this.gridCurves.Rows.Count - 1;
                        }

                        this.gridCurves.Selected.Rows.Add(this.gridCurves.Rows[index]);
                    }

                    this.UpdateEnabling();
                }
            }
        }
        #endregion Buttons event handling

        #region Others event handling
        private void linkLabelFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var dialog = new BrowseForFolderDialog())
            {
                dialog.Folder = this.ActualDirectory;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.Directory = dialog.Folder;
                }
            }
        }

        private void FormPumpCurveList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while loading; cancellation is requested and autoClose lets the
            // completion handler close the form.
            if (this.backgroundWorkerLoadFiles.IsBusy)
            {
                this.backgroundWorkerLoadFiles.CancelAsync();
                this.autoClose = true;
                e.Cancel = true;
            }
        }

        private void ultraGridCurves_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            this.UpdateEnabling();
        }
        #endregion Others event handling

        #endregion Event handling

        #region Unit changed wiring
        /// <summary>
        /// Handles the unit change
        /// </summary>
        private void unitManager_OnUnitChanged(object sender, EventArgs e)
        {
            // The footer symbol and number format are updated first, then each row's value is
            // converted from its stored setup.
            this.UpdateImpellerSizesUnit();
            this.UpdateImpellerSizesValues();
        }

        private void linkLabelOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the options dialog on its units page; any unit change comes back through
            // OnUnitChanged.
            FormAppBase.ApplicationContext.DisplaysToolsOptions(this, "Units");
        }
        #endregion Unit changed wiring

        private void FormPumpCurveList_Load(object sender, EventArgs e)
        {
            this.LoadColumnsCaptions();
            this.UpdateImpellerSizesUnit();

            // Subscribed at load and removed in Dispose, so the unit manager stops referencing and
            // calling this form once it is disposed.
            this.unitManager.OnUnitChanged += this.unitManager_OnUnitChanged;
        }

        private void ultraGridCurves_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            this.ModifySelectedRow();
        }

        #region Designer

        /// <summary>
        /// Owns the data source so it is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private BriraRa.Controls.Grid.Grid gridCurves;

        /// <summary>
        /// Holds the rows behind the grid; each row's Tag holds its PumpCurveSetup.
        /// </summary>
        private UltraDataSource ultraDataSourceCurve;

        private Button buttonAdd;

        private Button buttonModify;

        private Button buttonClose;

        private Button buttonRename;

        private LinkLabelWithMnemonic linkLabelFolder;

        /// <summary>
        /// Reports progress and supports cancellation; the handlers are connected in
        /// InitializeComponent.
        /// </summary>
        private BackgroundWorker backgroundWorkerLoadFiles;

        /// <summary>
        /// Marquee style, shown only while files are loading.
        /// </summary>
        private ProgressBar progressBarLoadFiles;

        private Button buttonDelete;

        private FlowLayoutPanel flowLayoutPanel1;

        private LinkLabelWithMnemonic linkLabelOptions;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.unitManager != null)
                {
                    // Unsubscribing keeps the unit manager from holding this form alive through
                    // its event after disposal.
                    this.unitManager.OnUnitChanged -= this.unitManager_OnUnitChanged;
                    this.unitManager = null;
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Name is the first column and is sorted ascending, the preview column is hidden, impeller
        /// sizes are stored as double, and the footer summary under the impeller size column shows
        /// the unit symbol set at load. Close is both the accept and the cancel button and returns
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPumpCurveList));
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnName, -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnImpellerSize);
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnPreview);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnDescription);
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings1 = new Infragistics.Win.UltraWinGrid.SummarySettings(keySummaryUnit, Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, keyColumnImpellerSize, 1, true, "Band 0", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnName);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnImpellerSize);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnPreview);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnDescription);
            this.gridCurves = new BriraRa.Controls.Grid.Grid();
            this.ultraDataSourceCurve = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRename = new System.Windows.Forms.Button();
            this.linkLabelFolder = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            this.backgroundWorkerLoadFiles = new System.ComponentModel.BackgroundWorker();
            this.progressBarLoadFiles = new System.Windows.Forms.ProgressBar();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.linkLabelOptions = new BriraRa.Common.WinForms.LinkLabelWithMnemonic();
            ((System.ComponentModel.ISupportInitialize)this.gridCurves).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ultraDataSourceCurve).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGridCurves
            // 
            resources.ApplyResources(this.gridCurves, "ultraGridCurves");
            this.gridCurves.DataSource = this.ultraDataSourceCurve;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            resources.ApplyResources(appearance10, "appearance10");
            appearance10.ForceApplyResources = "FontData|";
            this.gridCurves.DisplayLayout.Appearance = appearance10;
            this.gridCurves.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            ultraGridColumn5.Header.VisiblePosition = 0;
            ultraGridColumn5.Width = 170;
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "";
            ultraGridColumn6.CellAppearance = appearance4;
            resources.ApplyResources(ultraGridColumn6, "ultraGridColumn6");
            ultraGridColumn6.Header.VisiblePosition = 1;
            ultraGridColumn6.Width = 75;
            ultraGridColumn6.ForceApplyResources = "";
            ultraGridColumn7.Header.VisiblePosition = 2;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.Width = 83;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            ultraGridColumn8.CellAppearance = appearance3;
            ultraGridColumn8.Header.VisiblePosition = 3;
            ultraGridColumn8.Width = 229;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8});
            summarySettings1.DisplayFormat = keySummaryUnit;
            summarySettings1.GroupBySummaryValueAppearance = appearance5;
            summarySettings1.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Bottom;
            ultraGridBand1.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings1});
            this.gridCurves.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridCurves.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridCurves.DisplayLayout.MaxRowScrollRegions = 1;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            resources.ApplyResources(appearance12, "appearance12");
            appearance12.ForceApplyResources = "FontData|";
            this.gridCurves.DisplayLayout.Override.ActiveCellAppearance = appearance12;
            appearance13.BackColor = System.Drawing.SystemColors.Highlight;
            appearance13.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            this.gridCurves.DisplayLayout.Override.ActiveRowAppearance = appearance13;
            this.gridCurves.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridCurves.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            appearance14.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.gridCurves.DisplayLayout.Override.CellAppearance = appearance14;
            this.gridCurves.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridCurves.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridCurves.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.gridCurves.DisplayLayout.Override.RowAppearance = appearance15;
            this.gridCurves.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridCurves.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.gridCurves.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Bottom;
            appearance16.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.gridCurves.DisplayLayout.Override.SummaryFooterAppearance = appearance16;
            this.gridCurves.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance17.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance17, "appearance17");
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            appearance17.ForceApplyResources = "FontData|";
            this.gridCurves.DisplayLayout.Override.SummaryValueAppearance = appearance17;
            this.gridCurves.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridCurves.Name = "ultraGridCurves";
            this.gridCurves.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ultraGridCurves_AfterSelectChange);
            this.gridCurves.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGridCurves_DoubleClickRow);
            // 
            // ultraDataSourceCurve
            // 
            ultraDataColumn2.DataType = typeof(double);
            ultraDataColumn3.DataType = typeof(System.Drawing.Bitmap);
            this.ultraDataSourceCurve.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4});
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonModify
            // 
            resources.ApplyResources(this.buttonModify, "buttonModify");
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.UseVisualStyleBackColor = true;
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // buttonRename
            // 
            resources.ApplyResources(this.buttonRename, "buttonRename");
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.UseVisualStyleBackColor = true;
            this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
            // 
            // linkLabelFolder
            // 
            resources.ApplyResources(this.linkLabelFolder, "linkLabelFolder");
            this.linkLabelFolder.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelFolder.Name = "linkLabelFolder";
            this.linkLabelFolder.TabStop = true;
            this.linkLabelFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFolder_LinkClicked);
            // 
            // backgroundWorkerLoadFiles
            // 
            this.backgroundWorkerLoadFiles.WorkerReportsProgress = true;
            this.backgroundWorkerLoadFiles.WorkerSupportsCancellation = true;
            this.backgroundWorkerLoadFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLoadFiles_DoWork);
            this.backgroundWorkerLoadFiles.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerLoadFiles_ProgressChanged);
            this.backgroundWorkerLoadFiles.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLoadFiles_RunWorkerCompleted);
            // 
            // progressBarLoadFiles
            // 
            resources.ApplyResources(this.progressBarLoadFiles, "progressBarLoadFiles");
            this.progressBarLoadFiles.Name = "progressBarLoadFiles";
            this.progressBarLoadFiles.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.linkLabelFolder);
            this.flowLayoutPanel1.Controls.Add(this.linkLabelOptions);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // linkLabelOptions
            // 
            resources.ApplyResources(this.linkLabelOptions, "linkLabelOptions");
            this.linkLabelOptions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelOptions.Name = "linkLabelOptions";
            this.linkLabelOptions.TabStop = true;
            this.linkLabelOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOptions_LinkClicked);
            // 
            // FormPumpCurveList
            // 
            this.AcceptButton = this.buttonClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.progressBarLoadFiles);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonRename);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.gridCurves);
            this.MinimizeBox = false;
            this.Name = "FormPumpCurveList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPumpCurveList_FormClosing);
            this.Load += new System.EventHandler(this.FormPumpCurveList_Load);
            this.Shown += new System.EventHandler(this.FormPumpCurveList_Shown);
            ((System.ComponentModel.ISupportInitialize)this.gridCurves).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ultraDataSourceCurve).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
