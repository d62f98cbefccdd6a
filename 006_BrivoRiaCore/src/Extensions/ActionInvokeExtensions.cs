/*
 * Runs an action on the thread that owns a WinForms control.
 */
using System;
using System.Windows.Forms;

namespace BrivoRia.Core.Extensions
{
    public static class ActionInvokeExtensions
    {
        public static void InvokeAction(this Control control, Action action)
        {
            // From another thread, Invoke marshals the call and blocks until it finishes; on the
            // owning thread the action runs directly. A null action is ignored either way.
            if (control.InvokeRequired)
            {
                if (action != null) { control.Invoke(new MethodInvoker(action)); }
            }
            else
            {
                if (action != null) { action(); }
            }
        }
    }
}
