/*
 * Removes one regular expression from an attribute of a definition and of all its child
 * definitions. The attribute is marked as not inherited first. The definitions are then sent to
 * the rules service in chunks of 5, or of 50 above 100 definitions, and each chunk asks for the
 * regular-expression rules to be removed. The rule trigger is off during the loop and restored in
 * a finally block. Unlike the word tasks, no calculation fields are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Common;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Remove regular expression from attribute")]
    public class RemoveRegexpTask : BaseTask<RemoveRegexpTaskData>
    {
        protected override TaskWorkResult Execute(RemoveRegexpTaskData data)
        {
            Data.Stage = "Remove regular expression..";

            using (var rulesService = ServiceFactory.CreateRulesService(true))
            {
                List<Guid> children;
                using (var defService = ServiceFactory.CreateDefinitionService(true))
                {
                    // Marked before any rule is removed, so the mark stays even if the task is
                    // cancelled or a chunk fails.
                    defService.SetAttributeAsNotInherited(data.PropertyId, data.DefinitionId);
                    children = defService.GetChildDefinitionsForPropertyDefinition(data.DefinitionId, data.PropertyId);
                    // The parent is appended last and processed with the final chunk.
                    children.Add(data.DefinitionId);

                    if (children.Count == 0)
                    {
                        return TaskWorkResult.Empty;
                    }

                    int defCount = children.Count;
                    int chunkSize = 5;
                    if (defCount > 100)
                    {
                        chunkSize = 50;
                    }
                    // For example, 23 definitions give 4 full chunks of 5 and one of 3, so 5
                    // iterations. Likewise, 250 definitions give 5 chunks of 50.
                    int iterations = defCount / chunkSize;
                    if (defCount - iterations * chunkSize > 0)
                    {
                        iterations++;
                    }

                    int index = 0;
                    int elementsToProcess = chunkSize;
                    // The table name mentions adding words, but here it carries definition ids for
                    // removal; its rows are refilled for each chunk.
                    DataTable tableForAddWordToDefinition = new DataTable();
                    tableForAddWordToDefinition.Columns.Add("DefinitionId", typeof(Guid));

                    InitProgress(iterations, children.Count);

                    // The rule trigger stays off for the whole loop and is turned back on when
                    // the loop ends, whether it completes, is cancelled or fails.
                    rulesService.SetUpdateRuleTrigger(false);
                    try
                    {
                    
                    for (int i = 0; i < iterations; i++)
                    {
                        // A cancel before a chunk leaves the earlier chunks' removals in place;
                        // the finally block still restores the trigger.
                        if (CancelationPending)
                        {
                            return TaskWorkResult.Empty;
                        }
                        if (index + elementsToProcess > defCount)
                        {
                            elementsToProcess = defCount - index;
                        }
                        var range = children.GetRange(index, elementsToProcess);

                        tableForAddWordToDefinition.Rows.Clear();
                        foreach (var childDefinitionId in range)
                        {
                            tableForAddWordToDefinition.Rows.Add(childDefinitionId);
                        }

                        // The chunk's definition ids are passed together with the property,
                        // RegexpId and the RegularExpression input type.
                        rulesService.RemoveRulesForDefinitions(tableForAddWordToDefinition, data.PropertyId, data.RegexpId, InputTypes.RegularExpression);

                        index += chunkSize;
                        // Progress moves by the number of definitions in this chunk.
                        this.DoProgressStep(elementsToProcess);
                    }

                    }
                    finally
                    {
                        rulesService.SetUpdateRuleTrigger(true);
                    }
                }
            }

            return TaskWorkResult.Empty;
        }
    }
}
