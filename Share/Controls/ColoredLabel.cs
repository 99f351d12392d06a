/*
 * Label that paints its normal content first and then draws the fixed words "Hello " in ForeColor
 * at x 0 and "World!" in red at x 60, both on the top edge.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Share.Controls
{
    public class ColoredLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Font font = this.Font;
            using Brush brush1 = new SolidBrush(this.ForeColor);
            using Brush brush2 = new SolidBrush(Color.Red);

            e.Graphics.DrawString("Hello ", font, brush1, 0, 0);
            e.Graphics.DrawString("World!", font, brush2, 60, 0);
        }
    }
}
