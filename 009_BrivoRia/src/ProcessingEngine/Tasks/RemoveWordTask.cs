/*
 * Removes one vocabulary word from an attribute of a definition and of its child definitions. The
 * definitions are sent to the rules service in chunks while the rule trigger is off. Afterwards,
 * in a finally block, the trigger is turned back on and the attribute is marked as not inherited.
 * Both therefore happen whether the loop completes, is cancelled or throws. No calculation fields
 * are refreshed.
 */
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Common;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using System;
using System.Collections.Generic;
using System.Data;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Remove word from attribute")]
    public class RemoveWordTask : BaseTask<RemoveWordTaskData>
    {
        protected override TaskWorkResult Execute(RemoveWordTaskData data)
        {
            Data.Stage = "Remove word..";

            using (var rulesService = ServiceFactory.CreateRulesService(true))
            {
                List<Guid> children;
                using (var defService = ServiceFactory.CreateDefinitionService(true))
                {
                    // The children are looked up before the attribute is marked, whereas the add
                    // and regular-expression tasks mark it first.
                    children = defService.GetChildDefinitionsForPropertyDefinition(data.DefinitionId, data.PropertyId);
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
                    // For example, 4 definitions give 0 full chunks and a remainder of 4, so 1
                    // chunk. Likewise, 105 definitions give 2 chunks of 50 and 1 of 5.
                    int iterations = defCount / chunkSize;
                    if (defCount - iterations * chunkSize > 0)
                    {
                        iterations++;
                    }

                    int index = 0;
                    int elementsToProcess = chunkSize;
                    DataTable tableForAddWordToDefinition = new DataTable();
                    tableForAddWordToDefinition.Columns.Add("DefinitionId", typeof(Guid));

                    InitProgress(iterations, children.Count);

                    // The rule trigger stays off for the whole loop and is turned back on after
                    // the last chunk, or when the loop ends early.
                    rulesService.SetUpdateRuleTrigger(false);
                    try
                    {

                    for (int i = 0; i < iterations; i++)
                    {
                        // A cancel before a chunk keeps the earlier removals, and it still reaches
                        // the finally block.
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

                        // WordId is nullable and is passed as it is; the vocabulary-word input
                        // type goes with it.
                        rulesService.RemoveRulesForDefinitions(tableForAddWordToDefinition, data.PropertyId, data.WordId, InputTypes.VocabularyWord);

                        index += chunkSize;
                        this.DoProgressStep(elementsToProcess);
                    }
                    }
                    finally
                    {
                        rulesService.SetUpdateRuleTrigger(true);
                        // The stage label changes before this final step.
                        Data.Stage = "Setting attribute as not inherited..";
                        // Unlike the regular-expression removal, the attribute is marked as not
                        // inherited after the chunks, however the loop ends.
                        defService.SetAttributeAsNotInherited(data.PropertyId, data.DefinitionId);
                    }
                }
            }
            return TaskWorkResult.Empty;
        }
    }
}
