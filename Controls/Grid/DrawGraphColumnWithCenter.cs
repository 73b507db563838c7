using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BriraRa.Controls.Grid {
    /// <summary>
    /// Draw a graph in a column (measures a value in a range with differents values before or after the reference).
    /// </summary>
    public class DrawGraphColumnWithCenter : DrawColumnAbstract {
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
            public Color AboveValueColor1 { get; set; }
            public Color AboveValueColor2 { get; set; }
            /// <summary>
            /// Gradient colors for values between belows and above range.
            /// </summary>
            public Color BelowValueColor1 { get; set; }
            public Color BelowValueColor2 { get; set; }
            /// <summary>
            /// Color for center values.
            /// </summary>
            public Color CenterColor { get; set; }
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
        /// The reference value.
        /// </summary>
        double center;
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
        static DrawGraphColumnWithCenter() {
            defaultDrawInfo = new DrawInfo();
            defaultDrawInfo.AboveRangeColor1 = Color.DarkRed;
            defaultDrawInfo.AboveRangeColor2 = Color.Orange;
            defaultDrawInfo.AboveValueColor1 = Color.DarkSalmon;
            defaultDrawInfo.AboveValueColor2 = Color.Salmon;
            defaultDrawInfo.BelowRangeColor1 = Color.CornflowerBlue;
            defaultDrawInfo.BelowRangeColor2 = Color.MediumBlue;
            defaultDrawInfo.BelowValueColor1 = Color.LightSkyBlue;
            defaultDrawInfo.BelowValueColor2 = Color.DeepSkyBlue;
            defaultDrawInfo.CenterColor = Color.Silver;
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
		/// <param name="minimum_">The minimum value of the range.</param>
		/// <param name="maximum_">The maximum value listed in the range.</param>
		/// <param name="center_">The reference value.</param>
        public DrawGraphColumnWithCenter(double minimum_, double maximum_, double center_) {
            minimum = minimum_;
            maximum = maximum_;
            center = center_;
            drawInfo = defaultDrawInfo;
        }
        /// <summary>
        /// Class constructor.
        /// </summary>
		/// <param name="minimum_">The minimum value of the range.</param>
		/// <param name="maximum_">The maximum value listed in the range.</param>
        /// <param name="center_">The reference value.</param>
		/// <param name="drawInfo_">Drawing information.</param>
        public DrawGraphColumnWithCenter(double minimum_, double maximum_, double center_, DrawInfo drawInfo_) {
            minimum = minimum_;
            maximum = maximum_;
            center = center_;
            drawInfo = drawInfo_;
        }

        /// <summary>
        /// Draw the column graphics.
        /// </summary>
        /// <param name="drawParams">Drawing parameters.</param>
        /// <param name="referenceCell">Grid cell being designed.</param>
        public override void DrawGraph(UIElementDrawParams drawParams, UltraGridCell referenceCell) {
            double? gridCellValue = GetReferenceValue(referenceCell);
            if(gridCellValue != null) {
                // Compute cell measure.
                Rectangle rect = drawParams.Element.Rect;
                int widthMax = rect.Width;
                int width = 0;
                int offset = 0;
                Color color1, color2;
                double value = gridCellValue.Value;
                double widthRatio = (value - minimum) / (maximum - minimum);
                int centerOffset;
                if(center <= minimum) {
                    centerOffset = 0;
                } else if(center >= maximum) {
                    centerOffset = widthMax;
                } else {
                    centerOffset = (int)((center - minimum) / (maximum - minimum) * widthMax);
                }
                // Compute drawing area and colors.
                if(widthRatio >= 1) {
                    offset = centerOffset;
                    width = widthMax - centerOffset;
                    color1 = drawInfo.AboveRangeColor1;
                    color2 = drawInfo.AboveRangeColor2;
                } else if(widthRatio < 0) {
                    offset = 0;
                    width = centerOffset;
                    color1 = drawInfo.BelowRangeColor1;
                    color2 = drawInfo.BelowRangeColor2;
                } else if(value > center) {
                    offset = centerOffset;
                    width = (int)(widthRatio * widthMax) - centerOffset;
                    color1 = drawInfo.AboveValueColor1;
                    color2 = drawInfo.AboveValueColor2;
                } else if(value < center) {
                    offset = (int)(widthRatio * widthMax);
                    width = centerOffset - offset;
                    color1 = drawInfo.BelowValueColor1;
                    color2 = drawInfo.BelowValueColor2;
                } else {
                    offset = centerOffset;
                    color1 = color2 = drawInfo.CenterColor;
                    width = 0;
                }
                if(width <= 0) {
                    color1 = color2 = drawInfo.CenterColor;
                    width = 1;
                    int spacing = (rect.Height - 2) / 2;
                    if(spacing > 0) {
                        rect.Y += spacing;
                        rect.Height -= 2 * spacing;
                    }
                }
                if(offset + width > widthMax) {
                    width = widthMax - offset;
                }
                if((width > 0) && ((color1 != Color.Transparent) || (color2 != Color.Transparent))) {
                    // Draw the visualization.
                    rect.X += offset;
                    rect.Width = width;
                    using(LinearGradientBrush brushGradient = new LinearGradientBrush(
                        rect, color1, color2, LinearGradientMode.Horizontal)) {
                        drawParams.Graphics.FillRectangle(brushGradient, rect);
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
