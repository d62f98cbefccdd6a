/*
 * Matches elements that contain digits against a source element using three optional tests from
 * DSettings: numeric match on parsed values, a token-overlap measure from
 * GetNumericExpressionDistance, and shared attributes. GetEqualElements scans only candidates with
 * HaveNumeric and clears two score fields before running each enabled test. A candidate is added
 * once if any test passes. Score is then set to the mean of the enabled test scores for every
 * scanned candidate, matched or not. GetNumericExpressionDistance compares the non-digit tokens of
 * two words and folds their overlap together with length and token-count differences into a value
 * from 0 to 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BrivoRia.Analysis;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Dictionaries
{
    class CustomDictionaryNumbers : CustomDictionaryOfProject
    {
        /// <summary>
        /// Splits both words on DSettings.NumericSeparators, drops empty pieces and any token
        /// containing a digit, and compares the remaining tokens pairwise. Example: take words of 5
        /// and 6 characters whose leftover tokens are 'kg' and 'kgs'. This gives lengthDistance
        /// 1/11 ≈ 0.091 and numericDistance 0. 'kgs' contains 'kg' with a length gap of 1, which is
        /// under 2, so I = 1. Unless the smaller WordsList count equals 1, the result is 1 −
        /// 0.091/1 ≈ 0.909.
        /// </summary>
        private double GetNumericExpressionDistance(BrivoRia.Dictionaries.Entity.ElementOfDictionary from, BrivoRia.Dictionaries.Entity.ElementOfDictionary to)
        {
            // These queries are lazy, so each Count() call and the loop below run the split and
            // filter again.
            IEnumerable<string> fromList = from.Word.Split(DSettings.NumericSeparators, StringSplitOptions.RemoveEmptyEntries).Where
                            (w => !w.Any(char.IsDigit));
            IEnumerable<string> toList = to.Word.Split(DSettings.NumericSeparators, StringSplitOptions.RemoveEmptyEntries).Where
                            (w => !w.Any(char.IsDigit));

            double lengthDistance = (1.0 * Math.Abs(from.Word.Length - to.Word.Length)) / (from.Word.Length + to.Word.Length);
            double numericDistance = (1.0 * Math.Abs(fromList.Count() - toList.Count())) / (fromList.Count() + toList.Count());

            int I = 0, J = 0;
            try
            {
                foreach (string fromStr in fromList)
                    foreach (string toStr in toList)
                    {
                        if (String.Compare(fromStr, toStr, StringComparison.OrdinalIgnoreCase) == 0) I++;
                        else
                        {
                            // Containment counts only when the length gap is smaller than the
                            // shorter token. A 2-character token inside a 5-character one is not
                            // counted, since the gap of 3 is not under 2.
                            if ((fromStr.Length > toStr.Length) && ((fromStr.Length - toStr.Length) < toStr.Length))
                                if (fromStr.IndexOf(toStr, StringComparison.OrdinalIgnoreCase) > -1) I++;

                            if ((fromStr.Length < toStr.Length) && ((toStr.Length - fromStr.Length) < fromStr.Length))
                                if (toStr.IndexOf(fromStr, StringComparison.OrdinalIgnoreCase) > -1) I++;

                            // Soundex applies only to tokens longer than 5 characters and must
                            // score exactly 1.00. Jaro-Winkler passes at or above
                            // DSettings.JaroWinklerN.
                            if ((DSettings.IsSoundex) && (fromStr.Length > 5) && (toStr.Length > 5) && (StringDistance.GetDistance(fromStr, toStr, StringDistance.Algorithm.Soundex, true) == 1.00)) J++;
                            if ((DSettings.IsJaroWinkler) && (StringDistance.GetDistance(fromStr, toStr, StringDistance.Algorithm.JaroWinkler, true) >= DSettings.JaroWinklerN)) J++;
                        }
                    }
            }
            catch (Exception)
            {
                // Any exception raised while comparing tokens gives the pair of words a score of 0
                // instead of propagating.
                return 0.0;
            }

            // A relative difference above 0.5 in word length or in token count rules out a match,
            // whatever the hits.
            if ((lengthDistance > 0.5) || (numericDistance > 0.5)) return 0.0;
            if ((lengthDistance == 0.0) && (numericDistance == 0.0))
                if ((I > 0) || (J > 0)) return 1.0;

            if ((I > 0) || (J > 0))
            {
                // The result is a full 1.0 when the hit total equals the smaller WordsList count.
                // Otherwise the summed distances are divided by the hit total, so more hits bring
                // the result closer to 1.
                if (Math.Min(from.WordsList.Count, to.WordsList.Count) == (J + I))
                    return 1.0;
                else
                    return 1.0 - (lengthDistance + numericDistance) / (J + I);
            }
            return 0.0;
        }

        /// <summary>
        /// Returns null when the source is null or the dictionary is null or empty; otherwise it
        /// returns the list of numeric candidates that passed any enabled test, which may be empty.
        /// </summary>
        public override List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> GetEqualElements(BrivoRia.Dictionaries.Entity.ElementOfDictionary sourceElement)
        {
            if ((sourceElement != null) && (ElementsDictionary != null))
                if (ElementsDictionary.Count > 0)
                {
                    List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> equalDictionary = new List<BrivoRia.Dictionaries.Entity.ElementOfDictionary>();
                    bool isAdded = false;

                    foreach (BrivoRia.Dictionaries.Entity.ElementOfDictionary tmpElement in ElementsDictionary.Where(i => i.HaveNumeric))
                    {
                        if (tmpElement != sourceElement)
                        {
                            isAdded = false;
                            BrivoRia.Dictionaries.Entity.ElementOfDictionary eqalWord = tmpElement;
                            // Only these two scores are cleared per candidate;
                            // ScoreTunableAlgorithm is overwritten whenever the numeric-expression
                            // test is enabled.
                            eqalWord.ScoreNumericMatch = 0;
                            eqalWord.ScoreIncludeAttributeName = 0;
                           
                            // Passes strictly above DSettings.NumericMatch. Unlike the attribute
                            // dictionary, this does not require the words to lack letters or
                            // symbols, only that both parse.
                            if (DSettings.IsNumericMatch)
                                        if ((eqalWord.TryParseWord()) && (sourceElement.TryParseWord()))
                                        {
                                            eqalWord.ScoreNumericMatch = StringDistance.GetDistance(eqalWord.ParseWord.ToString(), sourceElement.ParseWord.ToString(), StringDistance.Algorithm.NumericMatch, true);
                                            if (eqalWord.ScoreNumericMatch > DSettings.NumericMatch)
                                            {
                                                if (!isAdded)
                                                {
                                                    equalDictionary.Add(eqalWord);
                                                    isAdded = true;
                                                }
                                                eqalWord.IsNumericMatch = true;
                                            }
                                        }

                            if (DSettings.IsNumericExpression)
                            {
                                // The candidate is passed as the first word and the source as the
                                // second.
                                eqalWord.ScoreTunableAlgorithm = this.GetNumericExpressionDistance(eqalWord, sourceElement);
                                if (eqalWord.ScoreTunableAlgorithm > DSettings.NumericExpression)
                                {
                                    if (!isAdded)
                                    {
                                        equalDictionary.Add(eqalWord);
                                        isAdded = true;
                                    }
                                    eqalWord.IsTunableAlgorithm = true;
                                }
                            }

                            // Passes when the two elements share any PropertyItem from
                            // GetAttributes, by the equality Intersect uses for that type; the
                            // score is then a flat 1.0.
                            if ((DSettings.IsIncludeAttributeName) && (sourceElement.GetAttributes().Intersect<PropertyItem>(eqalWord.GetAttributes()).Any()))
                            {
                                if (!isAdded)
                                {
                                    equalDictionary.Add(eqalWord);
                                    isAdded = true;
                                }
                                eqalWord.IsIncludeAttributeName = true;
                                eqalWord.ScoreIncludeAttributeName = 1.0;
                            }

                            // Score is the mean over the enabled tests only. Example: with all
                            // three enabled and scores 0.9, 0 and 1.0, Score is 1.9/3 ≈ 0.633.
                            eqalWord.Score = ((DSettings.IsNumericExpression ? eqalWord.ScoreTunableAlgorithm : 0) + (DSettings.IsNumericMatch ? eqalWord.ScoreNumericMatch : 0) + (DSettings.IsIncludeAttributeName ? eqalWord.ScoreIncludeAttributeName : 0)) / ((DSettings.IsNumericExpression ? 1 : 0) + (DSettings.IsNumericMatch ? 1 : 0) + (DSettings.IsIncludeAttributeName ? 1 : 0));
                        }
                    }
                    return equalDictionary;
                }
            return null;
        }

        /// <summary>
        /// Returns ElementsDictionary as the base class exposes it, including the elements without
        /// digits that GetEqualElements skips.
        /// </summary>
        public List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> GetFilteringDictionary()
        {
            return ElementsDictionary;
        }
    }
}
