// Stand-in for Windows7.DesktopIntegration.Windows7Taskbar: the progress shown on a window's
// Windows 7 taskbar button (ITaskbarList3). There is no taskbar button here; the state set last
// for each window is kept.
using System;
using System.Collections.Generic;

namespace Windows7.DesktopIntegration
{
    public static class Windows7Taskbar
    {
        public enum ThumbnailProgressState
        {
            NoProgress = 0,
            Indeterminate = 0x1,
            Normal = 0x2,
            Error = 0x4,
            Paused = 0x8
        }

        private static readonly Dictionary<IntPtr, ThumbnailProgressState> states = new Dictionary<IntPtr, ThumbnailProgressState>();
        private static readonly Dictionary<IntPtr, double> values = new Dictionary<IntPtr, double>();

        public static void SetProgressState(IntPtr hwnd, ThumbnailProgressState state)
        {
            lock (states)
            {
                states[hwnd] = state;
                if (state == ThumbnailProgressState.NoProgress)
                {
                    values.Remove(hwnd);
                }
            }
        }

        public static void SetProgressValue(IntPtr hwnd, ulong current, ulong maximum)
        {
            lock (states)
            {
                states[hwnd] = ThumbnailProgressState.Normal;
                values[hwnd] = maximum == 0 ? 0 : (double)current / maximum;
            }
        }
    }
}
