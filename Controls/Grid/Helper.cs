using System;
using System.Drawing;
using System.Globalization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using BriraRa.Controls.Core;

namespace BriraRa.Controls.Grid {
    /// <summary>
    /// Helper for a grid column.
    /// </summary>
    public class Helper {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="grid_">The associated grid.</param>
        /// <param name="cultureInfo_">Culture information for formats.</param>
        public Helper(Grid grid_, CultureInfo cultureInfo_) {
            grid = grid_;
            cultureInfo = cultureInfo_;
        }

        /// <summary>
        /// Copy a column ticks to a local date/time column.
        /// </summary>
        /// <param name="row">The grid row where the copy occurs.</param>
        /// <param name="sourceColumn">The source column name.</param>
        /// <param name="targetColumn">The target column name.</param>
        public static void CopyColumnTicksToLocalTime(UltraGridRow row, string sourceColumn, string targetColumn) {
            UltraGridCell targetColumnCell = row.Cells[targetColumn];
            long? sourceDateAndTimeAsLong = row.GetCellValue(sourceColumn) as long?;
            if(sourceDateAndTimeAsLong != null) {
                DateTime sourceDateAndTimeUtc = new DateTime(sourceDateAndTimeAsLong.Value, DateTimeKind.Utc);
                targetColumnCell.Value = sourceDateAndTimeUtc.ToLocalTime();
            } else {
                targetColumnCell.Value = null;
            }
        }

        /// <summary>
        /// Copy a column date/time to a local date/time column.
        /// </summary>
        /// <param name="row">The grid row where the copy occurs.</param>
        /// <param name="sourceColumn">The source column name.</param>
        /// <param name="targetColumn">The target column name.</param>
        public static void CopyColumnTimeToLocalTime(UltraGridRow row, string sourceColumn, string targetColumn) {
            UltraGridCell targetColumnCell = row.Cells[targetColumn];
            DateTime? dateAndTimeUtc = row.GetCellValue(sourceColumn) as DateTime?;
            if(dateAndTimeUtc != null) {
                targetColumnCell.Value = dateAndTimeUtc.Value.ToLocalTime();
            } else {
                targetColumnCell.Value = null;
            }
        }

        /// <summary>
        /// Format a duration as a string.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <param name="includeSeconds">Whether includes seconds in output.</param>
        /// <param name="decimals">Number of decimals to use for seconds.</param>
        /// <returns>A string representing the duration.</returns>
        public string FormatDuration(TimeSpan duration, bool includeSeconds, int decimals) {
            if(helper == null) {
                helper = new FormatDurationHelper(cultureInfo);
            }
            return helper.FormatDuration(duration, includeSeconds, decimals);
        }

        /// <summary>
        /// Make a boolean column displayable on its own.
        /// </summary>
        /// <param name="column">The source and target column.</param>
        /// <param name="image">The image to display.</param>
        /// <param name="tooltip">Associated tooltip.</param>
        public void InitializeBooleanImageColumn(UltraGridColumn column, Image image, string tooltip) {
            SetHeaderImage(column, image);
            column.Header.Caption = string.Empty;
            column.Header.ToolTipText = tooltip;
        }

        /// <summary>
        /// Select and show a row at a specific index if available, otherwise, the previous row or the last one in the grid.
        /// </summary>
        /// <param name="selIndex">Target row index.</param>
        public void SelectRowAtOrBeforeIndex(int selIndex) {
            int rowsCount = grid.Rows.Count;
            if(rowsCount > 0) {
                if(selIndex >= rowsCount) {
                    selIndex = rowsCount - 1;
                }
                UltraGridRow selectedRow = grid.Rows[selIndex];
                selectedRow.Activate();
                selectedRow.Selected = true;
            }
        }

        /// <summary>
        /// Set the image to display as the source header.
        /// </summary>
        /// <param name="column">The associated grid column.</param>
        /// <param name="image">The image to use as header caption.</param>
        public static void SetHeaderImage(UltraGridColumn column, Image image) {
            Appearance appearance = new Appearance();
            appearance.Image = image;
            appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.Header.Appearance = appearance;
        }

        /// <summary>
        /// Set value list nodes for running and stopped motor.
        /// </summary>
        /// <param name="motor">Motor number to show state for.</param>
        /// <param name="column">Column to display state for.</param>
        public void SetStateAppearanceForMotor(int motor, UltraGridColumn column) {
            SetBooleanValueListAppearance(
                column,
                BriraRa.Common.WinForms.Controls.Grid.GridResources.StringMotorStateRunning,
                grid.CommonAppearances.GetBooleanMotor(motor),
                BriraRa.Common.WinForms.Controls.Grid.GridResources.StringMotorStateStopped,
                grid.CommonAppearances.BooleanMotorStopped);
        }

        /// <summary>
        /// Set a specific value list for a grid column.
        /// </summary>
        /// <param name="column">Grid target column.</param>
        /// <param name="textTrue">Description for <c>true</c> value.</param>
        /// <param name="appearanceTrue">Appearance to use for <c>true</c>.</param>
        /// <param name="textFalse">Description for <c>false</c> value.</param>
        /// <param name="appearanceFalse">Appearance to use for <c>false</c>.</param>
        public void SetBooleanValueListAppearance(UltraGridColumn column, string textTrue, Appearance appearanceTrue, string textFalse, Appearance appearanceFalse) {
            if(grid.DisplayLayout.ValueLists.Exists(appearanceTrue.Key)) {
                column.ValueList = grid.DisplayLayout.ValueLists[appearanceTrue.Key];
            } else {
                ValueList valList = grid.DisplayLayout.ValueLists.Add();
                valList.Key = appearanceTrue.Key;
                valList.ValueListItems.Add(true, textTrue).Appearance = appearanceTrue;
                valList.ValueListItems.Add(false, textFalse).Appearance = appearanceFalse;
                column.ValueList = valList;
            }
        }

        /// <summary>
        /// In grid-edition mode, set or exit edit mode for exit, otherwise, select an editable cell in grid and start editing.
        /// </summary>
        /// <remarks>
        /// <para>This method is intended to provide an alternative key (along with <c>F2</c> in Microsoft Office Excel) 
        /// to cell navigation behavior. In edit mode when hitting <see cref="Keys.Tab"/>, <see cref="Keys.Return"/> or
        /// <see cref="Keys.Down"/>, focus moves to next cell, but remains in edit mode. Then, even with  
        /// <see cref="UltraGrid.TabNavigation"/> set to <see cref="TabNavigation.NextControlOnLastCell">NextControlOnLastCell</see> 
        /// it is still impossible to exit cell mode using keyboard. This behavior might process the current cell update,
        /// then move focus to first editable cell or the cell with focus.</para>
        /// <para>If current cell is in edit mode, the method will attempt to exit edit mode. If some validation error exits in 
        /// edited cells, the exiting operation will be canceled. </para>
        /// <para>If current cell is not in edit mode, the method will attempt to find an editable cell to edit. The grid
        /// will have focus and selected row will be set to that cell. If any cell could not be edited, the grid will be unchanged.
        /// If multiple editable cells exist, with priority to active row and then to left-most visible.</para>
        /// </remarks>
        public void ToggleEditionMode() {
            UltraGridCell activeCell = grid.ActiveCell;
            if(activeCell != null) {
                UltraGridRow activeRow = activeCell.Row;
                grid.PerformAction(UltraGridAction.ExitEditMode);
                grid.PerformAction(UltraGridAction.DeactivateCell);
                grid.PerformAction(UltraGridAction.ToggleCellSel);
                activeRow.Selected = true;
                grid.ActiveRow = activeRow;
            } else {
                UltraGridCell editedCell = FindCellToEdit();
                if(editedCell != null) {
                    grid.ActiveCell = editedCell;
                    switch(editedCell.StyleResolved) {
                    case ColumnStyle.CheckBox:
                    case ColumnStyle.TriStateCheckBox:
                        grid.Selected.Rows.Clear();
                        editedCell.Activate();
                        break;
                    case ColumnStyle.DropDown:
                    case ColumnStyle.DropDownList:
                    case ColumnStyle.DropDownValidate:
                    case ColumnStyle.DropDownCalendar:
                        grid.PerformAction(UltraGridAction.EnterEditModeAndDropdown);
                        break;
                    default:
                        grid.PerformAction(UltraGridAction.EnterEditMode);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Find the first suitable cell to edit focused cell.
        /// </summary>
        /// <returns>The left-most editable cell, at active row if possible, otherwise, at first row.</returns>
        private UltraGridCell FindCellToEdit() {
            UltraGridCell editedCell = null;

            UltraGridCell focusedCell = grid.ActiveCell;
            if(IsCellAvailableForEdition(focusedCell)) {
                editedCell = focusedCell;
            } else {
                UltraGridRow editedRow = grid.ActiveRow;
                if(editedRow == null) {
                    if(grid.Rows.Count > 0) {
                        editedRow = grid.Rows[0];
                    } else if(grid.Rows.TemplateAddRow != null) {
                        editedRow = grid.Rows.TemplateAddRow;
                    }
                }
                if(editedRow != null) {
                    foreach(UltraGridCell cell in editedRow.Cells) {
                        if(IsCellAvailableForEdition(cell)) {
                            if(editedCell != null) {
                                if(cell.Column.Header.VisiblePosition < editedCell.Column.Header.VisiblePosition) {
                                    editedCell = cell;
                                }
                            } else {
                                editedCell = cell;
                            }
                        }
                    }
                }
            }
            return editedCell;
        }

        /// <summary>
        /// Find out if a cell is available for edition.
        /// </summary>
        /// <param name="cell">The cell to test for edition.</param>
        /// <returns>Whether the cell is available for edition.</returns>
        private static bool IsCellAvailableForEdition(UltraGridCell cell) {
            bool result = false;
            if((cell != null) && cell.CanEnterEditMode) {
                UltraGridColumn column = cell.Column;
                result = (column.CellClickAction != CellClickAction.RowSelect)
                        && (column.CellActivation == Activation.AllowEdit)
                        && column.TabStop;
            }
            return result;
        }

        /// <summary>
        /// Currently associated grid.
        /// </summary>
        Grid grid;
        /// <summary>
        /// Culture information for value formats.
        /// </summary>
        CultureInfo cultureInfo;
        /// <summary>
        /// Duration formatter.
        /// </summary>
        FormatDurationHelper helper;
    }
}
