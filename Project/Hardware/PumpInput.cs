/*
 * Labels a pump input with its pump id and a per-pump colour. The numbering and any other
 * behaviour are left to PumpInputBase.
 */
using BriraRa.Project.Configuration;
using BriraRa.Project.Functions;
using BriraRa.Project.Hardware;
using BriraRa.Project.Products;
using System;
using System.Drawing;

namespace BriraRa.Project.Hardware
{
    public class PumpInput : PumpInputBase
    {
        private static Color[] labelsColors = { Color.Empty, Color.FromArgb(237, 50, 55), Color.FromArgb(75, 75, 77), Color.FromArgb(30, 81, 226), Color.FromArgb(0, 168, 89) };

        public PumpInput(int pumpId, bool generalPumpInput = true) : base(pumpId, generalPumpInput)
        {
            DefaultMainLabel = new LabelInfo { Text = String.Format(IOLabelResources.TelveTiaPump, pumpId), Color = GetPumpLabelColor(pumpId), TextColor=System.Drawing.Color.White };
        }

        public static Color GetPumpLabelColor(int pumpId)
        {
            // Valid ids are 1 to 4. Id 0 is rejected even though index 0 exists, so Color.Empty is
            // never returned; for example, id 3 returns the fourth entry.
            if(pumpId<1 || pumpId>= labelsColors.Length)
            {
                throw new ArgumentOutOfRangeException();
            }
            return labelsColors[pumpId];
        }
    }
}
