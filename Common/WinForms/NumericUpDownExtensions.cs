using System.Windows.Forms;

namespace BriraRa.Common.WinForms
{
    /// <summary>
    /// Class which holds the library extensions methods to <see cref="NumericUpDown"/>
    /// </summary>
    public static class NumericUpDownExtensions
    {
        /// <summary>
        /// Sets the value of the updown, restricted to its minimum.maximum range
        /// </summary>
        /// <param name="upDown">The updown</param>
        /// <param name="newValue">The value to give it</param>
        public static void SetValueRestrictedToRange(this NumericUpDown upDown, decimal newValue)
        {
            // perform the check
            if (newValue < upDown.Minimum)
                newValue = upDown.Minimum;
            else if (newValue > upDown.Maximum)
                newValue = upDown.Maximum;

            // and set
            upDown.Value = newValue;
        }

        /// <summary>
        /// Sets the value of the updown, restricted to its minimum.maximum range
        /// </summary>
        /// <param name="upDown">The updown</param>
        /// <param name="newValue">The value to give it</param>
        public static void SetValueRestrictedToRange(this NumericUpDown upDown, double newValue)
        {
            upDown.SetValueRestrictedToRange((decimal)newValue);
        }
    }
}
