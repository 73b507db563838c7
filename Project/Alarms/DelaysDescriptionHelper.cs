using System;
using System.Globalization;
using System.Text;

namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// Describes the delays of an alarm: a short text (start / end / inactive) or a tooltip with one line for each.
    /// </summary>
    public static class DelaysDescriptionHelper
    {
        public static string GetDescription(TimeSpan startDelay, TimeSpan endDelay, TimeSpan inactiveDelay, bool tooltip)
        {
            if (startDelay == TimeSpan.Zero && endDelay == TimeSpan.Zero && inactiveDelay == TimeSpan.Zero)
            {
                return String.Empty;
            }

            if (!tooltip)
            {
                return String.Join(AlarmsResources.DelaysSeparator, FormatDelay(startDelay), FormatDelay(endDelay), FormatDelay(inactiveDelay));
            }

            var builder = new StringBuilder();
            builder.AppendLine(String.Format(AlarmsResources.DelayStart, FormatDelay(startDelay)));
            builder.AppendLine(String.Format(AlarmsResources.DelayEnd, FormatDelay(endDelay)));
            builder.Append(String.Format(AlarmsResources.DelayInactive, FormatDelay(inactiveDelay)));
            return builder.ToString();
        }

        /// <summary>
        /// Hours (any number), minutes and seconds: 0:01:30, 25:00:00.
        /// </summary>
        private static string FormatDelay(TimeSpan delay)
        {
            return ((long)delay.TotalHours).ToString(CultureInfo.CurrentCulture) + delay.ToString(@"\:mm\:ss", CultureInfo.InvariantCulture);
        }
    }
}
