/*
 * Compares two strings as numbers by dividing the lower value by the higher. Equal values give 1,
 * and a zero or unparseable value gives 0.
 */
using System;
using BrivoRia.Converter.Parsers;

namespace BrivoRia.Analysis.StringDistanceAlgorithms
{
    public static class NumericDistance
    {
        public static double SampleMeasure(string from, string to)
        {
            if (string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to))
            {
                return 0;
            }

            var res = 0.0;
            double f;
            double t;

            bool fromIsDouble = double.TryParse(from, out f);
            bool toIsDouble = double.TryParse(to, out t);
            
            // Plain number parsing is tried first, and UnitParser is the fallback for text that
            // the plain parse rejects.
            if (!fromIsDouble)
            {
                fromIsDouble = UnitParser.TryParse(from, out f);
            }
            if (!toIsDouble)
            {
                toIsDouble = UnitParser.TryParse(to, out t);
            }
            if (fromIsDouble && toIsDouble)
            {
                res = GetDouble(f, t);
            }

            return res;
        }

        private static double GetDouble(double from, double to)
        {
            if (from.Equals(to))
            {
                return 1;
            }
            if (from.Equals(0) || to.Equals(0))
            {
                return 0;
            }
            // Swaps the values without a temporary so that from holds the higher one; for example,
            // 4 and 10 become 10 and 4, giving 0.4.
            if (to > @from)
            {
                from += to;
                to = from - to;
                from = from - to;
            }
            return to/from;
        }
    }
}
