using System;

namespace BriraRa.Common.Utilities
{
	/// <summary>
	/// Device times: seconds, or hundredths of a second, counted in UTC from 1 January 1980.
	/// </summary>
	public static class TimeConverter
	{
		private const long TicksPerHundredth = TimeSpan.TicksPerMillisecond * 10;

		private static readonly DateTime Epoch = new DateTime(1980, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public static DateTime FromHundredths(long hundredths)
		{
			return new DateTime(Epoch.Ticks + hundredths * TicksPerHundredth, DateTimeKind.Utc);
		}

		public static DateTime FromSeconds(double seconds)
		{
			return new DateTime(Epoch.Ticks + (long)Math.Round(seconds * TimeSpan.TicksPerSecond), DateTimeKind.Utc);
		}

		public static DateTime FromSecondsAndHundredths(uint seconds, byte hundredths)
		{
			return FromHundredths(seconds * 100L + hundredths);
		}

		/// <summary>
		/// A local time is converted to UTC first; an unspecified one is taken as UTC.
		/// </summary>
		public static long ToHundredths(DateTime time)
		{
			if (time.Kind == DateTimeKind.Local)
			{
				time = time.ToUniversalTime();
			}
			return (time.Ticks - Epoch.Ticks) / TicksPerHundredth;
		}
	}
}
