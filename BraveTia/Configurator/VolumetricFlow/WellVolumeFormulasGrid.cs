/*
 * A WinForms user control that shows volume formula entries in a virtual grid. The UltraDataSource
 * holds only a row count, and the CellDataRequested handler pulls each cell value on demand from
 * localData, converted into the user's units. Edits flow the other way through BeforeCellUpdate,
 * which converts the value back, writes it into the entry and clears cached values so the grid
 * asks again. Call SetData before the other public members, since they dereference localData; it
 * also subscribes to unit changes so labels and values refresh.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using BriraRa.Common;
using BriraRa.Common.Units;
using BriraRa.Controls.Grid;
using BriraRa.Project.VolumetricFlow;

namespace BriraRa.BraveTia.Configurator.VolumetricFlow
{
	public class WellVolumeFormulasGrid : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Only ValidateCanAddEntry checks this limit; AddEntry itself accepts entries beyond it.
		/// </summary>
		private const int maximumEntryCount = 250;

		private const string keyColumnA = "A";
		private const string keyColumnB = "B";
		private const string keyColumnC = "C";
		private const string keyColumnD = "D";
		private const string keyColumnFromLevel = "FromLevel";
		private const string keyColumnVolumeToNext = "VolumeToNext";

		private const string keySummaryLevelUnit = "LevelUnit";
		private const string keySummaryVolumeUnit = "VolumeUnit";

		/// <summary>
		/// MakeAbsolute and MakeRelative replace this object, so callers must call GetData again
		/// after a conversion.
		/// </summary>
		private VolumeFormulaEntries localData;
		private UnitManager unitManager;

		public WellVolumeFormulasGrid()
		{
			InitializeComponent();
			PostInit();
		}

		/// <summary>
		/// After the row count is resynced, the new entry is located among the grid rows and made
		/// the active, selected row.
		/// </summary>
		public void AddEntry(VolumeFormulaEntry newEntry)
		{
			localData.AddEntry(newEntry);

			UpdateDataSourceAndGrid();

			gridGeometryFormulas.Focus();
			SelectEntry(newEntry);
		}

		/// <summary>
		/// Does nothing when the formulas are already absolute, so repeated calls are harmless.
		/// </summary>
		internal void ConvertToAbsoluteFormulas()
		{
			if (localData.IsUsingRelativeFormulas)
			{
				localData = localData.MakeAbsolute();
				UpdateDataSourceAndGrid();
			}
		}

		internal void ConvertToRelativeFormulas()
		{
			if (!localData.IsUsingRelativeFormulas)
			{
				localData = localData.MakeRelative();
				UpdateDataSourceAndGrid();
			}
		}

		/// <summary>
		/// The entry is removed by ListIndex, its position in localData, which stays correct when
		/// the grid is sorted. The row at the same visible index is then selected, or the one
		/// before it if the last row went. Example: with 3 rows, deleting visible row 2 leaves
		/// Count 2, so row 1 is selected. Deleting the only row gives -1, and nothing is selected.
		/// </summary>
		public void DeleteSelectedEntry()
		{
			SelectedRowsCollection rows = this.gridGeometryFormulas.Selected.Rows;
			if (rows.Count > 0)
			{
				UltraGridRow ultragridrow = rows[0];
				int index = ultragridrow.Index;
				localData.Entries.RemoveAt(ultragridrow.ListIndex);
				UpdateDataSourceAndGrid();
				if (index == localData.Entries.Count)
				{
					index--;
				}
				if (index >= 0)
				{
					UltraGridRow rowToSelect = this.gridGeometryFormulas.Rows[index];
					rowToSelect.Selected = true;
					this.gridGeometryFormulas.ActiveRow = rowToSelect;
				}
			}
		}

		public event EventHandler OnModifySelection;

		public VolumeFormulaEntries GetData()
		{
			return localData;
		}

		/// <summary>
		/// Maps the first selected grid row to its entry through ListIndex, or returns null when no
		/// row is selected.
		/// </summary>
		public VolumeFormulaEntry SelectedItem
		{
			get
			{
				SelectedRowsCollection rows = this.gridGeometryFormulas.Selected.Rows;
				if (rows.Count > 0)
				{
					return localData.Entries[rows[0].ListIndex];
				}
				return null;
			}
			set
			{
				SelectEntry(value);
			}
		}

		public event EventHandler SelectionChanged;

		/// <summary>
		/// The unit manager is set first so the unit labels are current. A null collection is
		/// replaced by an empty one, so localData is never null afterwards.
		/// </summary>
		public void SetData(VolumeFormulaEntries volumeFormulas, UnitManager unitManager)
		{
			SetUnitManager(unitManager);
			localData = volumeFormulas;
			if (localData == null)
			{
				localData = new VolumeFormulaEntries(true);
			}
			UpdateDataSourceAndGrid();
		}

		public void UpdateEntry(VolumeFormulaEntry existingEntry, VolumeFormulaEntry updatedEntry)
		{
			localData.UpdateEntry(existingEntry, updatedEntry);
			UpdateDataSourceAndGrid();

			gridGeometryFormulas.Focus();
			SelectEntry(updatedEntry);
		}

		/// <summary>
		/// Shows a warning to the user when the limit is reached, and returns false.
		/// </summary>
		public bool ValidateCanAddEntry()
		{
			bool canAdd = this.localData.Entries.Count < maximumEntryCount;
			if (!canAdd)
			{
				MessageBox.Show(ParentForm, VolumetricFlowResources.WarningTooManyVolumeFormulas,
					Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return canAdd;
		}

		/// <summary>
		/// Callers pass degree 3 for A, 2 for B, 1 for C and 0 for D. toUser is true when
		/// displaying a stored value and false when storing an edited one.
		/// </summary>
		private double? ConvertParam(double? param, double degree, bool toUser)
		{
			return VolumeFormulaConverter.ConvertParam(this.unitManager, param, degree, toUser);
		}

		private bool HasEntries
		{
			get
			{
				return (this.localData != null) && (this.localData.Entries.Count > 0);
			}
		}


		private void InitializeColumnsCaptions()
		{
			ColumnsCollection columns = this.gridGeometryFormulas.DisplayLayout.Bands[0].Columns;
			columns[keyColumnA].Header.Caption = VolumetricFlowResources.CaptionColumnA;
			columns[keyColumnB].Header.Caption = VolumetricFlowResources.CaptionColumnB;
			columns[keyColumnC].Header.Caption = VolumetricFlowResources.CaptionColumnC;
			columns[keyColumnD].Header.Caption = VolumetricFlowResources.CaptionColumnD;
			columns[keyColumnFromLevel].Header.Caption = VolumetricFlowResources.CaptionColumnFromLevel;
			columns[keyColumnVolumeToNext].Header.Caption = VolumetricFlowResources.CaptionColumnVolumeToNext;
		}

		private void PostInit()
		{
			bool designMode = base.DesignMode;
		}

		/// <summary>
		/// Walks the grid rows in display order and selects the first whose entry equals
		/// entryToSelect. If none matches, the selection stays cleared.
		/// </summary>
		private void SelectEntry(VolumeFormulaEntry entryToSelect)
		{
			this.gridGeometryFormulas.Selected.Rows.Clear();
			foreach (UltraGridRow row in this.gridGeometryFormulas.Rows)
			{
				if (this.localData.Entries[row.ListIndex] == entryToSelect)
				{
					this.gridGeometryFormulas.ActiveRow = row;
					row.Selected = true;
					break;
				}
			}
			gridGeometryFormulas.Focus();
		}

		/// <summary>
		/// Detaching from the old manager first stops a second subscription, and stops an old
		/// manager from calling into this control. Labels are refreshed only when a manager is
		/// present.
		/// </summary>
		private void SetUnitManager(UnitManager newUnitManager)
		{
			if (unitManager != null)
			{
				unitManager.OnUnitChanged -= unitManager_OnUnitChanged;
			}
			unitManager = newUnitManager;
			if (unitManager != null)
			{
				unitManager.OnUnitChanged += unitManager_OnUnitChanged;
				UpdateUnitsLabels();
			}
		}

		private void unitManager_OnUnitChanged(object sender, EventArgs e)
		{
			UpdateUnitsLabels();
			UpdateDataSourceAndGrid();
		}

		/// <summary>
		/// Resetting the cached values makes the data source raise CellDataRequested again when the
		/// grid refreshes, so converted values are shown anew.
		/// </summary>
		private void UpdateDataSourceAndGrid()
		{
			int count = localData != null ? localData.Entries.Count : 0;
			ultraDataSourceFormulas.Rows.SetCount(count);
			ultraDataSourceFormulas.ResetCachedValues();
			gridGeometryFormulas.Refresh();
		}

		private void UpdateUnitsLabels()
		{
			SummarySettingsCollection summaries = this.gridGeometryFormulas.Rows.Band.Summaries;
			summaries[keySummaryLevelUnit].DisplayFormat = unitManager.LengthUnitConverter.UnitSymbol;
			summaries[keySummaryVolumeUnit].DisplayFormat = unitManager.VolumeUnitConverter.UnitSymbol;
		}

		/// <summary>
		/// Cells stay empty until both the data and the unit manager are set. e.Row.Index is the
		/// data-source row, which matches the entry's position in localData.Entries.
		/// </summary>
		private void ultraDataSourceGeometryFormulas_CellDataRequested(object sender, Infragistics.Win.UltraWinDataSource.CellDataRequestedEventArgs e)
		{
			if (localData == null)
			{
				return;
			}

			if (unitManager == null)
			{
				return;
			}

			VolumeFormulaEntry item = this.localData.Entries[e.Row.Index];
			switch (e.Column.Key)
			{
				case keyColumnA:
					e.Data = ConvertParam(item.A, 3, true);
					break;

				case keyColumnB:
					e.Data = ConvertParam(item.B, 2, true);
					break;

				case keyColumnC:
					e.Data = ConvertParam(item.C, 1, true);
					break;

				case keyColumnD:
					e.Data = ConvertParam(item.D, 0, true);
					break;

				case keyColumnFromLevel:
					e.Data = unitManager.LengthUnitConverter.ConvertTo(item.FromLevel);
					break;

				case keyColumnVolumeToNext:
					double? nullableVolumeAtLevel = ComputeVolumeToNextLevelInLiters(item, e.Row.Index + 1);
					e.Data = unitManager.VolumeUnitConverter.ConvertTo(nullableVolumeAtLevel);
					break;
			}
		}

		/// <summary>
		/// Returns null for the last entry, when either level is missing, or when a volume cannot
		/// be computed. Relative example: levels 2 and 5 give ComputeVolumeAtHeight(3). Absolute
		/// example: the same levels give V(5) minus V(2), both taken from this entry's formula.
		/// </summary>
		private double? ComputeVolumeToNextLevelInLiters(VolumeFormulaEntry item, int nextIndex)
		{
			if (item.FromLevel != null && nextIndex < localData.Entries.Count)
			{
				VolumeFormulaEntry itemNext = localData.Entries[nextIndex];
				if (itemNext.FromLevel != null)
				{
					if (localData.IsUsingRelativeFormulas)
					{
						double height = itemNext.FromLevel.Value - item.FromLevel.Value;
						return item.ComputeVolumeAtHeight(height);
					}
					else
					{
						double? volumeAtNextLevel = item.ComputeVolumeAtHeight(itemNext.FromLevel.Value);
						double? volumeAtCurrentLevel = item.ComputeVolumeAtHeight(item.FromLevel.Value);
						return (volumeAtNextLevel != null && volumeAtCurrentLevel != null)
							? volumeAtNextLevel.Value - volumeAtCurrentLevel.Value
							: (double?)null;
					}

				}
			}
			return null;
		}

		/// <summary>
		/// A value that is not a double arrives as null and is stored as null. The entry is changed
		/// directly, before the grid commits the cell.
		/// </summary>
		private void gridGeometryFormulas_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
		{
			UltraGridRow row = e.Cell.Row;
			double? newValue = e.NewValue as double?;
			VolumeFormulaEntry item = this.localData.Entries[row.ListIndex];
			bool updateFollowing = false;

			switch (e.Cell.Column.Key)
			{
				case keyColumnFromLevel:
					item.FromLevel = unitManager.LengthUnitConverter.ConvertFrom(newValue);
					updateFollowing = true;
					break;

				case keyColumnA:
					item.A = ConvertParam(newValue, 3, false);
					break;

				case keyColumnB:
					item.B = ConvertParam(newValue, 2, false);
					break;

				case keyColumnC:
					item.C = ConvertParam(newValue, 1, false);
					break;

				case keyColumnD:
					item.D = ConvertParam(newValue, 0, false);
					break;
			}
			ultraDataSourceFormulas.Rows[row.ListIndex].ResetCachedValues();
			// A changed FromLevel also changes the previous row's volume to next, so the whole
			// column is reset. Coefficient edits affect only their own row.
			if (updateFollowing)
			{
				ultraDataSourceFormulas.Band.Columns[keyColumnVolumeToNext].ResetCachedValues();
			}

			this.gridGeometryFormulas.Refresh();
		}

		/// <summary>
		/// Captions are skipped in the designer, where the resources may not be available.
		/// </summary>
		private void WellVolumeFormulasGrid_Load(object sender, EventArgs e)
		{
			if (base.DesignMode)
			{
				return;
			}
			InitializeColumnsCaptions();
		}

		/// <summary>
		/// Re-raised with the grid as sender, not this control.
		/// </summary>
		private void gridGeometryFormulas_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			if (this.SelectionChanged != null)
			{
				this.SelectionChanged(sender, EventArgs.Empty);
			}
		}

		private void gridGeometryFormulas_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			if (this.OnModifySelection != null)
			{
				this.OnModifySelection(sender, EventArgs.Empty);
			}
		}

		private void PreDispose()
		{
			SetUnitManager(null);
		}

		/// <summary>
		/// Leaving the unit manager here removes this control's handler from the manager's event.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				PreDispose();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The FromLevel column starts sorted descending. The two formula summaries sit under
		/// FromLevel and VolumeToNext, and their "unit" display text is replaced with unit symbols
		/// by UpdateUnitsLabels. Every data column is typed double to match the converted values.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnFromLevel = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnFromLevel, -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnA = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnA);
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnB = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnB);
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnC = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnC);
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnD = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnD);
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnVolumeToNext = new Infragistics.Win.UltraWinGrid.UltraGridColumn(keyColumnVolumeToNext);
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.SummarySettings summarySettingsLevelUnit = new Infragistics.Win.UltraWinGrid.SummarySettings(keySummaryLevelUnit, Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, keyColumnFromLevel, 0, true, "Band 0", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.SummarySettings summarySettingsVolumeUnit = new Infragistics.Win.UltraWinGrid.SummarySettings(keySummaryVolumeUnit, Infragistics.Win.UltraWinGrid.SummaryType.Formula, null, keyColumnVolumeToNext, 5, true, "Band 0", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null, -1, false);
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(16453722);
			Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(20856601);
			Infragistics.Win.ValueList valueList3 = new Infragistics.Win.ValueList(27721316);
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnFromLevel = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnFromLevel);
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnA = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnA);
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnB = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnB);
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnC);
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnD = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnD);
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumnVolumeToNext = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(keyColumnVolumeToNext);
			this.gridGeometryFormulas = new BriraRa.Controls.Grid.Grid();
			this.ultraDataSourceFormulas = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gridGeometryFormulas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceFormulas)).BeginInit();
			this.SuspendLayout();
			// 
			// gridGeometryFormulas
			// 
			this.gridGeometryFormulas.DataSource = this.ultraDataSourceFormulas;
			this.gridGeometryFormulas.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridBand1.ColHeaderLines = 2;
			ultraGridColumnFromLevel.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			appearance1.TextHAlignAsString = "Right";
			ultraGridColumnFromLevel.CellAppearance = appearance1;
			ultraGridColumnFromLevel.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumnFromLevel.Format = "N4";
			ultraGridColumnFromLevel.Header.VisiblePosition = 0;
			ultraGridColumnFromLevel.MaskInput = "{LOC}-nnn,nnn,nnn.nnnn";
			ultraGridColumnFromLevel.MaxWidth = 120;
			ultraGridColumnFromLevel.MinWidth = 40;
			ultraGridColumnFromLevel.Width = 92;
			ultraGridColumnA.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			appearance2.TextHAlignAsString = "Right";
			ultraGridColumnA.CellAppearance = appearance2;
			ultraGridColumnA.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumnA.Format = "G5";
			ultraGridColumnA.Header.VisiblePosition = 1;
			ultraGridColumnA.MaskInput = "{LOC}-nnn,nnn,nnn.nnnnnn";
			ultraGridColumnA.MaxWidth = 120;
			ultraGridColumnA.MinWidth = 40;
			ultraGridColumnA.Width = 65;
			ultraGridColumnB.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			appearance3.TextHAlignAsString = "Right";
			ultraGridColumnB.CellAppearance = appearance3;
			ultraGridColumnB.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumnB.Format = "G5";
			ultraGridColumnB.Header.VisiblePosition = 2;
			ultraGridColumnB.MaskInput = "{LOC}-nnn,nnn,nnn.nnnnnn";
			ultraGridColumnB.MaxWidth = 120;
			ultraGridColumnB.MinWidth = 40;
			ultraGridColumnB.Width = 65;
			ultraGridColumnC.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			appearance4.TextHAlignAsString = "Right";
			ultraGridColumnC.CellAppearance = appearance4;
			ultraGridColumnC.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumnC.Format = "G5";
			ultraGridColumnC.Header.VisiblePosition = 3;
			ultraGridColumnC.MaskInput = "{LOC}-nnn,nnn,nnn.nnnnnn";
			ultraGridColumnC.MaxWidth = 120;
			ultraGridColumnC.MinWidth = 40;
			ultraGridColumnC.Width = 65;
			ultraGridColumnD.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			appearance5.TextHAlignAsString = "Right";
			ultraGridColumnD.CellAppearance = appearance5;
			ultraGridColumnD.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumnD.Format = "G5";
			ultraGridColumnD.Header.VisiblePosition = 4;
			ultraGridColumnD.MaskInput = "{LOC}-nnn,nnn,nnn.nnnnnn";
			ultraGridColumnD.MaxWidth = 120;
			ultraGridColumnD.MinWidth = 40;
			ultraGridColumnD.Width = 65;
			ultraGridColumnVolumeToNext.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			appearance6.TextHAlignAsString = "Right";
			ultraGridColumnVolumeToNext.CellAppearance = appearance6;
			ultraGridColumnVolumeToNext.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridColumnVolumeToNext.Format = "N3";
			ultraGridColumnVolumeToNext.Header.VisiblePosition = 5;
			ultraGridColumnVolumeToNext.MaskInput = "{LOC}-nnn,nnn,nnn.nnnn";
			ultraGridColumnVolumeToNext.MaxWidth = 120;
			ultraGridColumnVolumeToNext.MinWidth = 40;
			ultraGridColumnVolumeToNext.Width = 92;
			ultraGridBand1.Columns.AddRange(new object[] {
				ultraGridColumnFromLevel,
				ultraGridColumnA,
				ultraGridColumnB,
				ultraGridColumnC,
				ultraGridColumnD,
				ultraGridColumnVolumeToNext});
			ultraGridBand1.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Bottom;
			appearance7.BorderColor = System.Drawing.Color.Transparent;
			ultraGridBand1.Override.SummaryFooterAppearance = appearance7;
			ultraGridBand1.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance8.BackColor = System.Drawing.Color.Transparent;
			appearance8.BorderColor = System.Drawing.Color.Transparent;
			appearance8.TextHAlignAsString = "Right";
			ultraGridBand1.Override.SummaryValueAppearance = appearance8;
			summarySettingsLevelUnit.DisplayFormat = "unit";
			summarySettingsLevelUnit.GroupBySummaryValueAppearance = appearance9;
			summarySettingsVolumeUnit.DisplayFormat = "unit";
			summarySettingsVolumeUnit.GroupBySummaryValueAppearance = appearance10;
			ultraGridBand1.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
				summarySettingsLevelUnit,
				summarySettingsVolumeUnit});
			this.gridGeometryFormulas.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.gridGeometryFormulas.DisplayLayout.MaxColScrollRegions = 1;
			this.gridGeometryFormulas.DisplayLayout.MaxRowScrollRegions = 1;
			this.gridGeometryFormulas.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.gridGeometryFormulas.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.gridGeometryFormulas.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
			this.gridGeometryFormulas.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance11.BorderColor = System.Drawing.SystemColors.Control;
			this.gridGeometryFormulas.DisplayLayout.Override.CellAppearance = appearance11;
			this.gridGeometryFormulas.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.gridGeometryFormulas.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance12.BorderColor = System.Drawing.SystemColors.Control;
			this.gridGeometryFormulas.DisplayLayout.Override.RowAppearance = appearance12;
			this.gridGeometryFormulas.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.gridGeometryFormulas.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			this.gridGeometryFormulas.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
			this.gridGeometryFormulas.DisplayLayout.Override.SummaryFooterAppearance = appearance13;
			this.gridGeometryFormulas.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.gridGeometryFormulas.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.gridGeometryFormulas.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			valueList1.Key = "Functions";
			valueList1.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
			valueList2.Key = "Sensors";
			valueList2.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
			valueList3.Key = "IOs";
			this.gridGeometryFormulas.DisplayLayout.ValueLists.AddRange(new Infragistics.Win.ValueList[] {
				valueList1,
				valueList2,
				valueList3});
			this.gridGeometryFormulas.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.gridGeometryFormulas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridGeometryFormulas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.gridGeometryFormulas.Location = new System.Drawing.Point(0, 0);
			this.gridGeometryFormulas.Name = "gridGeometryFormulas";
			this.gridGeometryFormulas.Size = new System.Drawing.Size(446, 183);
			this.gridGeometryFormulas.TabIndex = 1;
			this.gridGeometryFormulas.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridGeometryFormulas_AfterSelectChange);
			this.gridGeometryFormulas.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.gridGeometryFormulas_BeforeCellUpdate);
			this.gridGeometryFormulas.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.gridGeometryFormulas_DoubleClickRow);
			// 
			// ultraDataSourceFormulas
			// 
			this.ultraDataSourceFormulas.Band.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
			this.ultraDataSourceFormulas.Band.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			ultraDataColumnFromLevel.DataType = typeof(double);
			ultraDataColumnA.DataType = typeof(double);
			ultraDataColumnB.DataType = typeof(double);
			ultraDataColumnC.DataType = typeof(double);
			ultraDataColumnD.DataType = typeof(double);
			ultraDataColumnVolumeToNext.DataType = typeof(double);
			this.ultraDataSourceFormulas.Band.Columns.AddRange(new object[] {
				ultraDataColumnFromLevel,
				ultraDataColumnA,
				ultraDataColumnB,
				ultraDataColumnC,
				ultraDataColumnD,
				ultraDataColumnVolumeToNext});
			this.ultraDataSourceFormulas.CellDataRequested += new Infragistics.Win.UltraWinDataSource.CellDataRequestedEventHandler(this.ultraDataSourceGeometryFormulas_CellDataRequested);
			// 
			// WellVolumeFormulasGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridGeometryFormulas);
			this.Name = "WellVolumeFormulasGrid";
			this.Size = new System.Drawing.Size(446, 183);
			this.Load += new System.EventHandler(this.WellVolumeFormulasGrid_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridGeometryFormulas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceFormulas)).EndInit();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		private Grid gridGeometryFormulas;
		private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceFormulas;
	}
}
