/*
 * Texts replacing the grid's own (UltraWinGridResources.resx beside this file): each key is the
 * grid's name for the text, set into its resource customizer by the Grid class.
 */
namespace BriraRa.Common.WinForms.Controls.Grid
{
	internal class UltraWinGridResources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("BriraRa.Common.WinForms.Controls.Grid.UltraWinGridResources", typeof(UltraWinGridResources).Assembly);
				}
				return resourceMan;
			}
		}
	}
}
