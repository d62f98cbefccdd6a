using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using Contracts;

namespace BrivoRia.Analysis.StringDistanceAlgorithms
{
    /// <summary>
    /// Soundex is an algorithm for fuzzy string matching. Soundex generates codes 
    /// based upon how a surname sounds (e.g. Smith and Smythe have the same code).
    /// </summary>
    public static class Soundex
    {
        private static string Soundexx(string p_string)
        {
            StringBuilder sb = new StringBuilder();
            bool lastWasHOrW = false;

            // Remove all non-alphabetic characters.
            p_string = Regex.Replace(p_string == null ? string.Empty : p_string.ToUpper(), "[^A-Z]", string.Empty);

            // Input with no letters, or null input, gives "0000", so two such values share a code.
            if (string.IsNullOrEmpty(p_string)) return string.Empty.PadRight(4, '0');

            // The first letter is kept as a letter, not as a digit.
            sb.Append(p_string.First());

            for (int i = 1; i < p_string.Length; i++)
            {
                char c = GetSoundexDigit(p_string[i]);

                // The second letter is skipped when its digit equals the digit of the first
                // letter.
                if (i == 1 && c == GetSoundexDigit(sb[0])) continue;
                // lastWasHOrW is set when the last letter appended was H or W; the next digit is
                // then skipped when it equals the one two places back.
                if ((sb.Length > 2) && lastWasHOrW && c == sb[sb.Length - 2]) continue;
                // The same digit is never added twice in a row.
                if (sb.Length > 0 && c == sb[sb.Length - 1]) continue;

                sb.Append(c);

                lastWasHOrW = "HW".Contains(p_string[i]);
            }

            // Zero digits are removed after the loop, so letters that map to zero still separate
            // repeats; the code is padded with '0' and cut to four characters, as "S" becomes
            // "S000".
            return sb.Replace("0", string.Empty)
                .ToString()
                .PadRight(4, '0')
                .Substring(0, 4);
        }

        private static char GetSoundexDigit(char c)
        {
            if ("BFPV".Contains(c)) return '1';
            else if ("CGJKQSXZ".Contains(c)) return '2';
            else if ("DT".Contains(c)) return '3';
            else if (StringLookup.ee(829841271).Contains(c)) return '4';
            else if ("MN".Contains(c)) return '5';
            else if (StringLookup.ee(829837450).Contains(c)) return '6';
            else if ('L' == c) return '7';
            else if (StringLookup.ee(829837459).Contains(c)) return '8';
            else if ('R' == c) return '9';

            return '0';
        }

        internal static double SoundsAlike(string p_string, string p_stringToCompare)
        {
            // Two blank values match; exactly one blank value never matches, even though a blank
            // string alone would code as "0000".
            if (string.IsNullOrEmpty(p_string) && string.IsNullOrEmpty(p_stringToCompare)) return 1.0f;

            else if (string.IsNullOrEmpty(p_string) || string.IsNullOrEmpty(p_stringToCompare)) return 0.0f;

            else if (string.Compare(Soundexx(p_string), Soundexx(p_stringToCompare)) == 0) return 1.0f;

            return 0.0f;
        }
    }
}
