using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using cymetix.Util;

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
            var simMetric = new SimMetricsMetricUtilities.JaroWinkler();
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
