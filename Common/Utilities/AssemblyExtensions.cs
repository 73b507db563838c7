/*
 * Version of an assembly and the build date its version number carries: with an automatic version
 * ("1.0.*") the build number counts the days since 1 January 2000 and the revision half the seconds
 * since midnight, local time.
 */
using System;
using System.Reflection;

namespace BriraRa.Common.Utilities
{
	public static class AssemblyExtensions
	{
		public static Version GetVersion(this Assembly assembly)
		{
			return assembly.GetName().Version;
		}

		public static DateTime GetBuildDate(this Version version)
		{
			return new DateTime(2000, 1, 1).AddDays(Math.Max(0, version.Build)).AddSeconds(2.0 * Math.Max(0, version.Revision));
		}
	}
}
