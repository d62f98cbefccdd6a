using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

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
            // d. The search may have moved index after it last read x, so x is read again.
            x = sortedNumerics[index];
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
        /// Always ResultLen characters. Each comes from the low byte after another 8-bit shift.
        /// Index 5 gives chars 5, 0, 0. A negative index fills the later chars from the
        /// sign-extended shift.
        /// </summary>
        private string getUniqueRegionString(int index)
        {
            char[] seed = new char[ResultLen];
            for (int i = 0; i < ResultLen; i++)
            {
                char c = (char)(index & 0xFF);
                index = index >> 8;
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

namespace cymetix.FuzzyDistances
{
    public class StringsAssociator
    {
        /// <summary>
        /// Greedy pairing. Each round takes the most Jaro-Winkler-similar pair still left in both
        /// lists, then removes both strings. The input lists are copied, so the caller's lists stay
        /// unchanged.
        /// </summary>
        public static List<AssociatedStringsPair> Associate(List<string> listA, List<string> listB)
        {
            var associatedPairs = new List<AssociatedStringsPair>();

            var unmatchedInListA = new List<string>(listA);
            var unmatchedInListB = new List<string>(listB);
            var simMetric = new SimMetrics.Net.Metric.JaroWinkler();
            while (true)
            {
                // With a strict comparison starting from 0, ties keep the first pair found in
                // A-then-B order. A pair scoring 0 is never chosen. An emptied list leaves maxSim
                // at 0 and ends the loop.
                double maxSim = 0;
                // A fresh pair each round keeps the pairs already added from being overwritten.
                var foundAssociatedStringPair = new AssociatedStringsPair();
                for (int i = 0; i < unmatchedInListA.Count; i++)
                {
                    string uA = unmatchedInListA[i];
                    for (int j = 0; j < unmatchedInListB.Count; j++)
                    {
                        string uB = unmatchedInListB[j];
                        double sim = simMetric.GetSimilarity(uA, uB);
                        if (maxSim < sim)
                        {
                            maxSim = sim;
                            foundAssociatedStringPair.A = uA;
                            foundAssociatedStringPair.B = uB;
                        }
                    }
                }
                // Similarity of exactly 0.5 is still accepted.
                if (maxSim < .5)
                {
                    break;
                }
                associatedPairs.Add(foundAssociatedStringPair);
                // Remove deletes only the first equal entry, so duplicate strings are paired one
                // occurrence at a time.
                unmatchedInListA.Remove(foundAssociatedStringPair.A);
                unmatchedInListB.Remove(foundAssociatedStringPair.B);
            }
            return associatedPairs;
        }

    }

    public class AssociatedStringsPair
    {
        private string a;
        private string b;

        public string A
        {
            get { return a; }
            set { a = value; }
        }
        public string B
        {
            get { return b; }
            set { b = value; }
        }
    }
}

namespace cymetix.FuzzyDistances
{
    public class Soundex
    {
          public static string GenerateSoundEx(string s, bool acronym)
          {
            if (acronym)
            {
             // When acronym is true, the code is built from the string GetAcronym returns instead
             // of s.
             s = gardelio.StringHelper.StringHelper.GetAcronym(s);
            }
            return generateSoundEx(s);
          }
            
          //Returns four-char soundex string
            private static string generateSoundEx(string s)
            {
              // An empty string returns an empty string, not "0000". A null string throws at
              // s.Length.
              StringBuilder soundEx = new StringBuilder();

              if (s.Length > 0)
              {
                 //Step 1: Add first letter of name to the soundex
                 soundEx.Append(Char.ToUpper(s[0]));

                 //Step 2 and 3: generate the numbers and remove adjacent duplicates
                 for (int i = 1; i < s.Length && soundEx.Length < 4; i++)
                 {
                    // Vowels, h, w, y and non-letters encode to an empty string, so appending them
                    // adds nothing.
                    string soundexValue = EncodeChar(s[i]);

                    //Remove two adjacent ones:
                    switch (Char.ToLower(s[i - 1]))
                    {
                        case 'a':
                        case 'e':
                        case 'i':
                        case 'o':
                        case 'u':
                            soundEx.Append(soundexValue);
                            break;

                        default:
                            {
                                // The only character so far is the first letter, so it must be
                                // encoded before comparing.
                                if (soundEx.Length == 1)
                                {
                                    if (EncodeChar(soundEx[soundEx.Length - 1]) != soundexValue)
                                    {
                                        soundEx.Append(soundexValue);
                                    }
                                }
                                else
                                {
                                    char v = soundEx[soundEx.Length - 1];
                                    if (v.ToString() != soundexValue)
                                    {
                                        soundEx.Append(soundexValue);
                                    }
                                }
                                break;
                             }
                     }
                  }

                
                 //Step 4: Pad with zeros
                 for (int i = soundEx.Length; i < 4; i++)
                 {
                     // Short results are padded. "Lee" gives "L000".
                     soundEx.Append("0");
                 }
             }

             return soundEx.ToString();
           }

          private static String EncodeChar(char c)
          {
              // Lowering uses the current culture.
              switch (Char.ToLower(c))
              {
                  case 'b':
                  case 'f':
                  case 'p':
                  case 'v':
                      return "1";

                  case 'c':
                  case 'g':
                  case 'j':
                  case 'k':
                  case 'q':
                  case 's':
                  case 'x':
                  case 'z':
                      return "2";

                  case 'd':
                  case 't':
                      return "3";

                  case 'l':
                      return "4";

                  case 'm':
                  case 'n':
                      return "5";

                  case 'r':
                      return "6";

                  default:
                      return String.Empty;
              }
          }
    }
}
