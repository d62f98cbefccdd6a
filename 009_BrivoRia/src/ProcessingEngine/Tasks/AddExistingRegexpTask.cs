/*
 * Links a set of existing regular expressions to a property on a definition and on the child
 * definitions returned for that property, and can unlink another set in the same pass. Execute
 * detaches the property from its parent, collects the child definitions plus the definition
 * itself, and builds rule rows only for regexps the definition does not already have. It then
 * writes them in batches of definition ids with the rule-update trigger off, adding the new rules
 * and then removing each unwanted regexp per batch, and finally restores the trigger and
 * recomputes calculation fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Helper;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Common;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using BrivoRia.Storage.MsSqlStorage;
using Rule = BrivoRia.Storage.MsSqlStorage.Rule;

namespace BrivoRia.ProcessingEngine.Tasks
{

    [EngineTaskAttribute("Add existing regular expression to attribute")]
    public class AddExistingRegexpTask : BaseTask<AddExistingRegexpTaskData>
    {
        protected override TaskWorkResult Execute(AddExistingRegexpTaskData data)
        {
            Data.Stage = "Add existing regular expression..";
            using (var service = ServiceFactory.CreateRulesService(true))
            using (var configService = ServiceFactory.CreateDefinitionService(true))
            {
                //устанавливаем паретна в Null
                configService.SetAttributeAsNotInherited(data.PropertyId, data.DefinitionId);
                //получаем все дочерние
                var defids = configService.GetChildDefinitionsForPropertyDefinition(data.DefinitionId, data.PropertyId);
                // The definition itself is processed in the same batches as its children, so the
                // list always has at least one entry here.
                defids.Add(data.DefinitionId);
                if (defids.Count == 0)
                    return TaskWorkResult.Empty;

                //получаем существующие регулярные выражения в данном правиле
                var existingRules = service.GetRulesByPropertyAndDefinition(data.DefinitionId, data.PropertyId).Where(r => data.RegexpsToAddIds.Contains(r.InputId)).ToList();

                // Only rules already on the starting definition are fetched, and their regexp ids
                // are struck from the caller's RegexpsToAddIds so no second rule is built for
                // them; List.Remove drops only the first occurrence of each id.
                foreach (var existingRule in existingRules)
                    data.RegexpsToAddIds.Remove(existingRule.InputId);

                existingRules.Clear();

                // Each remaining id gets a fresh rule id and is stamped with the current session's
                // user and project, so Session.Current must have both set.
                foreach (var regexpsToAddId in data.RegexpsToAddIds)
                    existingRules.Add(new Rule
                    {
                        Id = Guid.NewGuid(),
                        DefinitionId = data.DefinitionId,
                        InputId = regexpsToAddId,
                        PropertyId = data.PropertyId,
                        Type = (int)InputTypes.RegularExpression,
                        CreatedBy = Session.Current.User.Id,
                        ProjectId = Session.Current.CurrentProject.Id
                    });
                // The rules table is built once and sent unchanged with every batch.
                var table = TableCreator.CreateRulesTable(existingRules);


                var definitionids = new DataTable();
                definitionids.Columns.Add("DefinitionId", typeof(Guid));

                int numOfRecords = defids.Count;
                // Batch size is 5 definitions, or 50 when there are more than 100.
                int numOfRecordForIteration = 5;
                if (numOfRecords > 100)
                    numOfRecordForIteration = 50;

                // Ceiling division: 12 definitions in batches of 5 give 2 full batches plus a
                // remainder, so 3 iterations; 230 definitions in batches of 50 give 5.
                var intetations = numOfRecords / numOfRecordForIteration;
                if (numOfRecords - intetations * numOfRecordForIteration > 0)
                    intetations += 1;


                int firstStep = 0;
                int segmentWidth = numOfRecordForIteration;
                InitProgress(intetations, defids.Count);
                // The rule trigger is turned off during the batches. Returning early on cancel skips
                // turning it back on.
                service.SetUpdateRuleTrigger(false);
                for (int i = 0; i < intetations; i++)
                {
                    // Cancellation is checked before each batch; batches already written stay
                    // written.
                    if (CancelationPending)
                        return TaskWorkResult.Empty;

                    // Only the last batch can be shorter: for 12 definitions it shrinks to 2,
                    // covering indexes 10 and 11.
                    if (firstStep + segmentWidth > numOfRecords)
                        segmentWidth = numOfRecords - firstStep;
                    var items = defids.GetRange(firstStep, segmentWidth);

                    // The single-column table is refilled so each call sees only this batch's ids.
                    definitionids.Rows.Clear();
                    foreach (var item in items)
                    {
                        definitionids.Rows.Add(item);
                    }

                    try
                    {
                        //сохраняем правила
                        service.AddRulesForDefinitions(definitionids, table);

                        foreach (var regexpsToRemoveId in data.RegexpsToRemoveIds)
                        {
                            service.RemoveRulesForDefinitions(definitionids, data.PropertyId, regexpsToRemoveId, InputTypes.RegularExpression);
                        }
                    }
                    catch (Exception ex)
                    {
                        // On any failure in a batch the error is shown, the trigger is restored
                        // and calculation fields are recomputed before leaving; earlier batches
                        // are not undone.
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        service.SetUpdateRuleTrigger(true);
                        configService.UpdateDefinitionCalculationFields(Session.Current.CurrentProject.Id);
                        return TaskWorkResult.Empty;
                    }

                    // Advancing by the full batch size stays in range because only the final batch
                    // is ever shortened.
                    firstStep += numOfRecordForIteration;
                    // Progress advances by the number of definitions actually handled.
                    DoProgressStep(segmentWidth);
                }
                service.SetUpdateRuleTrigger(true);
                //обновляем дерево
                configService.UpdateDefinitionCalculationFields(Session.Current.CurrentProject.Id);
            }
            return TaskWorkResult.Empty;
        }
    }

    [EngineTaskDataAttribute("Add existing regular expression to attribute")]
    public class AddExistingRegexpTaskData
    {
        public Guid PropertyId
        {
            get;
            private set;
        }

        public Guid DefinitionId
        {
            get;
            private set;
        }

        public List<Guid> RegexpsToAddIds
        {
            get;
            private set;
        }
        public List<Guid> RegexpsToRemoveIds { get; private set; }

        public AddExistingRegexpTaskData(Guid propertyId, Guid definitionId, List<Guid> regexpsToAddIds, List<Guid> regexpsToRemoveIds)
        {
            PropertyId = propertyId;
            DefinitionId = definitionId;
            // Null lists become empty ones, so Execute can iterate and remove without null checks.
            RegexpsToAddIds = regexpsToAddIds == null ? new List<Guid>() : regexpsToAddIds;
            RegexpsToRemoveIds = regexpsToRemoveIds == null ? new List<Guid>() : regexpsToRemoveIds;
        }
    }
}
