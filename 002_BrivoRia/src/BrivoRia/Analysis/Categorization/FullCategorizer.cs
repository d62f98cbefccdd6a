/*
 * Finds where the rules of a rules dictionary match a product text, turns those matches into
 * category scores, and lets the definition service pick the best category. LoadRuleMatches first
 * has IndexRules build a word-key index and a regular-expression list for the current dictionary,
 * under classLock. It then tries every run of words against the index and every pattern against
 * the whole text, and AddMatches turns each hit into one score record per rule. ScoreDefinitions
 * groups the records by category and weights them. CalculateBestDefinition and
 * GetDefinition2RulesList pass the list through RemoveCrossedMatches before scoring the matches
 * that feed the choice. BuildHierarchy builds the hierarchy from the chosen category, or from the
 * given one when nothing is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Analysis.Objects;
using BrivoRia.Converter.Parsers;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Trees;
using BrivoRia.Storage.MsSqlStorage;
using log4net;

namespace BrivoRia.Analysis.Categorization
{
    /// <summary>
    /// Categorizer that matches every rule of the rules dictionary (vocabulary words and regular
    /// expressions) in the text, scores the categories the matched rules name, and lets the
    /// definition service choose the best category from those matches.
    /// </summary>
    public class FullCategorizer : BaseCategorizer
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(FullCategorizer));

        /// <summary>
        /// Serializes IndexRules, so the four index fields below are replaced together by one
        /// thread at a time.
        /// </summary>
        private readonly object classLock = new object();

        /// <summary>
        /// Word rules of the last rules dictionary, keyed by their words joined with one space,
        /// without regard to case.
        /// </summary>
        private Dictionary<string, List<RulesElementForDictionary>> wordRules;
        /// <summary>
        /// Rules that carry a compiled regular expression; LoadRuleMatches runs each of them over
        /// the whole text instead of looking it up by words.
        /// </summary>
        private List<RulesElementForDictionary> regexpRules;
        /// <summary>
        /// The rules dictionary the index fields were built from, compared by reference. Passing
        /// the same instance again skips rebuilding, while any other instance, even with equal
        /// contents, rebuilds all four fields.
        /// </summary>
        private Dictionary<string, RulesElementForDictionary> indexedRules;
        /// <summary>
        /// Word count of the longest word rule, which bounds how many consecutive words
        /// LoadRuleMatches joins into a key at each starting word; it is 0 when there are no word
        /// rules, so no word keys are tried.
        /// </summary>
        private int maxWordCount;

        public FullCategorizer()
            : base()
        {
        }

        /// <summary>
        /// Returns the category scores of the matches left after RemoveCrossedMatches, without
        /// asking the definition service for a best definition.
        /// </summary>
        public override Dictionary<CategoryScore, List<ProductDefinitionScore>> GetDefinition2RulesList(CalculateScoreAsync operation, Dictionary<Guid, RegexpTree> regexpTreeForParent, BestDefinitionParameters parameters)
        {
            List<ProductDefinitionScore> matchesList = LoadRuleMatches(operation, parameters);
            RemoveCrossedMatches(matchesList);
            return ScoreDefinitions(matchesList, parameters.DefinitionsInfo, parameters.Settings);
        }

        /// <summary>
        /// Scores the matches twice. allMatchesList is scored from every match found, before
        /// RemoveCrossedMatches gets the list. defList is scored from the list afterwards, and that
        /// same list is what the definition service chooses from.
        /// </summary>
        protected override ProductItemBestDefinition CalculateBestDefinition(CalculateScoreAsync operation,
                                                                BestDefinitionParameters parameters,
                                                                out Dictionary<CategoryScore, List<ProductDefinitionScore>> defList,
                                                                out Dictionary<CategoryScore, List<ProductDefinitionScore>> allMatchesList,
                                                                Guid? formatId = null,
                                                                Dictionary<Guid, RegexpTree> regexpTreeForParent = null)
        {
            List<ProductDefinitionScore> matchesList = LoadRuleMatches(operation, parameters);
            allMatchesList = ScoreDefinitions(matchesList, parameters.DefinitionsInfo, parameters.Settings);

            RemoveCrossedMatches(matchesList);
            defList = ScoreDefinitions(matchesList, parameters.DefinitionsInfo, parameters.Settings);

            ProductItemBestDefinition bestDefinition = parameters.DefinitionService.GetBestDefinition(parameters.ProductItemId,
                                                                                                    parameters.PrefferedDefinitionId,
                                                                                                    parameters.CurrentDefinitionId,
                                                                                                    formatId,
                                                                                                    matchesList,
                                                                                                    parameters.UpdateProductItem,
                                                                                                    parameters.ReturnMatches);

            // A result without a definition id counts as no result, so callers only need to test
            // for null; BuildHierarchy then falls back to the definition it was given.
            if (bestDefinition == null || bestDefinition.BestDefinitionId == Guid.Empty)
            {
                bestDefinition = null;
            }

            return bestDefinition;
        }

        public override HierarchyCollection BuildHierarchy(Definition definition, Guid productItemId, string strForAnalyse, CategorizationSettings settings, Guid? prefferedDefinitionId, Dictionary<Guid, CategoryInfo> definitionsInfo, Dictionary<Guid, RegexpTree> regexpTreeForParent)
        {
            HierarchyCollection hierarchyCollection = new HierarchyCollection();

            // Without a current definition no matching is done, and the hierarchy is built from
            // the text alone.
            if (definition == null)
            {
                this.BuildDefinitionlessHierarchy(strForAnalyse, productItemId, hierarchyCollection);
                return hierarchyCollection;
            }

            // The same service serves both the best-definition lookup and the hierarchy building,
            // and it is disposed when the using block ends.
            IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true);
            using (definitionService)
            {
                Dictionary<CategoryScore, List<ProductDefinitionScore>> defList;
                Dictionary<CategoryScore, List<ProductDefinitionScore>> allMatchesList;

                // UpdateProductItem is false and ReturnMatches is true; the returned
                // bestItem.Matches are what BuildHierarchyByData receives below.
                BestDefinitionParameters parameters = new BestDefinitionParameters()
                {
                    DefinitionService = definitionService,
                    CurrentString = strForAnalyse,
                    CurrentDefinitionId = definition.Id,
                    ProductItemId = productItemId,
                    UpdateProductItem = false,
                    ReturnMatches = true,
                    Settings = settings,
                    DefinitionsInfo = definitionsInfo,
                    PrefferedDefinitionId = prefferedDefinitionId
                };

                // A null operation means no cancellation checks are made during matching.
                ProductItemBestDefinition bestItem = this.CalculateBestDefinition(null, parameters, out defList, out allMatchesList, null, regexpTreeForParent);

                if (bestItem != null)
                {
                    hierarchyCollection = this.BuildHierarchyByData(definitionService, bestItem.BestDefinitionId, bestItem.BestDefinitionName, productItemId, strForAnalyse, bestItem.Matches, null, regexpTreeForParent);
                }
                else
                {
                    // With no best definition the given definition is kept, and the hierarchy is
                    // built with an empty match list.
                    hierarchyCollection = this.BuildHierarchyByData(definitionService, definition.Id, definition.Name, productItemId, strForAnalyse, new List<ProductDefinitionScore>(), null, regexpTreeForParent);
                }
            }

            return hierarchyCollection;
        }

        /// <summary>
        /// Every place in the text where a rule matches: word rules on whole words (runs of
        /// words for rules of several words), regular expressions anywhere.
        /// </summary>
        private List<ProductDefinitionScore> LoadRuleMatches(CalculateScoreAsync operation, BestDefinitionParameters parameters)
        {
            var matchesList = new List<ProductDefinitionScore>();
            string text = parameters.CurrentString;
            // Empty text, or a null or empty rules dictionary, returns an empty list before the
            // index is touched, so the index keeps whatever dictionary it held.
            if (string.IsNullOrEmpty(text) || parameters.AnalyzeRules == null || parameters.AnalyzeRules.Count == 0)
            {
                return matchesList;
            }

            // IndexRules and SplitWords split with these same separators, so rule keys and text
            // keys are formed alike; without settings the global separator string is used.
            char[] separators = parameters.Settings != null
                ? parameters.Settings.WordSeparators
                : AnalyseSettings.Current.WordsSeparators.ToCharArray();
            IndexRules(parameters.AnalyzeRules, separators);

            List<KeyValuePair<int, string>> words = SplitWords(text, separators);
            for (int first = 0; first < words.Count; first++)
            {
                // Cancellation is checked once per starting word. Matches already collected are
                // kept, and the regular-expression pass below stops at its first check while the
                // cancellation still holds.
                if (operation != null && operation.IsCanceled) break;

                string key = string.Empty;
                // Each pass extends the key by the next word, so one starting word tries runs of 1
                // to maxWordCount words, stopping at the end of the text. For "Red steel bolt"
                // with maxWordCount 2, the keys from word 0 are "Red" and "Red steel", and from
                // word 2 only "bolt".
                for (int count = 1; count <= maxWordCount && first + count <= words.Count; count++)
                {
                    var last = words[first + count - 1];
                    key = count == 1 ? last.Value : key + " " + last.Value;

                    List<RulesElementForDictionary> elements;
                    // The lookup ignores case through the comparer of the dictionary that
                    // IndexRules builds.
                    if (wordRules.TryGetValue(key, out elements))
                    {
                        int start = words[first].Key;
                        // The matched value runs from the first word's offset to the end of the
                        // last word, so it keeps the text's own separators. "Red steel" at offsets
                        // 0 and 4 gives length 4 + 5 - 0 = 9, and "Red,steel" in the text matches
                        // the rule key "Red steel" when the comma is a separator.
                        int length = last.Key + last.Value.Length - start;
                        foreach (var element in elements)
                        {
                            AddMatches(matchesList, element, start, text.Substring(start, length), parameters.Settings);
                        }
                    }
                }
            }

            foreach (var element in regexpRules)
            {
                if (operation != null && operation.IsCanceled) break;

                try
                {
                    foreach (Match match in element.Reg.Matches(text))
                    {
                        // Empty matches are dropped, such as those a pattern like \d* yields at
                        // many positions.
                        if (match.Length > 0)
                        {
                            AddMatches(matchesList, element, match.Index, match.Value, parameters.Settings);
                        }
                    }
                }
                catch (RegexMatchTimeoutException ex)
                {
                    log.Warn(string.Format("Pattern '{0}' timed out on '{1}'", element.Expression, text), ex);
                }
            }

            return matchesList;
        }

        /// <summary>
        /// Adds one score record per rule of the element, all with the same position and matched
        /// text, so one hit on an element of three rules gives three records.
        /// </summary>
        private static void AddMatches(List<ProductDefinitionScore> matchesList, RulesElementForDictionary element, int start, string value, CategorizationSettings settings)
        {
            foreach (var rule in element.RulesWithExpression)
            {
                // The range check filters only when the setting is on; otherwise every rule of the
                // element is recorded.
                if (settings != null && settings.UseRangeCheckingForAttribute && !InRange(rule, value))
                {
                    continue;
                }
                matchesList.Add(new ProductDefinitionScore
                {
                    StartPos = start,
                    Length = value.Length,
                    Regexp = value,
                    Rule = rule
                });
            }
        }

        /// <summary>
        /// A numeric value must lie within the attribute's minimum and maximum, where they are set.
        /// </summary>
        private static bool InRange(StandardizationRule rule, string value)
        {
            // A rule with neither limit accepts any value.
            if (rule.MinValue == null && rule.MaxValue == null)
            {
                return true;
            }
            double number;
            // Text that neither double.TryParse, under the current culture, nor
            // UnitParser.TryParse reads as a number passes, so the check only ever rejects
            // numbers.
            if (!double.TryParse(value, out number) && !UnitParser.TryParse(value, out number))
            {
                return true;
            }
            // A missing limit is open. With MinValue 10 and MaxValue 20, "15" passes and "25"
            // fails; with only MinValue 10, "25" passes.
            return (rule.MinValue == null || number >= rule.MinValue.Value) &&
                   (rule.MaxValue == null || number <= rule.MaxValue.Value);
        }

        /// <summary>
        /// Returns each run of non-separator characters together with its start offset; separators
        /// in a row give no empty words.
        /// </summary>
        private static List<KeyValuePair<int, string>> SplitWords(string text, char[] separators)
        {
            var words = new List<KeyValuePair<int, string>>();
            int start = -1;
            // Running i up to text.Length treats the end of the text as one more separator, so a
            // final word is closed too. For "a  bc" with space as the separator, the words are (0,
            // "a") and (3, "bc").
            for (int i = 0; i <= text.Length; i++)
            {
                bool isSeparator = i == text.Length || Array.IndexOf(separators, text[i]) >= 0;
                if (!isSeparator && start < 0)
                {
                    start = i;
                }
                else if (isSeparator && start >= 0)
                {
                    words.Add(new KeyValuePair<int, string>(start, text.Substring(start, i - start)));
                    start = -1;
                }
            }
            return words;
        }

        private void IndexRules(Dictionary<string, RulesElementForDictionary> analyzeRules, char[] separators)
        {
            lock (classLock)
            {
                // The same dictionary instance as the last call means the index is current and is
                // reused.
                if (ReferenceEquals(indexedRules, analyzeRules))
                {
                    return;
                }

                // Keys ignore case, so text words match rules written in any letter case.
                var words = new Dictionary<string, List<RulesElementForDictionary>>(StringComparer.OrdinalIgnoreCase);
                var regexps = new List<RulesElementForDictionary>();
                int maxWords = 0;
                foreach (var element in analyzeRules.Values)
                {
                    // An element with a compiled expression goes only to the regular-expression
                    // list, never to the word index.
                    if (element.Reg != null)
                    {
                        regexps.Add(element);
                        continue;
                    }

                    // Splitting and joining with one space gives the same key LoadRuleMatches
                    // builds from the text, so "steel  bolt" and "steel bolt" both index as "steel
                    // bolt". An expression made only of separators is skipped.
                    string[] parts = element.Expression.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 0)
                    {
                        continue;
                    }
                    string key = string.Join(" ", parts);
                    List<RulesElementForDictionary> elements;
                    // Elements whose expressions give the same key, in any case, share one list,
                    // and all of them are reported for a match.
                    if (!words.TryGetValue(key, out elements))
                    {
                        elements = new List<RulesElementForDictionary>();
                        words.Add(key, elements);
                    }
                    elements.Add(element);
                    maxWords = Math.Max(maxWords, parts.Length);
                }

                // The new collections are built locally and only assigned here, with indexedRules
                // set last.
                wordRules = words;
                regexpRules = regexps;
                maxWordCount = maxWords;
                indexedRules = analyzeRules;
            }
        }

        /// <summary>
        /// Groups the matches by the category of their rule. A category that an exclusion rule
        /// matched is left out; the others score the weights of their matched attributes (each
        /// attribute once, or once per match when attribute scores multiply).
        /// </summary>
        private static Dictionary<CategoryScore, List<ProductDefinitionScore>> ScoreDefinitions(List<ProductDefinitionScore> matchesList, Dictionary<Guid, CategoryInfo> definitionsInfo, CategorizationSettings settings)
        {
            var scores = new List<KeyValuePair<CategoryScore, List<ProductDefinitionScore>>>();

            // Matches without a rule are ignored; the rest are grouped by the rule's DefinitionId,
            // giving one group per category.
            foreach (var group in matchesList.Where(m => m.Rule != null).GroupBy(m => m.Rule.DefinitionId))
            {
                CategoryInfo info = null;
                // Category info comes from definitionsInfo when it is given and holds the id, and
                // otherwise from the first rule of the group. A category with no info, or a
                // disabled one, scores nothing.
                if (definitionsInfo == null || !definitionsInfo.TryGetValue(group.Key, out info))
                {
                    info = group.First().Rule.CategoryInfo;
                }
                if (info == null || info.IsDisabled)
                {
                    continue;
                }
                // A single match of an exclusion rule removes the whole category from the result,
                // whatever its other matches.
                if (group.Any(m => m.IsExclude))
                {
                    continue;
                }

                int weight = 0;
                int attributes = 0;
                // Each attribute is scored once, with the weight of the first of its rules in the
                // group.
                foreach (var property in group.GroupBy(m => m.Rule.PropertyId))
                {
                    int propertyWeight = property.First().Rule.PropertyWeight;
                    // With SkipScoringForZeroWeight on, a zero-weight attribute is neither
                    // weighted nor counted; with it off, the attribute counts as matched and adds
                    // 0.
                    if (propertyWeight == 0 && settings != null && settings.SkipScoringForZeroWeight)
                    {
                        continue;
                    }
                    attributes++;
                    // With MultiplyAttributeScore on, an attribute of weight 5 matched 3 times
                    // adds 15; otherwise it adds 5.
                    weight += settings != null && settings.MultiplyAttributeScore ? propertyWeight * property.Count() : propertyWeight;
                }

                // Weight is capped at short.MaxValue. ScorePercents uses integer division capped
                // at 100, so weight 30 of a total 40 gives 75, weight 50 gives 100, and a total of
                // 0 gives 0.
                var score = new CategoryScore(info)
                {
                    Weight = (short)Math.Min(weight, short.MaxValue),
                    MatchedAttributesCount = (short)attributes,
                    ScorePercents = info.TotalCategoryWeight > 0 ? (short)Math.Min(100, weight * 100 / info.TotalCategoryWeight) : (short)0
                };
                scores.Add(new KeyValuePair<CategoryScore, List<ProductDefinitionScore>>(score, group.ToList()));
            }

            // The dictionary is built from the scores sorted by descending weight.
            return scores.OrderByDescending(s => s.Key.Weight).ToDictionary(s => s.Key, s => s.Value);
        }
    }
}
