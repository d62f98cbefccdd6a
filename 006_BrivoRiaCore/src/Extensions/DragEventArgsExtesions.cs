/*
 * Tests the WinForms drag KeyState bits against a WPF DragDropKeyStates value. A combined state
 * passes only when every one of its bits is set.
 */
using System.Windows;
using System.Windows.Forms;

namespace BrivoRia.Core.Extensions
{
    public static class DragEventArgsExtesions
    {
        public static bool IsKeyPressed(this System.Windows.Forms.DragEventArgs args, DragDropKeyStates state)
        {
            return (args.KeyState & (int)state) == (int)state;
        }
    }
}
