/*
 * Treats an alarm state as finished when it is End or NoEnd; any other state is still open.
 */
namespace BriraRa.Project.Events.Decoder
{
    public static class HelpersExtensions
    {
        public static bool IsCompleted(this MaidExtendedAlarmEventHelper.AlarmState state)
        {
            return state == MaidExtendedAlarmEventHelper.AlarmState.End || state == MaidExtendedAlarmEventHelper.AlarmState.NoEnd;
        }
    }
}
