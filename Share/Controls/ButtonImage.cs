/*
 * PictureBox that shows a light gray background while the pointer hovers over it and turns white
 * again when the pointer leaves. Both handlers are attached once, in the constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Share.Controls
{
    public class ButtonImage : PictureBox
    {
        public ButtonImage()
        {
            MouseHover += OnMouseHover;
            MouseLeave += OnMouseLeave;
        }
        /// <summary>
        /// MouseHover fires only after the pointer has rested on the control for a moment, so the
        /// gray appears with a short delay.
        /// </summary>
        private void OnMouseHover(object sender, System.EventArgs e)
        {
            BackColor = Color.FromArgb(238, 238, 239);
        }

        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            BackColor = Color.White;
        }
    }
}
