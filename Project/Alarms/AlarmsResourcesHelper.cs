using System;
using System.Drawing;
using System.Text;

namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// The image and tooltip of an alarm's MileTec column.
    /// </summary>
    public static class AlarmsResourcesHelper
    {
        /// <summary>
        /// The MileTec image when the alarm is sent to MileTec, else null.
        /// </summary>
        public static Bitmap GetMileTecImage(AlarmFlags flags)
        {
            return IsSentToMileTec(flags) ? AlarmsResources.Cellphone : null;
        }

        /// <summary>
        /// What MileTec does with the alarm (sent, alerts at its start and end), or null when it isn't sent.
        /// </summary>
        public static string GetMileTecTooltip(AlarmFlags flags)
        {
            if (!IsSentToMileTec(flags))
            {
                return null;
            }

            var builder = new StringBuilder(AlarmsResources.ColumnMileTecTooltip);
            foreach (AlarmFlags alert in new[] { AlarmFlags.StartAlert, AlarmFlags.StopAlert })
            {
                if ((flags & alert) == alert)
                {
                    builder.AppendLine();
                    builder.Append(AlarmFlagsResources.ResourceManager.GetString(alert.ToString()));
                }
            }

            return builder.ToString();
        }

        private static bool IsSentToMileTec(AlarmFlags flags)
        {
            return (flags & AlarmFlags.MileTec) == AlarmFlags.MileTec;
        }
    }
}
