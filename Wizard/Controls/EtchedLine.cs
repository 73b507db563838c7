/*
 * A thin control drawing a sunken (etched) line along one of its edges, used to set off the
 * wizard's banner and its button panel from the page.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.Controls
{
    public class EtchedLine : Control
    {
        private EtchEdge edge = EtchEdge.Top;

        public EtchedLine()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            this.Height = 2;
            this.TabStop = false;
        }

        public EtchEdge Edge
        {
            get { return this.edge; }
            set
            {
                this.edge = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = this.edge == EtchEdge.Top ? 0 : this.Height - 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, this.Width, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, this.Width, y + 1);
        }
    }
}
