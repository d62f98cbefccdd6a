/*
 * Creates a rule linking one regular expression to a property on a definition, then copies the
 * rules that creation produced to the child definitions of that property. Execute snapshots the
 * definition's rules, calls CreateRule, re-reads the rules and removes the snapshot entries so
 * only the difference is copied. That table is written to the children in batches of definition
 * ids with the rule-update trigger off, and calculation fields are recomputed once every batch is
 * done.
 */
using BrivoRia.BusinessLayer.Helper;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Common;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BrivoRia.ProcessingEngine.Tasks
{

    [EngineTaskAttribute("Add new regular expression to attribute")]
    public class AddNewRegexpTask : BaseTask<AddNewRegexpTaskData>
    {
        protected override TaskWorkResult Execute(AddNewRegexpTaskData data)
        {
            Data.Stage = "Add new regular expression..";
            using (var service = ServiceFactory.CreateRulesService(true))
            {
                // Snapshot taken before CreateRule so the later re-read can be diffed against it.
                var allCurrentExistRules = service.GetRulesByPropertyAndDefinition(data.DefinitionId, data.PropertyId);
                service.CreateRule(data.DefinitionId, data.PropertyId, data.RegexpId, InputTypes.RegularExpression);

                using (var configService = ServiceFactory.CreateDefinitionService(true))
                {
                    //устанавливаем паретна в Null
                    configService.SetAttributeAsNotInherited(data.PropertyId, data.DefinitionId);

                    //получаем все дочерние
                    var defids = configService.GetChildDefinitionsForPropertyDefinition(data.DefinitionId, data.PropertyId);

                    // The starting definition is not added to this list; it is the one passed to
                    // CreateRule above. With no children the task returns here, after the rule is
                    // created but without recomputing calculation fields.
                    if (defids.Count == 0)
                        return TaskWorkResult.Empty;

                    var existingRules = service.GetRulesByPropertyAndDefinition(data.DefinitionId, data.PropertyId);
                    // List.Remove matches entries by the rule type's equality; whatever the
                    // snapshot does not match is copied to every child.
                    foreach (var existingRule in allCurrentExistRules)
                        existingRules.Remove(existingRule);
                    var table = TableCreator.CreateRulesTable(existingRules);

                    int numOfRecords = defids.Count;
                    int numOfRecordForIteration = 5;
                    if (numOfRecords > 100)
                        numOfRecordForIteration = 50;

                    // Batches of 5, or 50 above 100 definitions, with ceiling division: 7 children
                    // give 2 iterations, of 5 and then 2.
                    var intetations = numOfRecords / numOfRecordForIteration;
                    if (numOfRecords - intetations * numOfRecordForIteration > 0)
                        intetations += 1;

                    int firstStep = 0;
                    int segmentWidth = numOfRecordForIteration;

                    var definitionids = new DataTable();
                    definitionids.Columns.Add("DefinitionId", typeof(Guid));

                    InitProgress(intetations, defids.Count);
                    // The trigger is re-enabled once the batches end, whether they complete, the
                    // task is cancelled or an error occurs.
                    service.SetUpdateRuleTrigger(false);
                    // There is no catch here, so a storage error propagates once the finally block
                    // has restored the trigger.
                    try
                    {
                        for (int i = 0; i < intetations; i++)
                        {
                            // Returning here skips the calculation-field update that follows the
                            // finally block.
                            if (CancelationPending)
                                return TaskWorkResult.Empty;

                            // Only the last batch is shortened, so advancing firstStep by the full
                            // batch size below stays in range.
                            if (firstStep + segmentWidth > numOfRecords)
                                segmentWidth = numOfRecords - firstStep;
                            var items = defids.GetRange(firstStep, segmentWidth);

                            definitionids.Rows.Clear();
                            foreach (var item in items)
                            {
                                definitionids.Rows.Add(item);
                            }
                            //сохраняем правила
                            service.AddRulesForDefinitions(definitionids, table);
                            firstStep += numOfRecordForIteration;
                            DoProgressStep(segmentWidth);
                        }
                    }
                    finally
                    {
                        service.SetUpdateRuleTrigger(true);
                    }
                    // Reached only when every batch completes.
                    configService.UpdateDefinitionCalculationFields(Session.Current.CurrentProject.Id);
                }
            }
            return TaskWorkResult.Empty;
        }
    }

    [EngineTaskDataAttribute("Add new regular expression to attribute")]
    public class AddNewRegexpTaskData
    {
        public Guid PropertyId { get; private set; }

        public Guid DefinitionId { get; private set; }

        public Guid RegexpId { get; private set; }

        public AddNewRegexpTaskData(Guid propertyId, Guid definitionId, Guid regexpId)
        {
            PropertyId = propertyId;
            DefinitionId = definitionId;
            RegexpId = regexpId;
        }
    }
}
