// Stand-in for the Infragistics library (not served by any registry): UltraDataSource, a table of
// rows whose values are set directly or pulled on demand through CellDataRequested.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDataSource
{
	public class UltraDataColumn : KeyedSubObjectBase
	{
		public UltraDataColumn() : this(null) { }
		public UltraDataColumn(string key) { Key = key; DataType = typeof(string); }
		public Type DataType { get; set; }
		public object DefaultValue { get; set; }
		public DefaultableBoolean ReadOnly { get; set; }
		public DefaultableBoolean AllowDBNull { get; set; }
		public int Index { get { return Band == null ? -1 : Band.Columns.IndexOf(this); } }
		public UltraDataBand Band { get; internal set; }
		public void ResetCachedValues() { if (Band != null) foreach (var r in Band.Source.Rows) r.ResetCachedValue(Index); }
	}

	public class UltraDataColumnsCollection : KeyedList<UltraDataColumn>
	{
		private readonly UltraDataBand band;
		internal UltraDataColumnsCollection(UltraDataBand band) { this.band = band; }
		public override int Add(UltraDataColumn column) { column.Band = band; int i = base.Add(column); band.Source.OnReset(); return i; }
		public UltraDataColumn Add(string key) { var c = new UltraDataColumn(key); Add(c); return c; }
		public UltraDataColumn Add(string key, Type dataType) { var c = new UltraDataColumn(key) { DataType = dataType }; Add(c); return c; }
		public override void Clear() { base.Clear(); band.Source.OnReset(); }
	}

	public class UltraDataBand : KeyedSubObjectBase
	{
		internal UltraDataBand(UltraDataSource source) { Source = source; Key = "Band 0"; Columns = new UltraDataColumnsCollection(this); }
		internal UltraDataSource Source { get; private set; }
		public UltraDataColumnsCollection Columns { get; private set; }
		public DefaultableBoolean AllowAdd { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean ReadOnly { get; set; }
	}

	/// <summary>One row: values kept per column; a missing value is asked for through CellDataRequested.</summary>
	public class UltraDataRow
	{
		private readonly Dictionary<int, object> values = new Dictionary<int, object>();
		internal UltraDataRow(UltraDataSource source) { Source = source; }
		internal UltraDataSource Source { get; private set; }
		public object Tag { get; set; }
		public int Index { get { return Source.Rows.IndexOf(this); } }
		public UltraDataBand Band { get { return Source.Band; } }

		public object this[int columnIndex] { get { return GetCellValue(columnIndex); } set { SetCellValue(columnIndex, value); } }
		public object this[string columnKey] { get { return GetCellValue(columnKey); } set { SetCellValue(columnKey, value); } }
		public object this[UltraDataColumn column] { get { return GetCellValue(column); } set { SetCellValue(column, value); } }

		public object GetCellValue(string columnKey) { return GetCellValue(Band.Columns.IndexOf(columnKey)); }
		public object GetCellValue(UltraDataColumn column) { return GetCellValue(column.Index); }
		public object GetCellValue(int columnIndex)
		{
			object value;
			if (values.TryGetValue(columnIndex, out value)) return value;
			var e = new CellDataRequestedEventArgs(this, Band.Columns[columnIndex]);
			Source.OnCellDataRequested(e);
			if (e.CacheData) values[columnIndex] = e.Data;
			return e.Data;
		}

		public void SetCellValue(string columnKey, object value) { SetCellValue(Band.Columns.IndexOf(columnKey), value); }
		public void SetCellValue(UltraDataColumn column, object value) { SetCellValue(column.Index, value); }
		public void SetCellValue(int columnIndex, object value)
		{
			values[columnIndex] = value;
			Source.OnCellDataUpdated(new CellDataUpdatedEventArgs(this, Band.Columns[columnIndex], value));
			Source.OnRowChanged(this); // the grid shows the new value
		}

		internal void EndEdit() { Source.OnRowEndEdit(new RowEndEditEventArgs(this)); }

		public void ResetCachedValues() { values.Clear(); Source.OnRowChanged(this); }
		public void ResetCachedValue(int columnIndex) { values.Remove(columnIndex); Source.OnRowChanged(this); }
		public void ResetCachedValue(string columnKey) { ResetCachedValue(Band.Columns.IndexOf(columnKey)); }
		public void ResetCachedValue(UltraDataColumn column) { ResetCachedValue(column.Index); }
	}

	public class UltraDataRowsCollection : IEnumerable<UltraDataRow>
	{
		private readonly List<UltraDataRow> rows = new List<UltraDataRow>();
		private readonly UltraDataSource source;
		internal UltraDataRowsCollection(UltraDataSource source) { this.source = source; }
		public int Count { get { return rows.Count; } }
		public UltraDataRow this[int index] { get { return rows[index]; } }
		public int IndexOf(UltraDataRow row) { return rows.IndexOf(row); }

		public UltraDataRow Add() { return Add(null); }
		public UltraDataRow Add(object[] cellValues)
		{
			var row = new UltraDataRow(source);
			rows.Add(row);
			if (cellValues != null)
				for (int i = 0; i < cellValues.Length; i++) row.SetCellValue(i, cellValues[i]);
			source.OnReset();
			return row;
		}

		/// <summary>Sets the number of rows; values of new rows come through CellDataRequested.</summary>
		public void SetCount(int count) { SetCount(count, false); }
		public void SetCount(int count, bool clearExistingRows)
		{
			if (clearExistingRows) rows.Clear();
			while (rows.Count > count) rows.RemoveAt(rows.Count - 1);
			while (rows.Count < count) rows.Add(new UltraDataRow(source));
			source.OnReset();
		}

		public void Remove(UltraDataRow row) { rows.Remove(row); source.OnReset(); }
		public void RemoveAt(int index) { rows.RemoveAt(index); source.OnReset(); }
		public void Clear() { rows.Clear(); source.OnReset(); }
		public void ResetCachedValues() { foreach (var r in rows) r.ResetCachedValues(); }
		public IEnumerator<UltraDataRow> GetEnumerator() { return rows.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return rows.GetEnumerator(); }
	}

	public class UltraDataSource : Component, ISupportInitialize
	{
		private int initCount;

		public UltraDataSource() { Band = new UltraDataBand(this); Rows = new UltraDataRowsCollection(this); }
		public UltraDataSource(IContainer container) : this() { container.Add(this); }

		public UltraDataBand Band { get; private set; }
		public UltraDataRowsCollection Rows { get; private set; }
		public bool AllowAdd { get; set; } = true;
		public bool AllowDelete { get; set; } = true;
		public DefaultableBoolean ReadOnly { get { return Band.ReadOnly; } set { Band.ReadOnly = value; } }

		public event CellDataRequestedEventHandler CellDataRequested;
		public event CellDataUpdatedEventHandler CellDataUpdated;
		public event RowEndEditEventHandler RowEndEdit;
		/// <summary>Raised when rows or columns are added or removed (the grid rebuilds its rows).</summary>
		internal event EventHandler Reset;
		/// <summary>Raised when a row's cached values were dropped (the grid repaints it).</summary>
		internal event EventHandler<UltraDataRowEventArgs> RowChanged;

		public void ResetCachedValues() { Rows.ResetCachedValues(); }

		internal void OnCellDataRequested(CellDataRequestedEventArgs e) { if (CellDataRequested != null) CellDataRequested(this, e); }
		internal void OnCellDataUpdated(CellDataUpdatedEventArgs e) { if (CellDataUpdated != null) CellDataUpdated(this, e); }
		internal void OnRowEndEdit(RowEndEditEventArgs e) { if (RowEndEdit != null) RowEndEdit(this, e); }
		internal void OnReset() { if (initCount == 0 && Reset != null) Reset(this, EventArgs.Empty); }
		internal void OnRowChanged(UltraDataRow row) { if (RowChanged != null) RowChanged(this, new UltraDataRowEventArgs(row)); }

		public void BeginInit() { initCount++; }
		public void EndInit() { if (--initCount == 0) OnReset(); }
	}

	public class UltraDataRowEventArgs : EventArgs
	{
		public UltraDataRowEventArgs(UltraDataRow row) { Row = row; }
		public UltraDataRow Row { get; private set; }
	}

	public class RowEndEditEventArgs : UltraDataRowEventArgs
	{
		public RowEndEditEventArgs(UltraDataRow row) : base(row) { }
	}

	public class CellDataRequestedEventArgs : UltraDataRowEventArgs
	{
		public CellDataRequestedEventArgs(UltraDataRow row, UltraDataColumn column) : base(row) { Column = column; CacheData = true; }
		public UltraDataColumn Column { get; private set; }
		public object Data { get; set; }
		public bool CacheData { get; set; }
	}

	public class CellDataUpdatedEventArgs : UltraDataRowEventArgs
	{
		public CellDataUpdatedEventArgs(UltraDataRow row, UltraDataColumn column, object newValue) : base(row) { Column = column; NewValue = newValue; }
		public UltraDataColumn Column { get; private set; }
		public object NewValue { get; private set; }
	}

	public delegate void CellDataRequestedEventHandler(object sender, CellDataRequestedEventArgs e);
	public delegate void CellDataUpdatedEventHandler(object sender, CellDataUpdatedEventArgs e);
	public delegate void RowEndEditEventHandler(object sender, RowEndEditEventArgs e);
}
