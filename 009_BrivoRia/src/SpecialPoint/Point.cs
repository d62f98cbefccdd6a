using System;
using System.Runtime.InteropServices;

namespace BrivoRia.SpecialPoint
{
    /// <summary>
    /// The Win32 POINT, as DragDetect takes it; built from a mouse message's LParam (x in the low
    /// word, y in the high word, both signed).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Point
    {
        public int X;
        public int Y;

        public Point(IntPtr lParam)
        {
            int value = unchecked((int)lParam.ToInt64());
            X = unchecked((short)(value & 0xFFFF));
            Y = unchecked((short)((value >> 16) & 0xFFFF));
        }
    }
}
