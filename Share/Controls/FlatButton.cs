/*
 * Button preset to a flat, hand-cursor style: Arial 10, a transparent background, the image on the
 * left, the text on the right and a size of 100 by 33. Callers can override any of these after
 * construction.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Share.Controls
{
    public class FlatButton: Button
    {
        public FlatButton() {
            Font = new Font("Arial", 10, FontStyle.Regular);
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BackColor = Color.Transparent;
            ForeColor = SystemColors.ControlText;
            TextAlign = ContentAlignment.MiddleRight;
            ImageAlign = ContentAlignment.MiddleLeft;
            Cursor = Cursors.Hand;
            TextImageRelation = TextImageRelation.Overlay;
            Anchor = AnchorStyles.Top | AnchorStyles.Left;
            Size = new Size(100, 33);
            FlatAppearance.BorderColor = SystemColors.ActiveCaption;
            // This later assignment decides the border, so the final border is 1 pixel wide in the
            // ActiveCaption color.
            FlatAppearance.BorderSize = 1;
        }
    }
}
