/*
 * Extension helpers for WinForms controls: one finds an ancestor of a given type, the other runs
 * an action on the control's UI thread. Both do nothing when the control is disposed or has no
 * handle yet.
 */
using System;
using System.Windows.Forms;

namespace Share.Controls
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Get first parent control of specified type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="control"></param>
        /// <returns></returns>
        public static T GetParentOfType<T>(this Control control) where T : Control
        {
            // Returns null in this case, even if a parent of the requested type exists.
            if (control.IsDisposed || !control.IsHandleCreated)
            {
                return default;
            }
            var parent = control;

            while (true)
            {
                // The search starts at the direct parent, so the control itself is never returned,
                // even when it is a T itself.
                parent = parent.Parent;

                if (parent == null)
                {
                    return default;
                }

                if (parent is T)
                {
                    return (T)parent;
                }
            }
        }

        public static void InvokeOnUiThreadIfRequired(this Control control, Action action)
        {
            if (control.Disposing || control.IsDisposed || !control.IsHandleCreated)
            {
                return;
            }
            // When called from another thread, the action is queued and this method returns before
            // the action runs. On the UI thread it runs right away.
            if (control.InvokeRequired)
            {
                control.BeginInvoke((Action)(() =>
                {
                    // Checked again because the control may be disposed between queuing the action
                    // and running it. In that case the action is silently dropped.
                    if (control.Disposing || control.IsDisposed || !control.IsHandleCreated)
                    {
                        return;
                    }
                    action.Invoke();
                }));
            }
            else
            {
                action.Invoke();
            }
        }
    }
}
