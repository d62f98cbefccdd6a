/*
 * Maps an integer index onto a fixed palette of six light colors, cycling through them, and can
 * return the same color as a WPF media color.
 */
using System.Collections.Generic;
using System.Drawing;

namespace BrivoRia.Utils
{
    public static class DrawingUtils
    {
        private static readonly Dictionary<int, Color> niceLookingColors = new Dictionary<int, Color>();

        static DrawingUtils()
        {
            niceLookingColors.Add(0, Color.AliceBlue);
            niceLookingColors.Add(1, Color.LightYellow);
            niceLookingColors.Add(2, Color.LightCyan);
            niceLookingColors.Add(3, Color.PeachPuff);
            niceLookingColors.Add(4, Color.LavenderBlush);
            niceLookingColors.Add(5, Color.Lavender);
        }

        /// <summary>
        /// Negative indexes give white, and larger ones wrap around, so index 8 gives 8 % 6 = 2,
        /// which is LightCyan.
        /// </summary>
        public static Color GetNiceLookingColor(int index)
        {
            if (index < 0) return Color.White;
            if (index == 0 || index < niceLookingColors.Count)
                return niceLookingColors[index];
            return niceLookingColors[index%niceLookingColors.Count];
        }

        public static System.Windows.Media.Color GetNiceLookingColor2(int index)
        {
            var color = GetNiceLookingColor(index);
            // Rebuilds the System.Drawing color as a WPF color, channel by channel, alpha
            // included.
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
