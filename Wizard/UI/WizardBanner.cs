/*
 * The header of an InternalWizardPage: a title, a subtitle below it and an image at the right, on
 * the window colour, with an etched line at the bottom.
 */
using System.Drawing;
using System.Windows.Forms;
using Wizard.Controls;

namespace Wizard.UI
{
    /// <summary>
    /// Draws all its text and the image itself in OnPaint; its only child control is the etched
    /// line docked at the bottom. Each setter stores the value and invalidates so the next paint
    /// shows it, and null strings are stored as empty.
    /// </summary>
    public class WizardBanner : UserControl
    {
        private string title = string.Empty;
        private string subtitle = string.Empty;
        private Image image;

        public WizardBanner()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = SystemColors.Window;
            this.Dock = DockStyle.Top;
            this.Height = 64;
            this.Controls.Add(new EtchedLine { Edge = EtchEdge.Bottom, Dock = DockStyle.Bottom });
        }

        public string Title
        {
            get { return this.title; }
            set
            {
                this.title = value ?? string.Empty;
                Invalidate();
            }
        }

        public string Subtitle
        {
            get { return this.subtitle; }
            set
            {
                this.subtitle = value ?? string.Empty;
                Invalidate();
            }
        }

        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int textRight = this.Width - 8;
            if (this.image != null)
            {
                // At the default height of 64 the image is 54 pixels square, 4 pixels in from the
                // top and right, and the text then ends at Width - 62.
                int size = this.Height - 10;
                var imageBounds = new Rectangle(this.Width - size - 4, 4, size, size);
                e.Graphics.DrawImage(this.image, imageBounds);
                textRight = imageBounds.Left - 4;
            }
            using (var titleFont = new Font(this.Font, FontStyle.Bold))
            {
                // The title is one bold line high plus 2 pixels, cut with an ellipsis when too
                // long.
                TextRenderer.DrawText(e.Graphics, this.title, titleFont, new Rectangle(16, 8, textRight - 16, titleFont.Height + 2), this.ForeColor, TextFormatFlags.EndEllipsis);
            }
            // The subtitle wraps within the space below, from (32, 30) to the bottom edge.
            TextRenderer.DrawText(e.Graphics, this.subtitle, this.Font, new Rectangle(32, 30, textRight - 32, this.Height - 32), this.ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }
    }
}
