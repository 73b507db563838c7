using BriraRa.Project;
using System.Linq;

namespace BriraRa.Project.General
{
	/// <summary>
    /// Base class for the 'configuration' classes. Holds helpers for
    /// converting between lines and text.
	/// </summary>
	public class ConfigurationSetupBase
	{
		#region Public Constructors
		public ConfigurationSetupBase()
		{
		}
		#endregion Public Constructors

		#region Protected Methods
		protected static string LinesToText(string[] lines)
		{
			return string.Join("\n", lines);
		}

		protected static string[] TextToLines(string text)
		{
            return text.Split(new string[] { "\r\n", "\n", "\r" }, System.StringSplitOptions.None);
        }
		#endregion Protected Methods
	}
}
