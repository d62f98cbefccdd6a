/*
 * Enables and disables rules for one property on a definition and on the child definitions of that
 * property. Execute detaches the property from its parent definition, batches the definition ids,
 * and for each batch applies every enable request and then every disable request through the rules
 * service while the rule-update trigger is off. Afterwards the definition's hierarchy and
 * inheritance for the property are normalized.
 */
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Common;
using BrivoRia.Core.Exeptions;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskAttribute("Enable or disable rule")]
    public class EnableOrDisableRuleTask : BaseTask<EnableOrDisableRuleTaskData>
    {
        protected override TaskWorkResult Execute(EnableOrDisableRuleTaskData data)
        {
            Data.Stage = "Changing the disabled state of the rules..";
            using (var ruleService = ServiceFactory.CreateRulesService(true))
            using (var defService = ServiceFactory.CreateDefinitionService(true))
            {
                //устанавливаем паретна в Null
                defService.SetAttributeAsNotInherited(data.PropertyId, data.DefinitionId);

                //получаем все дочерние
                var defids = defService.GetChildDefinitionsForPropertyDefinition(data.DefinitionId, data.PropertyId);
                // The definition itself is included, so there is always at least one id to
                // process.
                defids.Add(data.DefinitionId);
                if (defids.Count == 0)
                    return TaskWorkResult.Empty;


                var definitionids = new DataTable();
                definitionids.Columns.Add("DefinitionId", typeof(Guid));

                int numOfRecords = defids.Count;
                // Same batching as the regexp tasks: 5 per batch, or 50 above 100 definitions,
                // with ceiling division, so 101 definitions make 3 iterations.
                int numOfRecordForIteration = 5;
                if (numOfRecords > 100)
                    numOfRecordForIteration = 50;

                var intetations = numOfRecords / numOfRecordForIteration;
                if (numOfRecords - intetations * numOfRecordForIteration > 0)
                    intetations += 1;

                int firstStep = 0;
                int segmentWidth = numOfRecordForIteration;
                InitProgress(intetations, defids.Count);
                // The trigger is turned back on however the loop ends.
                ruleService.SetUpdateRuleTrigger(false);
                try
                {
                for (int i = 0; i < intetations; i++)
                {
                    if (CancelationPending)
                        return TaskWorkResult.Empty;

                    if (firstStep + segmentWidth > numOfRecords)
                        segmentWidth = numOfRecords - firstStep;
                    var items = defids.GetRange(firstStep, segmentWidth);

                    definitionids.Rows.Clear();
                    foreach (var item in items)
                    {
                        definitionids.Rows.Add(item);
                    }
                    try
                    {
                        // Each entry maps a rule input id to its input type; the last argument is
                        // false when enabling and true when disabling.
                        foreach (var ruleToEnable in data.RulesToEnable)
                        {
                            ruleService.EnableOrDisableRule(definitionids, data.PropertyId, ruleToEnable.Key, ruleToEnable.Value, false);
                        }

                        foreach (var ruleToDisable in data.RulesToDisable)
                        {
                            ruleService.EnableOrDisableRule(definitionids, data.PropertyId, ruleToDisable.Key, ruleToDisable.Value, true);
                        }
                    }
                    catch (StringTooLongException ex)
                    {
                        // Only StringTooLongException is shown and ends the task; any other
                        // exception propagates after the finally block runs. Batches already
                        // processed are kept.
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return TaskWorkResult.Empty;
                    }

                    // firstStep moves by the full batch size; only the final batch is ever
                    // shortened.
                    firstStep += numOfRecordForIteration;
                    DoProgressStep(segmentWidth);
                }
                }
                finally
                {
                    ruleService.SetUpdateRuleTrigger(true);
                    // Normalization runs however the batches end.
                    defService.NormalizeHierarchy(data.DefinitionId, data.PropertyId);
                    defService.NormalizeInheritance(data.DefinitionId, data.PropertyId);
                }
            }
            return TaskWorkResult.Empty;
        }
    }

    [EngineTaskDataAttribute("Enable or disable rule")]
    public class EnableOrDisableRuleTaskData
    {
        public Guid PropertyId { get; private set; }

        public Guid DefinitionId { get; private set; }

        public Dictionary<Guid, InputTypes> RulesToEnable { get; private set; }

        public Dictionary<Guid, InputTypes> RulesToDisable { get; private set; }

        public EnableOrDisableRuleTaskData(Guid propertyId, Guid definitionId, Dictionary<Guid, InputTypes> rulesToEnable, Dictionary<Guid, InputTypes> rulesToDisable)
        {
            PropertyId = propertyId;
            DefinitionId = definitionId;
            // Both dictionaries are stored as given, with no null substitution, and Execute
            // iterates both for every batch.
            RulesToEnable = rulesToEnable;
            RulesToDisable = rulesToDisable;
        }
    }
}
