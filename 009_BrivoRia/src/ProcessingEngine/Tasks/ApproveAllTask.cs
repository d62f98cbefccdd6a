/*
 * Standardizes a batch of selected records in parallel and hands their standardized views to the
 * output column service for approval. Rule dictionaries and a regexp tree are loaded once, and
 * only when the categorizer is a FullCategorizer, then passed to every worker. The record list is
 * cut into contiguous chunks, one per worker, and each worker fills its own column list through
 * StandartizationData. The chunks are then merged back, in chunk order, into one dictionary keyed
 * by record. Progress advances once per standardized record and again through the callback given
 * to ApproveToOutput.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using BrivoRia.Analysis.Categorization;
using BrivoRia.Analysis.Objects;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Trees;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using BrivoRia.Storage;
using BrivoRia.Storage.Entities;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Approve all selected records")]
    public class ApproveAllTask : BaseTask<ApproveAllTaskData>
    {
        /// <summary>
        /// Extra progress steps added on top of the record count when the progress total is set up.
        /// </summary>
        private const int CountApproveSteps = 4;

        protected override TaskWorkResult Execute(ApproveAllTaskData data)
        {
            Data.Stage = "Approving items...";
            // The total is the record count plus CountApproveSteps, so 10 records give 14.
            InitProgress(data.Data.Count + CountApproveSteps, data.Data.Count);

            var categorizer = BaseCategorizer.CreateCategorizer();
            using (var definitionService = ServiceFactory.CreateDefinitionService(false))
            {
                var definitionIds = new List<Guid>();
                // Collects the best definition id of each record that has one, and Distinct drops
                // repeats so GetSpecialRules sees each definition once.
                data.Data.Where(d => d.BestDefinitionId.HasValue).ToList().ForEach(d => definitionIds.Add(d.BestDefinitionId.Value));
                definitionIds = definitionIds.Distinct().ToList();
                var definitionsInfo = definitionService.GetDefinitionsInfo();
                Dictionary<string, RulesElementForDictionary> analyzeRules = null;
                Dictionary<Guid, RegexpTree> regexpTreeForParent = null;
                // Rules and the regexp tree are built only for a FullCategorizer; for any other
                // categorizer both stay null and are passed on as null.
                if (categorizer is FullCategorizer)
                {
                    List<StandardizationRule> specialRules = null;
                    if (analyzeRules == null)
                    {
                        using (var rulesService = ServiceFactory.CreateRulesService(true))
                        {
                            var allRules = rulesService.GetExactRules();
                            // The analysis dictionary is built from the exact rules, the special
                            // rules of the selected definitions and the regexp rules, in that
                            // order. The regexp rules stay in specialRules for building the tree
                            // below.
                            allRules.AddRange(rulesService.GetSpecialRules(definitionIds));
                            specialRules = rulesService.GetRegexpRules();
                            allRules.AddRange(specialRules);

                            analyzeRules = rulesService.GetRulesDictionary(allRules, definitionsInfo, true);
                        }
                    }
                    if (regexpTreeForParent == null)
                    {
                        using (var regexpService = ServiceFactory.CreateRegexpService(true))
                        {
                            // Approval regexp rules for the selected definitions are fetched only
                            // when specialRules is still null at this point.
                            if (specialRules == null)
                            {
                                using (var rulesService = ServiceFactory.CreateRulesService(true))
                                {
                                    specialRules = rulesService.GetRegexpRulesForApproval(definitionIds);
                                }
                            }
                            regexpTreeForParent = regexpService.GetRegexpTreeForParentRegexp(specialRules);
                        }
                    }
                }

                var conversionAccuracy = DMController.Storage.Options.ConversionAccuracy;
                var standardSettings = BaseCategorizer.GetApproveSettings();
                var analyseSettings = new CategorizationSettings();

                // Up to 25 records run on one worker; above that, one worker per processor is
                // used, so 26 records on an 8-core machine use 8 workers.
                int countThreads = data.Data.Count() > 25 ? Environment.ProcessorCount : 1;
                var rawDataLists = new List<RawData>[countThreads];
                var columnsLists = new List<Column2RawData>[countThreads];
                var definitionsLists = new List<DefinitionScore>[countThreads];
                // This is integer division: the first countThreads - 1 chunks get quantity records
                // each and the last chunk takes the remainder. With 103 records and 8 workers,
                // quantity is 12, chunks 0 to 6 cover 84 records and chunk 7 gets 19. With one
                // worker the loop is skipped and i stays 0, so the single chunk is the whole list,
                // even an empty one.
                var quantity = data.Data.Count/countThreads;
                int i;
                for (i = 0; i < countThreads - 1; i++)
                {
                    rawDataLists[i] = new List<RawData>();
                    columnsLists[i] = new List<Column2RawData>();
                    definitionsLists[i] = new List<DefinitionScore>();
                    rawDataLists[i] = data.Data.GetRange(i * quantity, quantity);
                }
                rawDataLists[i] = new List<RawData>();
                columnsLists[i] = new List<Column2RawData>();
                definitionsLists[i] = new List<DefinitionScore>();
                rawDataLists[i] = data.Data.GetRange(i * quantity, data.Data.Count - i*quantity);
                // Worker ctr writes only to columnsLists[ctr] and definitionsLists[ctr], so no
                // output list is shared between workers. Parallel.For returns only after every
                // chunk is done, which the merge below depends on.
                Parallel.For(0, countThreads, ctr => StandartizationData(rawDataLists[ctr],
                        analyzeRules, conversionAccuracy, definitionsInfo,
                        null, standardSettings, analyseSettings, columnsLists[ctr], definitionsLists[ctr], regexpTreeForParent));
                var createStandardedViewTable = new Dictionary<RawData, DataTable>();

                for (i = 0; i < countThreads; i++)
                {
                    // Records with empty Data are skipped during standardization and add no column
                    // entry, so they are skipped here too and k follows the column list separately.
                    int k = 0;
                    for (int j = 0; j < rawDataLists[i].Count; j++)
                    {
                        if (string.IsNullOrEmpty(rawDataLists[i][j].Data))
                            continue;
                        var column2Value = new List<Column2RawData>();
                        column2Value.Add(columnsLists[i][k++]);
                        // Each record gets its own view, built from a one-entry column list.
                        var createStandardedView = categorizer.CreateStandardedView(column2Value, null,
                                                                                    standardSettings.AttributeSeparator, true);
                        // Dictionary.Add throws if the same RawData key is added twice.
                        createStandardedViewTable.Add(rawDataLists[i][j], createStandardedView);
                    }
                }
                using (var outputColumnService = ServiceFactory.CreateOutputColumnService(false))
                {
                    // The callback advances progress each time the service invokes it and always
                    // returns true.
                    outputColumnService.ApproveToOutput(createStandardedViewTable,
                        () =>
                            {
                                DoProgressStepAllData();
                                return true;
                            });
                }
            }
            return new TaskWorkResult();
        }

        /// <summary>
        /// Standardizes each non-empty record of one chunk and appends a Column2RawData pairing the
        /// result with its record to column2Values, in chunk order, which the merge in Execute
        /// matches record by record. Each call opens its own regexp and definition services and
        /// creates its own categorizer.
        /// </summary>
        public void StandartizationData(List<RawData> rawDatas, Dictionary<string, RulesElementForDictionary> rules,
            int conversionAccuracy, Dictionary<Guid, CategoryInfo> definitionsInfo,
            Dictionary<string, List<string>> wordWithVariations, StandardizationSettings standardizeSettings, CategorizationSettings analyseSettings, 
            List<Column2RawData> column2Values,
            List<DefinitionScore> allBestDefinitions,
            Dictionary<Guid, RegexpTree> regexpTreeForParent)
        {
            using (var regepxpService = ServiceFactory.CreateRegexpService(true))
            {
                BaseCategorizer categorizer = BaseCategorizer.CreateCategorizer();

                using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                {
                    foreach (var rawData in rawDatas)
            {
                if (string.IsNullOrEmpty(rawData.Data))
                    continue;
                        var valuesByColumn = categorizer.Standardize(rawData, rules, conversionAccuracy, definitionsInfo,
                                                                     wordWithVariations,
                                                                     definitionService, regepxpService, standardizeSettings, analyseSettings, regexpTreeForParent);

                        column2Values.Add(new Column2RawData(valuesByColumn, rawData));

                // Progress advances only for records that were standardized; empty records skip
                // this step through the continue above.
                DoProgressStep();
            }
        }
            }
        }
    }

    [EngineTaskData("Approve all selected records")]
    public class ApproveAllTaskData
    {
        /// <summary>
        /// Records to approve; Execute cuts this list into chunks by index range.
        /// </summary>
        public List<RawData> Data { get; set; }

        public ApproveAllTaskData(List<RawData> data)
        {
            Data = data;
        }
    }
}
