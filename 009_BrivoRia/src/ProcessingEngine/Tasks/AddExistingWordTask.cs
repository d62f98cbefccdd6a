/*
 * Links a set of existing vocabulary words to an attribute of a definition and of each of its
 * child definitions, and unlinks another set of words. It marks the attribute as not inherited,
 * drops words that already have a rule on the parent definition, and builds one rule per remaining
 * word. The resulting rule table is sent to the rules service for the definitions in chunks while
 * the rule trigger is off. Each chunk also removes the rules for every word in the removal list.
 * The trigger and the project's calculation fields are restored on completion, on cancellation, or
 * when a string is too long.
 */
using BrivoRia.BusinessLayer.Helper;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Common;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Exeptions;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using BrivoRia.Storage.MsSqlStorage;
using Rule = BrivoRia.Storage.MsSqlStorage.Rule;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Add existing word to attribute")]
    public class AddExistingWordTask : BaseTask<AddExistingWordTaskData>
    {
        protected override TaskWorkResult Execute(AddExistingWordTaskData data)
        {
            Data.Stage = "Add existing word..";

            using (var rulesService = ServiceFactory.CreateRulesService(true))
            {
                List<Guid> children;
                using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                {
                    // The attribute is marked before the child lookup and before any rule is
                    // written, so the mark stays even if the task is later cancelled.
                    definitionService.SetAttributeAsNotInherited(data.PropertyId, data.DefinitionId);

                    children = definitionService.GetChildDefinitionsForPropertyDefinition(data.DefinitionId, data.PropertyId);
                    // The parent definition is appended last, so it is handled in the final chunk
                    // together with the children.
                    children.Add(data.DefinitionId);

                    if (children.Count == 0)
                    {
                        return TaskWorkResult.Empty;
                    }

                    //Удаляем из списка добавляемых слов-правил, те слова, которые уже добавлены
                    List<Rule> ruleListForRemove = rulesService.GetRulesByPropertyAndDefinition(data.DefinitionId, data.PropertyId).Where(r => data.WordsToAddIds.Contains(r.InputId)).ToList();
                    // Only the parent definition's rules are checked here. Removing from
                    // WordsToAddIds changes the list held by the task data, which is the caller's
                    // own list. List.Remove drops only the first occurrence, so an id listed twice
                    // loses one copy per matching rule.
                    foreach (Rule ruleForRemove in ruleListForRemove)
                    {
                        data.WordsToAddIds.Remove(ruleForRemove.InputId);
                    }

                    //Для всех оставшихся в списке слов, создаем новое правило
                    ruleListForRemove.Clear();
                    // The cleared list is reused to collect the new rules. Each rule gets a fresh
                    // id, the vocabulary-word type, and the current session's user and project.
                    foreach (Guid wordId in data.WordsToAddIds)
                    {
                        ruleListForRemove.Add(new Rule { Id = Guid.NewGuid(), DefinitionId = data.DefinitionId, InputId = wordId, PropertyId = data.PropertyId, Type = (short)InputTypes.VocabularyWord, CreatedBy = Session.Current.User.Id, ProjectId = Session.Current.CurrentProject.Id });
                    }

                    // The rule table is built once and sent unchanged with every chunk.
                    var ruleTable = TableCreator.CreateRulesTable(ruleListForRemove);

                    // Definitions go 5 at a time, or 50 at a time above 100, with a final partial
                    // chunk. For example, 12 definitions give 12 / 5 = 2 with a remainder of 2, so
                    // 3 chunks of 5, 5 and 2. Likewise, 101 definitions give 3 chunks of 50, 50
                    // and 1.
                    int defCount = children.Count;
                    int chunkSize = 5;
                    if (defCount > 100)
                    {
                        chunkSize = 50;
                    }
                    int iterations = defCount / chunkSize;
                    if (defCount - iterations * chunkSize > 0)
                    {
                        iterations++;
                    }

                    int index = 0;
                    int elementsToProcess = chunkSize;
                    // One table with a single DefinitionId column is reused; its rows are cleared
                    // and refilled for each chunk.
                    DataTable tableForAddWordToDefinition = new DataTable();
                    tableForAddWordToDefinition.Columns.Add("DefinitionId", typeof(Guid));

                    InitProgress(iterations, children.Count);

                    // The rule trigger stays off for the loop and is turned back on when the loop
                    // ends.
                    rulesService.SetUpdateRuleTrigger(false);

                    for (int i = 0; i < iterations; i++)
                    {
                        // Cancellation is checked before each chunk only. Chunks already sent keep
                        // their changes, and the trigger and calculation fields are restored
                        // before returning.
                        if (CancelationPending)
                        {
                            rulesService.SetUpdateRuleTrigger(true);
                            definitionService.UpdateDefinitionCalculationFields(Session.Current.CurrentProject.Id);
                            return TaskWorkResult.Empty;
                        }
                        // Only the last chunk can be shorter; its size becomes whatever is left of
                        // the list.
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

                        try
                        {
                            rulesService.AddRulesForDefinitions(tableForAddWordToDefinition, ruleTable);

                            // Removal runs per chunk for every word in WordsToRemoveIds, after
                            // that chunk's additions. The service is therefore called chunks ×
                            // words times.
                            foreach (Guid wordId in data.WordsToRemoveIds)
                            {
                                rulesService.RemoveRulesForDefinitions(tableForAddWordToDefinition, data.PropertyId, wordId, InputTypes.VocabularyWord);
                            }
                        }
                        catch (StringTooLongException stlE)
                        {
                            // A too-long string shows a message and ends the task; earlier chunks
                            // keep their changes and the trigger is turned back on.
                            System.Windows.Forms.MessageBox.Show(stlE.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); ;
                            rulesService.SetUpdateRuleTrigger(true);
                            definitionService.UpdateDefinitionCalculationFields(Session.Current.CurrentProject.Id);
                            return TaskWorkResult.Empty;
                        }

                        // The index advances by the full chunk size. This is exact for every chunk
                        // but the last, and the loop ends after the last.
                        index += chunkSize;
                        // Progress moves by the number of definitions in the chunk, not by one.
                        this.DoProgressStep(elementsToProcess);
                    }

                    // Reached only after every chunk is sent; the early returns above make these
                    // same two calls themselves.
                    rulesService.SetUpdateRuleTrigger(true);
                    // Calculation fields are refreshed once the loop ends.
                    definitionService.UpdateDefinitionCalculationFields(BrivoRia.Core.Entities.Security.Session.Current.CurrentProject.Id);
                }
            }
            return TaskWorkResult.Empty;
        }
    }
}
