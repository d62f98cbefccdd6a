using System.Linq;

namespace BrivoRia.Utils
{
    /// <summary>
    /// Shows a set of separator characters as text: printable characters as they are, control
    /// characters and the space by their ASCII names, one after the other divided by spaces.
    /// </summary>
    public static class SeparatorsHelper
    {
        private static readonly string[] controlNames =
        {
            "NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
            "DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US", "SP"
        };

        public static string PrepareSeparatorsStringForPrint(string separators)
        {
            if (string.IsNullOrEmpty(separators))
            {
                return string.Empty;
            }
            return string.Join(" ", separators.Select(ch => ch < controlNames.Length ? controlNames[ch] : ch == 127 ? "DEL" : ch.ToString()));
        }
    }
}
