/*
 * Copies an UltraGrid's selected rows to the clipboard as tab-separated text. The constructor
 * fixes the column order once. Every line written afterwards emits the same columns in that order:
 * optional group captions, column captions, optional right-positioned custom summary formats, then
 * one line per visible selected data row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Infragistics.Win.UltraWinGrid;
using BriraRa.Controls.Grid;
using System.Windows.Forms;

namespace BriraRa.Common.WinForms.Controls.Grid
{
	public class CopyGridHelper
	{
		private readonly UltraGrid grid;
		private readonly StringBuilder builder;
		private readonly string separator;
		private readonly IList<int> columnsIndexes;

		private CopyGridHelper(UltraGrid grid)
		{
			this.grid = grid;
			builder = new StringBuilder();
			separator = separator = "\t";
			columnsIndexes = GetVisibleColumnsIndexesInDisplayedOrder();
		}

		public static void CopySelectionToClipboard(UltraGrid grid, bool includeGroups, bool usesSummariesForUnits)
		{
			var copyGridHelper = new CopyGridHelper(grid);
			if( includeGroups )
			{
				copyGridHelper.CopyColumnsData(copyGridHelper.FindColumnsGroups);
			}
			copyGridHelper.CopyColumnsNames();
			if( usesSummariesForUnits )
			{
				copyGridHelper.CopyColumnsData(copyGridHelper.FindColumnsSummaries);
			}
			copyGridHelper.CopyDataRows();
			Clipboard.SetDataObject(copyGridHelper.builder.ToString());
		}

		private void CopyColumnsData(Func<Dictionary<int, string>> getData)
		{
			var data = getData();
			// A null dictionary means nothing was found, so no line is written at all.
			if( data != null )
			{
				bool appendSeparator = false;
				foreach( var columnIndex in columnsIndexes )
				{
					if( appendSeparator )
					{
						builder.Append(separator);
					}
					string columnData;
					// A missing entry leaves columnData null, and appending null adds nothing, so
					// that column's cell stays empty between its tabs.
					data.TryGetValue(columnIndex, out columnData);
					builder.Append(columnData);
					appendSeparator = true;
				}
				builder.AppendLine();
			}
		}

		private void CopyColumnsData(Func<int, string> getData)
		{
			bool appendSeparator = false;
			foreach( var columnIndex in columnsIndexes )
			{
				if( appendSeparator )
				{
					builder.Append(separator);
				}
				builder.Append(getData(columnIndex));
				appendSeparator = true;
			}
			builder.AppendLine();
		}

		private void CopyColumnsNames()
		{
			var columns = grid.DisplayLayout.Bands[0].Columns;
			CopyColumnsData(index => columns[index].Header.Caption);
		}

		private void CopyDataRows()
		{
			foreach( var row in grid.Selected.Rows )
			{
				// Group-by rows and hidden rows are skipped.
				if( row.IsDataRow && !row.Hidden )
				{
					CopyColumnsData(columnIndex => row.Cells[columnIndex].Text);
				}
			}
		}

		private Dictionary<int, string> FindColumnsGroups()
		{
			Dictionary<int, string> names = null;
			foreach( var col in grid.Rows.Band.Columns )
			{
				var groupHeader = col.Group?.Header.Caption;
				if( !string.IsNullOrEmpty(groupHeader) )
				{
					if( names == null )
					{
						names = new Dictionary<int, string>();
					}
					var idx = col.Index;
					if( !names.ContainsKey(idx) )
					{
						names.Add(idx, groupHeader);
					}
				}
			}
			return names;
		}

		private Dictionary<int, string> FindColumnsSummaries()
		{
			Dictionary<int, string> formats = null;
			foreach( SummarySettings summarySettings in grid.Rows.Band.Summaries )
			{
				if( summarySettings.SummaryType == SummaryType.Custom && summarySettings.SummaryPosition == SummaryPosition.Right )
				{
					if( formats == null )
					{
						formats = new Dictionary<int, string>();
					}
					var idx = (summarySettings.SummaryPositionColumn ?? summarySettings.SourceColumn).Index;
					// When several qualifying summaries target one column, the first one found
					// supplies its format.
					if( !formats.ContainsKey(idx) )
					{
						formats.Add(idx, summarySettings.DisplayFormat);
					}
				}
			}
			return formats;
		}

		private IList<int> GetVisibleColumnsIndexesInDisplayedOrder()
		{
			var columns = grid.DisplayLayout.Bands[0].Columns;
			var columnsIndex = new SortedList<int, int>();

			// The group's position goes in the upper 16 bits and the column's own position in the
			// lower bits. For example, group 2 with column position 1 gives 131073, so every
			// column of group 1 sorts before group 2, and ungrouped columns use group 0. The keys
			// must be distinct, because SortedList.Add throws on a duplicate.
			Func<UltraGridColumn, int> hiVal = col => ((col.Group?.Header.VisiblePosition ?? 0) << 16) + col.Header.VisiblePosition;

			for( int index = 0; index < grid.DisplayLayout.Bands[0].Columns.Count; index++ )
			{
				var column = columns[index];
				if( ShouldCopyColumnToClipboard(column) )
				{
					columnsIndex.Add(hiVal(column), index);
				}
			}

			// These are the original column indexes, in ascending key order.
			return columnsIndex.Values;
		}

		private bool ShouldCopyColumnToClipboard(UltraGridColumn column)
		{
			var shouldCopy =
				!column.Hidden &&
				(column.Group == null || !column.Group.Hidden) &&
				(column.DataType != typeof(System.Drawing.Bitmap));
			if( shouldCopy )
			{
				// Columns for which the grid's GraphColumnDrawFilter reports a filter are left out
				// of the copy.
				var columnFilter = grid.DrawFilter as GraphColumnDrawFilter;
				if( columnFilter != null )
				{
					shouldCopy = !columnFilter.ColumnHasFilter(column);
				}
			}

			return shouldCopy;
		}
	}
}
