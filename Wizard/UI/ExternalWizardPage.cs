/*
 * A wizard page for the first and last steps: a picture down its left side (the sidebar) beside
 * the page's content.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    public class ExternalWizardPage : WizardPage
    {
        private readonly Panel sidebar;

        public ExternalWizardPage()
        {
            this.sidebar = new Panel
            {
                Name = "Sidebar",
                Dock = DockStyle.Left,
                Width = 164,
                BackColor = SystemColors.Window,
                BackgroundImageLayout = ImageLayout.Stretch
            };
            this.Controls.Add(this.sidebar);
        }

        protected Panel Sidebar
        {
            get { return this.sidebar; }
        }
    }
}
