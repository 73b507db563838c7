namespace BriraRa.Common.Utilities
{
	/// <summary>
	/// Device firmware versions as text: major.minor.revision.
	/// </summary>
	public static class VersionFormatter
	{
		public static string Format(byte majorVersion, byte minorVersion, byte revision)
		{
			return string.Format("{0}.{1}.{2}", majorVersion, minorVersion, revision);
		}
	}
}
