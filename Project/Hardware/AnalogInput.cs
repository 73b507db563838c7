/*
 * Analog input channel with a fixed default function and optional generic function, labelled with
 * its id and a color from a shared palette, and accepting the four standard analog hardware types.
 */
using System.Collections.Generic;
using System.Drawing;
using BriraRa.Project.Functions;
using BriraRa.Project.Products;

namespace BriraRa.Project.Hardware
{
    public class AnalogInput : AbstractDeviceIO
    {
        /// <summary>
        /// Index 0 is Color.Empty, so id 0 with offset 0 gets no label color, and
        /// FindColorWithArgbIndex can only return 1 to 6.
        /// </summary>
        private static Color[] colors = new[]
        {
            Color.Empty, Color.FromArgb(237,50,55), Color.FromArgb(75,75,77), Color.FromArgb(30,81,226),
            Color.FromArgb(0,168,89), Color.FromArgb(132,113,107), Color.FromArgb(81,168,177),
        };

        private int id;
        private FunctionCode defaultFunction;

        /// <summary>
        /// Gets the color associated with specified argb value.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns>Corresponding index of atexists, null otherwise.</returns>
        public static int? FindColorWithArgbIndex(Color color)
        {
            int argb = color.ToArgb();
            for (int i = 0; i != colors.Length; i++)
            {
                Color c = colors[i];
                // Matching is by ARGB value, so any color with the same components as an entry
                // finds it.
                if (c.IsEmpty) { continue; }
                int argb2 = c.ToArgb();
                if (argb2 == argb) { return i; }
            }
            return null;
        }

        public AnalogInput(int id, FunctionCode defaultFunction,
                           FunctionCode genericFunction = FunctionCode.None, int offset = 0)
        {
            this.id = id;
            this.defaultFunction = defaultFunction;
            // id + offset must lie in 0..6 or the palette lookup throws; for example, id 2 with
            // offset 0 uses colors[2].
            DefaultMainLabel = new LabelInfo
            {
                Text = string.Format(IOLabelResources.TelveTiaAnalogInput, id),
                Color = colors[id + offset],
                TextColor = Color.White
            };
            // When this is not None, GetCompatibleFunctions hides every other generic function.
            GenericFunction = genericFunction;
        }

        public override FunctionCode DefaultFunction
        {
            get { return defaultFunction; }
        }

        public override SortedSet<HardwareIOType> SupportedHardwareIO
        {
            get { return StandardAnalogHardwareInput; }
        }
    }
}
