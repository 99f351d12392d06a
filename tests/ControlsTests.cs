/*
 * WinForms tests for Share.Controls and its control extension methods. ShowForm runs a form's
 * message loop on a thread of its own and waits for Shown, so parent lookups and cross-thread
 * invokes are checked against a live form. Each test that shows a form closes it through Invoke on
 * that thread. The other tests build controls without showing them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Share.Controls;
using Xunit;

namespace Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Exposes the protected OnMouseHover and OnMouseLeave so hover can be raised without a
        /// mouse.
        /// </summary>
        class HoveredButtonImage : ButtonImage
        {
            public void Hover() => OnMouseHover(EventArgs.Empty);
            public void MoveAway() => OnMouseLeave(EventArgs.Empty);
        }

        static Form ShowForm(params Control[] controls)
        {
            Form form = null;
            var shown = new ManualResetEventSlim();
            new Thread(() =>
            {
                form = new Form();
                form.Controls.AddRange(controls);
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            }).Start();
            // Fails the test after 10 seconds if the form never shows, rather than hanging.
            Assert.True(shown.Wait(10000));
            return form;
        }

        [Fact]
        public void MultiColorLabelPaintsTextBlocksFromXml()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(path, "<Blocks><TextBlock><Text>Hello </Text><Color>#0000FF</Color></TextBlock>"
                + "<TextBlock><Text>World</Text><Color>#FF0000</Color></TextBlock></Blocks>");
            using var label = new MultiColorLabel(path) { Size = new Size(120, 20) };

            Assert.Equal("Hello World", label.Text);
            // ForeColor is expected to be red, the colour of the second block.
            Assert.Equal(Color.Red.ToArgb(), label.ForeColor.ToArgb());

            // The painted label is compared pixel by pixel with "Hello World" drawn by
            // Graphics.DrawString in red at the origin on a transparent bitmap.
            using var painted = new Bitmap(120, 20);
            label.DrawToBitmap(painted, new Rectangle(0, 0, 120, 20));
            using var expected = new Bitmap(120, 20);
            using (var g = Graphics.FromImage(expected))
            {
                g.Clear(Color.Transparent);
                g.DrawString("Hello World", label.Font, Brushes.Red, 0, 0);
            }
            for (var x = 0; x < 120; x++)
                for (var y = 0; y < 20; y++)
                    Assert.Equal(expected.GetPixel(x, y).ToArgb(), painted.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void ButtonImageTintsWhileHovered()
        {
            using var button = new HoveredButtonImage();
            button.Hover();
            // Colours are compared by ToArgb because Color equality also compares whether a colour
            // is named.
            Assert.Equal(Color.FromArgb(238, 238, 239).ToArgb(), button.BackColor.ToArgb());
            button.MoveAway();
            Assert.Equal(Color.White, button.BackColor);
        }

        [Fact]
        public void GetParentOfTypeFindsFirstParentOfTypeOnShownForm()
        {
            var button = new Button();
            var panel = new Panel();
            panel.Controls.Add(button);
            var form = ShowForm(panel);

            Assert.Same(panel, button.GetParentOfType<Panel>());
            Assert.Same(form, button.GetParentOfType<Form>());
            // Form is also a ScrollableControl, so returning panel shows that the nearest matching
            // parent wins.
            Assert.Same(panel, button.GetParentOfType<ScrollableControl>());

            var hidden = new Button();
            new Panel().Controls.Add(hidden);
            // Expects null even though the parent is a Panel, because this button's chain is not
            // on a shown form.
            Assert.Null(hidden.GetParentOfType<Panel>());
            form.Invoke((Action)form.Close);
        }

        [Fact]
        public async Task InvokeOnUiThreadRunsOnFormThread()
        {
            var form = ShowForm();
            var uiThread = (int)form.Invoke((Func<int>)(() => Thread.CurrentThread.ManagedThreadId));
            var ran = new TaskCompletionSource<int>();

            form.InvokeOnUiThreadIfRequired(() => ran.SetResult(Thread.CurrentThread.ManagedThreadId));
            // WhenAny with a 10-second delay makes a dropped call fail the test instead of hanging
            // it.
            Assert.Same(ran.Task, await Task.WhenAny(ran.Task, Task.Delay(10000)));
            Assert.Equal(uiThread, await ran.Task);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, uiThread);

            var dropped = true;
            // On a button that was never shown, the action is expected not to run at all.
            new Button().InvokeOnUiThreadIfRequired(() => dropped = false);
            Assert.True(dropped);
            form.Invoke((Action)form.Close);
        }
    }
}
