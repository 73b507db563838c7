using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BriraRa.Controls.Grid {
    /// <summary>
    /// Draw a graph in a column (measures a value in a range).
    /// </summary>
    public class DrawGraphColumnRange : DrawColumnAbstract {
        /// <summary>
        /// Drawing information
        /// </summary>
        public class DrawInfo {
            /// <summary>
            /// Gradient colors for values above range.
            /// </summary>
            public Color AboveRangeColor1 { get; set; }
            public Color AboveRangeColor2 { get; set; }
            /// <summary>
            /// Gradient colors for values below range.
            /// </summary>
            public Color BelowRangeColor1 { get; set; }
            public Color BelowRangeColor2 { get; set; }
            /// <summary>
            /// Gradient colors for values between belows and above range.
            /// </summary>
            public Color InRangeColor1 { get; set; }
            public Color InRangeColor2 { get; set; }
        }

		/// <summary>
		/// The minimum value of the range.
		/// </summary>
		double minimum;
		/// <summary>
		/// The maximum value of the range.
		/// </summary>
		double maximum;
        /// <summary>
        /// Drawing information.
        /// </summary>
        DrawInfo drawInfo;
        /// <summary>
        /// Default drawing information.
        /// </summary>
        static DrawInfo defaultDrawInfo;

        /// <summary>
        /// Class constructor.
        /// </summary>
        static DrawGraphColumnRange() {
            defaultDrawInfo = new DrawInfo();
            defaultDrawInfo.AboveRangeColor1 = Color.DarkRed;
            defaultDrawInfo.AboveRangeColor2 = Color.Orange;
            defaultDrawInfo.BelowRangeColor1 = Color.LightSalmon;
            defaultDrawInfo.BelowRangeColor2 = Color.MistyRose;
            defaultDrawInfo.InRangeColor1 = Color.Blue;
            defaultDrawInfo.InRangeColor2 = Color.LightBlue;
        }

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="minimum_">The minimum value of the range.</param>
		/// <param name="maximum_">The maximum value listed in the range.</param>
        public DrawGraphColumnRange(double minimum_, double maximum_) {
            minimum = minimum_;
            maximum = maximum_;
            drawInfo = defaultDrawInfo;
        }
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="minimum_">The minimum value of the range.</param>
		/// <param name="maximum_">The maximum value listed in the range.</param>
		/// <param name="drawInfo_">Drawing information.</param>
        public DrawGraphColumnRange(double minimum_, double maximum_, DrawInfo drawInfo_) {
            minimum = minimum_;
            maximum = maximum_;
            drawInfo = drawInfo_;
        }

        /// <summary>
        /// Draw the column graphics.
        /// </summary>
        /// <param name="drawParams">Drawing parameters.</param>
        /// <param name="referenceCell">Grid cell being designed.</param>
        public override void DrawGraph(UIElementDrawParams drawParams, UltraGridCell referenceCell) {
            double? value = GetReferenceValue(referenceCell);
            if(value != null) {
                // Compute cell measure.
                Rectangle rect = drawParams.Element.Rect;
                int widthMax = rect.Width;
                int width = 0;
                Color color1, color2;
                double widthRatio = ((double)value - minimum) / (maximum - minimum);
				// Compute drawing area and colors.
                if(widthRatio >= 1) {
                    width = widthMax;
                    color1 = drawInfo.AboveRangeColor1;
                    color2 = drawInfo.AboveRangeColor2;
                } else if(widthRatio < 0) {
                    width = widthMax;
                    color1 = drawInfo.BelowRangeColor1;
                    color2 = drawInfo.BelowRangeColor2;
                } else {
                    width = (int)(widthRatio * widthMax);
                    color1 = drawInfo.InRangeColor1;
                    color2 = drawInfo.InRangeColor2;
                }
                if((color1 != Color.Transparent) || (color2 != Color.Transparent)) {
                    // Draw the visualization.
                    if(width > 0) {
                        rect.Width = width;
                        using(LinearGradientBrush brushGradient = new LinearGradientBrush(
                            rect, color1, color2, LinearGradientMode.Horizontal)) {
                            drawParams.Graphics.FillRectangle(brushGradient, rect);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get value to be measured.
        /// </summary>
        /// <param name="referenceCell">Cell being designed.</param>
        /// <returns>The value.</returns>
        protected static double? GetReferenceValue(UltraGridCell referenceCell) {
            return referenceCell.Value as double?;
        }
    }
}
