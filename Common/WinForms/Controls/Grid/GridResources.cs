/*
 * Strongly-typed access to the grid's texts (GridResources.resx beside this file).
 */
namespace BriraRa.Common.WinForms.Controls.Grid
{
	internal class GridResources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("BriraRa.Common.WinForms.Controls.Grid.GridResources", typeof(GridResources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Looks up a localized string similar to There is not enough memory to copy the selected rows. Select fewer rows and try again..
		/// </summary>
		internal static string ErrorCopySelectionOutOfMemory
		{
			get { return ResourceManager.GetString("ErrorCopySelectionOutOfMemory"); }
		}

		/// <summary>
		///   Looks up a localized string similar to Running.
		/// </summary>
		internal static string StringMotorStateRunning
		{
			get { return ResourceManager.GetString("StringMotorStateRunning"); }
		}

		/// <summary>
		///   Looks up a localized string similar to Stopped.
		/// </summary>
		internal static string StringMotorStateStopped
		{
			get { return ResourceManager.GetString("StringMotorStateStopped"); }
		}
	}
}
