/*
 * Keeps a fixed set of regex metacharacters and reports whether a string contains any of them.
 */
using System;
using System.Linq;

namespace BrivoRia.BusinessLayer.RegularExpression.Generator
{
    public static class RegexpSymbolsCatalog
    {
        private static char[] _specSymbolArray = new[]
        {
            '\\', '^', '$', '.', '*', '+', '?', '|', '(', ')', '{', '}', '[', ']', '/'
        };

        /// <summary>
        /// Returns the shared array itself, so changing its elements changes what ConsistSpecSymbol
        /// checks.
        /// </summary>
        public static char[] GetSpecSymbolArray()
        {
            return _specSymbolArray;
        }

        /// <summary>
        /// Tests each symbol in turn and returns true at the first one found. For example, "a.b"
        /// returns true at '.', and an empty string returns false.
        /// </summary>
        public static bool ConsistSpecSymbol(string data)
        {
            for (int i = 0; i < _specSymbolArray.Count(); i++)
            {
                if (data.IndexOf(_specSymbolArray[i]) > -1) return true;
            }

            return false;
        }
    }
}
