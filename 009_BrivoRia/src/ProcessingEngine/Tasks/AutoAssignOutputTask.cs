/*
 * Assigns output columns for format FormatId in two stages, using one output column service.
 * First, each rule the service reports as not assigned gets a column named by its key and is set
 * with its value. Then each regular-expression-part rule of the format gets a column, and every
 * part of its regexp that the rule does not yet list is assigned to that column. Cancellation is
 * checked before each item and between the stages, and returning early keeps whatever was already
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Auto assign output")]
    public class AutoAssignOutputTask : BaseTask<AutoAssignOutputTaskData>
    {
        protected override TaskWorkResult Execute(AutoAssignOutputTaskData data)
        {
            Data.Stage = "Assign not assigned items..";
            using (var service = ServiceFactory.CreateOutputColumnService(true))
            {
                var rules = service.GetNotAssignedRules(data.FormatId);
                InitProgress(rules.Count);
                foreach (var ruleInfo in rules)
                {
                    if (CancelationPending)
                    {
                        return TaskWorkResult.Empty;
                    }
                    service.AddOutputColumn(ruleInfo.Key, data.FormatId);
                    // The key serves both as the column just added and as the one being set.
                    service.SetOutputColumn(ruleInfo.Key, null, ruleInfo.Value, false, data.FormatId);
                    DoProgressStep();
                }

                Data.Stage = "Assign not assigned item parts..";
                // The part-assignment stage runs whether or not the first stage found any
                // unassigned rule.
                if (CancelationPending)
                {
                    return TaskWorkResult.Empty;
                }
                List<OutputColumnRule> regularExpressions = service.GetOutputColumnRules(data.FormatId, Core.Common.InputTypes.RegularExpressionPart);
                // Progress is initialized again here, sized by the number of regular expression
                // rules.
                InitProgress(regularExpressions.Count);
                using (var regexpService = ServiceFactory.CreateRegexpService(true))
                {
                    foreach (var regularExpression in regularExpressions)
                    {
                        if (CancelationPending)
                        {
                            return TaskWorkResult.Empty;
                        }
                        var allRegexpParts = regexpService.GetRegexpRelationsByParentId(regularExpression.Rule.InputId).Select(tr => tr.Id).ToList();
                        var savedRegexpParts = regularExpression.RegexpParts;
                        // Except yields the ids of parts not in the saved list, each at most once.
                        // If every part is already saved, nothing is assigned, but the column is
                        // still added below.
                        IEnumerable<Guid> regexpPartsNotSaved = allRegexpParts.Except(savedRegexpParts);

                        service.AddOutputColumn(regularExpression.PropertyName, data.FormatId);

                        // One RuleData holding the rule and its input id is reused for every
                        // unsaved part.
                        var ruleData = new Storage.Entities.RuleData
                        {
                            RuleId = regularExpression.RuleId,
                            InputId = regularExpression.Rule.InputId
                        };

                        foreach (var regexpPartId in regexpPartsNotSaved)
                        {
                            service.SetOutputColumnForRegexpPart(regularExpression.PropertyName, null,
                                                           new[]
                                                               {
                                                                   ruleData
                                                               },
                                                           false,
                                                           regexpPartId,
                                                           data.FormatId);
                        }
                        // One progress step per regular expression rule, however many parts it
                        // had.
                        DoProgressStep();
                    }
                }
            }
            return TaskWorkResult.Empty;
        }

    }

    [EngineTaskData("Auto assign output")]
    public class AutoAssignOutputTaskData
    {
        /// <summary>
        /// Format whose output columns are assigned; it is passed to every service call.
        /// </summary>
        public Guid FormatId { get; private set; }

        public AutoAssignOutputTaskData(Guid formatId)
        {
            FormatId = formatId;
        }
    }
}
