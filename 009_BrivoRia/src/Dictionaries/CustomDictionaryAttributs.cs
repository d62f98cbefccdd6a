/*
 * Finds the other elements of the inherited ElementsDictionary that resemble one source element,
 * using the string-similarity algorithms that DSettings enables. These are Soundex, Porter,
 * Jaro-Winkler, Metaphone3 and numeric match, each scored by StringDistance.GetDistance on the raw
 * Word. A candidate joins the result list once if any enabled algorithm passes its threshold, and
 * each passing algorithm also writes its score and sets its own flag on the candidate.
 * GetFilteringDictionary hands back the scanned collection. The result is null when there is
 * nothing to scan and an empty list when nothing matches.
 */
using System.Collections.Generic;
using BrivoRia.Analysis;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Dictionaries.Entity;
using System.Windows.Threading;

namespace BrivoRia.Dictionaries
{
    class CustomDictionaryAttributs : CustomDictionaryOfProject
    {
        /// <summary>
        /// Returns null when the source is null or the dictionary is null or empty; otherwise it
        /// returns a list of matching candidates, which may be empty. No length prefilter is
        /// applied and no combined Score is computed. Score fields are not cleared here, so an
        /// algorithm that is disabled or skipped leaves the candidate's previous score in place.
        /// </summary>
        public override List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> GetEqualElements(BrivoRia.Dictionaries.Entity.ElementOfDictionary sourceElement)
        {
            if ((sourceElement != null) && (ElementsDictionary != null))
                if (ElementsDictionary.Count > 0)
                {
                    List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> equalDictionary = new List<BrivoRia.Dictionaries.Entity.ElementOfDictionary>();
                    // Keeps a candidate from being added twice when several algorithms pass; it is
                    // reset for each candidate below.
                    bool isAdded = false;

                    foreach (BrivoRia.Dictionaries.Entity.ElementOfDictionary tmpElement in ElementsDictionary)
                    {
                        // Skips the source element itself, as decided by the element type's !=
                        // comparison.
                        if (tmpElement != sourceElement)
                        {
                            isAdded = false;
                            BrivoRia.Dictionaries.Entity.ElementOfDictionary eqalWord = tmpElement;
                            // Soundex runs only when both words have letters and no digits. It
                            // passes at or above DSettings.Soundex, an inclusive test, unlike the
                            // strict thresholds below.
                            if (DSettings.IsSoundex)
                                if ((!sourceElement.HaveNumeric) && (sourceElement.HaveLetter) && (!eqalWord.HaveNumeric) && (eqalWord.HaveLetter))
                                {
                                    eqalWord.ScoreSoundex = StringDistance.GetDistance(eqalWord.Word, sourceElement.Word, StringDistance.Algorithm.Soundex, true);
                                    if (eqalWord.ScoreSoundex >= DSettings.Soundex)
                                    {
                                        if (!isAdded)
                                        {
                                            equalDictionary.Add(eqalWord);
                                            isAdded = true;
                                        }
                                        eqalWord.IsSoundex = true;
                                    }
                                }
                            // Porter counts only when the result is exactly 1.00, so a partial
                            // score is never stored; on a match the score is set to 1.00 directly.
                            if (DSettings.IsPorter)
                                if ((sourceElement.HaveLetter) && (eqalWord.HaveLetter) && (StringDistance.GetDistance(eqalWord.Word, sourceElement.Word, StringDistance.Algorithm.Porter, true) == 1.00))
                                {
                                    eqalWord.ScorePorter = 1.00;
                                    if (!isAdded)
                                    {
                                        equalDictionary.Add(eqalWord);
                                        isAdded = true;
                                    }
                                    eqalWord.IsPorter = true;
                                }

                            // The Jaro-Winkler score is stored even when it does not exceed
                            // DSettings.JaroWinklerW; only the flag and the list entry depend on
                            // the threshold.
                            if (DSettings.IsJaroWinkler)
                                if ((sourceElement.HaveLetter) && (eqalWord.HaveLetter))
                                {
                                    eqalWord.ScoreJaroWinkler = StringDistance.GetDistance(eqalWord.Word, sourceElement.Word, StringDistance.Algorithm.JaroWinkler, true);
                                    if (eqalWord.ScoreJaroWinkler > DSettings.JaroWinklerW)
                                    {
                                        if (!isAdded)
                                        {
                                            equalDictionary.Add(eqalWord);
                                            isAdded = true;
                                        }
                                        eqalWord.IsJaroWinkler = true;
                                    }
                                }

                            // Metaphone3 only requires letters in both words, so digits are
                            // allowed, and it passes strictly above DSettings.Metaphone3W.
                            if (DSettings.IsMetaphone3)
                                if ((sourceElement.HaveLetter) && (eqalWord.HaveLetter))
                                {
                                    eqalWord.ScoreMetaphone3 = StringDistance.GetDistance(eqalWord.Word, sourceElement.Word, StringDistance.Algorithm.Metaphone3, true);
                                    if (eqalWord.ScoreMetaphone3 > DSettings.Metaphone3W)
                                    {
                                        if (!isAdded)
                                        {
                                            equalDictionary.Add(eqalWord);
                                            isAdded = true;
                                        }
                                        eqalWord.IsMetaphone3 = true;
                                    }
                                }

                            // Numeric match needs both words free of letters and symbols, and both
                            // must parse. The && chain parses the source only if the candidate
                            // parsed. The parsed values are compared as text against a fixed 0.8
                            // threshold rather than a DSettings value.
                            if (DSettings.IsNumericMatch)
                                if ((!sourceElement.HaveLetter) && (!eqalWord.HaveLetter))
                                    if ((!sourceElement.HaveSymbol) && (!eqalWord.HaveSymbol))
                                        if ((eqalWord.TryParseWord()) && (sourceElement.TryParseWord()))
                                        {
                                            eqalWord.ScoreNumericMatch = StringDistance.GetDistance(eqalWord.ParseWord.ToString(), sourceElement.ParseWord.ToString(), StringDistance.Algorithm.NumericMatch, true);
                                            if (eqalWord.ScoreNumericMatch > 0.8)
                                            {
                                                if (!isAdded)
                                                {
                                                    equalDictionary.Add(eqalWord);
                                                    isAdded = true;
                                                }
                                                eqalWord.IsNumericMatch = true;
                                            }
                                        }
                        }
                    }
                    return equalDictionary;
                }
            return null;
        }

        /// <summary>
        /// Returns ElementsDictionary as the base class exposes it, the same collection
        /// GetEqualElements scans.
        /// </summary>
        public List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> GetFilteringDictionary()
        {
            return ElementsDictionary;
        }
    }
}
