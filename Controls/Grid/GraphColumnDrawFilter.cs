/*
 * Draws graphs into grid cells of columns whose key starts with "Graph_", scaled by the value of
 * the cell in the same row whose column key is the rest of that key. GetPhasesToFilter asks the
 * grid for the after-draw phase only for those cells, and DrawElement then picks the drawing
 * object stored under the graph column's key, or a shared 0 to 100 range when none was set. The
 * Set methods fill that per-key dictionary, so they take effect only when called with the graph
 * column itself.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;

namespace BriraRa.Controls.Grid
{
    public partial class GraphColumnDrawFilter : Component, Infragistics.Win.IUIElementDrawFilter
    {
        private const string graphColumnKeyPrefix = "Graph_";

        /// <summary>
        /// Keyed by grid column key; the value decides how the graph in that column is scaled.
        /// </summary>
        private Dictionary<string, DrawColumnAbstract> columnInfos = new Dictionary<string, DrawColumnAbstract>();
        /// <summary>
        /// Created on first use by GetDrawGraphColumnOrDefault and shared by every column without
        /// its own entry.
        /// </summary>
        private DrawColumnAbstract defaultColumnInfo;

        public GraphColumnDrawFilter()
        {
            InitializeComponent();
        }

        public GraphColumnDrawFilter(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        public bool ColumnHasFilter(UltraGridColumn column)
        {
            // True only after one of the Set methods was called for this key; columns drawn with
            // the default range return false.
            return columnInfos.ContainsKey(column.Key);
        }

        public void SetColumnGraphMaximum(UltraGridColumn column, double maximum)
        {
            // Shorthand for a range starting at zero, so a maximum of 250 gives 0 to 250.
            SetColumnGraphRange(column, 0, maximum);
        }

        public void SetColumnGraphRange(UltraGridColumn column, double minimum, double maximum)
        {
            DrawColumnAbstract drawColumn;

            // Whatever the key held before, it ends up with a new range object, so the latest call
            // wins.
            columnInfos.TryGetValue(column.Key, out drawColumn);

            if (drawColumn == null)
            {
                columnInfos.Add(column.Key, null);
            }

            columnInfos[column.Key] = new DrawGraphColumnRange(minimum, maximum);
        }

        public void SetColumnGraphCenteredRange(UltraGridColumn column, double minimum, double maximum, double center)
        {
            DrawColumnAbstract drawColumn;

            columnInfos.TryGetValue(column.Key, out drawColumn);

            if (drawColumn == null)
            {
                columnInfos.Add(column.Key, null);
            }

            // Stored the same way as a plain range, but the drawing object also gets a center
            // value.
            columnInfos[column.Key] = new DrawGraphColumnWithCenter(minimum, maximum, center);
        }

        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            CellUIElement cellUIElement = drawParams.Element as CellUIElement;

            if (cellUIElement != null)
            {
                string key = string.Empty;
                DrawColumnAbstract drawColumn = GetDrawGraphColumnOrDefault(cellUIElement.Column.Key);

                // For "Graph_Speed" the key becomes "Speed" and the graph reads that row's Speed
                // cell; a column named exactly "Graph_" leaves the key empty, so nothing is drawn.
                if (cellUIElement.Column.Key.StartsWith(graphColumnKeyPrefix))
                {
                    key = cellUIElement.Column.Key.Substring(graphColumnKeyPrefix.Length);
                }

                if (!string.IsNullOrEmpty(key))
                {                    
                    UltraGridCell cell = cellUIElement.Row.Cells[key];

                    drawColumn.DrawGraph(drawParams, cell);
                }

                return true;
            }
            return false;
        }

        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            CellUIElement cellUIElement = drawParams.Element as CellUIElement;
            if (cellUIElement != null && cellUIElement.Column.Key.StartsWith(graphColumnKeyPrefix))
            {
                // Filtering only after the element is drawn lets the grid paint the cell first,
                // with the graph drawn over it.
                return DrawPhase.AfterDrawElement;
            }
            return DrawPhase.None;
        }

        private DrawColumnAbstract GetDrawGraphColumnOrDefault(String key)
        {
            DrawColumnAbstract drawGraphColumn;

            columnInfos.TryGetValue(key, out drawGraphColumn);            

            // A missing key leaves the out value null, which sends the lookup to the default
            // range.
            if (drawGraphColumn == null)
            {
                if (defaultColumnInfo == null)
                {
                    defaultColumnInfo = new DrawGraphColumnRange(0, 100);
                }
                drawGraphColumn = defaultColumnInfo;
            }

            return drawGraphColumn;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }       
    }
}
