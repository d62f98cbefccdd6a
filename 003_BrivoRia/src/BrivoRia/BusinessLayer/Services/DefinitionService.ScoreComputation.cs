/*
 * Turns analyser matches into scores for leaf definitions. Matches that name a rule are joined to
 * that rule only, and matches without one are joined to every rule on their trigger input. Both
 * sets are linked through property definitions to their definitions, merged and grouped per
 * definition. Each group's weights are summed, and the sum is kept only when the distinct required
 * properties matched equal the definition's non-special properties; otherwise the score is zero.
 * Failures are logged, and whatever scores were built so far are returned.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;

using BrivoRia.BusinessLayer;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Helpers;
using BrivoRia.Storage;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Storage.Entities;

using System.Data.Linq;
using System.Linq.Expressions;
#endregion

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        #region Methods

        /// <summary>
        /// Returns at most one score per definition; definitions that have children get no score.
        /// </summary>
        private List<DefinitionScore> ComputeDefinitionScores(List<AnalyserMatch> matches)
        {
            List<DefinitionScore> scores = new List<DefinitionScore>();

            // This check runs before the try block, so an empty list returns an empty result while
            // a null list throws to the caller.
            if (matches.Count == 0)
                return scores;

            try
            {
                // Забираем id всех экземпляров обнаружения, для которых задано правило соответствия
                var mlRules =
                    matches
                    .Where(m => m.RuleId.HasValue)
                    .ToList();

                // The query starts from an in-memory list, so the joins run as LINQ to Objects
                // over the rule, property-definition and definition tables. The where clause
                // keeps, among the rules on the trigger input, only the rule the match names.
                var mlDefinitions =
                    from oc in mlRules
                    join f in DataContext.Rules on oc.TriggerId equals f.InputId
                    where f.Id == oc.RuleId
                    join pd in DataContext.PropertyDefinitions on f.PropertyId equals pd.PropertyId
                    join d in DataContext.Definitions on pd.DefinitionId equals d.Id

                    select new
                    {
                        Rule = f,
                        Definition = d,
                        Property = pd
                    };

                // Забираем id всех экземпляров обнаружения, для которых НЕ задано правило соответствия 
                // Если для свойства задано в определении задано несколько правил, срабатывает первое
                var STRules =
                    matches
                    .Where(m => !m.RuleId.HasValue)
                    .ToList();

                var STRealRules =
                    from tr in STRules
                    join f in DataContext.Rules on tr.TriggerId equals f.InputId
                    join pi in DataContext.PropertyDefinitions on f.PropertyId equals pi.PropertyId
                    join f2 in DataContext.Definitions on pi.DefinitionId equals f2.Id

                    select new
                    {
                        Rule = f,
                        Definition = f2,
                        Property = pi
                    };

                // Union compares the anonymous rows by value, so a rule, property and definition
                // combination reached from both sets is kept once.
                var tempResult = mlDefinitions.Union(STRealRules);
                
                var grouped =
                    from g in
                        tempResult
                    group g by g.Definition;

                foreach (var definitionRules in grouped)
                {
                    // Определения, у которых есть дочерние определения, не оцениваются
                    if (DataContext.Definitions.Where(d => d.ParentId == definitionRules.Key.Id).Select(d => d.Id).Count() > 0)
                        continue;

                    // Расчет рейтинга найденного определения.
                    int matchScore = 0;
                    List<Guid> requiredPropertyIds = new List<Guid>();
                    foreach (var definitionRule in definitionRules)
                    {
                        
                        // Weight is added once per row, so a property matched through two rules
                        // adds its weight twice.
                        matchScore += definitionRule.Property.Weight;
                        // && binds tighter than ||. With MakeSpecialRequired, every required
                        // property counts; otherwise only required properties not marked special
                        // count.
                        if (ImportSettings.Current.MakeSpecialRequired && definitionRule.Property.IsRequired || !ImportSettings.Current.MakeSpecialRequired && definitionRule.Property.IsRequired && (!definitionRule.Property.IsSpecial))
                        {
                            requiredPropertyIds.Add(definitionRule.Rule.PropertyId);
                        }
                    }

                    List<PropertyDefinition> calculatedDefinition = (from d in DataContext.PropertyDefinitions where d.DefinitionId == definitionRules.Key.Id select d).ToList();

                    bool satisfied;
                    if (ImportSettings.Current.MakeSpecialRequired)
                    {
                        // Example: a definition has non-special properties A and B and a special
                        // property C. If matches hit required A and B, the check is 2 == 2 and it
                        // is satisfied. If only A is hit, the check is 2 vs 1 and the score is
                        // zero.
                        satisfied = calculatedDefinition.Count(d => d.IsSpecial == false || d.IsSpecial == null) == requiredPropertyIds.Distinct().Count();
                    }
                    else
                    {
                        // Otherwise the count of non-special (or null) definition properties is compared with
                        // the number of distinct required ids, so duplicates from several rules on
                        // one property count once.
                        satisfied = calculatedDefinition.Count(d => d.IsSpecial == false || d.IsSpecial == null) == requiredPropertyIds.Distinct().Count();
                    }

                    // An unsatisfied definition is still listed, with a score of zero.
                    scores.Add(new DefinitionScore(definitionRules.Key,
                        satisfied ? (short)matchScore : (short)0));

                    if (log.IsDebugEnabled) log.DebugFormat("Выставлен рейтинг {0} определению {1}", definitionRules.Key.Name, matchScore);
                    
                }
            }
            catch (Exception exc)
            {
                // The exception is swallowed, so callers get only the scores added before the
                // failure.
                log.Error(exc);
            }

            return scores;
        }

        #endregion
    }
}
