/*
 * Scores how alike two strings are, from 0 to 1, by the Jaro-Winkler measure; two null or empty
 * strings give 1, and only one of them empty gives 0.
 */
using System;

namespace BrivoRia.Analysis.StringDistanceAlgorithms
{
    /// <summary>
    /// Jaro-Winkler similarity: the Jaro measure over characters matched within half the longer
    /// length, raised by 0.1 for each of up to four common leading characters.
    /// </summary>
    public static class JaroWinklerMatcher
    {
        private const double PrefixScale = 0.1;
        private const int MaxPrefixLength = 4;

        public static double JaroWinkler(string from, string to)
        {
            if (string.IsNullOrEmpty(from) && string.IsNullOrEmpty(to))
            {
                return 1;
            }
            if (string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to))
            {
                return 0;
            }

            // Characters match only when they lie within window positions of each other; for two
            // strings of length 6 the window is 6 / 2 - 1 = 2.
            int window = Math.Max(0, Math.Max(from.Length, to.Length) / 2 - 1);
            bool[] fromMatched = new bool[from.Length];
            bool[] toMatched = new bool[to.Length];
            int matches = 0;

            for (int i = 0; i < from.Length; i++)
            {
                int start = Math.Max(0, i - window);
                int end = Math.Min(to.Length - 1, i + window);
                for (int j = start; j <= end; j++)
                {
                    // Each character of to is taken by at most one character of from, scanning
                    // left to right.
                    if (!toMatched[j] && from[i] == to[j])
                    {
                        fromMatched[i] = true;
                        toMatched[j] = true;
                        matches++;
                        break;
                    }
                }
            }

            if (matches == 0)
            {
                return 0;
            }

            // Matched characters are paired in order; each pair that differs is counted, and half
            // of that count is the transpositions.
            int transpositions = 0;
            int k = 0;
            for (int i = 0; i < from.Length; i++)
            {
                if (!fromMatched[i]) continue;
                while (!toMatched[k]) k++;
                if (from[i] != to[k]) transpositions++;
                k++;
            }

            double m = matches;
            double jaro = (m / from.Length + m / to.Length + (m - transpositions / 2.0) / m) / 3.0;

            int prefix = 0;
            while (prefix < MaxPrefixLength && prefix < from.Length && prefix < to.Length && from[prefix] == to[prefix])
            {
                prefix++;
            }

            // For "MARTHA" and "MARHTA" there are 6 matches and 2 differing pairs, so Jaro is (1 +
            // 1 + 5/6) / 3 ≈ 0.944. The common prefix is 3, so the result is 0.944 + 0.3 * 0.056 ≈
            // 0.961.
            return jaro + prefix * PrefixScale * (1 - jaro);
        }
    }
}
