/*
 * Scores how similar two strings are on a 0 to 1 scale. Both strings are lower-cased, optionally
 * stripped of characters and double spaces, and then handed to the algorithm chosen by the enum.
 * Any failure is logged and reported as 0, which is the same value as no similarity.
 */
using System;
using System.Text.RegularExpressions;
using Contracts;
using BrivoRia.Analysis.StringDistanceAlgorithms;
using log4net;
using SimMetricsMetricUtilities;

namespace BrivoRia.Analysis
{
    public class StringDistance
    {
        /// <summary>
        /// Each member selects one branch of the switch in GetDistance, and JaroWinkler and
        /// MyJaroWinkler reach different implementations.
        /// </summary>
        public enum Algorithm
        {
            JaroWinkler,
            NumericMatch,
            Soundex,
            Porter,
            Metaphone3,
            Levenstein,
            MyJaroWinkler,
        }

        private static readonly ILog logger = LogManager.GetLogger(typeof(StringDistance));
        #region Constructors

        public StringDistance()
        {
            
        }
        
        #endregion

        #region Helpers

        /// <summary>
        /// Shorthand for the JaroWinkler algorithm with both cleanups turned on.
        /// </summary>
        public static double GetDistance(string from, string to)
        {
            return GetDistance(from, to, Algorithm.JaroWinkler, true, true);
        }

        /// <summary>
        /// Calculates similarity for two strings.
        /// </summary>
        /// <param name="from">First string.</param>
        /// <param name="to">Second string.</param>
        /// <param name="algorithm">Algorithm used for the comparison.</param>
        /// <param name="deleteNotAlpaNumeric">Removes characters that are not letters, digits, '-' or '&amp;'.</param>
        /// <param name="single">Removes double spaces.</param>
        /// <returns>A similarity value between 0.0 to 1.0 inclisive.</returns>
        public static double GetDistance(string from, string to, Algorithm algorithm, bool deleteNotAlpaNumeric = true, bool single = true)
        {
            // Null inputs fail at ToLower and an unknown algorithm throws below; both cases land
            // in the catch and yield 0.
            try
            {
                // normalize to lower case
                from = from.ToLower();
                // ToLower uses the current culture, so casing rules can vary with the machine's
                // locale.
                to = to.ToLower();

                // remove not alphanumeric characters
                if (deleteNotAlpaNumeric)
                {
					// Every character outside the kept set is removed, spaces included, so "Steel
					// Pipe, 2" becomes "steelpipe2".
					const string replaceFromString = @"([^a-zA-Z-&0-9]|( {2}))";
                    var replaceToString = String.Empty;
                    var regex = new Regex(replaceFromString);
                    from = regex.Replace(from, replaceToString).Trim();
                    to = regex.Replace(to, replaceToString).Trim();
                }

                // remove duplicated spaces
                if (single)
                {
                    // Each pair of spaces is deleted outright rather than collapsed: "a  b"
                    // becomes "ab", and "a   b" becomes "a b".
                    const string replaceFrom = @" {2}";
                    var replaceTo = String.Empty;
                    var regex = new Regex(replaceFrom);
                    from = regex.Replace(from, replaceTo).Trim();
                    to = regex.Replace(to, replaceTo).Trim();
                }

                switch (algorithm)
                {
                    case Algorithm.MyJaroWinkler:
                        return JaroWinklerMatcher.JaroWinkler(from, to);
                    case Algorithm.NumericMatch:
                        return NumericDistance.SampleMeasure(from, to);
                    case Algorithm.Soundex:
                        return Soundex.SoundsAlike(from, to);
                    case Algorithm.Porter:
                        return Porter.StemsEqual(from, to);
                    case Algorithm.Metaphone3:
                        return Metaphone3Distance.Measure(from, to);
                    case Algorithm.Levenstein:
                        return new Levenstein().GetSimilarity(from, to);
                    case Algorithm.JaroWinkler:
                        return new JaroWinkler().GetSimilarity(from, to);
                    default:
                        // This is caught by the handler below, so the caller receives 0 rather
                        // than an exception.
                        throw new ArgumentOutOfRangeException("algorithm");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return 0;
        }

        #endregion
    }
}
