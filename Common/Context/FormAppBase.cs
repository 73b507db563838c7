/*
 * Base of the application's own windows: AppContextBase keeps the application running while one
 * of them is visible, and registers itself here as the context every window reads.
 */
using System.Windows.Forms;

namespace BriraRa.Common.Context
{
	public class FormAppBase : Form
	{
		/// <summary>
		/// The running application context, set by <see cref="AppContextBase"/> when it is created.
		/// </summary>
		public static AppContextBase ApplicationContext { get; set; }
	}
}
