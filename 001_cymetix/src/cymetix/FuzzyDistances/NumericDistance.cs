using System;
using System.Collections.Generic;
using System.Linq;
using cymetix.Util;

namespace cymetix.FuzzyDistances
{
    /// <summary>
    /// Thread Safety: Safe
    /// This class encapsulates everything that is needed to implement a uniform fuzzy numeric distance. Assuming a fuzzy level 
    /// of ff , for each integer number n >= 0, the infinite range )1(nf ff ~ )1( 1 nf ff )., is defined as a unique numberic uniform
    /// numeric range and is given a unique number i. The same is done for each integer number n < 0 which results in a unique number i and a
    /// corresponding numeric range )1(nf ff ~ )1( 1 nf ff .. Now, by using a brand new unique scheme, three different strings are produced from each 
    /// number i : R(i), R(i-1) and R(i+1) and the representing string is returned as the agreed upon output. These three strings imply that any numbers in the 
    /// region defined by i and its two neighbouring regions, i-1 and i+1, has an initial probable match or in other words is a member of the same fuzzy class.
    /// Depending on the fuzzy level, values can be assigned to ff and the behavior of the approach can be controlled. For example, ff = 0:7 results in a more 
    /// inclusive fuzzy distance solution whereas ff=0:1 results in more exclusive behavior.
    /// </summary>
    public class NumericDistance
    {
        public const int ResultLen = 3;
        private List<double> sortedNumerics;
        private float fuzzyLevel;
        public NumericDistance()
            : this(0.6f)
        {
        }

        private double step = 1.05f;

        public NumericDistance(float fuzzyLevel)
        {
            FuzzyLevel = fuzzyLevel;
        }

        public float FuzzyLevel
        {
            get { return fuzzyLevel; }

            set
            {
                fuzzyLevel = value;
                // Zero is replaced by 0.1 only to build the table. The getter still returns 0.
                float f = fuzzyLevel == 0 ? 0.1f : fuzzyLevel;
                initList(f); // use to avoid NaN result            
            }
        }

        /// <summary>
        /// step is 1/level but never below 1.05. Level 0.6 gives about 1.667, level 0.1 gives 10,
        /// level 1 gives 1.05. The table holds powers of step: first multiplying from 1 until the
        /// product overflows, then dividing from 1 until division stops changing the value. Each
        /// quotient is inserted at the front, so the list stays ascending.
        /// </summary>
        private void initList(float alteredFuzzyLevel)
        {
            sortedNumerics = new List<double>();
            step = 1f / alteredFuzzyLevel;
            step = Math.Max(1.05, step);

            double next = 1;
            while (next < double.MaxValue)
            {
                try
                {
                    sortedNumerics.Add(next);
                    next *= step;
                }
                catch
                {
                }
            }

            next = 1;
            double last = step;
            while (true)
            {
                if (last == next)
                {
                    break;
                }

                last = next;
                next /= step;
                sortedNumerics.Insert(0, next);
            }
        }

        /// <summary>
        /// Ceiling of half. 7 gives 4, 8 gives 4, 1 gives 1.
        /// </summary>
        private int getBiggerPart(int i)
        {
            int firstPart = i/2;
            int secondPart = i - firstPart;
            return Math.Max(firstPart, secondPart);
        }

        /// <summary>
        /// Halving search on the magnitude of d. The step shrinks by getBiggerPart each round. The
        /// sign comes back by negating the result.
        /// </summary>
        private int getNumbersRegionIndex(double d)
        {
            bool isNeg = d < 0;
            d = Math.Abs(d);

            int index = getBiggerPart(sortedNumerics.Count);
            int diff = getBiggerPart(index);
            double x = 0;

            while (true)
            {
                x = sortedNumerics[index];
                if (d > x)
                {
                    index += diff;
                    if (index >= sortedNumerics.Count)
                    {
                        index = sortedNumerics.Count - 1;
                    }
                }
                else if (d < x)
                {
                    index -= diff;
                    if (index < 0)
                    {
                        index = 0;
                    }
                }
                else
                {
                    break;
                }
                // getBiggerPart(1) is 1, so the step can no longer shrink and the search ends
                // here.
                if (diff == 1)
                {
                    break;
                }
                diff = getBiggerPart(diff);
            }
            // After the search, moves one place toward a neighbour whose boundary lies closer to
            // d.
            if (index > 0)
            {
                double y = sortedNumerics[index-1];
                if (Math.Abs(d - x) > Math.Abs(d - y))
                {
                    index--;
                }
            }
            if (index < sortedNumerics.Count - 1)
            {
                double y = sortedNumerics[index + 1];
                if (Math.Abs(d - x) > Math.Abs(d - y))
                {
                    index++;
                }
            }            

            return isNeg ? -index : index;
        }


        /// <summary>
        /// Always ResultLen characters. Each comes from the low byte after another 16-bit shift.
        /// Index 5 gives chars 5, 0, 0. A negative index fills the later chars from the
        /// sign-extended shift.
        /// </summary>
        private string getUniqueRegionString(int index)
        {
            char[] seed = new char[ResultLen];
            for (int i = 0; i < ResultLen; i++)
            {
                char c = (char)(index & 0xFF);
                index = index >> 16;
                seed[i] = c;
            }
            return new string(seed);
        }


        /// <summary>
        /// Null is treated as an empty string. Text that fails to parse with no retry, such as an
        /// empty string or "abc", keeps the 0 that TryParse leaves in d.
        /// </summary>
        public List<string> GetUniqueRegionStrings(object obj)
        {
            List<string> uniqueRegionStrings = new List<string>();

            double d;
            string str = obj != null ? obj.ToString() : "";

            if (!double.TryParse(str, out d))
            {
                int index = str.IndexOf('.');
                // Retries with the other decimal separator so both "1.5" and "1,5" can parse under
                // the current culture.
                if (index >= 0 && str.Length > index + 1 && !double.TryParse(str.Replace('.', ','), out d))
                {
                    index = str.IndexOf(',');
                    if (index >= 0 && str.Length > index + 1 && !double.TryParse(str.Replace(',', '.'), out d))
                    {
                        // Only reached when text has both separators and every attempt fails.
                        d = -1;
                    }
                }
            }

            var regionIndex = getNumbersRegionIndex(d);
            // Adding the neighbouring region keys lets two values in adjacent regions share at
            // least one key.
            uniqueRegionStrings.Add(getUniqueRegionString(regionIndex));
            if (regionIndex > 0)
            {
                uniqueRegionStrings.Add(getUniqueRegionString(regionIndex-1));
            }
            if (regionIndex < sortedNumerics.Count - 1)
            {
                uniqueRegionStrings.Add(getUniqueRegionString(regionIndex+1));
            }

            return uniqueRegionStrings;
        }
    }
}
