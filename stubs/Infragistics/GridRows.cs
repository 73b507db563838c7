// Stand-in for the Infragistics library (not served by any registry): grid rows, cells, the
// selection and the grid's event arguments. Values are read from and written to the data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridRow
	{
		private Dictionary<UltraGridColumn, UltraGridCell> cells;
		private Infragistics.Win.Appearance appearance;
		internal readonly Dictionary<string, object> UnboundValues = new Dictionary<string, object>();

		internal UltraGridRow(UltraGrid grid, int listIndex, bool isAddRow)
		{
			Grid = grid;
			ListIndex = listIndex;
			IsAddRow = isAddRow;
		}

		internal UltraGrid Grid { get; private set; }
		public UltraGridBand Band { get { return Grid.DisplayLayout.Bands[0]; } }
		/// <summary>Index of the row in the data source list (-1 for the add row).</summary>
		public int ListIndex { get; internal set; }
		/// <summary>Index of the row in the grid's rows.</summary>
		public int Index { get { return IsAddRow ? -1 : Grid.Rows.IndexOf(this); } }
		public int VisibleIndex { get { return Grid.DisplayRows.IndexOf(this); } }
		public object ListObject { get { return Grid.GetListObject(this); } }
		public bool IsAddRow { get; private set; }
		public virtual bool IsDataRow { get { return true; } }
		public virtual bool IsGroupByRow { get { return false; } }
		public bool IsActiveRow { get { return Grid.ActiveRow == this; } }
		public bool Hidden { get; set; }
		/// <summary>Whether a column filter of the band leaves the row out.</summary>
		public bool IsFilteredOut { get { return !IsAddRow && !Band.ColumnFilters.Accepts(this); } }
		public bool Expanded { get; set; }
		public object Tag { get; set; }
		public string Description { get; set; }
		/// <summary>
		/// This stub always gives null, whereas the library gives a row's parent row when the row
		/// belongs to a child band.
		/// </summary>
		public UltraGridRow ParentRow { get { return null; } }
		public bool DataChanged { get; internal set; }
		public Infragistics.Win.Appearance Appearance
		{
			get { return appearance ?? (appearance = new Infragistics.Win.Appearance()); }
			set { appearance = value; }
		}
		public Infragistics.Win.Appearance CellAppearance { get; set; }
		public Infragistics.Win.Appearance RowSelectorAppearance { get; set; }

		public CellsCollection Cells { get { return new CellsCollection(this); } }

		internal UltraGridCell GetCell(UltraGridColumn column)
		{
			if (cells == null) cells = new Dictionary<UltraGridColumn, UltraGridCell>();
			UltraGridCell cell;
			if (!cells.TryGetValue(column, out cell)) cells[column] = cell = new UltraGridCell(this, column);
			return cell;
		}

		public object GetCellValue(UltraGridColumn column) { return Grid.GetValue(this, column); }
		public object GetCellValue(string columnKey) { return GetCellValue(Band.Columns[columnKey]); }

		public bool Selected
		{
			get { return Grid.Selected.Rows.Contains(this); }
			set
			{
				if (value == Selected) return;
				if (value) Grid.Selected.Rows.Add(this); else Grid.Selected.Rows.Remove(this);
			}
		}

		public bool Activate() { Grid.ActiveRow = this; return true; }
		public void Refresh() { Refresh(RefreshRow.RefreshDisplay); }
		/// <summary>
		/// The recursive flag is ignored here; in the library, true also refreshes the row's
		/// descendant rows.
		/// </summary>
		public void Refresh(RefreshRow action, bool recursive) { Refresh(action); }
		public void Refresh(RefreshRow action)
		{
			if (action == RefreshRow.ReloadData) Grid.ReloadRow(this);
			if (action != RefreshRow.RefreshDisplay) Grid.FireInitializeRow(this, true);
			Grid.RefreshView();
		}
		public bool Update() { return Grid.CommitRow(this); }
		public void RefreshSortPosition() { Grid.SortRows(); }
		public void CancelUpdate() { DataChanged = false; }
		public bool Delete() { return Delete(true); }
		/// <summary>
		/// The displayPrompt argument is ignored, so this stub never asks before deleting; in the
		/// library, true shows a confirmation prompt first.
		/// </summary>
		public bool Delete(bool displayPrompt) { return Grid.DeleteRow(this); }
		public override string ToString() { return "Row " + Index; }
	}

	public class UltraGridGroupByRow : UltraGridRow
	{
		internal UltraGridGroupByRow(UltraGrid grid, UltraGridColumn column, object value) : base(grid, -1, false) { Column = column; Value = value; }
		public UltraGridColumn Column { get; private set; }
		public object Value { get; set; }
		public override bool IsDataRow { get { return false; } }
		public override bool IsGroupByRow { get { return true; } }
	}

	public class UltraGridCell
	{
		internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; Activation = column.CellActivation; }

		public UltraGridRow Row { get; private set; }
		public UltraGridColumn Column { get; private set; }
		public UltraGridBand Band { get { return Column.Band; } }
		public object Tag { get; set; }
		public bool Hidden { get; set; }
		public string ToolTipText { get; set; }
		public Activation Activation { get; set; }
		public ColumnStyle Style { get; set; }
		public DefaultableBoolean TabStop { get; set; }
		public Infragistics.Win.Appearance Appearance { get; set; } = new Infragistics.Win.Appearance();
		public IValueList ValueList { get; set; }
		public bool DataChanged { get; internal set; }
		public object OriginalValue { get; internal set; }
		/// <summary>
		/// In this stub, Selected is a plain flag that does not add the cell to the grid's
		/// Selected.Cells; in the library, selecting a cell puts it in that collection.
		/// </summary>
		public bool Selected { get; set; }
		public string SelText { get; set; }
		public bool IsInEditMode { get { return Row.Grid.ActiveCell == this && Row.Grid.CellInEditMode; } }
		public bool IsActiveCell { get { return Row.Grid.ActiveCell == this; } }
		public bool CanEnterEditMode { get { return !Column.Hidden && Activation == Activation.AllowEdit && Column.CellActivation == Activation.AllowEdit; } }
		public IValueList ValueListResolved { get { return ValueList ?? Column.ValueList; } }

		public ColumnStyle StyleResolved
		{
			get
			{
				if (Style != ColumnStyle.Default) return Style;
				if (Column.Style != ColumnStyle.Default) return Column.Style;
				if (ValueListResolved != null) return ColumnStyle.DropDownList;
				if (Column.DataType == typeof(bool) || Column.DataType == typeof(bool?)) return ColumnStyle.CheckBox;
				return ColumnStyle.Edit;
			}
		}

		/// <summary>The cell's value; setting it raises BeforeCellUpdate (which may cancel) and AfterCellUpdate.</summary>
		public object Value
		{
			get { return Row.GetCellValue(Column); }
			set { Row.Grid.UpdateCell(this, value); }
		}

		/// <summary>
		/// The undo flag is ignored and the value is just assigned; in the library, true records
		/// the change so that it can be undone.
		/// </summary>
		public void SetValue(object value, bool storeInUndoStatck) { Value = value; }

		/// <summary>Puts back the value the cell had before its changes.</summary>
		public void CancelUpdate()
		{
			if (!DataChanged) return;
			Row.Grid.UpdateCell(this, OriginalValue);
			DataChanged = false;
		}

		/// <summary>The text shown: the value list's text for the value, else the value formatted; while CellChange is raised, the text typed.</summary>
		public string Text { get { return Row.Grid.GetCellText(this); } }

		public bool Activate() { Row.Grid.ActiveCell = this; return true; }
		public void Refresh() { Row.Grid.RefreshView(); }
		public override string ToString() { return Text; }
	}

	public class CellsCollection : IEnumerable<UltraGridCell>, IEnumerable
	{
		private readonly UltraGridRow row;
		internal CellsCollection(UltraGridRow row) { this.row = row; }
		public int Count { get { return row.Band.Columns.Count; } }
		public UltraGridCell this[int index] { get { return row.GetCell(row.Band.Columns[index]); } }
		public UltraGridCell this[string key] { get { return row.GetCell(row.Band.Columns[key]); } }
		public UltraGridCell this[UltraGridColumn column] { get { return row.GetCell(column); } }
		public bool Exists(string key) { return row.Band.Columns.Exists(key); }
		public IEnumerator<UltraGridCell> GetEnumerator()
		{
			foreach (var c in row.Band.Columns) yield return row.GetCell(c);
		}
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class RowsCollection : IEnumerable<UltraGridRow>, IEnumerable
	{
		private readonly UltraGrid grid;
		internal readonly List<UltraGridRow> List = new List<UltraGridRow>();
		internal RowsCollection(UltraGrid grid) { this.grid = grid; }
		public UltraGridBand Band { get { return grid.DisplayLayout.Bands[0]; } }
		public int Count { get { return List.Count; } }
		public int VisibleRowCount { get { return List.FindAll(r => !r.Hidden && !r.IsFilteredOut).Count; } }
		public UltraGridRow this[int index] { get { return List[index]; } }
		public int IndexOf(UltraGridRow row) { return List.IndexOf(row); }
		public UltraGridRow TemplateAddRow { get { return grid.TemplateAddRow; } }
		public UltraGridRow[] All { get { return List.ToArray(); } }
		public UltraGridRow GetRowWithListIndex(int listIndex) { return List.Find(r => r.ListIndex == listIndex); }
		public UltraGridRow[] GetFilteredInNonGroupByRows() { return List.FindAll(r => !r.IsFilteredOut).ToArray(); }
		public UltraGridRow[] GetAllNonGroupByRows() { return List.ToArray(); }
		public void Refresh(RefreshRow action) { Refresh(action, false); }
		public void Refresh(RefreshRow action, bool recursive)
		{
			if (action == RefreshRow.ReloadData) grid.ReloadRows();
			else if (action == RefreshRow.FireInitializeRow) foreach (var r in List.ToArray()) grid.FireInitializeRow(r, true);
			grid.RefreshView();
		}
		/// <summary>
		/// ExpandAll and CollapseAll do nothing in this stub, whereas the library expands or
		/// collapses the rows, and their descendants when recursive is true.
		/// </summary>
		public void ExpandAll(bool recursive) { }
		public void CollapseAll(bool recursive) { }
		public IEnumerator<UltraGridRow> GetEnumerator() { return List.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
	}

	/// <summary>The selected rows; changes are shown by the grid and raise AfterSelectChange.</summary>
	public class SelectedRowsCollection : IEnumerable<UltraGridRow>, IEnumerable
	{
		private readonly UltraGrid grid;
		private readonly List<UltraGridRow> list = new List<UltraGridRow>();
		internal SelectedRowsCollection(UltraGrid grid) { this.grid = grid; }
		public int Count { get { return list.Count; } }
		public UltraGridRow this[int index] { get { return list[index]; } }
		public bool Contains(UltraGridRow row) { return list.Contains(row); }
		public int IndexOf(UltraGridRow row) { return list.IndexOf(row); }
		public UltraGridRow[] All { get { return list.ToArray(); } }
		public void Add(UltraGridRow row) { if (!list.Contains(row)) { list.Add(row); Changed(); } }
		public void AddRange(UltraGridRow[] rows) { foreach (var r in rows) if (!list.Contains(r)) list.Add(r); Changed(); }
		public void Remove(UltraGridRow row) { if (list.Remove(row)) Changed(); }
		public void Clear() { if (list.Count > 0) { list.Clear(); Changed(); } }
		internal void Set(IEnumerable<UltraGridRow> rows) { list.Clear(); list.AddRange(rows); Changed(); }
		internal void Keep(Predicate<UltraGridRow> keep) { if (list.RemoveAll(r => !keep(r)) > 0) Changed(); }
		private void Changed() { grid.OnSelectedRowsChanged(); }
		public IEnumerator<UltraGridRow> GetEnumerator() { return ((IEnumerable<UltraGridRow>)list.ToArray()).GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class Selected
	{
		internal Selected(UltraGrid grid) { Rows = new SelectedRowsCollection(grid); Cells = new List<UltraGridCell>(); Columns = new List<UltraGridColumn>(); }
		public SelectedRowsCollection Rows { get; private set; }
		public List<UltraGridCell> Cells { get; private set; }
		public List<UltraGridColumn> Columns { get; private set; }
	}

	/// <summary>A cell as drawn: what the draw filter and MouseEnterElement get.</summary>
	public class CellUIElement : UIElement
	{
		public CellUIElement(UltraGridCell cell, Rectangle rect) : base(null, rect) { Cell = cell; }
		public UltraGridCell Cell { get; private set; }
		public bool HasCell { get { return Cell != null; } }
		public UltraGridColumn Column { get { return Cell.Column; } }
		public UltraGridRow Row { get { return Cell.Row; } }
		public override object GetContext(Type type)
		{
			if (type == typeof(UltraGridCell)) return Cell;
			if (type == typeof(UltraGridRow)) return Cell.Row;
			if (type == typeof(UltraGridColumn)) return Cell.Column;
			return null;
		}
	}

	public class RowEventArgs : EventArgs { public RowEventArgs(UltraGridRow row) { Row = row; } public UltraGridRow Row { get; private set; } }
	public class CancelableRowEventArgs : CancelEventArgs { public CancelableRowEventArgs(UltraGridRow row) { Row = row; } public UltraGridRow Row { get; private set; } }
	public class CellEventArgs : EventArgs { public CellEventArgs(UltraGridCell cell) { Cell = cell; } public UltraGridCell Cell { get; private set; } }
	public class CancelableCellEventArgs : CancelEventArgs { public CancelableCellEventArgs(UltraGridCell cell) { Cell = cell; } public UltraGridCell Cell { get; private set; } }
	public class BeforeCellUpdateEventArgs : CancelableCellEventArgs
	{
		public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) : base(cell) { NewValue = newValue; }
		public object NewValue { get; private set; }
	}
	public class InitializeRowEventArgs : EventArgs
	{
		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
		public UltraGridRow Row { get; private set; }
		public bool ReInitialize { get; private set; }
	}
	public class InitializeLayoutEventArgs : EventArgs { public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; } public UltraGridLayout Layout { get; private set; } }
	public class AfterSelectChangeEventArgs : EventArgs { public AfterSelectChangeEventArgs(Type type) { Type = type; } public Type Type { get; private set; } }
	public class DoubleClickRowEventArgs : EventArgs
	{
		public DoubleClickRowEventArgs(UltraGridRow row, RowArea area) { Row = row; RowArea = area; }
		public UltraGridRow Row { get; private set; }
		public RowArea RowArea { get; private set; }
	}
	public enum RowArea { Cells, RowSelectorArea, Other }
	public class DoubleClickCellEventArgs : EventArgs { public DoubleClickCellEventArgs(UltraGridCell cell) { Cell = cell; } public UltraGridCell Cell { get; private set; } }
	public class AfterHeaderCheckStateChangedEventArgs : EventArgs
	{
		public AfterHeaderCheckStateChangedEventArgs(UltraGridColumn column, RowsCollection rows) { Column = column; Rows = rows; }
		public UltraGridColumn Column { get; private set; }
		public RowsCollection Rows { get; private set; }
	}

	public delegate void RowEventHandler(object sender, RowEventArgs e);
	public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);
	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
	public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
	public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
	public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);
	public delegate void AfterHeaderCheckStateChangedEventHandler(object sender, AfterHeaderCheckStateChangedEventArgs e);
}
