/*
 * Draws a two-pixel horizontal divider, with a gray line on the top pixel row and a white line
 * beneath it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    public class EtchedLine : Control
    {
        public EtchedLine()
        {
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;

            using (Pen p = new Pen(Color.FromArgb(128, 128, 128)))
            {
                g.DrawLine(p, new Point(0, 0), new Point(Width, 0));
            }

            g.DrawLine(Pens.White, new Point(0, 1), new Point(Width, 1));

            base.OnPaint(pe);
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(75, 2);
            }
        }

        [System.ComponentModel.Category("Layout"),
        System.ComponentModel.Browsable(true),
        System.ComponentModel.Description("Gets/Sets the width of the line")]
        public new int Width
        {
            get { return this.Size.Width; }
            // Setting Width always resets the height to 2, as in DefaultSize. This Width hides
            // Control.Width, so only code typed as EtchedLine reaches this setter.
            set { this.Size = new Size(value, 2); }
        }
    }
}
