using System;
using BriraRa.Project.Configuration;
using BriraRa.Project.Events;

namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// Names alarms as the user sees them: the alarm's own name, else the name of its type (predefined alarms) or
    /// the name built from its type and event. Keeps the configuration's event types: make a new helper when they change.
    /// </summary>
    public class AlarmNameHelper
    {
        private readonly DeviceConfiguration context;
        private AlarmEventTypeList eventTypes;

        public AlarmNameHelper(DeviceConfiguration context)
        {
            this.context = context;
        }

        public string GetAlarmName(AlarmItem item)
        {
            if (!String.IsNullOrEmpty(item.Name))
            {
                return item.Name;
            }

            if (item.IsPredefinedAlarm)
            {
                return item.AlarmTypeInfo;
            }

            AlarmEventType eventType = null;
            if (item.EventType != ValraVexExtendedEvent.Invalid)
            {
                if (this.eventTypes == null)
                {
                    this.eventTypes = new AlarmEventTypeList(this.context, true);
                }

                eventType = this.eventTypes.GetEventTypeOrDefault(item.EventType);
            }

            return eventType != null
                ? eventType.GetAlarmName(item.AlarmType)
                : AlarmEventType.GetDefaultAlarmName(item.AlarmType, item.EventType);
        }

        /// <summary>
        /// The name an alarm of this type on this event gets when the user gives none (empty while either is missing).
        /// </summary>
        public string GetDefaultAlarmName(AlarmTypeInfo alarmInfo, AlarmEventType eventType)
        {
            if (alarmInfo == null)
            {
                return String.Empty;
            }

            if (alarmInfo.IsPredefinedAlarm || !alarmInfo.EventTypeRequired)
            {
                return alarmInfo.Name;
            }

            return eventType != null ? eventType.GetAlarmName(alarmInfo.AlarmType) : String.Empty;
        }
    }
}
