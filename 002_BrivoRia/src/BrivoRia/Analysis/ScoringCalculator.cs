using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core.Entities;
using log4net;

namespace BrivoRia.Analysis
{
    public class ScoringCalculator
    {
       private static readonly ILog logger = LogManager.GetLogger(typeof(ScoringCalculator));

       public ScoringCalculator()
       { 
            
       }

        /// <summary>
        /// Calculates rules scores
        /// </summary>
        /// <param name="rules">List of matched rules</param>
        /// <param name="acceptedOnly">If true then only accepted rules are used</param>
        /// <returns>Calculated rules scores</returns>
       public static IEnumerable<DefScore> Calculate(List<SuggestedRule> rules, bool acceptedOnly)
        {
            // Keyed by item definition, so each definition gets one accumulated score however many
            // rules point to it.
            var results = new Dictionary<string, DefScore>();
            // Once a definition is named by a negative rule it is excluded for the rest of the
            // call, so positive rules that come later cannot add it back.
            var negativeDefs = new List<string>();
            if (rules == null)
            {
                logger.Warn("Suggested rules is null.");
                // Returns an empty sequence, never null.
                return results.Values;
            }
            try
            {
                Action<string> includeEntries = definition =>
                {
                    if (string.IsNullOrEmpty(definition)) return;
                    if (!results.ContainsKey(definition))
                        results.Add(definition, new DefScore { Definition = definition });
                };
                Action<string> removeEntries = definition =>
                {
                    if (string.IsNullOrEmpty(definition)) return;
                    if (results.ContainsKey(definition))
                        results.Remove(definition);
                };
                // Deleted suggestions never count; the accepted filter applies only when
                // acceptedOnly is true.
                rules.FindAll(r => (!acceptedOnly || r.IsAccepted) && r.State != RuleState.NotActual).ForEach(rule =>
            {
                    if (rule.Standards == null) return;
                    foreach (var standard in rule.Standards)
                    {
                        // A definition that is already excluded is skipped, including in later
                        // negative rules.
                        if (string.IsNullOrEmpty(standard.ItemDefinition) || negativeDefs.Contains(standard.ItemDefinition)) continue;
                        if (rule.Type == RuleType.Excluding)
                        {
                        negativeDefs.Add(standard.ItemDefinition);
                        // Drops any score the definition gathered from earlier positive rules, so
                        // rule order does not matter for exclusion.
                        removeEntries(standard.ItemDefinition);
                        continue;
                        }
                        includeEntries(standard.ItemDefinition);
                            // Scores add up, e.g. weights 3 and 5 on the same definition give 8.
                            results[standard.ItemDefinition].Score += standard.Attribute.WeightForScoring;
                            }
            }
        );
        return results.Values;
            }
        catch (Exception ex)
        {
        logger.Error(ex);
        // Any failure discards the partial results and returns an empty list.
        return new List<DefScore>();
        }
        }
        /// <summary>
        /// Gets defenition with maximum acceptable score
        /// </summary>
        /// <param name="rules">List of matched rules.</param>
        /// <returns>Defenition with maximum acceptable score.</returns>
        public static DefScore GetMaxScore(List<SuggestedRule> rules)
        {
            return GetMaxScore(rules, true);
        }

        /// <summary>
        /// Gets defenition with maximum acceptable score
        /// </summary>
        /// <param name="rules">List of matched rules</param>
        /// <param name="acceptedOnly">If true then only accepted rules(which are result after harmonization in case harmonization mode) used else all passed rules</param>
        /// <returns>Defenition with maximum acceptable score</returns>
        public static DefScore GetMaxScore(List<SuggestedRule> rules, bool acceptedOnly)
        {
            var allScores = Calculate(rules, acceptedOnly); 
            var maxScore = 0;
            var definition = string.Empty;
            foreach (var defScore in allScores)
            {
                // Using >= means that on a tie the definition seen last wins, and a definition
                // with score 0 can still be picked when it is last.
                if (defScore.Score >= maxScore)
                {
                    definition = defScore.Definition;
                    maxScore = defScore.Score;
                }
            }
            // With no positive scores the result has an empty definition and score 0, so
            // HasDefinition is false.
            return new DefScore { Definition = definition, Score = maxScore };
        }
    }
}
