/*
 * A wizard page with a banner across its top (title, subtitle, image).
 */
using System.Drawing;

namespace Wizard.UI
{
    public class InternalWizardPage : WizardPage
    {
        private readonly WizardBanner banner;

        public InternalWizardPage()
        {
            this.banner = new WizardBanner { Name = "Banner" };
            this.Controls.Add(this.banner);
        }

        protected WizardBanner Banner
        {
            get { return this.banner; }
        }

        /// <summary>
        /// The image shown at the right of the banner.
        /// </summary>
        public Image BannerImage
        {
            get { return this.banner.Image; }
            set { this.banner.Image = value; }
        }
    }
}
