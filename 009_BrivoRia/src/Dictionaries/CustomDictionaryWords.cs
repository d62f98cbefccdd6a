/*
 * Finds dictionary entries similar to a source element using up to six string-similarity
 * algorithms chosen in DSettings, comparing ClearWord values through StringDistance.GetDistance.
 * Candidates are first narrowed to those whose ClearWord length is within two characters of the
 * source's. Each remaining candidate has its scores reset, and then six checks run concurrently
 * through Parallel.Invoke, which returns only after all have finished. A candidate that passes any
 * check is added to the result once, under a shared lock, and then gets a Score averaged from the
 * enabled algorithms. The result is null when there is nothing to scan and an empty list when
 * nothing matches.
 */
using System.Collections.Generic;
using System.Linq;

using BrivoRia.Analysis;
using BrivoRia.Dictionaries.Entity;
using System.Threading.Tasks;

namespace BrivoRia.Dictionaries
{
    public class CustomDictionaryWords : CustomDictionaryOfProject
    {

        /// <summary>
        /// Returns null when the source is null or the dictionary is null or empty. The
        /// per-algorithm flags are only ever set to true in this method, never cleared.
        /// </summary>
        public override List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> GetEqualElements(BrivoRia.Dictionaries.Entity.ElementOfDictionary sourceElement)
        {
            if ((sourceElement != null) && (ElementsDictionary != null))
                if (ElementsDictionary.Count > 0)
                {
                    List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> equalDictionary = new List<BrivoRia.Dictionaries.Entity.ElementOfDictionary>();
                    // isAdded and the list are shared by all six parallel checks for the current
                    // candidate. addLock makes the test-and-add a single step, so a candidate
                    // matched by several checks at once is still added only once, and no two
                    // threads modify the list together.
                    bool isAdded = false;
                    object addLock = new object();

                    // Length prefilter: for a source ClearWord of 6 characters, only candidates of
                    // 4 to 8 characters are compared. For a source shorter than 2 characters, the
                    // lower bound is zero or negative and sets no limit.
                    foreach (BrivoRia.Dictionaries.Entity.ElementOfDictionary tmpElement in ElementsDictionary.Where(i => (i.ClearWord.Length <= sourceElement.ClearWord.Length + 2) && (i.ClearWord.Length >= sourceElement.ClearWord.Length - 2)))
                    {
                        if (tmpElement != sourceElement)
                        {
                            isAdded = false;
                            BrivoRia.Dictionaries.Entity.ElementOfDictionary eqalWord = tmpElement;
                            // Zeroing every score the checks write keeps the Score average below
                            // from using values left by earlier calls when a check is disabled or
                            // its letter or digit condition fails.
                            eqalWord.ScoreSoundex = 0;
                            eqalWord.ScorePorter = 0;
                            eqalWord.ScoreJaroWinkler = 0;
                            eqalWord.ScoreMetaphone3 = 0;
                            eqalWord.ScoreNumericMatch = 0;
                            eqalWord.ScoreLevenstein = 0;

                            // Parallel.Invoke blocks until every action has run, so the Score
                            // computed below sees finished scores. Each action writes only its own
                            // score and flag.
                            Parallel.Invoke
                            (
                                () =>
                                {
                                    // Soundex needs both words to have letters and no digits, and
                                    // it passes at or above DSettings.Soundex; the later checks
                                    // use strict thresholds.
                                    if (DSettings.IsSoundex)
                                        if ((!sourceElement.HaveNumeric) && (sourceElement.HaveLetter) && (!eqalWord.HaveNumeric) && (eqalWord.HaveLetter))
                                        {
                                            eqalWord.ScoreSoundex = StringDistance.GetDistance(eqalWord.ClearWord, sourceElement.ClearWord, StringDistance.Algorithm.Soundex, true);
                                            if (eqalWord.ScoreSoundex >= DSettings.Soundex)
                                            {
                                                lock (addLock)
                                                {
                                                    if (!isAdded)
                                                    {
                                                        equalDictionary.Add(eqalWord);
                                                        isAdded = true;
                                                    }
                                                }
                                                eqalWord.IsSoundex = true;
                                            }
                                        }
                                },

                                () =>
                                {
                                    // Porter counts only when the algorithm returns exactly 1.00,
                                    // and the score is then fixed at 1.00, so Porter adds either 0
                                    // or 1 to the average.
                                    if (DSettings.IsPorter)
                                        if ((sourceElement.HaveLetter) && (eqalWord.HaveLetter) && (StringDistance.GetDistance(eqalWord.ClearWord, sourceElement.ClearWord, StringDistance.Algorithm.Porter, true) == 1.00))
                                        {
                                            eqalWord.ScorePorter = 1.00;
                                            lock (addLock)
                                            {
                                                if (!isAdded)
                                                {
                                                    equalDictionary.Add(eqalWord);
                                                    isAdded = true;
                                                }
                                            }
                                            eqalWord.IsPorter = true;
                                        }
                                },

                                () =>
                                {
                                    // The Jaro-Winkler score is kept even when it stays at or
                                    // below DSettings.JaroWinklerW, so it still counts in Score if
                                    // another check adds the candidate.
                                    if (DSettings.IsJaroWinkler)
                                        if ((sourceElement.HaveLetter) && (eqalWord.HaveLetter))
                                        {
                                            eqalWord.ScoreJaroWinkler = StringDistance.GetDistance(eqalWord.ClearWord, sourceElement.ClearWord, StringDistance.Algorithm.JaroWinkler, true);
                                            if (eqalWord.ScoreJaroWinkler > DSettings.JaroWinklerW)
                                            {
                                                lock (addLock)
                                                {
                                                    if (!isAdded)
                                                    {
                                                        equalDictionary.Add(eqalWord);
                                                        isAdded = true;
                                                    }
                                                }
                                                eqalWord.IsJaroWinkler = true;
                                            }
                                        }
                                },

                                () =>
                                {
                                    // Metaphone3 requires letters in both words but allows digits,
                                    // and it passes strictly above DSettings.Metaphone3W.
                                    if (DSettings.IsMetaphone3)
                                        if ((sourceElement.HaveLetter) && (eqalWord.HaveLetter))
                                        {
                                            eqalWord.ScoreMetaphone3 = StringDistance.GetDistance(eqalWord.ClearWord, sourceElement.ClearWord, StringDistance.Algorithm.Metaphone3, true);
                                            if (eqalWord.ScoreMetaphone3 > DSettings.Metaphone3W)
                                            {
                                                lock (addLock)
                                                {
                                                    if (!isAdded)
                                                    {
                                                        equalDictionary.Add(eqalWord);
                                                        isAdded = true;
                                                    }
                                                }
                                                eqalWord.IsMetaphone3 = true;
                                            }
                                        }
                                },

                                () =>
                                {
                                    // Numeric match applies only when neither word has letters or
                                    // symbols and both parse. The parsed values are compared as
                                    // text against a fixed 0.8 threshold. The source is parsed
                                    // only if the candidate parsed first.
                                    if (DSettings.IsNumericMatch)
                                        if ((!sourceElement.HaveLetter) && (!eqalWord.HaveLetter))
                                            if ((!sourceElement.HaveSymbol) && (!eqalWord.HaveSymbol))
                                                if ((eqalWord.TryParseWord()) && (sourceElement.TryParseWord()))
                                                {
                                                    eqalWord.ScoreNumericMatch = StringDistance.GetDistance(eqalWord.ParseWord.ToString(), sourceElement.ParseWord.ToString(), StringDistance.Algorithm.NumericMatch, true);
                                                    if (eqalWord.ScoreNumericMatch > 0.8)
                                                    {
                                                        lock (addLock)
                                                        {
                                                            if (!isAdded)
                                                            {
                                                                equalDictionary.Add(eqalWord);
                                                                isAdded = true;
                                                            }
                                                        }
                                                        eqalWord.IsNumericMatch = true;
                                                    }
                                                }
                                },
                                
                               () =>
                               { 
                                   // Levenshtein passes strictly above DSettings.Levenstein and,
                                   // like the other checks here, compares ClearWord rather than
                                   // Word.
                                   if (DSettings.IsLevenstein)
                                       if ((sourceElement.HaveLetter) && (eqalWord.HaveLetter))
                                       {
                                           eqalWord.ScoreLevenstein = StringDistance.GetDistance(eqalWord.ClearWord, sourceElement.ClearWord, StringDistance.Algorithm.Levenstein, true);
                                           if (eqalWord.ScoreLevenstein > DSettings.Levenstein)
                                           {
                                               lock (addLock)
                                               {
                                                   if (!isAdded)
                                                   {
                                                       equalDictionary.Add(eqalWord);
                                                       isAdded = true;
                                                   }
                                               }
                                               eqalWord.IsLevenstein = true;
                                           }
                                       }
                               }
                            );

                            // Score is set only for added candidates. When neither word has
                            // letters, it is just the numeric-match score; otherwise it is the
                            // mean of the enabled letter-based scores, and numeric match is left
                            // out. Example: with Jaro-Winkler 0.92, Soundex 1.0 and Porter 0
                            // enabled and the rest off, Score is 1.92/3 = 0.64.
                            if (isAdded)
                                if ((!sourceElement.HaveLetter) && (!eqalWord.HaveLetter))
                                    eqalWord.Score = (DSettings.IsNumericMatch ? eqalWord.ScoreNumericMatch : 0);
                                else
                                    eqalWord.Score =
                                        ((DSettings.IsJaroWinkler ? eqalWord.ScoreJaroWinkler : 0) +
                                        (DSettings.IsSoundex ? eqalWord.ScoreSoundex : 0) +
                                        (DSettings.IsPorter ? eqalWord.ScorePorter : 0) +
                                        (DSettings.IsMetaphone3 ? eqalWord.ScoreMetaphone3 : 0) +
                                        (DSettings.IsLevenstein ? eqalWord.ScoreLevenstein : 0))
                                        /
                                        ((DSettings.IsJaroWinkler ? 1 : 0) +
                                        (DSettings.IsSoundex ? 1 : 0) +
                                        (DSettings.IsPorter ? 1 : 0) +
                                        (DSettings.IsMetaphone3 ? 1 : 0) +
                                        (DSettings.IsLevenstein ? 1 : 0));
                        }
                    }

                    return equalDictionary;
                }
            return null;
        }

        /// <summary>
        /// Returns ElementsDictionary as the base class exposes it, including the entries that the
        /// length prefilter skips.
        /// </summary>
        public List<BrivoRia.Dictionaries.Entity.ElementOfDictionary> GetFilteringDictionary()
        {
            return ElementsDictionary;
        }
    }
}
