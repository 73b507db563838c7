// Stand-in for the Infragistics library (not served by any registry): the grid's layout objects
// (bands, columns, headers, summaries, overrides) and its enums. Layout-only members are plain properties.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
	public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }
	public enum ColumnStyle { Default, Edit, EditButton, CheckBox, TriStateCheckBox, DropDown, DropDownList, DropDownValidate, DropDownCalendar, Button, Date, DateTime, Double, Integer, Image, FormattedText, Currency, Time, URL }
	public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell }
	public enum SortIndicator { None, Ascending, Descending, Disabled }
	public enum SummaryType { Average, Count, Custom, Formula, Maximum, Minimum, Sum, External }
	public enum SummaryPosition { Left, Center, Right, UseSummaryPositionColumn }
	[Flags] public enum SummaryDisplayAreas { Default = 0, None = 1, Top = 2, TopFixed = 4, Bottom = 8, BottomFixed = 16, GroupByRowsFooter = 32, InGroupByRows = 64, HideDataRowFooters = 128, RootRowsFootersOnly = 256 }
	public enum AllowAddNew { Default, Yes, No, TemplateOnBottom, TemplateOnTop, TemplateOnTopWithTabRepeat, FixedAddRowOnTop, FixedAddRowOnBottom }
	public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
	public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
	public enum CellDisplayStyle { Default, FullEditorDisplay, FormattedText, PlainText }
	public enum GroupByRowExpansionStyle { Default, Disabled, DoubleClick, ExpansionIndicator, ExpansionIndicatorAndDoubleClick }
	public enum GroupByRowInitialExpansionState { Default, Collapsed, Expanded }
	public enum HeaderCheckBoxAlignment { Default, Left, Right, Center, Top, Bottom }
	public enum HeaderCheckBoxSynchronization { Default, None, Band, RowsCollection }
	public enum HeaderCheckBoxVisibility { Default, Never, Always, WhenUsingCheckEditor }
	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
	public enum HeaderPlacement { Default, RepeatOnBreak, FixedOnTop, OncePerRowIsland, OncePerGroupedRowIsland }
	public enum MergedCellContentArea { Default, VirtualRect, VisibleRect }
	public enum MergedCellEvaluationType { Default, MergeSameValue, MergeSameText }
	public enum MergedCellStyle { Default, Never, Always, OnlyWhenSorted }
	public enum Nullable { Automatic, Null, EmptyString, Nothing, Disallow }
	public enum RowSelectorHeaderStyle { Default, None, SeparateElement, ExtendFirstColumn, ColumnChooserButton }
	public enum RowSelectorNumberStyle { Default, None, VisibleIndex, RowIndex, ListIndex }
	public enum RowSizing { Default, Fixed, Free, Sychronized, AutoFixed, AutoFree }
	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
	public enum ScrollStyle { Deferred, Immediate }
	public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
	public enum ViewStyle { SingleBand, MultiBand }
	public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
	public enum UIElementButtonStyle { Default, Flat, Borderless, Button, Button3D, PopupBorderless }
	public enum ButtonDisplayStyle { OnMouseEnter, Always, OnCellActivate, OnRowActivate }
	public enum RefreshRow { RefreshDisplay, FireInitializeRow, ReloadData }
	public enum FilterUIType { Default, HeaderIcons, FilterRow }
	public enum UltraGridAction
	{
		ExitEditMode, EnterEditMode, EnterEditModeAndDropdown, DeactivateCell, ActivateCell, ToggleCellSel, ToggleRowSel,
		CommitRow, UndoCell, UndoRow, NextRow, PrevRow, FirstRowInBand, LastRowInBand, NextCell, PrevCell, DeleteRows, CloseDropdown
	}

	public class UltraGridOverride
	{
		public AllowAddNew AllowAddNew { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean AllowUpdate { get; set; }
		public AllowColMoving AllowColMoving { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public DefaultableBoolean AllowGroupBy { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public HeaderPlacement HeaderPlacement { get; set; }
		public Infragistics.Win.HeaderStyle HeaderStyle { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public SelectType SelectTypeCell { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public RowSizing RowSizing { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public RowSelectorNumberStyle RowSelectorNumberStyle { get; set; }
		public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
		public int RowSelectorWidth { get; set; }
		public SummaryDisplayAreas SummaryDisplayArea { get; set; }
		public DefaultableBoolean SummaryFooterCaptionVisible { get; set; }
		public UIElementBorderStyle BorderStyleRow { get; set; }
		public UIElementBorderStyle BorderStyleCell { get; set; }
		public UIElementBorderStyle BorderStyleHeader { get; set; }
		public int CellPadding { get; set; }
		public int CellSpacing { get; set; }
		public int DefaultRowHeight { get; set; }
		public int MinRowHeight { get; set; }
		public GroupByRowExpansionStyle GroupByRowExpansionStyle { get; set; }
		public GroupByRowInitialExpansionState GroupByRowInitialExpansionState { get; set; }
		public MergedCellStyle MergedCellStyle { get; set; }
		public MergedCellContentArea MergedCellContentArea { get; set; }
		public MergedCellEvaluationType MergedCellEvaluationType { get; set; }
		public DefaultableBoolean WrapHeaderText { get; set; }
		public DefaultableBoolean CellMultiLine { get; set; }
		public FilterUIType FilterUIType { get; set; }
		public string TemplateAddRowPrompt { get; set; }
		public string GroupByRowDescriptionMask { get; set; }
		public Infragistics.Win.Appearance ActiveCellAppearance { get; set; }
		public Infragistics.Win.Appearance ActiveRowAppearance { get; set; }
		public Infragistics.Win.Appearance CardAreaAppearance { get; set; }
		public Infragistics.Win.Appearance CellAppearance { get; set; }
		public Infragistics.Win.Appearance GroupByRowAppearance { get; set; }
		public Infragistics.Win.Appearance HeaderAppearance { get; set; }
		public Infragistics.Win.Appearance RowAppearance { get; set; }
		public Infragistics.Win.Appearance RowAlternateAppearance { get; set; }
		public Infragistics.Win.Appearance RowSelectorAppearance { get; set; }
		public Infragistics.Win.Appearance SelectedRowAppearance { get; set; } = new Infragistics.Win.Appearance();
		public Infragistics.Win.Appearance SelectedCellAppearance { get; set; }
		public Infragistics.Win.Appearance SummaryFooterAppearance { get; set; }
		public Infragistics.Win.Appearance SummaryValueAppearance { get; set; }
		public Infragistics.Win.Appearance TemplateAddRowAppearance { get; set; }
		public Infragistics.Win.Appearance AddRowAppearance { get; set; }
		public Infragistics.Win.Appearance FixedHeaderAppearance { get; set; }
	}

	public class HeaderBase
	{
		private string caption;
		public virtual string Caption { get { return caption; } set { caption = value; } }
		public int VisiblePosition { get; set; }
		public string ToolTipText { get; set; }
		public Infragistics.Win.Appearance Appearance { get; set; }
		public bool Fixed { get; set; }
		public bool Enabled { get; set; } = true;
	}

	public class ColumnHeader : HeaderBase
	{
		internal ColumnHeader(UltraGridColumn column) { Column = column; VisiblePosition = -1; }
		public UltraGridColumn Column { get; private set; }
		public override string Caption
		{
			get { return base.Caption ?? Column.Key; }
			set { base.Caption = value; if (Column.Band != null && Column.Band.Layout != null) Column.Band.Layout.Grid.RefreshView(); }
		}
		public HeaderCheckBoxVisibility CheckBoxVisibility { get; set; }
		public HeaderCheckBoxSynchronization CheckBoxSynchronization { get; set; }
		public HeaderCheckBoxAlignment CheckBoxAlignment { get; set; }
		public SortIndicator SortIndicator { get { return Column.SortIndicator; } set { Column.SortIndicator = value; } }
	}

	public class GroupHeader : HeaderBase { }

	public class UltraGridGroup : KeyedSubObjectBase
	{
		public UltraGridGroup() { Header = new GroupHeader(); }
		public GroupHeader Header { get; private set; }
		public bool Hidden { get; set; }
	}

	public class UltraGridColumn : KeyedSubObjectBase
	{
		private IValueList valueList;
		private Type dataType;
		private CheckState headerCheckedState;
		private bool hidden;

		public UltraGridColumn(string key) { Key = key; Header = new ColumnHeader(this); TabStop = true; }
		public UltraGridColumn(string key, int id) : this(key) { }
		public UltraGridColumn(string key, int id, int? valueListId) : this(key) { ValueListId = valueListId; }
		public UltraGridColumn(string key, int id, int? valueListId, int sortIndex, SortIndicator sortIndicator, bool hidden) : this(key, id, valueListId)
		{
			SortIndicator = sortIndicator;
			Hidden = hidden;
		}

		internal int? ValueListId { get; set; }
		public UltraGridBand Band { get; internal set; }
		public int Index { get { return Band == null ? -1 : Band.Columns.IndexOf(this); } }
		public ColumnHeader Header { get; private set; }
		public bool Hidden
		{
			get { return hidden; }
			set { hidden = value; if (Band != null && Band.Layout != null && Band.Layout.Grid != null) Band.Layout.Grid.RefreshView(); }
		}
		public bool IsBound { get; internal set; }
		public Type DataType { get { return dataType ?? typeof(string); } set { dataType = value; } }
		public Activation CellActivation { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public bool TabStop { get; set; }
		public ColumnStyle Style { get; set; }
		public string Format { get; set; }
		public IFormatProvider FormatInfo { get; set; }
		public string MaskInput { get; set; }
		public Nullable Nullable { get; set; }
		public string NullText { get; set; }
		public object DefaultCellValue { get; set; }
		public int Width { get; set; }
		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }
		public DefaultableBoolean CellMultiLine { get; set; }
		public Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
		public CellDisplayStyle CellDisplayStyle { get; set; }
		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
		public Infragistics.Win.Appearance CellAppearance { get; set; }
		public Infragistics.Win.Appearance CellButtonAppearance { get; set; }
		public string Formula { get; set; }
		public object FormulaErrorValue { get; set; }
		public string ForceApplyResources { get; set; }
		public UltraGridGroup Group { get; set; }
		public SortIndicator SortIndicator { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public DefaultableBoolean AllowGroupBy { get; set; }
		public MergedCellStyle MergedCellStyle { get; set; }
		public MergedCellContentArea MergedCellContentArea { get; set; }
		public MergedCellEvaluationType MergedCellEvaluationType { get; set; }
		public int MaxLength { get; set; }
		public IGroupByEvaluator GroupByEvaluator { get; set; }
		/// <summary>Compares two cells of this column when the rows are sorted.</summary>
		public System.Collections.IComparer SortComparer { get; set; }
		private Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor linkEditor;
		/// <summary>The editor of a formatted-text column: raises LinkClicked when a cell's link is clicked.</summary>
		public object Editor
		{
			get { return Style == ColumnStyle.FormattedText ? (linkEditor ?? (linkEditor = new Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor())) : null; }
		}

		/// <summary>The value list whose texts the column's cells show; one given by id is looked up in the layout.</summary>
		public IValueList ValueList
		{
			get
			{
				if (valueList == null && ValueListId.HasValue && Band != null && Band.Layout != null)
				{
					foreach (var v in Band.Layout.ValueLists)
						if (v.Id == ValueListId.Value) valueList = v;
				}
				return valueList;
			}
			set { valueList = value; ValueListId = null; }
		}

		/// <summary>The header check box's own state when it is not synchronized, else whether all of the given rows have this column's cell set to true.</summary>
		public CheckState GetHeaderCheckedState(RowsCollection rows)
		{
			if (Header.CheckBoxSynchronization == HeaderCheckBoxSynchronization.None) return headerCheckedState;
			bool any = false, all = true;
			foreach (UltraGridRow row in rows)
			{
				if (row.IsAddRow) continue;
				bool on = Equals(row.GetCellValue(this), true);
				any |= on;
				all &= on;
			}
			return any ? (all ? CheckState.Checked : CheckState.Indeterminate) : CheckState.Unchecked;
		}

		public void SetHeaderCheckedState(RowsCollection rows, bool check) { SetHeaderCheckedState(rows, check ? CheckState.Checked : CheckState.Unchecked); }
		/// <summary>Sets the header check box (and, when synchronized, the rows' cells); raises AfterHeaderCheckStateChanged when it changes.</summary>
		public void SetHeaderCheckedState(RowsCollection rows, CheckState state)
		{
			if (GetHeaderCheckedState(rows) == state) return;
			if (Header.CheckBoxSynchronization == HeaderCheckBoxSynchronization.None) headerCheckedState = state;
			else foreach (UltraGridRow row in rows)
				if (!row.IsAddRow) row.Cells[this].Value = state == CheckState.Checked;
			Band.Layout.Grid.OnAfterHeaderCheckStateChanged(this, rows);
		}

		public override string ToString() { return Key; }
	}

	public class ColumnsCollection : KeyedList<UltraGridColumn>
	{
		private readonly UltraGridBand band;
		internal ColumnsCollection(UltraGridBand band) { this.band = band; }
		public override int Add(UltraGridColumn column)
		{
			column.Band = band;
			if (column.Header.VisiblePosition < 0) column.Header.VisiblePosition = Count;
			return base.Add(column);
		}
		public UltraGridColumn Add(string key) { var c = new UltraGridColumn(key); Add(c); return c; }
		public UltraGridColumn Add(string key, string caption) { var c = Add(key); c.Header.Caption = caption; return c; }
		public UltraGridColumn this[UltraGridColumn column] { get { return column; } }
		protected override void OnChanged() { if (band.Layout != null && band.Layout.Grid != null) band.Layout.Grid.RefreshView(); }
	}

	public class SummarySettings : KeyedSubObjectBase
	{
		private readonly string sourceColumnKey, positionColumnKey;
		private UltraGridColumn sourceColumn, positionColumn;

		public SummarySettings() { }
		public SummarySettings(string key, SummaryType summaryType, string formula, string sourceColumnKey, int sourceColumnIndex, bool sourceColumnIsInBand,
			string bandKey, int bandIndex, SummaryPosition summaryPosition, string summaryPositionColumnKey, int summaryPositionColumnIndex, bool summaryPositionColumnIsInBand)
		{
			Key = key;
			SummaryType = summaryType;
			Formula = formula;
			this.sourceColumnKey = sourceColumnKey;
			SummaryPosition = summaryPosition;
			positionColumnKey = summaryPositionColumnKey;
		}

		public UltraGridBand Band { get; internal set; }
		public SummaryType SummaryType { get; set; }
		public string Formula { get; set; }
		public SummaryPosition SummaryPosition { get; set; }
		public string DisplayFormat { get; set; }
		public bool Hidden { get; set; }
		public SummaryDisplayAreas SummaryDisplayArea { get; set; }
		public Infragistics.Win.Appearance Appearance { get; set; }
		public Infragistics.Win.Appearance GroupBySummaryValueAppearance { get; set; }
		public UltraGridColumn SourceColumn { get { return sourceColumn ?? Find(sourceColumnKey); } set { sourceColumn = value; } }
		public UltraGridColumn SummaryPositionColumn { get { return positionColumn ?? Find(positionColumnKey); } set { positionColumn = value; } }
		private UltraGridColumn Find(string key) { return key == null || Band == null ? null : Band.Columns.FromKey(key); }
	}

	public class SummarySettingsCollection : KeyedList<SummarySettings>
	{
		private readonly UltraGridBand band;
		internal SummarySettingsCollection(UltraGridBand band) { this.band = band; }
		public override int Add(SummarySettings s) { s.Band = band; return base.Add(s); }
		public SummarySettings Add(string key, SummaryType type, UltraGridColumn source)
		{
			var s = new SummarySettings { Key = key, SummaryType = type, SourceColumn = source };
			Add(s);
			return s;
		}
		public SummarySettings Add(SummaryType type, UltraGridColumn source) { return Add(null, type, source); }
	}

	/// <summary>Columns the rows are sorted by; the grid sorts its rows by them.</summary>
	public class SortedColumnsCollection : KeyedList<UltraGridColumn>
	{
		private readonly UltraGridBand band;
		internal SortedColumnsCollection(UltraGridBand band) { this.band = band; }
		public int Add(UltraGridColumn column, bool descending) { return Add(column, descending, false); }
		public int Add(string key, bool descending) { return Add(band.Columns[key], descending, false); }
		/// <summary>
		/// The groupBy argument is ignored, so rows are only sorted; in the library, true also
		/// groups the rows by this column.
		/// </summary>
		public int Add(UltraGridColumn column, bool descending, bool groupBy)
		{
			column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
			if (!Contains(column)) Add(column);
			RefreshSort(false);
			return IndexOf(column);
		}
		public override void Clear()
		{
			foreach (var c in this) c.SortIndicator = SortIndicator.None;
			base.Clear();
		}
		/// <summary>
		/// The regroup flag is ignored and the rows are only re-sorted; in the library, true also
		/// rebuilds the group-by rows.
		/// </summary>
		public void RefreshSort(bool regroup) { if (band.Layout != null && band.Layout.Grid != null) band.Layout.Grid.SortRows(); }
	}

	/// <summary>
	/// This stub has only six comparison operators, whereas the library's enum also has others,
	/// such as Like, Match, StartsWith and Contains.
	/// </summary>
	public enum FilterComparisionOperator { Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo }

	public class FilterCondition
	{
		public FilterCondition(FilterComparisionOperator comparisionOperator, object compareValue) { ComparisionOperator = comparisionOperator; CompareValue = compareValue; }
		public FilterComparisionOperator ComparisionOperator { get; private set; }
		public object CompareValue { get; private set; }

		public bool Accepts(object value)
		{
			int c;
			try { c = System.Collections.Comparer.Default.Compare(value, value == null || CompareValue == null ? CompareValue : Convert.ChangeType(CompareValue, value.GetType())); }
			catch (Exception ex) when (ex is InvalidCastException || ex is ArgumentException || ex is FormatException) { c = string.CompareOrdinal(Convert.ToString(value), Convert.ToString(CompareValue)); }
			switch (ComparisionOperator)
			{
			case FilterComparisionOperator.Equals: return c == 0;
			case FilterComparisionOperator.NotEquals: return c != 0;
			case FilterComparisionOperator.LessThan: return c < 0;
			case FilterComparisionOperator.LessThanOrEqualTo: return c <= 0;
			case FilterComparisionOperator.GreaterThan: return c > 0;
			default: return c >= 0;
			}
		}
	}

	/// <summary>Conditions on one column; a row failing one of them is filtered out.</summary>
	public class FilterConditionsCollection : List<FilterCondition>
	{
		internal UltraGridBand Band { get; set; }
		public new FilterCondition Add(FilterCondition condition) { base.Add(condition); Changed(); return condition; }
		public FilterCondition Add(FilterComparisionOperator comparisionOperator, object compareValue) { return Add(new FilterCondition(comparisionOperator, compareValue)); }
		public new void Clear() { base.Clear(); Changed(); }
		private void Changed() { if (Band != null && Band.Layout != null && Band.Layout.Grid != null) Band.Layout.Grid.RefreshView(); }
	}

	public class ColumnFilter
	{
		internal ColumnFilter(UltraGridColumn column) { Column = column; FilterConditions = new FilterConditionsCollection { Band = column.Band }; }
		public UltraGridColumn Column { get; private set; }
		public FilterConditionsCollection FilterConditions { get; private set; }
		public void ClearFilterConditions() { FilterConditions.Clear(); }
	}

	public class ColumnFiltersCollection : IEnumerable<ColumnFilter>
	{
		private readonly List<ColumnFilter> filters = new List<ColumnFilter>();
		private readonly UltraGridBand band;
		internal ColumnFiltersCollection(UltraGridBand band) { this.band = band; }
		public ColumnFilter this[string columnKey] { get { return this[band.Columns[columnKey]]; } }
		public ColumnFilter this[UltraGridColumn column]
		{
			get
			{
				var filter = filters.Find(f => f.Column == column);
				if (filter == null) filters.Add(filter = new ColumnFilter(column));
				return filter;
			}
		}
		internal bool Accepts(UltraGridRow row)
		{
			foreach (var f in filters)
				foreach (var c in f.FilterConditions)
					if (!c.Accepts(row.GetCellValue(f.Column))) return false;
			return true;
		}
		public void ClearAllFilters() { foreach (var f in filters) f.FilterConditions.Clear(); }
		public int Count { get { return filters.Count; } }
		public IEnumerator<ColumnFilter> GetEnumerator() { return filters.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return filters.GetEnumerator(); }
	}

	public class UltraGridBand : KeyedSubObjectBase
	{
		public UltraGridBand(string key, int parentIndex)
		{
			Key = key;
			Columns = new ColumnsCollection(this);
			Override = new UltraGridOverride();
			Summaries = new SummarySettingsCollection(this);
			SortedColumns = new SortedColumnsCollection(this);
			ColumnFilters = new ColumnFiltersCollection(this);
			Groups = new KeyedList<UltraGridGroup>();
		}
		public UltraGridLayout Layout { get; internal set; }
		public int Index { get { return Layout == null ? 0 : Layout.Bands.IndexOf(this); } }
		public ColumnsCollection Columns { get; private set; }
		public UltraGridOverride Override { get; private set; }
		public SummarySettingsCollection Summaries { get; private set; }
		public SortedColumnsCollection SortedColumns { get; private set; }
		public ColumnFiltersCollection ColumnFilters { get; private set; }
		public KeyedList<UltraGridGroup> Groups { get; private set; }
		public bool Hidden { get; set; }
		public bool ColHeadersVisible { get; set; } = true;
		public string AddButtonCaption { get; set; }
		public string SummaryFooterCaption { get; set; }
		public bool CardView { get; set; }
		public int ColHeaderLines { get; set; } = 1;
		public int LevelCount { get; set; } = 1;
		public int IndentationGroupByRow { get; set; }
		public bool GroupHeadersVisible { get; set; }
	}

	public class BandsCollection : KeyedList<UltraGridBand>
	{
		private readonly UltraGridLayout layout;
		internal BandsCollection(UltraGridLayout layout) { this.layout = layout; }
		public override int Add(UltraGridBand band) { band.Layout = layout; return base.Add(band); }
	}

	public class GroupByBox
	{
		public bool Hidden { get; set; }
		public string Prompt { get; set; }
		public Infragistics.Win.Appearance Appearance { get; set; }
		public Infragistics.Win.Appearance BandLabelAppearance { get; set; }
		public Infragistics.Win.Appearance PromptAppearance { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
	}

	public class UltraGridLayout
	{
		internal UltraGridLayout(UltraGrid grid)
		{
			Grid = grid;
			Bands = new BandsCollection(this);
			Override = new UltraGridOverride();
			Appearances = new AppearancesCollection();
			ValueLists = new ValueListsCollection();
			GroupByBox = new GroupByBox { Hidden = true };
		}
		public UltraGrid Grid { get; private set; }
		public BandsCollection Bands { get; private set; }
		/// <summary>Where designer code puts the bands it describes.</summary>
		public BandsCollection BandsSerializer { get { return Bands; } }
		public UltraGridOverride Override { get; private set; }
		public AppearancesCollection Appearances { get; private set; }
		public ValueListsCollection ValueLists { get; private set; }
		public GroupByBox GroupByBox { get; private set; }
		public RowsCollection Rows { get { return Grid.Rows; } }
		public Infragistics.Win.Appearance Appearance { get; set; }
		public TabNavigation TabNavigation { get; set; }
		public ViewStyle ViewStyle { get; set; }
		public ViewStyleBand ViewStyleBand { get; set; }
		public AutoFitStyle AutoFitStyle { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
		public ScrollBounds ScrollBounds { get; set; }
		public int MaxColScrollRegions { get; set; }
		public int MaxRowScrollRegions { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public DefaultableBoolean CaptionVisible { get; set; }
		public Infragistics.Win.Appearance CaptionAppearance { get; set; }
		public int InterBandSpacing { get; set; }
		public bool UseFixedHeaders { get; set; }
	}

	public interface IGroupByEvaluator
	{
		object GetGroupByValue(UltraGridGroupByRow groupByRow, UltraGridRow row);
		bool DoesGroupContainRow(UltraGridGroupByRow groupByRow, UltraGridRow row);
	}

	public static class Resources
	{
		public static ResourceCustomizer Customizer { get; } = new ResourceCustomizer();
	}
}
