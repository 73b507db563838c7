/*
 * Callback used to bring a given options panel into view.
 */
namespace BriraRa.Common.Options
{
	public delegate void EnsurePanelVisibleDelegate(BaseOptionsPanel panel);
}
