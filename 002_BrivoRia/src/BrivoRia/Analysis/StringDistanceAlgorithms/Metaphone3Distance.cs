/*
 * Rates the phonetic similarity of two words by their Metaphone3 primary and alternate codes,
 * returning 1, 0.75, 0.5 or 0.
 */
using System;

namespace BrivoRia.Analysis.StringDistanceAlgorithms
{
    public static class Metaphone3Distance
    {
        internal static double Measure(string from, string to)
        {
            // Two empty inputs count as identical, while exactly one empty input means no match.
            if (string.IsNullOrEmpty(from) && string.IsNullOrEmpty(to))
            {
                return 1;
            }
            if (string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to))
            {
                return 0;
            }

            // One encoder is reused, so the codes for from must be read before SetWord(to)
            // replaces them.
            var metaphone3 = new Metaphone3();
            metaphone3.SetEncodeVowels(true);
            metaphone3.SetEncodeExact(true);
            metaphone3.SetWord(from);
            metaphone3.Encode();
            var fromMetaph = metaphone3.GetMetaph();
            var fromAMetap = metaphone3.GetAlternateMetaph();
            
            metaphone3.SetWord(to);
            metaphone3.Encode();
            var toMetaph = metaphone3.GetMetaph();
            var toAMetap = metaphone3.GetAlternateMetaph();
            
            if (String.Compare(fromMetaph, toMetaph) == 0)
            {
                return 1;
            }

            // A primary code matching the other word's alternate scores 0.75 only when all four
            // codes are non-empty; otherwise control falls through to the alternate check.
            if (String.Compare(fromMetaph, toAMetap) == 0 || String.Compare(toMetaph, fromAMetap) == 0)
            {
                if (!string.IsNullOrEmpty(toMetaph) && !string.IsNullOrEmpty(toAMetap) &&
                    !string.IsNullOrEmpty(fromAMetap) && !string.IsNullOrEmpty(fromMetaph))
                {
                    return 0.75;
                }
            }

            // Equal alternates score 0.5, and the non-empty test keeps two missing alternates from
            // counting as a match.
            if (String.Compare(fromAMetap, toAMetap) == 0 && !string.IsNullOrEmpty(toAMetap))
            {
                return 0.5;
            }
            return 0;
        }
    }
}
