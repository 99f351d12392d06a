/*
 * Moves the next standard dialog window on the owner's UI thread so that it is centred over the
 * owner form. The constructor posts findDialog to the owner's message queue, so the search runs
 * only when that thread next pumps messages, for example inside a modal dialog's own loop.
 * findDialog lists the thread's windows and passes each one to checkWindow, which moves the first
 * window of the dialog class. If no dialog turns up, the search is posted again, up to 10 times in
 * all. Dispose sets a flag that makes any attempt still queued return at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

namespace Share.Controls
{
    public class CenterWinDialog : IDisposable
    {
        /// <summary>
        /// Counts the search attempts. A value of -1, set by Dispose, stops all later attempts.
        /// </summary>
        private int mTries = 0;
        private Form mOwner;

        [DllImport("user32.dll")]
        private static extern bool EnumThreadWindows(int tid, EnumThreadWndProc callback, IntPtr lp);
        [DllImport("kernel32.dll")]
        private static extern int GetCurrentThreadId();
        [DllImport("user32.dll")]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder buffer, int buflen);
        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rc);
        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int w, int h, bool repaint);

        private delegate bool EnumThreadWndProc(IntPtr hWnd, IntPtr lp);

        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        public CenterWinDialog(Form owner)
        {
            mOwner = owner;
            // BeginInvoke needs the owner's handle to exist. It only queues the call and returns
            // at once.
            owner.BeginInvoke(new MethodInvoker(findDialog));
        }
        private void findDialog()
        {
            // Enumerate windows to find the message box
            if (mTries < 0)
                return;
            EnumThreadWndProc callback = new EnumThreadWndProc(checkWindow);
            // EnumThreadWindows returns true only when every callback returned true, which means
            // no dialog was found, so the search is queued again.
            if (EnumThreadWindows(GetCurrentThreadId(), callback, IntPtr.Zero))
            {
                if (++mTries < 10)
                    mOwner.BeginInvoke(new MethodInvoker(findDialog));
            }
        }
        private bool checkWindow(IntPtr hWnd, IntPtr lp)
        {
            // Checks if <hWnd> is a dialog
            StringBuilder sb = new StringBuilder(260);
            GetClassName(hWnd, sb, sb.Capacity);
            // "#32770" is the Windows class name for standard dialog boxes, message boxes among
            // them. Returning true moves the enumeration on to the next window.
            if (sb.ToString() != "#32770") return true;
            // Got it, move the dialog's window
            Rectangle frmRect = new Rectangle(mOwner.Location, mOwner.Size);
            RECT dlgRect;
            GetWindowRect(hWnd, out dlgRect);
            // The owner's outer bounds are used. For example, an owner at x 100 that is 800 wide
            // and a dialog 300 wide give x = 100 + (800 - 300) / 2 = 350. The dialog keeps its
            // size.
            MoveWindow(hWnd, frmRect.Left + (frmRect.Width - dlgRect.Right + dlgRect.Left) / 2,
                frmRect.Top + (frmRect.Height - dlgRect.Bottom + dlgRect.Top) / 2,
                dlgRect.Right - dlgRect.Left, dlgRect.Bottom - dlgRect.Top, true);
            return false;
        }
        public void Dispose()
        {
            // Only stops retries that are still queued. A dialog that was already moved stays
            // where it is.
            mTries = -1;
        }
    }
}
