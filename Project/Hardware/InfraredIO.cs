/*
 * Describes one pin of an infrared connector. Every pin shares the same white main label, and each
 * gets its own secondary label text and colour chosen by position. It has no function and accepts
 * only the unused hardware type.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;
using System.Collections.Generic;
using System.Drawing;

namespace BriraRa.Project.Hardware
{
    public class InfraredIO : AbstractDeviceIO
    {
        /// <summary>
        /// Parallel to labels and indexed by the same position. Entry 0 is empty, so valid
        /// positions are 1 to 6, and 7 or more throws IndexOutOfRangeException.
        /// </summary>
        private static Color[] colors = { Color.Empty, Color.FromArgb(237, 50, 55), Color.FromArgb(50, 52, 53), Color.FromArgb(132, 113, 107), Color.FromArgb(0, 168, 89), Color.FromArgb(62, 64, 149), Color.White };
        private static string[] labels = { null, IOLabelResources.MermaidInfraredVdc, IOLabelResources.MermaidInfraredGround, IOLabelResources.MermaidInfraredRx, IOLabelResources.MermaidInfraredTx, IOLabelResources.MermaidInfraredShutdown, IOLabelResources.MermaidInfraredDetect };

        public InfraredIO(int position)
        {
            DefaultMainLabel = new LabelInfo { Text = IOLabelResources.MermaidInfrared, Color = Color.White, TextColor = Color.Black };
            // Text is black only on the white entry at position 6, and white on every other
            // colour.
            DefaultSecondaryLabel = new LabelInfo { Text = labels[position], Color = colors[position], TextColor = colors[position]==Color.White ? Color.Black : Color.White };
        }

        public override FunctionCode DefaultFunction => FunctionCode.None;

        public override SortedSet<HardwareIOType> SupportedHardwareIO => UnusedHardwareInput;
    }
}
