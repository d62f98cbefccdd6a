/*
 * Finds which stored regular-expression trees match a set of input strings, and builds new
 * composite patterns that describe those strings. The constructor keeps the trees keyed by root
 * Id, wraps them in a RegexpBaseCollection that sorts them by type, and records the word-separator
 * items with serialized quantifier options. GetGeneratedPatterns is the main entry point. It first
 * takes strings matched whole by a Custom expression. It then merges Numeric, Unit, Delimiter and
 * UserInput matches for the rest. BuildForGeneratedPattern turns each string into a parent
 * RegexpItem whose ordered relations point to border, separator, matched and new literal items,
 * and ConstructRegexWithOptions joins these into one regex text.
 */
using BrivoRia.Core;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Data.PropertyObjects;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Helpers;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Settings.BrivoRia.Core.Settings;
using BrivoRia.Core.Trees;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using Records;

namespace BrivoRia.BusinessLayer.RegularExpression.Generator
{
    /// <summary>
    /// Holds the regex trees and generation settings for one generation session. AddNewRegexp keeps
    /// the tree dictionary and the typed collection in step, while the separator grouping is built
    /// once in the constructor.
    /// </summary>
    public class RegexpGenerationHelper
    {
        #region Private
        /// <summary>
        /// Typed view over the same trees, used to fetch expressions by RegexpType and to look up
        /// the Whitespace, WordBoundary and separator items.
        /// </summary>
        private RegexpBaseCollection _regexBaseCollection;
        /// <summary>
        /// Trees keyed by their root item's Id. IsComplexPattern looks up Guids here to decide
        /// whether a pattern already ends with a separator.
        /// </summary>
        private Dictionary<Guid, RegexpTree> _regexCollection;
        /// <summary>
        /// Maps a separator root name to a one-entry dictionary of that root item and its
        /// serialized RegexProperties XML. AddElementForRelationIfPossible only ever reads the
        /// first key.
        /// </summary>
        private Dictionary<string, Dictionary<RegexpItem, string>> _baseRegularExpressionCollection = new Dictionary<string, Dictionary<RegexpItem, string>>();
        private List<RegexpItem> _wordSeparatorsRegexp;
        /// <summary>
        /// Generation settings read on every call through Settings(), so they are not copied at
        /// construction.
        /// </summary>
        private GenerateSettings _settings;
        #endregion

        #region Constructors

        /// <summary>
        /// A null dictionary becomes an empty one. A non-null dictionary is kept by reference, so
        /// AddNewRegexp also adds to the caller's dictionary. Settings must be stored before
        /// grouping, and the grouping runs only here. Separators added later through AddNewRegexp
        /// never reach _baseRegularExpressionCollection.
        /// </summary>
        public RegexpGenerationHelper(Dictionary<Guid, RegexpTree> regexps, GenerateSettings settings)
        {
            _regexCollection = regexps != null ? regexps : new Dictionary<Guid, RegexpTree>();
            _regexBaseCollection = new RegexpBaseCollection(_regexCollection.Values.ToList());

            Settings(settings);
            GroupRegularExpression();
        }
        #endregion

        #region Public
        private GenerateSettings Settings()
        {
            return _settings;
        }
        private void Settings(GenerateSettings settings)
        {
            _settings = settings;
        }
        /// <summary>
        /// Add new created regexp for using to manage match objects
        /// </summary>
        public void AddNewRegexp(RegexpTree regexp)
        {
            // Null trees, trees without a root, and roots whose Id is already present are ignored
            // silently, so adding the same tree twice is a no-op.
            if (regexp != null && regexp.Root != null && !_regexCollection.ContainsKey(regexp.Root.Id))
            {
                _regexCollection.Add(regexp.Root.Id, regexp);
                // The typed collection must receive the same tree, or typed lookups such as
                // GetBaseRegularExpressionByType would not see it.
                _regexBaseCollection.AddExpression(regexp);
            }
        }

        private List<RegexpTree> GetRegexpsUsedForMatch()
        {
            // Only trees flagged UseForMatch take part in GetMatchedExpressionForCurrentPattern.
            return _regexCollection.Values.Where(d => d.Root.UseForMatch).ToList();
        }
        public List<RegexpTree> GetUsingRegexpsList()
        {
            return _regexCollection.Values.Where(d => d.Root != null).ToList();
        }
        private List<RegexpTree> GetAllSystemRegexps()
        {
            return _regexCollection.Values.Where(d => d.Root.IsSystem).ToList();
        }
        /// <summary>
        /// Return all not complex system regexp expretion for matching reserved words
        /// </summary>
        public List<RegexpItem> GetWordSeparatorsRegexp()
        {
            // Projects each separator expression from the typed collection to its root RegexpItem,
            // without the tree around it.
            return _regexBaseCollection.GetWordSeparators().Select<BaseRegularExpression, RegexpItem>(d => d.RegularExpression.Root).ToList();
        }
        /// <summary>
        /// Return all not complex system regexp expretion for matching reserved words
        /// </summary>
        public List<RegexpItem> GetWordSeparatorsBeginRegexp()
        {
            return _regexBaseCollection.GetWordBeginSeparators().Select<BaseRegularExpression, RegexpItem>(d => d.RegularExpression.Root).ToList();
        }
        /// <summary>
        /// Return all not complex system regexp expretion for matching reserved words
        /// </summary>
        public List<RegexpItem> GetWordSeparatorsEndRegexp()
        {
            return _regexBaseCollection.GetWordEndSeparators().Select<BaseRegularExpression, RegexpItem>(d => d.RegularExpression.Root).ToList();
        }

        /// <summary>
        /// Return count of matched expressions
        /// </summary>
        public int GetCountMatchedExpressionForCurrentPattern(List<string> sourceExpressions)
        {
            // The count is the number of distinct input strings matched by at least one
            // expression, not the total number of matches. For example, the inputs "a1" and "b"
            // matched by two expressions on "a1" only give 1.
            var matchedRegularExpression = GetMatchedExpressionForCurrentPattern(sourceExpressions);
            if (matchedRegularExpression != null)
            {
                return matchedRegularExpression.Count;
            }
            return 0;
        }

        /// <summary>
        /// Find match for list of regular expressions
        /// </summary>
        public Dictionary<string, List<RegexpTree>> GetMatchedExpressionForCurrentPattern(List<string> sourceExpressions)
        {
            // Keys are the input strings and values are the trees that matched them. If an input
            // string appears twice, the same tree is added to its list twice.
            var result = new Dictionary<string, List<RegexpTree>>();
            if (GetRegexpsUsedForMatch() == null ||  GetRegexpsUsedForMatch().Count == 0)
            {
                // Returns null rather than an empty dictionary when no tree is flagged for
                // matching. GetCountMatchedExpressionForCurrentPattern turns this into 0.
                return null;
            }
            foreach (var currentRegexp in GetRegexpsUsedForMatch())
            {
                // Built without RegexOptions, so this matching is case-sensitive, unlike the typed
                // searches below.
                var regex = new System.Text.RegularExpressions.Regex(currentRegexp.Root.Regexp);

                foreach (var currentExpression in sourceExpressions)
                {
                    var matches = regex.Matches(currentExpression);
                    if (matches.Count > 0)
                    {
                        if (result.ContainsKey(currentExpression))
                        {
                            result[currentExpression].Add(currentRegexp);
                        }
                        else
                        {
                            result.Add(currentExpression, new List<RegexpTree>() { currentRegexp });
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Find match for list of regular expressions
        /// </summary>
        public Dictionary<string, List<RegexpMatchedExpression>> GetMatchedResultForCurrentPattern(List<string> sourceExpressions)
        {
            var result = new Dictionary<string, List<RegexpMatchedExpression>>();
            RegexpMatchedExpression matchResult = null;
            // Only Custom-typed expressions are tried here. An empty dictionary is returned when
            // there are none.
            var allCustomRegexs = _regexBaseCollection.GetBaseRegularExpressionByType(RegexpType.Custom);
            if (allCustomRegexs == null || allCustomRegexs.Count == 0)
            {
                return result;
            }
            foreach (var currentRegexp in allCustomRegexs)
            {
                var regex = new System.Text.RegularExpressions.Regex(currentRegexp.Expression);

                foreach (var currentExpression in sourceExpressions)
                {
                    var matches = regex.Matches(currentExpression);
                    if (matches.Count > 0)
                    {
                        matchResult = new RegexpMatchedExpression();
                        // Only the first match in each string is recorded, even when the
                        // expression matches several times.
                        matchResult.MatchedResult = matches[0].ToString();
                        // Position is found by a case-insensitive search for the matched text from
                        // index 0. It is the first occurrence of that text, which can lie before
                        // the regex's own match index when the same text occurs earlier.
                        matchResult.Position = currentExpression.IndexOf(matchResult.MatchedResult, 0, StringComparison.OrdinalIgnoreCase);
                        matchResult.Expression = currentRegexp;
                        // IsEqual is true only when the match covers the whole input string,
                        // ignoring case.
                        matchResult.IsEqual = string.Compare(matchResult.MatchedResult, currentExpression, StringComparison.OrdinalIgnoreCase) == 0;
                        if (result.ContainsKey(currentExpression))
                        {
                            result[currentExpression].Add(matchResult);
                        }
                        else
                        {
                            result.Add(currentExpression, new List<RegexpMatchedExpression>() { matchResult });
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Return count of matched expressions
        /// </summary>
        public int GetCountMatchedExpressionForSystemPattern(List<string> sourceExpressions)
        {
            var matchedRegularExpression = GetMatchedExpressionForCurrentPattern(sourceExpressions);
            if (matchedRegularExpression != null)
            {
                return matchedRegularExpression.Count;
            }
            return 0;
        }
        /// <summary>
        /// Find match for list of regular expressions
        /// </summary>
        public Dictionary<string, List<RegexpMatchedExpression>> GetMatchedExpressionForSystemPattern(List<string> sourceExpressions, RegexpType type, bool addWordBorder)
        {
            // Returns every non-empty match of each expression of the given type in each string,
            // keyed by the string. It never returns null, so callers can merge into the result
            // directly.
            var result = new Dictionary<string, List<RegexpMatchedExpression>>();
            System.Text.RegularExpressions.Match lastMatch;
            RegexpMatchedExpression matchResult = null;
            int startPosition;
            var systemRegexs = _regexBaseCollection.GetBaseRegularExpressionByType(type);
            if (systemRegexs == null || systemRegexs.Count == 0)
            {
                return result;
            }
            System.Text.RegularExpressions.Regex regex;
            foreach (var currentRegexp in systemRegexs)
            {
                // With addWordBorder the expression is first grouped with MakeGroup and then
                // wrapped by MakeWordLimiter before compiling. Both variants ignore case.
                if (addWordBorder)
                {
                    regex = new System.Text.RegularExpressions.Regex(RegexpConstuctor.MakeWordLimiter(RegexpConstuctor.MakeGroup(currentRegexp.Expression, 0, 0), 0, 0), RegexOptions.IgnoreCase);
                }
                else
                {
                    regex = new System.Text.RegularExpressions.Regex(currentRegexp.Expression, RegexOptions.IgnoreCase);
                }

                foreach (var currentExpression in sourceExpressions)
                {
                    startPosition = 0;
                    // Scans one string repeatedly, restarting the search after each match until no
                    // match or a zero-length match is found.
                    while (startPosition < currentExpression.Length)
                    {
                        lastMatch = regex.Match(currentExpression, startPosition);
                        // A zero-length match is treated like no match and ends the scan of this
                        // string. Otherwise an empty pattern would never move forward.
                        if (lastMatch.Success && lastMatch.Length > 0)
                        {
                            matchResult = new RegexpMatchedExpression();
                            matchResult.MatchedResult = lastMatch.ToString();
                            // Position is the index of the regex match in the value.
                            matchResult.Position = lastMatch.Index;
                            matchResult.Expression = currentRegexp;
                            matchResult.IsEqual            = string.Compare(matchResult.MatchedResult,
                                                                  currentExpression, StringComparison.OrdinalIgnoreCase) == 0;
                            // The restart point skips one character past the match. For "ab ab"
                            // and pattern "ab", the first match at 0 has length 2, so the next
                            // search starts at 3 and finds the second "ab".
                            startPosition = matchResult.Position + matchResult.MatchedResult.Length + 1;
                            if (result.ContainsKey(currentExpression))
                            {
                                result[currentExpression].Add(matchResult);
                            }
                            else
                            {
                                result.Add(currentExpression, new List<RegexpMatchedExpression>() { matchResult });
                            }

                        }
                        else
                        {
                            // Setting the position to the length ends the while loop for this
                            // string.
                            startPosition = currentExpression.Length; // exit from while cycle
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Find match for list of regular expressions
        /// </summary>
        public Dictionary<string, List<RegexpMatchedExpression>> GetMatchedExpressionForUnitPattern(List<string> sourceExpressions)
        {
            var result = new Dictionary<string, List<RegexpMatchedExpression>>();
            System.Text.RegularExpressions.Match lastMatch;
            RegexpMatchedExpression matchResult = null;
            int startPosition;
            bool goodResult;
            var allSystemRegexps = _regexBaseCollection.GetBaseRegularExpressionByType(RegexpType.Unit);
            // Only strings containing at least one digit are scanned for units. For example, "5
            // kg" is scanned and "kg" alone is not.
            List<string> numericsSourceExpressions = sourceExpressions.Where(d => d.Any(by => char.IsDigit(by))).ToList();
            // Returns null when the typed collection returns null, or when it has no Unit
            // expressions while there are source strings. An empty source list with no expressions
            // yields an empty dictionary instead.
            if (allSystemRegexps == null || (allSystemRegexps.Count == 0 && sourceExpressions != null && sourceExpressions.Count > 0))
            {
                return null;
            }
            System.Text.RegularExpressions.Regex regex;
            foreach (var currentRegexp in allSystemRegexps)
            {
                regex = new System.Text.RegularExpressions.Regex(currentRegexp.Expression, RegexOptions.IgnoreCase);

                foreach (var currentExpression in numericsSourceExpressions)
                {
                    startPosition = 0;
                    while (startPosition < currentExpression.Length)
                    {
                        lastMatch = regex.Match(currentExpression, startPosition);
                        goodResult = true;
                        if (lastMatch.Success && lastMatch.Length > 0)
                        {
                            matchResult = new RegexpMatchedExpression();
                            // The match is trimmed, so surrounding whitespace caught by the unit
                            // expression does not count toward Position or length.
                            matchResult.MatchedResult = lastMatch.ToString().Trim();
                            if (!string.IsNullOrEmpty(matchResult.MatchedResult))
                            {
                                // Position is the first case-insensitive occurrence of the trimmed
                                // text at or after the search start. The scan then continues right
                                // after that text.
                                matchResult.Position = currentExpression.IndexOf(matchResult.MatchedResult, startPosition, StringComparison.OrdinalIgnoreCase);
                                startPosition = matchResult.Position + matchResult.MatchedResult.Length;
                                // A unit match is accepted only at a boundary. The character
                                // before it must be punctuation, a separator or a digit, and the
                                // character after it must be punctuation or a separator. For
                                // "10kg", "kg" at 2 follows the digit '1' and ends the string, so
                                // it is kept. For "10kgs", the following 's' rejects it.
                                if (matchResult.Position > 0)
                                {
                                    goodResult = (char.IsPunctuation(currentExpression[matchResult.Position - 1]) || char.IsSeparator(currentExpression[matchResult.Position - 1]) || char.IsDigit(currentExpression[matchResult.Position - 1]));
                                }
                                if (startPosition < currentExpression.Length)
                                {
                                    goodResult &= (char.IsPunctuation(currentExpression[startPosition]) || char.IsSeparator(currentExpression[startPosition]));
                                }
                                // A rejected match is dropped, but startPosition has already moved
                                // past it, so scanning goes on from there.
                                if (goodResult)
                                {
                                    matchResult.Expression = currentRegexp;
                                    matchResult.IsEqual = string.Compare(matchResult.MatchedResult,
                                                                          currentExpression, StringComparison.OrdinalIgnoreCase) == 0;
                                    if (result.ContainsKey(currentExpression))
                                    {
                                        result[currentExpression].Add(matchResult);
                                    }
                                    else
                                    {
                                        result.Add(currentExpression, new List<RegexpMatchedExpression>() { matchResult });
                                    }
                                }
                            }
                            else
                            {
                                // A match made only of whitespace trims to empty. The search then
                                // moves forward one character so it cannot loop at the same place.
                                startPosition++;
                            }
                        }
                        else
                        {
                            startPosition = currentExpression.Length; // exit from while cycle
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Find match for list of regular expressions
        /// </summary>
        public Dictionary<string, List<RegexpMatchedExpression>> GetMatchedExpressionForDelimeterPattern(List<string> sourceExpressions)
        {
            var result = new Dictionary<string, List<RegexpMatchedExpression>>();
            MatchCollection lastMatch;
            RegexpMatchedExpression matchResult = null;
            int startPosition;
            var allSystemRegexps = _regexBaseCollection.GetBaseRegularExpressionByType(RegexpType.Delimeter);
            // Same null-versus-empty rule as the unit search: null when there are no Delimeter
            // expressions but there are source strings.
            if (allSystemRegexps == null || (allSystemRegexps.Count == 0 && sourceExpressions != null && sourceExpressions.Count > 0))
            {
                return null;
            }
            System.Text.RegularExpressions.Regex regex;
            foreach (var currentRegexp in allSystemRegexps)
            {
                // The delimiter expression is wrapped by MakeWordLimiter without first grouping
                // it, unlike the user-input path.
                regex = new System.Text.RegularExpressions.Regex(RegexpConstuctor.MakeWordLimiter(currentRegexp.Expression, 0, 0), RegexOptions.IgnoreCase);

                foreach (var currentExpression in sourceExpressions)
                {
                    startPosition = 0;
                    while (startPosition < currentExpression.Length)
                    {
                        // Each pass collects all matches from startPosition onward and keeps only
                        // the longest non-empty one. On equal lengths the earlier match wins,
                        // because the replacement needs a strictly longer value.
                        lastMatch = regex.Matches(currentExpression, startPosition);
                        if (lastMatch != null && lastMatch.Count > 0)
                        {
                            matchResult = new RegexpMatchedExpression();
                            // Example: matches "-" at 2 and "--" at 6 give "--" at 6. The next
                            // pass starts at 8, so the shorter "-" at 2 is never recorded.
                            foreach (Match match in lastMatch)
                            {
                                if (!string.IsNullOrEmpty(match.Value))
                                {
                                    if (string.IsNullOrEmpty(matchResult.MatchedResult))
                                    {
                                        matchResult.MatchedResult = match.Value;
                                        matchResult.Position   = match.Index;
                                        matchResult.Expression = currentRegexp;
                                        matchResult.IsEqual    = string.Compare(matchResult.MatchedResult,
                                                                    currentExpression, StringComparison.OrdinalIgnoreCase) == 0;
                                    }
                                    else if (match.Value.Length > matchResult.MatchedResult.Length)
                                    {
                                        matchResult.MatchedResult = match.Value;
                                        matchResult.Position   = match.Index;
                                        matchResult.Expression = currentRegexp;
                                        matchResult.IsEqual    = string.Compare(matchResult.MatchedResult,
                                                                    currentExpression, StringComparison.OrdinalIgnoreCase) == 0;
                                    }
                                }
                            }
                            // When every match was empty, MatchedResult stays null and the start
                            // moves one character, so the loop still ends.
                            if (matchResult.MatchedResult != null)
                            {
                                // Unlike the system search, no extra character is skipped here.
                                // The next pass starts right at the end of the chosen delimiter.
                                startPosition = matchResult.Position + matchResult.MatchedResult.Length;
                                if (result.ContainsKey(currentExpression))
                                {
                                    result[currentExpression].Add(matchResult);
                                }
                                else
                                {
                                    result.Add(currentExpression, new List<RegexpMatchedExpression>() { matchResult });
                                }
                            }
                            else
                            {
                                startPosition++;
                            }
                        }
                        else
                        {
                            startPosition = currentExpression.Length; // exit from while cycle
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Generate new regexp patterns
        /// </summary>
        public Dictionary<string, RegexpItem> GetGeneratedPatterns(List<string> sourceExpressions, bool entirelyNew = false)
        {
            // GetMatchedExpressionForSystemPattern never returns null. So matches is always a
            // dictionary after the first search, and the later merges add into it.
            Dictionary<string, List<RegexpMatchedExpression>> matches;
            List<string> notMatchedExpressions = new List<string>();
            // Working copy of the inputs. Strings fully covered by one Custom expression are
            // removed from it, so only the remainder is decomposed.
            notMatchedExpressions.AddRange(sourceExpressions);
            var result = new Dictionary<string, RegexpItem>();
            // Found matched expressions
            matches = GetMatchedExpressionForSystemPattern(notMatchedExpressions, RegexpType.Custom, false);
            if (matches != null)
            {
                foreach (var key in matches.Keys)
                {
                    if (matches[key] != null)
                    {
                        // Only matches as long as the whole string count as full coverage. For
                        // example, "ABC-12" matched by a Custom expression yielding "ABC-12"
                        // qualifies, while a match of "ABC" alone does not.
                        foreach (var match in matches[key].Where(d => d.MatchedResult.Length == key.Length))
                        {
                            if (match.Expression != null && match.Expression.RegularExpression != null && match.Expression.RegularExpression.Root != null)
                            {
                                // The result is keyed by the expression text, so several strings
                                // matched by the same Custom expression add it once.
                                if (!result.ContainsKey(match.Expression.Expression))
                                {
                                    result.Add(match.Expression.Expression, match.Expression.RegularExpression.Root);
                                }
                                // List.Remove drops only the first occurrence, so a duplicated
                                // input string stays once in the remaining list.
                                notMatchedExpressions.Remove(key);
                            }
                        }
                    }
                }
            }
            #region Search values matches
            if (matches != null)
            {
                // The Custom matches are cleared before the value searches, so they play no part
                // in decomposing the remaining strings.
                matches.Clear();
            }
            // Merge order sets the order of matches inside each string's list: numeric, unit,
            // delimiter, then user input with word borders. The unit and delimiter searches may
            // return null, which the merge ignores.
            matches = MergeDictionaryForMatch(matches, GetMatchedExpressionForSystemPattern(notMatchedExpressions, RegexpType.Numeric, false));
            matches = MergeDictionaryForMatch(matches, GetMatchedExpressionForUnitPattern(notMatchedExpressions));
            matches = MergeDictionaryForMatch(matches, GetMatchedExpressionForDelimeterPattern(notMatchedExpressions));
            matches = MergeDictionaryForMatch(matches, GetMatchedExpressionForSystemPattern(notMatchedExpressions, RegexpType.UserInput, true));

            // Patterns found by exact Custom matches keep priority. A generated pattern whose
            // regex text equals an existing key is dropped.
            result = MergeDictionardForRecord(result, BuildForGeneratedPattern(matches, notMatchedExpressions, entirelyNew));
            #endregion
            return result;
        }
        #endregion

        #region Private
        #region Values

        /// <summary>
        /// Joins the child items in IndexX order, each wrapped in a capturing group after its
        /// relation's RegexProperties XML is applied by RegexHelper. Relations sharing an IndexX
        /// (alternatives with different IndexY) are emitted one after another in insertion order,
        /// because OrderBy is stable. For children with texts a and b this gives "(a')(b')", where
        /// a' and b' are the texts after the properties are applied.
        /// </summary>
        private string ConstructRegexWithOptions(List<RegexpItemRelations> relations, Dictionary<Guid, RegexpItem> usedItems)
        {
            var result = new StringBuilder();
            var list = relations.OrderBy(by => by.IndexX);
            foreach (var relation in list)
            {
                if (usedItems.ContainsKey(relation.ChildId))
                {
                    var regex = usedItems[relation.ChildId];
                    var newRegexContent = RegexHelper.ApplyRegexPropertiesToRegex(regex.Regexp, RegexProperties.FromXml(relation.Options));
                    result.AppendFormat("({0})", newRegexContent);
                }
                else
                {
                    // If any relation points to a child missing from usedItems, the whole pattern
                    // text becomes empty rather than partial.
                    return string.Empty;
                }
            }
            return result.ToString();
        }


        /// <summary>
        /// Appends a relation to the named separator item at position index and then increments
        /// index. It returns false and changes nothing when the name is null, unknown, or has no
        /// item. allNewPatterns is not read here.
        /// </summary>
        private bool AddElementForRelationIfPossible(string patternName,
                                  RegexpItem currentRegexpPattern,
                                  Dictionary<string, RegexpItem> allNewPatterns,
                                  Dictionary<Guid, RegexpItem> usedItems,
                                  ref int index)
        {
            if (patternName != null
                && _baseRegularExpressionCollection.ContainsKey(patternName)
                && _baseRegularExpressionCollection[patternName] != null
                && _baseRegularExpressionCollection[patternName].Keys.Count > 0)
            {
                // GroupRegularExpression stores exactly one item per name, so First() picks that
                // item and its serialized options.
                var child = _baseRegularExpressionCollection[patternName].Keys.First();
                var childRelation = new RegexpItemRelations()
                {
                    ParentId = currentRegexpPattern.Id,
                    IndexX = index++,
                    IndexY = 0,
                    ChildId = child.Id,
                    Options = _baseRegularExpressionCollection[patternName][child]
                };
                currentRegexpPattern.Relations.Add(childRelation);
                // usedItems is keyed by child Id, so a separator reused several times in one
                // pattern is stored once.
                if (!usedItems.ContainsKey(childRelation.ChildId))
                {
                    usedItems.Add(childRelation.ChildId, child);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Tells whether the pattern's last Guid, as given by GetLastRegexpGuid, belongs to a
        /// stored tree whose root name is a grouped separator. Callers use this to avoid placing
        /// two separators back to back. Generated literal items are not in _regexCollection, so
        /// after a literal this returns false.
        /// </summary>
        private bool IsComplexPattern(RegexpItem parentPattern)
        {
            if (parentPattern == null)
            {
                return false;
            }
            var lastOid = parentPattern.GetLastRegexpGuid();
            if (lastOid == Guid.Empty)
            {
                return false;
            }
            if (_regexCollection.ContainsKey(lastOid))
            {
                var pattern = _regexCollection[lastOid].Root;
                // Membership is tested by the root's Name, the same key GroupRegularExpression
                // used.
                return _baseRegularExpressionCollection.ContainsKey(pattern.Name);
            }
            return false;
        }
        /// <summary>
        /// Builds an alternation of escaped spellings of one trimmed word. The spelling options
        /// come from the current Regex settings, which are read on each call. With variations "a"
        /// and "b" the result is "a|b" after escaping.
        /// </summary>
        private string GetRegexpForString(string value, bool generateAcronym)
        {
            var options = GenerationOptions.AddInitialStr;
            options |= GenerationOptions.AddInitialStr;
            value = value.Trim();
            if (Settings().Regex.RegexGeneratePlurals)
            {
                options |= GenerationOptions.Plurals;
            }
            if (Settings().Regex.RegexGenerateRemoveVowels)
            {
                options |= GenerationOptions.RemoveVowels;
            }
            if (Settings().Regex.RegexGenerateSingleAbridgment)
            {
                options |= GenerationOptions.SingleAbridgment;
            }
            var variations = new List<string>();
            variations.AddRange(value.GenerateVariations(options).ToList());
            // The acronym alternative is only the word's first character. Callers request it only
            // for multi-word text, and value must not be empty here.
            if (generateAcronym)
            {
                variations.Add(value[0].ToString());
            }
            var result = string.Empty;
            foreach (var variation in variations)
            {
                if (result != string.Empty)
                {
                    result += "|";
                }
                result += RegexpConstuctor.AddEscapeCharacter(variation);
            }
            return result;
        }
        /// <summary>
        /// Splits text into words and adds one relation per word, with a Whitespace separator
        /// relation between consecutive words. Word items are reused, in this order: from
        /// allNewPatterns keyed by their alternation text, then from a stored tree whose
        /// BaseExpression equals that text, otherwise newly created. For "Total Amount" this
        /// appends Total, whitespace, Amount and advances index by 3 when the Whitespace item
        /// exists.
        /// </summary>
        private void GenerateDelemetedRegexp(string regexpName, RegexpItem currentRegexpPattern, string options, Dictionary<string, RegexpItem> allNewPatterns, Dictionary<Guid, RegexpItem> usedItems, ref int index)
        {
            GenerationOptions escapeOption = GenerationOptions.AddInitialStr;
            escapeOption |= GenerationOptions.AddInitialStr;
            // The text is first normalised through GenerateVariations with AddInitialStr. The
            // variations are joined with spaces and split again, so each resulting word becomes
            // its own element.
            var customRegexName = string.Join(" ", regexpName.GenerateVariations(escapeOption).ToList());
            var splitResults = customRegexName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            RegexpItem childPattern = null;

            // Text that yields no words adds no relations and leaves index unchanged.
            if (splitResults.Length == 0)
            {
                return;
            }
            for (int indexS = 0; indexS < splitResults.Length; indexS++)
            {
                var name = GetRegexpForString(splitResults[indexS], splitResults.Length > 1 && Settings().Regex.RegexGenerateAcronym);
                childPattern = null;
                if (allNewPatterns.ContainsKey(name))
                {
                    childPattern = allNewPatterns[name];
                }
                else
                {
                    foreach (var tree in _regexCollection.Values.Where(d => d.Root != null))
                    {
                        if (name == tree.Root.BaseExpression)
                        {
                            childPattern = tree.Root;
                            // A reused stored item has its Regexp overwritten with its
                            // BaseExpression, so ConstructRegexWithOptions composes from the base
                            // text.
                            childPattern.Regexp = tree.Root.BaseExpression;
                            break;
                        }
                    }
                }
                if (childPattern == null)
                {
                    childPattern = new RegexpItem()
                    {
                        Id = Guid.NewGuid(),
                        Name = splitResults[indexS],
                        IsSystem = false,
                        Regexp = name,
                        MatchExample = splitResults[indexS],
                        UseForMatch = false,
                        ShowInUi = true,
                        CategoryName = "Others",
                        Description = string.Format("Automatically generated pattern for string {0}", splitResults[indexS]),
                        IsNew = true
                    };
                    // Registering the new item under its alternation text lets later words and
                    // later input strings in the same BuildForGeneratedPattern call share one item
                    // instead of creating duplicates.
                    allNewPatterns.Add(name, childPattern);
                }
                var relation = new RegexpItemRelations()
                {
                    ParentId = currentRegexpPattern.Id,
                    IndexX = index++,
                    IndexY = 0,
                    ChildId = childPattern.Id,
                    Options = options
                };
                currentRegexpPattern.Relations.Add(relation);
                if (!usedItems.ContainsKey(relation.ChildId))
                {
                    usedItems.Add(relation.ChildId, childPattern);
                }
                // No separator is added after the last word. Trailing separators are handled by
                // the caller's border logic.
                if (indexS + 1 < splitResults.Length)
                {
                    AddElementForRelationIfPossible(_regexBaseCollection.Whitespace, currentRegexpPattern, allNewPatterns, usedItems, ref index);
                }
            }
        }
        /// <summary>
        /// Serializes a default RegexProperties to XML. This string is the Options for literal and
        /// matched-value relations, while separators keep the options stored by
        /// GroupRegularExpression.
        /// </summary>
        private string CreateDefaultProperties()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(RegexProperties));
            var defaultRegexProperty = new RegexProperties();

            string result;
            using (var sww = new StringWriter())
            {
                serializer.Serialize(sww, defaultRegexProperty);
                result = sww.ToString();
            }
            return result;
        }
        #endregion

        #region Private

        /// <summary>
        /// Turns each remaining string into a parent RegexpItem whose Relations list its parts in
        /// order. Strings with recorded matches are split around the matches. Strings without
        /// matches are converted wholly into literals, but only when entirelyNew is set. Longer
        /// strings are processed first. newRegexps is shared across all strings, so literal word
        /// items are reused. The result is keyed by the final regex text, and the first (longest)
        /// string to produce a given text wins.
        /// </summary>
        private Dictionary<string, RegexpItem> BuildForGeneratedPattern(
            Dictionary<string, List<RegexpMatchedExpression>> matches,
            List<string> notMatchesExpressions,
            bool entirelyNew = false)
        {
            RegexpItem currentRegexpPattern;
            Dictionary<Guid, RegexpItem> usedItems;
            Dictionary<string, RegexpItem> newRegexps;
            Dictionary<string, RegexpItem> result = new Dictionary<string, RegexpItem>();
            if (notMatchesExpressions == null || notMatchesExpressions.Count == 0)
            {
                return result;
            }
            var localStartIndex = 0;
            var rootOptions = "";
            rootOptions = CreateDefaultProperties();

            newRegexps = new Dictionary<string, RegexpItem>();

            foreach (var currentString in notMatchesExpressions.OrderByDescending(d => d.Length))
            {
                // Strings with no match are skipped entirely unless entirelyNew is true.
                if (matches.ContainsKey(currentString) || entirelyNew)
                {                   
                    currentRegexpPattern = new RegexpItem()
                    {
                        Id = Guid.NewGuid(),
                        Name = string.Empty,
                        IsSystem = false,
                        UseForMatch = false,
                        ShowInUi = true,
                        MatchExample = currentString,
                        CategoryName = "Generated",
                        Description = string.Format("Automatically generated pattern for string {0}", currentString),
                        IsNew = true,
                        Relations = new List<RegexpItemRelations>()
                    };

                    // nameIndex is the IndexX of the next relation. It restarts at 0 for every
                    // string, and each string gets its own usedItems.
                    int nameIndex = 0;
                    usedItems = new Dictionary<Guid, RegexpItem>();
                    if (matches.ContainsKey(currentString) && matches[currentString].Count > 0)
                    {
                        if (!string.IsNullOrEmpty(Settings().Regex.AtStartBorderRegexName))
                        {
                            AddElementForRelationIfPossible(Settings().Regex.AtStartBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                        }

                        localStartIndex = 0;

                        // Walks the string one character at a time, jumping past each chosen
                        // match. Trace for "Size 10" with a numeric match "10" at 5: positions 0–4
                        // find nothing. At 5 a separator is added, the literal "Size " becomes the
                        // item "Size", and localStartIndex becomes 5. The numeric item is added
                        // and localStartIndex becomes 7, which ends the loop with nothing left
                        // over.
                        int sourceCharIndex = 0;
                        for (; sourceCharIndex < currentString.Length; sourceCharIndex++)
                        {
                            #region Complex word search

                            var matchesForCurrentPosition = matches[currentString].Where(d => d.Position == sourceCharIndex).ToList();

                            if (matchesForCurrentPosition != null && matchesForCurrentPosition.Count > 0)
                            {
                                // The IsComplexPattern check keeps a separator from being added
                                // when the pattern already ends with one, for example right after
                                // the start border.
                                if (!IsComplexPattern(currentRegexpPattern))
                                {
                                    AddElementForRelationIfPossible(Settings().Regex.BetweenBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                }
                                if (localStartIndex < sourceCharIndex)
                                {
                                    var newString = currentString.Substring(localStartIndex, sourceCharIndex - localStartIndex);
                                    // A gap made only of whitespace is not turned into a literal,
                                    // and localStartIndex stays put. The whitespace is then
                                    // covered by the separator relations instead.
                                    if (!string.IsNullOrWhiteSpace(newString))
                                    {
                                        GenerateDelemetedRegexp(newString, currentRegexpPattern, rootOptions, newRegexps, usedItems, ref nameIndex);
                                        localStartIndex = sourceCharIndex;
                                    }
                                }
                                if (!IsComplexPattern(currentRegexpPattern))
                                {
                                    if (string.IsNullOrWhiteSpace(Settings().Regex.BetweenBorderRegexName))
                                    {
                                        AddElementForRelationIfPossible(_regexBaseCollection.Whitespace, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                    }
                                    else
                                    {
                                        AddElementForRelationIfPossible(Settings().Regex.BetweenBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                    }
                                }
                                // Matches are compared by their length without trailing
                                // whitespace. If all are blank (max 0), only a Whitespace
                                // separator is added and the position does not advance.
                                var max = matchesForCurrentPosition.Max(add => add.MatchedResult.TrimEnd().Length);
                                if (max > 0)
                                {
                                    // Among the longest matches, the lowest Priority value wins.
                                    // For two length-2 matches with priorities 1 and 3, only the
                                    // first is used. Two matches both with priority 1 both become
                                    // alternatives, sharing IndexX and having IndexY 0 and 1.
                                    var priority = matchesForCurrentPosition.Where(@add => @add.MatchedResult.TrimEnd().Length == max).Min(and => and.Expression.Priority);
                                    var selectedItems = matchesForCurrentPosition.Where(@add => @add.MatchedResult.TrimEnd().Length == max && @add.Expression.Priority == priority).ToArray();
                                    for (int selectedIndex = 0; selectedIndex < selectedItems.Length; selectedIndex++)
                                    {
                                        var selectedItem = selectedItems[selectedIndex];
                                        var relation = new RegexpItemRelations()
                                        {
                                            ParentId = currentRegexpPattern.Id,
                                            IndexX = nameIndex,
                                            IndexY = selectedIndex,
                                            ChildId = selectedItem.Expression.RegularExpression.Root.RootId,
                                            Options = rootOptions
                                        };
                                        currentRegexpPattern.Relations.Add(relation);
                                        if (!usedItems.ContainsKey(relation.ChildId))
                                        {
                                            usedItems.Add(relation.ChildId, selectedItem.Expression.RegularExpression.Root);
                                            // The stored root item's Regexp is overwritten with
                                            // its BaseExpression, which changes the shared item
                                            // for later calls too.
                                            usedItems[relation.ChildId].Regexp = selectedItem.Expression.RegularExpression.Root.BaseExpression;
                                        }
                                    }
                                    nameIndex++;
                                    localStartIndex = sourceCharIndex + max;
                                    // The loop increments after this line, so scanning resumes
                                    // exactly at localStartIndex, the first character after the
                                    // match.
                                    sourceCharIndex = localStartIndex - 1;
                                    if (!IsComplexPattern(currentRegexpPattern))
                                    {
                                        if (string.IsNullOrWhiteSpace(Settings().Regex.BetweenBorderRegexName))
                                        {
                                            // Without a configured between-border, a Whitespace
                                            // separator follows a match only when the next
                                            // character is a space.
                                            if (localStartIndex < currentString.Length && currentString[localStartIndex] == ' ')
                                            {
                                                AddElementForRelationIfPossible(_regexBaseCollection.Whitespace, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                            }
                                        }
                                        else
                                        {
                                            AddElementForRelationIfPossible(Settings().Regex.BetweenBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                        }
                                    }
                                }
                                else
                                {
                                    if (!IsComplexPattern(currentRegexpPattern))
                                    {
                                        AddElementForRelationIfPossible(_regexBaseCollection.Whitespace, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                    }
                                }
                            }

                            #endregion
                        }
                        #region Add finels


                        // After the loop, sourceCharIndex equals the string length, so this adds
                        // any trailing text after the last match as literals, preceded by a
                        // separator.
                        if (localStartIndex < sourceCharIndex)
                        {
                            if (!IsComplexPattern(currentRegexpPattern))
                            {
                                if (string.IsNullOrEmpty(Settings().Regex.BetweenBorderRegexName))
                                {
                                    AddElementForRelationIfPossible(_regexBaseCollection.Whitespace, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                }
                                else
                                {
                                    AddElementForRelationIfPossible(Settings().Regex.BetweenBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                }
                            }
                            var atomicStringFirstPart = currentString.Substring(localStartIndex, sourceCharIndex - localStartIndex);
                            if (!string.IsNullOrWhiteSpace(atomicStringFirstPart))
                            {
                                GenerateDelemetedRegexp(atomicStringFirstPart, currentRegexpPattern, rootOptions, newRegexps, usedItems, ref nameIndex);
                            }
                        }

                        // The end border is added only when configured, and only when the pattern
                        // does not already end with a separator or the end border differs from the
                        // between-border. Only the WordBoundary item gets special handling. Any
                        // other end-border name adds nothing here.
                        if (!string.IsNullOrEmpty(Settings().Regex.AtEndBorderRegexName))
                        {
                            if (!IsComplexPattern(currentRegexpPattern) || Settings().Regex.AtEndBorderRegexName != Settings().Regex.BetweenBorderRegexName)
                            {

                                if (Settings().Regex.AtEndBorderRegexName == _regexBaseCollection.WordBoundary)
                                {
                                    // If the string ends in one of these punctuation characters,
                                    // the between-border is used instead of the word boundary.
                                    if (@"\;.,&*@?!=/|".Contains(currentString[currentString.Length - 1]))
                                    {
                                        AddElementForRelationIfPossible(Settings().Regex.BetweenBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                    }
                                    else if (usedItems.Values.Any(d => this.IsNotCompatibleForWordBoundary(d)))
                                    {
                                        if (!IsComplexPattern(currentRegexpPattern))
                                        {
                                            AddElementForRelationIfPossible(Settings().Regex.BetweenBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                        }
                                    }
                                    else
                                    {
                                        AddElementForRelationIfPossible(Settings().Regex.AtEndBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                    }
                                }
                            }
                        }

                        #endregion
                        // If any child cannot be resolved, Regexp is empty and the pattern is
                        // stored under the empty key.
                        currentRegexpPattern.Regexp = ConstructRegexWithOptions(currentRegexpPattern.Relations, usedItems);
                        currentRegexpPattern.ChildItems = usedItems.Values.ToList();
                        if (!result.ContainsKey(currentRegexpPattern.Regexp))
                        {
                            result.Add(currentRegexpPattern.Regexp, currentRegexpPattern);
                        }
                    }
                    else
                    {
                        #region Save with ending
                        if (!string.IsNullOrEmpty(Settings().Regex.AtStartBorderRegexName))
                        {
                            AddElementForRelationIfPossible(Settings().Regex.AtStartBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                        }

                        // Branch for strings with no match, reached only with entirelyNew. The
                        // whole string becomes literal words between the start and end borders.
                        var newString = currentString;
                        if (!string.IsNullOrWhiteSpace(newString))
                        {
                            GenerateDelemetedRegexp(newString, currentRegexpPattern, rootOptions, newRegexps, usedItems, ref nameIndex);
                        }

                        if (!string.IsNullOrEmpty(Settings().Regex.AtEndBorderRegexName))
                        {
                            // Here the end border is compared with the start-border name rather
                            // than the between-border name used in the matched branch.
                            if (!IsComplexPattern(currentRegexpPattern) || Settings().Regex.AtEndBorderRegexName != Settings().Regex.AtStartBorderRegexName)
                            {
                                if (Settings().Regex.AtEndBorderRegexName == _regexBaseCollection.WordBoundary)
                                {
                                    if (currentString.Length > 0 && @"\;.,&*@?!=/|".Contains(currentString[currentString.Length - 1]))
                                    {
                                        AddElementForRelationIfPossible(Settings().Regex.BetweenBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                    }
                                    else if (usedItems.Values.Any(aux => _regexBaseCollection.GetNotCompatibleWordBoundary().Select(cpa => cpa.Name).Contains(aux.Name)))
                                    {
                                        if (!IsComplexPattern(currentRegexpPattern))
                                        {
                                            AddElementForRelationIfPossible(Settings().Regex.BetweenBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                        }
                                    }
                                    else
                                    {
                                        AddElementForRelationIfPossible(Settings().Regex.AtEndBorderRegexName, currentRegexpPattern, newRegexps, usedItems, ref nameIndex);
                                    }
                                }
                            }
                        }

                        #endregion
                        currentRegexpPattern.Regexp = ConstructRegexWithOptions(currentRegexpPattern.Relations, usedItems);
                        currentRegexpPattern.ChildItems = usedItems.Values.ToList();
                        if (!result.ContainsKey(currentRegexpPattern.Regexp))
                        {
                            result.Add(currentRegexpPattern.Regexp, currentRegexpPattern);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds entries of B that A lacks, keeping A's value on key clashes, and modifies A in
        /// place. If either argument is null, the other is returned unchanged.
        /// </summary>
        private Dictionary<string, RegexpItem> MergeDictionardForRecord(Dictionary<string, RegexpItem> A, Dictionary<string, RegexpItem> B)
        {
            if (B == null)
            {
                return A;
            }
            if (A == null)
            {
                return B;
            }
            foreach (var valuePair in B)
            {
                if (!A.ContainsKey(valuePair.Key))
                {
                    A.Add(valuePair.Key, valuePair.Value);
                }
            }
            return A;
        }

        /// <summary>
        /// Appends B's match lists onto A's lists for shared keys, which mutates A's lists. Keys
        /// new to A take B's list object itself. If either argument is null, the other is returned.
        /// </summary>
        private Dictionary<string, List<RegexpMatchedExpression>> MergeDictionaryForMatch(
            Dictionary<string, List<RegexpMatchedExpression>> A,
            Dictionary<string, List<RegexpMatchedExpression>> B)
        {
            if (B == null)
            {
                return A;
            }
            if (A == null)
            {
                return B;
            }
            foreach (var valuePair in B)
            {
                if (A.ContainsKey(valuePair.Key))
                {
                    A[valuePair.Key].AddRange(valuePair.Value);
                }
                else
                {
                    A.Add(valuePair.Key, valuePair.Value);
                }
            }
            return A;
        }
        /// <summary>
        /// Runs once from the constructor. For each word separator that has a root item, it stores
        /// that item and a serialized RegexProperties under the root's Name. Dictionary.Add throws
        /// if two separators share a root name.
        /// </summary>
        private void GroupRegularExpression()
        {
            foreach (var wordExp in _regexBaseCollection.GetAllWordSeparators())
            {
                if (wordExp.RegularExpression != null && wordExp.RegularExpression.Root != null)
                {
                    var properties = new RegexProperties();
                    // The separator whose name equals the string returned by StringResolver for
                    // this code gets no quantifier. Every other separator gets OneOrMore, so it
                    // can match a run of separator characters.
                    if (wordExp.Name == StringResolver.DecodeString(-216911062))
                    {
                        properties.Quantifier = RegexQuantifiers.None;
                    }
                    else
                    {
                        properties.Quantifier = RegexQuantifiers.OneOrMore;
                    }
                    XmlSerializer serializer = new XmlSerializer(typeof(RegexProperties));
                    string options;
                    using (var writer = new StringWriter())
                    {
                        serializer.Serialize(writer, properties);
                        options = writer.ToString();
                    }
                    _baseRegularExpressionCollection.Add(wordExp.RegularExpression.Root.Name, new Dictionary<RegexpItem, string>());
                    // The root item's Regexp is overwritten with its BaseExpression before it is
                    // stored, so composed patterns use the base text of each separator.
                    var root = wordExp.RegularExpression.Root;
                    ((RegexpItem)root).Regexp = wordExp.RegularExpression.Root.BaseExpression;
                    _baseRegularExpressionCollection[wordExp.RegularExpression.Root.Name].Add(root, options);
                }
            }
        }

        #endregion
        /// <summary>
        /// Compares by Name against the typed collection's list of items that are incompatible with
        /// a word boundary. It is used to choose the between-border over the word-boundary end
        /// border.
        /// </summary>
        private bool IsNotCompatibleForWordBoundary(RegexpItem item)
        {
            return _regexBaseCollection.GetNotCompatibleWordBoundary().Select(f => f.Name).Contains(item.Name);
        }

        #endregion
    }
}
