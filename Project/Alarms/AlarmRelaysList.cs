using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraRa.Project.Alarms
{
    /// <summary>
    /// The relays an alarm can trigger, one by one.
    /// </summary>
    public static class AlarmRelaysList
    {
        public static IEnumerable<AlarmRelays> All
        {
            get { return Enum.GetValues(typeof(AlarmRelays)).Cast<AlarmRelays>().Where(x => x != AlarmRelays.None); }
        }
    }
}
