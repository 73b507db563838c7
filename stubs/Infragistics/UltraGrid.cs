// Stand-in for the Infragistics library (not served by any registry): the grid control. It builds
// its band, columns and rows from its DataSource (an UltraDataSource, a list or a BindingSource),
// raises the row and cell events, keeps selection, active row and edit state, and shows its
// visible rows and cells as text in a DataGridView; a list cell drops its value list down when clicked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGrid : Control, ISupportInitialize
	{
		private readonly DataGridView view;
		private object dataSource;
		private string dataMember;
		private UltraDataSource ultraDataSource;
		private IList list;
		private PropertyDescriptorCollection properties;
		private UltraGridRow activeRow, templateAddRow;
		private UltraGridCell activeCell;
		private int initCount, updateCount;
		private bool syncing, initializingRow, layoutInitialized;
		private ListBox dropDown;
		private UltraGridCell droppedCell, changingCell;
		private string changingText;
		private readonly ToolTip headerToolTip = new ToolTip();
		private int toolTipColumn = -1;

		public UltraGrid()
		{
			DisplayLayout = new UltraGridLayout(this);
			Rows = new RowsCollection(this);
			Selected = new Selected(this);
			view = new DataGridView
			{
				Dock = DockStyle.Fill,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				AllowUserToResizeRows = false,
				RowHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable,
				BackgroundColor = SystemColors.Window,
			};
			view.SelectionChanged += View_SelectionChanged;
			view.CellValueChanged += View_CellValueChanged;
			view.CellBeginEdit += View_CellBeginEdit;
			view.CellEndEdit += View_CellEndEdit;
			view.CellDoubleClick += View_CellDoubleClick;
			view.CellClick += View_CellClick;
			view.CellMouseEnter += View_CellMouseEnter;
			view.MouseMove += View_MouseMove;
			view.MouseLeave += (s, e) => ShowHeaderToolTip(-1);
			view.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
			view.CellPainting += View_CellPainting;
			view.KeyDown += (s, e) => OnKeyDown(e);
			view.KeyUp += (s, e) => OnKeyUp(e);
			view.KeyPress += (s, e) => OnKeyPress(e);
			view.MouseDown += (s, e) => OnMouseDown(e);
			view.MouseUp += (s, e) => OnMouseUp(e);
			view.Enter += (s, e) => OnEnter(e);
			view.Leave += (s, e) => OnLeave(e);
			Controls.Add(view);
		}

		#region Properties
		public UltraGridLayout DisplayLayout { get; private set; }
		public RowsCollection Rows { get; private set; }
		public Selected Selected { get; private set; }
		/// <summary>
		/// In this stub a draw filter is asked only about cell elements and only for the
		/// AfterDrawElement phase, unlike Infragistics, which offers it every element and draw
		/// phase.
		/// </summary>
		public IUIElementDrawFilter DrawFilter { get; set; }
		/// <summary>Evaluates the columns' formulas.</summary>
		public Infragistics.Win.UltraWinCalcManager.UltraCalcManager CalcManager { get; set; }
		public Infragistics.Win.UIElementBorderStyle BorderStyle { get; set; }
		/// <summary>
		/// UpdateMode, SyncWithCurrencyManager, UseOsThemes and UseFlatMode are only stored in this
		/// stub and change no behavior, unlike Infragistics, where UpdateMode for one decides when
		/// row edits are committed.
		/// </summary>
		public bool UpdateMode { get; set; }
		public bool SyncWithCurrencyManager { get; set; }
		public bool UseAppStyling { get; set; }
		public bool UseOsThemes { get; set; }
		public DefaultableBoolean UseFlatMode { get; set; }
		/// <summary>
		/// Only stored in this stub: the active row is not drawn with this appearance, unlike
		/// Infragistics, which applies it.
		/// </summary>
		public Infragistics.Win.Appearance ActiveRowAppearance { get; set; }
		internal bool CellInEditMode { get; private set; }
		internal UltraGridRow TemplateAddRow { get { return templateAddRow; } }

		/// <summary>The rows as shown: the add row (when the layout allows adding) and the rows not hidden.</summary>
		internal List<UltraGridRow> DisplayRows
		{
			get
			{
				var rows = Rows.List.Where(r => !r.Hidden && !r.IsFilteredOut).ToList();
				if (templateAddRow != null)
				{
					if (AddRowOnTop) rows.Insert(0, templateAddRow); else rows.Add(templateAddRow);
				}
				return rows;
			}
		}

		private AllowAddNew AllowAddNewResolved
		{
			get
			{
				var band = DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0] : null;
				if (band != null && band.Override.AllowAddNew != AllowAddNew.Default) return band.Override.AllowAddNew;
				return DisplayLayout.Override.AllowAddNew;
			}
		}

		private bool AddRowOnTop
		{
			get { var a = AllowAddNewResolved; return a == AllowAddNew.FixedAddRowOnTop || a == AllowAddNew.TemplateOnTop || a == AllowAddNew.TemplateOnTopWithTabRepeat; }
		}

		[DefaultValue(null)]
		public object DataSource
		{
			get { return dataSource; }
			set { SetDataBinding(value, dataMember); }
		}

		[DefaultValue(null)]
		public string DataMember
		{
			get { return dataMember; }
			set { SetDataBinding(dataSource, value); }
		}

		public UltraGridRow ActiveRow
		{
			get { return activeRow; }
			set
			{
				if (activeRow == value) return;
				var e = new CancelableRowEventArgs(value);
				if (value != null) { OnBeforeRowActivate(e); if (e.Cancel) return; }
				if (activeCell != null && activeCell.Row != value) ActiveCell = null;
				activeRow = value;
				if (value != null) OnAfterRowActivate(EventArgs.Empty);
				ShowActive();
			}
		}

		public UltraGridCell ActiveCell
		{
			get { return activeCell; }
			set
			{
				if (activeCell == value) return;
				if (value != null)
				{
					var e = new CancelableCellEventArgs(value);
					OnBeforeCellActivate(e);
					if (e.Cancel) return;
				}
				if (CellInEditMode) ExitEditMode();
				activeCell = value;
				if (value != null)
				{
					ActiveRow = value.Row;
					OnAfterCellActivate(EventArgs.Empty);
				}
				ShowActive();
			}
		}
		#endregion

		#region Events
		public event InitializeRowEventHandler InitializeRow;
		public event InitializeLayoutEventHandler InitializeLayout;
		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event DoubleClickRowEventHandler DoubleClickRow;
		public event DoubleClickCellEventHandler DoubleClickCell;
		public event BeforeCellUpdateEventHandler BeforeCellUpdate;
		public event CellEventHandler AfterCellUpdate;
		public event CellEventHandler CellChange;
		public event CellEventHandler CellListSelect;
		public event CellEventHandler ClickCell;
		public event CancelableCellEventHandler BeforeCellActivate;
		public event CancelableCellEventHandler BeforeCellListDropDown;
		public event CancelableCellEventHandler BeforeEnterEditMode;
		public event CancelableRowEventHandler BeforeRowUpdate;
		public event CancelableRowEventHandler BeforeRowActivate;
		public event RowEventHandler AfterRowUpdate;
		public event RowEventHandler AfterRowInsert;
		public event EventHandler AfterRowActivate;
		public event EventHandler AfterCellActivate;
		public event EventHandler AfterEnterEditMode;
		public event EventHandler AfterExitEditMode;
		public event UIElementEventHandler MouseEnterElement;
		/// <summary>
		/// MouseLeaveElement is never raised in this stub, and MouseEnterElement only for cells,
		/// unlike Infragistics, which raises both for its UI elements in general.
		/// </summary>
		public event UIElementEventHandler MouseLeaveElement;
		public event AfterHeaderCheckStateChangedEventHandler AfterHeaderCheckStateChanged;

		protected virtual void OnInitializeRow(InitializeRowEventArgs e) { if (InitializeRow != null) InitializeRow(this, e); }
		protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e) { if (InitializeLayout != null) InitializeLayout(this, e); }
		protected virtual void OnAfterSelectChange(AfterSelectChangeEventArgs e) { if (AfterSelectChange != null) AfterSelectChange(this, e); }
		protected virtual void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e) { if (BeforeCellUpdate != null) BeforeCellUpdate(this, e); }
		protected virtual void OnAfterCellUpdate(CellEventArgs e) { if (AfterCellUpdate != null) AfterCellUpdate(this, e); }
		protected virtual void OnBeforeCellActivate(CancelableCellEventArgs e) { if (BeforeCellActivate != null) BeforeCellActivate(this, e); }
		protected virtual void OnBeforeRowActivate(CancelableRowEventArgs e) { if (BeforeRowActivate != null) BeforeRowActivate(this, e); }
		protected virtual void OnAfterRowActivate(EventArgs e) { if (AfterRowActivate != null) AfterRowActivate(this, e); }
		protected virtual void OnAfterCellActivate(EventArgs e) { if (AfterCellActivate != null) AfterCellActivate(this, e); }
		protected virtual void OnAfterEnterEditMode() { if (AfterEnterEditMode != null) AfterEnterEditMode(this, EventArgs.Empty); }
		protected virtual void OnAfterExitEditMode() { if (AfterExitEditMode != null) AfterExitEditMode(this, EventArgs.Empty); }
		internal void OnAfterHeaderCheckStateChanged(UltraGridColumn column, RowsCollection rows)
		{
			if (AfterHeaderCheckStateChanged != null) AfterHeaderCheckStateChanged(this, new AfterHeaderCheckStateChangedEventArgs(column, rows));
			RefreshView();
		}
		#endregion

		#region Data binding
		public void SetDataBinding(object dataSource, string dataMember)
		{
			if (ultraDataSource != null) { ultraDataSource.Reset -= Source_Reset; ultraDataSource.RowChanged -= Source_RowChanged; }
			var oldBindingList = list as IBindingList;
			if (oldBindingList != null) oldBindingList.ListChanged -= List_ListChanged;
			this.dataSource = dataSource;
			this.dataMember = dataMember;
			ultraDataSource = dataSource as UltraDataSource;
			list = null;
			properties = null;
			if (ultraDataSource != null)
			{
				ultraDataSource.Reset += Source_Reset;
				ultraDataSource.RowChanged += Source_RowChanged;
			}
			else if (dataSource != null)
			{
				list = ListBindingHelper.GetList(dataSource, dataMember) as IList;
				properties = ListBindingHelper.GetListItemProperties(list);
				var bindingList = list as IBindingList;
				if (bindingList != null) bindingList.ListChanged += List_ListChanged;
			}
			layoutInitialized = false;
			if (initCount == 0) Bind();
		}

		private void Source_Reset(object sender, EventArgs e) { if (initCount == 0) Bind(); }
		private void Source_RowChanged(object sender, UltraDataRowEventArgs e) { if (updateCount == 0) RefreshView(); }

		private void List_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (initCount > 0) return;
			if (e.ListChangedType == ListChangedType.ItemChanged) RefreshView();
			else { properties = ListBindingHelper.GetListItemProperties(list); Bind(); }
		}

		/// <summary>Makes band 0 hold a column for each field of the source (keeping those the designer set up), then the rows.</summary>
		private void Bind()
		{
			// Only band 0 is built and shown in this stub; a hierarchical source gets no child
			// bands, unlike Infragistics, which shows related child rows in their own bands.
			if (DisplayLayout.Bands.Count == 0) DisplayLayout.Bands.Add(new UltraGridBand("Band 0", -1));
			var band = DisplayLayout.Bands[0];
			if (ultraDataSource != null)
			{
				foreach (UltraDataColumn dc in ultraDataSource.Band.Columns) BindColumn(band, dc.Key, dc.DataType);
			}
			else if (properties != null)
			{
				foreach (PropertyDescriptor pd in properties) BindColumn(band, pd.Name, pd.PropertyType);
			}
			int position = 0;
			foreach (var c in band.Columns.OrderBy(c => c.Header.VisiblePosition).ThenBy(c => c.Index).ToList()) c.Header.VisiblePosition = position++;
			if (!layoutInitialized && dataSource != null)
			{
				layoutInitialized = true;
				OnInitializeLayout(new InitializeLayoutEventArgs(DisplayLayout));
			}
			ReloadRows();
		}

		private static void BindColumn(UltraGridBand band, string key, Type type)
		{
			var column = band.Columns.FromKey(key) ?? band.Columns.Add(key);
			column.IsBound = true;
			column.DataType = type;
		}

		private int SourceCount
		{
			get
			{
				if (ultraDataSource != null) return ultraDataSource.Rows.Count;
				return list != null ? list.Count : 0;
			}
		}

		/// <summary>Builds one row per source item, raising InitializeRow for each.</summary>
		internal void ReloadRows()
		{
			var old = Rows.List.ToDictionary(r => r.ListIndex);
			Rows.List.Clear();
			for (int i = 0; i < SourceCount; i++)
			{
				UltraGridRow row;
				if (!old.TryGetValue(i, out row)) row = new UltraGridRow(this, i, false);
				Rows.List.Add(row);
			}
			var a = AllowAddNewResolved;
			templateAddRow = (a != AllowAddNew.Default && a != AllowAddNew.No && a != AllowAddNew.Yes) ? (templateAddRow ?? new UltraGridRow(this, -1, true)) : null;
			Selected.Rows.Keep(r => Rows.List.Contains(r) || r == templateAddRow);
			if (activeRow != null && !Rows.List.Contains(activeRow) && activeRow != templateAddRow) { activeCell = null; activeRow = null; }
			SortRowsCore();
			foreach (var row in Rows.List.ToList()) FireInitializeRow(row, old.ContainsKey(row.ListIndex));
			if (templateAddRow != null) FireInitializeRow(templateAddRow, false);
			RefreshView();
		}

		internal void ReloadRow(UltraGridRow row)
		{
			if (ultraDataSource != null && row.ListIndex >= 0) ultraDataSource.Rows[row.ListIndex].ResetCachedValues();
		}

		internal void FireInitializeRow(UltraGridRow row, bool reInitialize)
		{
			if (initializingRow) return;
			initializingRow = true;
			try { OnInitializeRow(new InitializeRowEventArgs(row, reInitialize)); }
			finally { initializingRow = false; }
		}

		internal object GetListObject(UltraGridRow row)
		{
			if (row.IsAddRow || row.ListIndex < 0) return null;
			if (ultraDataSource != null) return ultraDataSource.Rows[row.ListIndex];
			return list != null ? list[row.ListIndex] : null;
		}

		internal object GetValue(UltraGridRow row, UltraGridColumn column)
		{
			object value;
			if (!string.IsNullOrEmpty(column.Formula) && CalcManager != null)
			{
				try { return CalcManager.Evaluate(column.Formula, key => row.IsAddRow ? null : GetValue(row, row.Band.Columns[key])); }
				catch (Exception ex) when (ex is FormatException || ex is InvalidOperationException || ex is ArgumentException || ex is InvalidCastException) { return column.FormulaErrorValue; }
			}
			if (!column.IsBound || row.IsAddRow || row.ListIndex < 0)
				return row.UnboundValues.TryGetValue(column.Key, out value) ? value : column.DefaultCellValue;
			if (ultraDataSource != null) return ultraDataSource.Rows[row.ListIndex].GetCellValue(column.Key);
			var pd = properties == null ? null : properties.Find(column.Key, false);
			return pd == null ? null : pd.GetValue(list[row.ListIndex]);
		}

		private void SetValue(UltraGridRow row, UltraGridColumn column, object value)
		{
			if (!column.IsBound || row.IsAddRow || row.ListIndex < 0) { row.UnboundValues[column.Key] = value; return; }
			updateCount++;
			try
			{
				if (ultraDataSource != null) ultraDataSource.Rows[row.ListIndex].SetCellValue(column.Key, value);
				else
				{
					var pd = properties.Find(column.Key, false);
					if (pd != null && !pd.IsReadOnly) pd.SetValue(list[row.ListIndex], value);
				}
			}
			finally { updateCount--; }
		}

		/// <summary>Writes a cell's value: BeforeCellUpdate may cancel; then AfterCellUpdate and InitializeRow.</summary>
		internal bool UpdateCell(UltraGridCell cell, object value)
		{
			var e = new BeforeCellUpdateEventArgs(cell, value);
			OnBeforeCellUpdate(e);
			if (e.Cancel) return false;
			if (!cell.DataChanged) cell.OriginalValue = cell.Value;
			SetValue(cell.Row, cell.Column, value);
			cell.DataChanged = true;
			cell.Row.DataChanged = true;
			OnAfterCellUpdate(new CellEventArgs(cell));
			if (!initializingRow) FireInitializeRow(cell.Row, true);
			RefreshView();
			return true;
		}

		/// <summary>Commits a changed row: BeforeRowUpdate may cancel; a changed add row becomes a new source row.</summary>
		internal bool CommitRow(UltraGridRow row)
		{
			if (row == null || !row.DataChanged) return true;
			var e = new CancelableRowEventArgs(row);
			if (BeforeRowUpdate != null) BeforeRowUpdate(this, e);
			if (e.Cancel) return false;
			row.DataChanged = false;
			if (row.IsAddRow) { AddRowFromTemplate(row); return true; }
			if (ultraDataSource != null && row.ListIndex >= 0) ultraDataSource.Rows[row.ListIndex].EndEdit();
			if (AfterRowUpdate != null) AfterRowUpdate(this, new RowEventArgs(row));
			return true;
		}

		private void AddRowFromTemplate(UltraGridRow addRow)
		{
			var values = new Dictionary<string, object>(addRow.UnboundValues);
			addRow.UnboundValues.Clear();
			initCount++;
			try
			{
				if (ultraDataSource != null)
				{
					var dataRow = ultraDataSource.Rows.Add();
					foreach (var kv in values) if (ultraDataSource.Band.Columns.Exists(kv.Key)) dataRow.SetCellValue(kv.Key, kv.Value);
				}
				else if (list is IBindingList)
				{
					var item = ((IBindingList)list).AddNew();
					foreach (var kv in values) { var pd = properties.Find(kv.Key, false); if (pd != null && !pd.IsReadOnly) pd.SetValue(item, kv.Value); }
				}
			}
			finally { initCount--; }
			Bind();
			var newRow = Rows.List.LastOrDefault();
			if (newRow != null)
			{
				foreach (var kv in values) if (!DisplayLayout.Bands[0].Columns[kv.Key].IsBound) newRow.UnboundValues[kv.Key] = kv.Value;
				if (AfterRowInsert != null) AfterRowInsert(this, new RowEventArgs(newRow));
			}
		}

		internal bool DeleteRow(UltraGridRow row)
		{
			if (row.IsAddRow || row.ListIndex < 0) return false;
			if (ultraDataSource != null) ultraDataSource.Rows.RemoveAt(row.ListIndex);
			else if (list != null) { list.RemoveAt(row.ListIndex); if (!(list is IBindingList)) Bind(); }
			return true;
		}

		/// <summary>Sorts the rows by the band's sorted columns.</summary>
		internal void SortRows() { SortRowsCore(); RefreshView(); }

		private void SortRowsCore()
		{
			if (DisplayLayout.Bands.Count == 0) return;
			var sorted = DisplayLayout.Bands[0].SortedColumns.ToList();
			if (sorted.Count == 0) return;
			var rows = Rows.List.ToList();
			rows.Sort((a, b) =>
			{
				foreach (var c in sorted)
				{
					int r = c.SortComparer != null ? c.SortComparer.Compare(a.Cells[c], b.Cells[c])
						: Comparer.Default.Compare(ComparableOf(a.GetCellValue(c)), ComparableOf(b.GetCellValue(c)));
					if (r != 0) return c.SortIndicator == SortIndicator.Descending ? -r : r;
				}
				return a.ListIndex.CompareTo(b.ListIndex);
			});
			Rows.List.Clear();
			Rows.List.AddRange(rows);
		}

		private static object ComparableOf(object value) { return value is IComparable ? value : (value == null ? null : value.ToString()); }

		public void UpdateData() { if (activeRow != null) CommitRow(activeRow); }
		public void BeginUpdate() { updateCount++; }
		public void EndUpdate() { EndUpdate(true); }
		/// <summary>
		/// The invalidate argument is ignored here: the view is rebuilt whenever the count drops to
		/// zero, unlike Infragistics, where EndUpdate(false) skips the repaint.
		/// </summary>
		public void EndUpdate(bool invalidate) { if (updateCount > 0) updateCount--; if (updateCount == 0) RefreshView(); }
		/// <summary>
		/// Empty body in this stub: the layout keeps its bands, columns and settings, unlike
		/// Infragistics, which resets the display layout to its defaults.
		/// </summary>
		public void ResetDisplayLayout() { }
		#endregion

		#region Text of cells
		internal string GetCellText(UltraGridCell cell)
		{
			if (cell == changingCell) return changingText;
			var value = cell.Value;
			var valueList = cell.ValueListResolved;
			if (valueList != null)
			{
				var text = valueList.GetText(value);
				if (text != null) return text;
			}
			if (value == null || value is DBNull) return cell.Column.NullText ?? string.Empty;
			if (value is Image) return string.Empty;
			// Only anchor tags are removed, so any other formatting markup shows as raw text here,
			// unlike Infragistics, which renders formatted text.
			if (cell.StyleResolved == ColumnStyle.FormattedText) return System.Text.RegularExpressions.Regex.Replace(value.ToString(), "</?a( [^>]*)?>", string.Empty);
			var formattable = value as IFormattable;
			if (formattable != null)
				return formattable.ToString(string.IsNullOrEmpty(cell.Column.Format) ? null : cell.Column.Format, cell.Column.FormatInfo ?? CultureInfo.CurrentCulture);
			return value.ToString();
		}

		private object ParseCellText(UltraGridCell cell, string text)
		{
			var valueList = cell.ValueListResolved as ValueList;
			if (valueList != null)
			{
				int index = -1;
				var v = valueList.GetValue(text, ref index);
				if (index >= 0) return v;
			}
			if (string.IsNullOrEmpty(text)) return null;
			var type = System.Nullable.GetUnderlyingType(cell.Column.DataType) ?? cell.Column.DataType;
			if (type == typeof(string) || type == typeof(object)) return text;
			try { return Convert.ChangeType(text, type, CultureInfo.CurrentCulture); }
			catch (FormatException) { return cell.Value; }
			catch (InvalidCastException) { return cell.Value; }
			catch (OverflowException) { return cell.Value; }
		}
		#endregion

		#region View
		private List<UltraGridColumn> VisibleColumns
		{
			get
			{
				if (DisplayLayout.Bands.Count == 0) return new List<UltraGridColumn>();
				return DisplayLayout.Bands[0].Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ToList();
			}
		}

		/// <summary>Shows the visible columns and rows: text, an image value drawn, a check-box bool cell as a check box.</summary>
		internal void RefreshView()
		{
			if (initCount > 0 || updateCount > 0 || IsDisposed) return;
			syncing = true;
			try
			{
				var columns = VisibleColumns;
				var rows = DisplayRows;
				view.Rows.Clear();
				view.Columns.Clear();
				foreach (var c in columns)
				{
					var vc = new DataGridViewTextBoxColumn { Name = c.Key, HeaderText = HeaderCheckBoxText(c) + c.Header.Caption, Tag = c, SortMode = DataGridViewColumnSortMode.NotSortable };
					if (c.Width > 0) vc.Width = c.Width;
					vc.ReadOnly = c.CellActivation != Activation.AllowEdit || c.CellClickAction == CellClickAction.RowSelect
						|| DisplayLayout.Override.AllowUpdate == DefaultableBoolean.False;
					view.Columns.Add(vc);
				}
				if (DisplayLayout.AutoFitStyle != AutoFitStyle.None && view.Columns.Count > 0)
					view.Columns[view.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				view.MultiSelect = DisplayLayout.Override.SelectTypeRow != SelectType.Single;
				foreach (var row in rows)
				{
					var viewRow = new DataGridViewRow { Tag = row };
					foreach (var cell in columns.Select(c => row.Cells[c]))
					{
						var value = cell.Value;
						if (value is Image) viewRow.Cells.Add(new DataGridViewImageCell { Value = value });
						else if (value is bool && cell.StyleResolved == ColumnStyle.CheckBox) viewRow.Cells.Add(new DataGridViewCheckBoxCell { Value = value });
						else viewRow.Cells.Add(new DataGridViewTextBoxCell { Value = cell.Text });
					}
					int i = view.Rows.Add(viewRow);
					foreach (DataGridViewCell viewCell in viewRow.Cells) if (viewCell is DataGridViewCheckBoxCell) viewCell.ReadOnly = true;
					if (row.IsAddRow) view.Rows[i].DefaultCellStyle.BackColor = SystemColors.ControlLight;
				}
				ShowSelection();
			}
			finally { syncing = false; }
		}

		private void ShowSelection()
		{
			bool old = syncing;
			syncing = true;
			try
			{
				view.ClearSelection();
				foreach (DataGridViewRow vr in view.Rows)
					if (Selected.Rows.Contains((UltraGridRow)vr.Tag)) vr.Selected = true;
			}
			finally { syncing = old; }
		}

		private void ShowActive()
		{
			if (syncing || view.Rows.Count == 0) return;
			syncing = true;
			try
			{
				foreach (DataGridViewRow vr in view.Rows)
				{
					if (vr.Tag != activeRow) continue;
					int col = activeCell != null && view.Columns.Contains(activeCell.Column.Key) ? view.Columns[activeCell.Column.Key].Index : 0;
					if (view.Columns.Count > 0 && vr.Visible) view.CurrentCell = vr.Cells[col];
				}
			}
			catch (InvalidOperationException) { }
			finally { syncing = false; }
		}

		internal void OnSelectedRowsChanged()
		{
			if (!syncing) ShowSelection();
			OnAfterSelectChange(new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
		}

		private UltraGridRow RowAt(int index) { return index >= 0 && index < view.Rows.Count ? (UltraGridRow)view.Rows[index].Tag : null; }
		private UltraGridCell CellAt(int row, int column)
		{
			var r = RowAt(row);
			return r == null || column < 0 ? null : r.Cells[(UltraGridColumn)view.Columns[column].Tag];
		}

		private void View_SelectionChanged(object sender, EventArgs e)
		{
			if (syncing) return;
			syncing = true;
			try
			{
				Selected.Rows.Set(view.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => (UltraGridRow)r.Tag));
				var current = view.CurrentCell;
				if (current != null)
				{
					var cell = CellAt(current.RowIndex, current.ColumnIndex);
					if (cell != null && cell.Row != activeRow) ActiveRow = cell.Row;
				}
			}
			finally { syncing = false; }
		}

		private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			var cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			var args = new CancelableCellEventArgs(cell);
			if (BeforeEnterEditMode != null) BeforeEnterEditMode(this, args);
			if (args.Cancel || !cell.CanEnterEditMode) { e.Cancel = true; return; }
			syncing = true;
			try { activeCell = cell; activeRow = cell.Row; } finally { syncing = false; }
			CellInEditMode = true;
			OnAfterEnterEditMode();
		}

		private void View_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (syncing) return;
			var cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			ChangeCell(cell, Convert.ToString(view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
		}

		/// <summary>Raises CellChange with the text typed, then stores it in the cell.</summary>
		private void ChangeCell(UltraGridCell cell, string text)
		{
			changingCell = cell;
			changingText = text;
			try { if (CellChange != null) CellChange(this, new CellEventArgs(cell)); }
			finally { changingCell = null; }
			// Every cell change is committed as a row update straight away, raising
			// BeforeRowUpdate and AfterRowUpdate per cell, unlike Infragistics, whose default
			// update mode commits when the active row changes or the grid loses focus.
			BeginInvokeSafe(() => { if (UpdateCell(cell, ParseCellText(cell, text))) CommitRow(cell.Row); else RefreshView(); });
		}

		private void View_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (!CellInEditMode) return;
			CellInEditMode = false;
			OnAfterExitEditMode();
		}

		private void BeginInvokeSafe(Action action)
		{
			if (IsHandleCreated) BeginInvoke(action); else action();
		}

		private void View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			var row = RowAt(e.RowIndex);
			if (row == null) return;
			var cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell != null && DoubleClickCell != null) DoubleClickCell(this, new DoubleClickCellEventArgs(cell));
			if (DoubleClickRow != null) DoubleClickRow(this, new DoubleClickRowEventArgs(row, RowArea.Cells));
		}

		private void View_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			var cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			if (ClickCell != null) ClickCell(this, new CellEventArgs(cell));
			if (view[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell && cell.CanEnterEditMode) ChangeCell(cell, (!(bool)cell.Value).ToString());
			DropDown(cell);
			var editor = cell.Column.Editor as Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor;
			// A click anywhere in the cell raises LinkClicked with the first href found, unlike
			// Infragistics, which raises it only when the link itself is clicked.
			var match = System.Text.RegularExpressions.Regex.Match(Convert.ToString(cell.Value), "href=\"([^\"]*)\"");
			if (editor != null && match.Success) editor.OnLinkClicked(new Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs(match.Groups[1].Value, cell));
		}

		private void View_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			var cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell != null && MouseEnterElement != null)
				MouseEnterElement(this, new UIElementEventArgs(new CellUIElement(cell, view.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false)) { Control = this }));
		}

		/// <summary>A header under the mouse names itself by its tooltip.</summary>
		private void View_MouseMove(object sender, MouseEventArgs e)
		{
			var hit = view.HitTest(e.X, e.Y);
			ShowHeaderToolTip(hit.Type == DataGridViewHitTestType.ColumnHeader ? hit.ColumnIndex : -1);
		}

		private void ShowHeaderToolTip(int columnIndex)
		{
			if (columnIndex == toolTipColumn) return;
			toolTipColumn = columnIndex;
			headerToolTip.Hide(view);
			string text = columnIndex < 0 ? null : ((UltraGridColumn)view.Columns[columnIndex].Tag).Header.ToolTipText;
			if (string.IsNullOrEmpty(text)) return;
			var r = view.GetCellDisplayRectangle(columnIndex, -1, false);
			headerToolTip.Show(text, view, r.Left, r.Bottom);
		}

		/// <summary>A header check box is shown as [x], [ ] or [-] before the caption; a click on the header toggles it.</summary>
		private static bool HasHeaderCheckBox(UltraGridColumn c)
		{
			var v = c.Header.CheckBoxVisibility;
			return v == HeaderCheckBoxVisibility.Always || v == HeaderCheckBoxVisibility.WhenUsingCheckEditor && c.DataType == typeof(bool);
		}

		private string HeaderCheckBoxText(UltraGridColumn c)
		{
			return HasHeaderCheckBox(c) ? new[] { "[ ] ", "[x] ", "[-] " }[(int)c.GetHeaderCheckedState(Rows)] : string.Empty;
		}

		private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			var column = (UltraGridColumn)view.Columns[e.ColumnIndex].Tag;
			if (HasHeaderCheckBox(column)) column.SetHeaderCheckedState(Rows, column.GetHeaderCheckedState(Rows) != CheckState.Checked);
		}

		private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0 && e.ColumnIndex >= 0) PaintHeaderImage(e);
			if (DrawFilter == null) return;
			var cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			var p = new UIElementDrawParams(new CellUIElement(cell, e.CellBounds) { Control = this }, e.Graphics);
			if ((DrawFilter.GetPhasesToFilter(ref p) & DrawPhase.AfterDrawElement) == 0) return;
			e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
			DrawFilter.DrawElement(DrawPhase.AfterDrawElement, ref p);
			e.Handled = true;
		}

		/// <summary>Draws a header's image, centered, on its caption.</summary>
		private void PaintHeaderImage(DataGridViewCellPaintingEventArgs e)
		{
			var appearance = ((UltraGridColumn)view.Columns[e.ColumnIndex].Tag).Header.Appearance;
			if (appearance == null || appearance.Image == null) return;
			var image = appearance.Image;
			var b = e.CellBounds;
			e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
			e.Graphics.DrawImage(image, b.Left + (b.Width - image.Width) / 2, b.Top + (b.Height - image.Height) / 2, image.Width, image.Height);
			e.Handled = true;
		}
		#endregion

		#region Drop-down lists
		/// <summary>Shows the value list of a list cell under it, when BeforeCellListDropDown allows.</summary>
		private void DropDown(UltraGridCell cell)
		{
			var valueList = cell.ValueListResolved as ValueList;
			var style = cell.StyleResolved;
			if (valueList == null || !cell.CanEnterEditMode || (style != ColumnStyle.DropDown && style != ColumnStyle.DropDownList && style != ColumnStyle.DropDownValidate)) return;
			var e = new CancelableCellEventArgs(cell);
			if (BeforeCellListDropDown != null) BeforeCellListDropDown(this, e);
			if (e.Cancel) return;
			if (dropDown == null)
			{
				dropDown = new ListBox { IntegralHeight = false, Visible = false };
				dropDown.SelectedIndexChanged += DropDown_SelectedIndexChanged;
				dropDown.Leave += (s, a) => dropDown.Hide();
				dropDown.PreviewKeyDown += (s, a) => a.IsInputKey |= a.KeyCode == Keys.Escape;
				dropDown.KeyDown += DropDown_KeyDown;
				Controls.Add(dropDown);
			}
			droppedCell = null;
			dropDown.Items.Clear();
			dropDown.Items.AddRange(valueList.ValueListItems.Select(i => (object)i.DisplayText).ToArray());
			dropDown.SelectedIndex = valueList.SelectedItemIndex;
			droppedCell = cell;
			var r = view.GetCellDisplayRectangle(view.Columns[cell.Column.Key].Index, cell.Row.VisibleIndex, false);
			int height = Math.Min(dropDown.ItemHeight * dropDown.Items.Count + 4, ClientSize.Height / 2);
			dropDown.Bounds = new Rectangle(r.Left, r.Bottom + height <= ClientSize.Height ? r.Bottom : Math.Max(0, r.Top - height), r.Width, height);
			dropDown.Show();
			dropDown.BringToFront();
			dropDown.Focus();
		}

		/// <summary>An item picked in the list: CellListSelect, then the cell takes the item's value.</summary>
		private void DropDown_SelectedIndexChanged(object sender, EventArgs e)
		{
			var cell = droppedCell;
			if (cell == null) return;
			droppedCell = null;
			dropDown.Hide();
			var valueList = (ValueList)cell.ValueListResolved;
			valueList.SelectedItemIndex = dropDown.SelectedIndex;
			if (CellListSelect != null) CellListSelect(this, new CellEventArgs(cell));
			UpdateCell(cell, valueList.GetValue(valueList.SelectedItemIndex));
		}

		/// <summary>Escape closes the list and leaves the cell as it was.</summary>
		private void DropDown_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Escape) return;
			droppedCell = null;
			dropDown.Hide();
			view.Focus();
			e.Handled = true;
		}
		#endregion

		#region Actions
		/// <summary>Runs a keyboard action on the active row or cell.</summary>
		public bool PerformAction(UltraGridAction action)
		{
			switch (action)
			{
			case UltraGridAction.EnterEditMode:
			case UltraGridAction.EnterEditModeAndDropdown:
				if (activeCell == null || !activeCell.CanEnterEditMode) return false;
				CellInEditMode = true;
				OnAfterEnterEditMode();
				if (action == UltraGridAction.EnterEditModeAndDropdown) DropDown(activeCell);
				return true;
			case UltraGridAction.ExitEditMode:
				return ExitEditMode();
			case UltraGridAction.DeactivateCell:
				ActiveCell = null;
				return true;
			case UltraGridAction.ActivateCell:
				if (activeRow == null) return false;
				var first = activeRow.Cells.Where(c => !c.Column.Hidden).OrderBy(c => c.Column.Header.VisiblePosition).FirstOrDefault();
				ActiveCell = first;
				return first != null;
			case UltraGridAction.ToggleCellSel:
			case UltraGridAction.ToggleRowSel:
				if (activeRow == null) return false;
				activeRow.Selected = !activeRow.Selected;
				return true;
			case UltraGridAction.CommitRow:
				return CommitRow(activeRow);
			case UltraGridAction.NextRow:
			case UltraGridAction.PrevRow:
			case UltraGridAction.FirstRowInBand:
			case UltraGridAction.LastRowInBand:
				var rows = DisplayRows;
				if (rows.Count == 0) return false;
				int i = activeRow == null ? -1 : rows.IndexOf(activeRow);
				i = action == UltraGridAction.NextRow ? Math.Min(i + 1, rows.Count - 1) : action == UltraGridAction.PrevRow ? Math.Max(i - 1, 0)
					: action == UltraGridAction.FirstRowInBand ? 0 : rows.Count - 1;
				ActiveRow = rows[i];
				return true;
			case UltraGridAction.DeleteRows:
				foreach (var r in Selected.Rows.OrderByDescending(r => r.ListIndex).ToList()) r.Delete();
				return true;
			// Any other action does nothing and returns false in this stub, unlike Infragistics,
			// which performs it.
			default:
				return false;
			}
		}

		private bool ExitEditMode()
		{
			if (!CellInEditMode) return true;
			if (view.IsCurrentCellInEditMode) view.EndEdit();
			CellInEditMode = false;
			OnAfterExitEditMode();
			return true;
		}
		#endregion

		public void BeginInit() { initCount++; }
		public void EndInit()
		{
			if (initCount > 0 && --initCount == 0 && (dataSource != null || DisplayLayout.Bands.Count > 0)) Bind();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				SetDataBinding(null, null);
				headerToolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
