/*
 * Helpers for showing HTML fragments in a WebBrowser so they match the hosting control's
 * background.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BriraRa.Common.WinForms
{
	public static class WebBrowserExtensions
	{
		public static string AddSurroundingHtml(this Control control, string htmlText)
		{
			var builder = new StringBuilder();
			
			builder.Append("<body style=\"background-color: ");

			var color = GetParentColor(control);
			builder.Append(ColorTranslator.ToHtml(color));

			builder.Append(";margin: 3px;border: 0\">" );
			builder.Append(htmlText);
			builder.Append("</body>");

			return builder.ToString();
		}

		public static void SetDocumentTextWorkaround(this WebBrowser browser, string value)
		{
			// The first load goes through DocumentText. Later loads rewrite the existing document
			// in place, with OpenNew(true) replacing the current history entry before Write.
			if (browser.Document == null)
			{
				browser.DocumentText = value;
			}
			else
			{
				browser.Document.OpenNew(true);
				browser.Document.Write(value);
			}
		}

		private static Color GetParentColor(Control control)
		{
			Control cur = control;
			Color result;
			// Walks up through fully transparent BackColors to the first ancestor with non-zero
			// alpha, or returns the top-level control's color if all are transparent.
			do
			{
				result = cur.BackColor;
				cur = cur.Parent;
			} while (cur != null && result.A == 0);

			return result;
		}
	}
}
