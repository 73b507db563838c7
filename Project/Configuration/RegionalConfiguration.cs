namespace BriraRa.Project.Configuration
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The language and time zone of the device. The device keeps the zone's offset from UTC in minutes; the zone
    /// itself is kept by id in the <see cref="StringsManager"/>.
    /// </summary>
    public class RegionalConfiguration
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Data
        {
            public DeviceLanguage language;
            public byte reserved;
            public short utcOffsetInMinutes;
        }

        public RegionalConfiguration()
        {
            CurrentLanguage = DeviceLanguage.English;
            CurrentTimeZone = TimeZoneInfo.Local;
        }

        public DeviceLanguage CurrentLanguage { get; set; }

        public TimeZoneInfo CurrentTimeZone { get; set; }

        /// <summary>
        /// The device counts its offset from UTC in quarters of an hour.
        /// </summary>
        public bool IsSupportedTimeZone(TimeZoneInfo zone)
        {
            return zone != null && zone.BaseUtcOffset.Ticks % TimeSpan.FromMinutes(15).Ticks == 0;
        }

        public void LoadFromSettings(ref Data data, StringsManager strings)
        {
            CurrentLanguage = data.language;
            CurrentTimeZone = null;
            string zoneId = strings.Get(StringsManager.Id.TimeZone);
            if (zoneId != null)
            {
                try
                {
                    CurrentTimeZone = TimeZoneInfo.FindSystemTimeZoneById(zoneId);
                }
                catch (TimeZoneNotFoundException)
                {
                }
            }
            if (CurrentTimeZone == null)
            {
                TimeSpan offset = TimeSpan.FromMinutes(data.utcOffsetInMinutes);
                string name = zoneId ?? offset.ToString();
                CurrentTimeZone = TimeZoneInfo.CreateCustomTimeZone(name, offset, name, name);
            }
        }

        public void UpdateSettings(ref Data data, StringsManager strings)
        {
            data.language = CurrentLanguage;
            data.utcOffsetInMinutes = (short)CurrentTimeZone.BaseUtcOffset.TotalMinutes;
            strings.Update(StringsManager.Id.TimeZone, CurrentTimeZone.Id, false);
        }
    }
}
