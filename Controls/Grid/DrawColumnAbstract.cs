using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace BriraRa.Controls.Grid {
    /// <summary>
    /// To draw a graph in the specified column.
    /// </summary>
    public abstract class DrawColumnAbstract {
        /// <summary>
        /// Draw the column graphics.
        /// </summary>
        /// <param name="drawParams">Drawing parameters.</param>
        /// <param name="referenceCell">Grid cell being designed.</param>
        public abstract void DrawGraph(UIElementDrawParams drawParams, UltraGridCell referenceCell);
    }
}
