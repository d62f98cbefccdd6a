/*
 * Adds a new vocabulary word with its variations to an attribute of a definition, then copies the
 * rules that this addition created to each child definition. The parent's rules are read before
 * and after the vocabulary service adds the word, and the difference is the set of new rules. The
 * children are then sent to the rules service in chunks with the rule trigger off. A finally block
 * turns the trigger back on and refreshes the project's calculation fields however the loop ends.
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
    [EngineTask("Add new word to attribute")]
    public class AddNewWordTask : BaseTask<AddNewWordTaskData>
    {
        protected override TaskWorkResult Execute(AddNewWordTaskData data)
        {
            Data.Stage = "Add new word..";

            using (var rulesService = ServiceFactory.CreateRulesService(true))
            {
                List<Guid> children;
                // Read before the word is added, so these rules can later be subtracted from the
                // parent's rules.
                var oldRules = rulesService.GetRulesByPropertyAndDefinition(data.DefinitionId, data.PropertyId);

                using (var vocabularyService = ServiceFactory.CreateVocabularyService(false))
                {
                    // Runs before the attribute is marked as not inherited and before the children
                    // are looked up.
                    vocabularyService.AddVocabularyWord(data.PropertyId, data.DefinitionId, data.Word, data.WordVariations, true);
                }

                using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                {
                    definitionService.SetAttributeAsNotInherited(data.PropertyId, data.DefinitionId);

                    // Unlike the other tasks, the parent definition is not appended; its new rules
                    // were read back from it, so only the children are chunked.
                    children = definitionService.GetChildDefinitionsForPropertyDefinition(data.DefinitionId, data.PropertyId);

                    // With no children the task returns here, after the word is added and the
                    // attribute marked. The trigger is never touched and the calculation fields
                    // are not refreshed.
                    if (children.Count == 0)
                    {
                        return TaskWorkResult.Empty;
                    }

                    var newRules = rulesService.GetRulesByPropertyAndDefinition(data.DefinitionId, data.PropertyId);
                    // List.Remove uses Rule equality, so a rule is subtracted only if it compares
                    // equal to one read before. For example, 3 old rules and 5 after the addition
                    // leave 2, which are sent to every child.
                    foreach (Rule oldRule in oldRules)
                    {
                        newRules.Remove(oldRule);
                    }
                    var ruleTable = TableCreator.CreateRulesTable(newRules);
                  
                    int defCount = children.Count;
                    // For example, 7 children give 7 / 5 = 1 full chunk plus one for the remainder
                    // of 2, so 2 chunks of 5 and 2.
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
                    DataTable tableForAddWordToDefinition = new DataTable();
                    tableForAddWordToDefinition.Columns.Add("DefinitionId", typeof(Guid));

                    InitProgress(iterations, children.Count);

                    // The rule trigger stays off for the loop and is turned back on when the loop
                    // ends, however it ends.
                    rulesService.SetUpdateRuleTrigger(false);
                    try
                    {

                    for (int i = 0; i < iterations; i++)
                    {
                        // Cancellation is checked before each chunk. The return still runs the
                        // finally block, so the trigger and calculation fields are restored.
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
                      
                        // Only a too-long string is caught here. Any other exception leaves the
                        // loop and passes through the finally block to the caller.
                        try 
                        {
                            rulesService.AddRulesForDefinitions(tableForAddWordToDefinition, ruleTable);
                                 
                        }
                        catch (StringTooLongException stlE)
                        {
                            // A too-long string shows a message and ends the task; earlier chunks
                            // keep their rules and the trigger is turned back on.
                            System.Windows.Forms.MessageBox.Show(stlE.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); ;
                            return TaskWorkResult.Empty;
                        }

                        // Advancing by the full chunk size is exact except on the last chunk,
                        // after which the loop ends.
                        index += chunkSize;
                        this.DoProgressStep(elementsToProcess);
                    }
                    }
                    finally
                    {
                        rulesService.SetUpdateRuleTrigger(true);
                        definitionService.UpdateDefinitionCalculationFields(BrivoRia.Core.Entities.Security.Session.Current.CurrentProject.Id);
                    }
                }
            }
            return TaskWorkResult.Empty;
        }
    }
}
