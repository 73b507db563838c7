/*
 * Strongly-typed access to the WinForms helpers' texts (Resources.resx beside this file).
 */
namespace BriraRa.Common.WinForms.Properties
{
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("BriraRa.Common.WinForms.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Folder selection.
		/// </summary>
		internal static string StringSelectFolderFileNameText
		{
			get { return ResourceManager.GetString("StringSelectFolderFileNameText"); }
		}
	}
}
