namespace BriraRa.Project.Events.Decoder
{
    public static class HelpersExtensions
    {
        public static bool IsCompleted(this MaidExtendedAlarmEventHelper.AlarmState state)
        {
            return state == MaidExtendedAlarmEventHelper.AlarmState.Unused || state == MaidExtendedAlarmEventHelper.AlarmState.NoEnd;
        }
    }
}
