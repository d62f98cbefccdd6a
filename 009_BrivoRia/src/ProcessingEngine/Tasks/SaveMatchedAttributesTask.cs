/*
 * Standardizes every not-yet-categorized raw item of one best definition and saves the matched
 * attribute values. After loading the items it resolves a format id, definition info, optional
 * word variations and, for a full categorizer, the rules dictionary and regexp tree. It then
 * splits the items into contiguous chunks, standardizes them in parallel, and turns each item's
 * result into its own DataTable. Finally it updates category scores and hands all tables to the
 * output column service. Each per-chunk list is filled only by its own worker and is read after
 * all workers finish.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using BrivoRia.Analysis.Categorization;
using BrivoRia.Analysis.Objects;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Trees;
using BrivoRia.DataGovernance.ChartFillers;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using BrivoRia.Storage.Entities;
using BrivoRia.Analysis;
using log4net;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskAttribute("Categorize all and save matched attribute values to database")]
    public class SaveMatchedAttributesTask : BaseTask<SaveMatchedAttributesTaskData>
    {
        /// <summary>
        /// Extra progress steps reserved on top of one step per item.
        /// </summary>
        private const int CountApproveSteps = 3;

        protected override TaskWorkResult Execute(SaveMatchedAttributesTaskData data)
        {
            List<RawData> nonCategorizedData = null;
            Data.Stage = "Loading data...";
            using (var dataSource = ServiceFactory.CreateDataSourceService(true))
                nonCategorizedData = dataSource.GetNonCategorizedRawDataForBestDefinition(data.BestDefinitionId);

            // With no items, nothing is categorized or saved and an empty result is returned.
            if (nonCategorizedData.Count == 0)
                return new TaskWorkResult();

            Data.Stage = "Categorizing items...";
            InitProgress(nonCategorizedData.Count + CountApproveSteps, nonCategorizedData.Count);

            BaseCategorizer currentCategorizer = BaseCategorizer.CreateCategorizer();

            using (var bestDefinitionSvc = ServiceFactory.CreateDefinitionService(false))
            {
                // Falls back to the first vocabulary format when storage has no current format id
                // (null or empty). If no formats exist, the id stays null and is passed on as
                // null.
                Guid? usedFormatForCategorization = DMController.Storage.CurrentFormatID;
                bool showInactiveRegexp = true;
                if (usedFormatForCategorization == null || usedFormatForCategorization == Guid.Empty)
                {
                    using (var voc = ServiceFactory.CreateVocabularyService(true))
                        usedFormatForCategorization = voc.GetAllFormats()?.FirstOrDefault()?.Id;
                }

                Dictionary<Guid, CategoryInfo> definitionsInfo = bestDefinitionSvc.GetDefinitionsInfo();
                Dictionary<string, List<string>> wordVariations = null;
                // Word variations are loaded only when vocabulary words are generated and the
                // export mode includes all words; otherwise null goes to the standardizer.
                if (OutputSettings.Current.GenerateVocabularyWords && (ExportWordVariationsMode)OutputSettings.Current.ExportWordVariationsMode == ExportWordVariationsMode.IncludeAllWords)
                {
                    using (var vocabularyService = ServiceFactory.CreateVocabularyService(false))
                        wordVariations = vocabularyService.GetAllWordsWithVariations(usedFormatForCategorization);
                }

                Dictionary<string, RulesElementForDictionary> rulesDictionary = null;
                Dictionary<Guid, RegexpTree> regexpTreeForParent = null;
                // Only a FullCategorizer gets the rules dictionary and regexp tree. For any other
                // categorizer, both are passed to StandartizationData as null.
                FullCategorizer fullCat = currentCategorizer as FullCategorizer;
                if (fullCat != null)
                {
                    List<StandardizationRule> regexpRules = null;
                    if (rulesDictionary == null)
                    {
                        using (var rulesService = ServiceFactory.CreateRulesService(true))
                        {
                            // Exact, special and regexp rules for the format are merged into one
                            // list, which is turned into the rules dictionary against the
                            // definitions info.
                            List<StandardizationRule> allRules = rulesService.GetExactRulesForStandardization(usedFormatForCategorization, showInactiveRegexp);
                            allRules.AddRange(rulesService.GetSpecialRulesForFormat(usedFormatForCategorization));
                            regexpRules = rulesService.GetRegexpRulesForStandardization(usedFormatForCategorization, showInactiveRegexp);
                            allRules.AddRange(regexpRules);
                            rulesDictionary = rulesService.GetRulesDictionary(allRules, definitionsInfo, false);
                        }
                    }

                    if (regexpTreeForParent == null)
                    {
                        using (var regexpService = ServiceFactory.CreateRegexpService(true))
                        {
                            // The regexp rules fetched above are reused, and the rules service is
                            // queried again only if they are still null.
                            if (regexpRules == null)
                            {
                                using (var rulesService = ServiceFactory.CreateRulesService(true))
                                {
                                    regexpRules = rulesService.GetRegexpRulesForStandardization(usedFormatForCategorization, showInactiveRegexp);
                                }
                            }

                            regexpTreeForParent = regexpService.GetRegexpTreeForParentRegexp(regexpRules);
                        }
                    }
                }

                int conversionAccuracy = DMController.Storage.Options.ConversionAccuracy;
                StandardizationSettings standardSettings = BaseCategorizer.GetApproveSettings();
                CategorizationSettings analyseSettings = new CategorizationSettings();
                // This settings object is passed to every chunk, so all chunks standardize without
                // a description column.
                standardSettings.GenerateDescriptionColumn = false;

                // More than 25 items get one chunk per processor; 25 or fewer use a single chunk.
                int numberOfThreads = nonCategorizedData.Count() > 25 ? System.Environment.ProcessorCount : 1;
                List<RawData>[] allLstNonCateg = new List<RawData>[numberOfThreads];
                List<Column2RawData>[] allColumn2Values = new List<Column2RawData>[numberOfThreads];
                List<DefinitionScore>[] allBestDefinitions = new List<DefinitionScore>[numberOfThreads];

                // Chunk size is set by integer division, and the last chunk takes the remainder.
                // For example, 103 items on 8 processors give seven chunks of 12 and a last chunk
                // of 103 - 84 = 19.
                int threadCount = nonCategorizedData.Count / numberOfThreads;
                int i = 0;
                for (; i < numberOfThreads - 1; i++)
                {
                    allLstNonCateg[i] = new List<RawData>();
                    allColumn2Values[i] = new List<Column2RawData>();
                    allBestDefinitions[i] = new List<DefinitionScore>();
                    allLstNonCateg[i] = nonCategorizedData.GetRange(i * threadCount, threadCount);
                }
                allLstNonCateg[i] = new List<RawData>();
                allColumn2Values[i] = new List<Column2RawData>();
                allBestDefinitions[i] = new List<DefinitionScore>();
                allLstNonCateg[i] = nonCategorizedData.GetRange(i * threadCount, nonCategorizedData.Count - i * threadCount);

                // Each worker reads and writes only the lists at its own index, and
                // StandartizationData opens its own services and categorizer.
                Parallel.For(0, numberOfThreads, ctr =>
                {
                    StandartizationData(allLstNonCateg[ctr], rulesDictionary, conversionAccuracy, definitionsInfo, wordVariations, standardSettings, analyseSettings, allColumn2Values[ctr], allBestDefinitions[ctr], regexpTreeForParent, usedFormatForCategorization);
                });

                Dictionary<RawData, DataTable> dtOutput = new Dictionary<RawData, DataTable>();
                i = 0;
                for (; i < numberOfThreads; i++)
                {
                    // Column values are read in item order; items with empty Data have no entry
                    // and are passed over so the pairing stays aligned.
                    int valueIndex = 0;
                    for (int index = 0; index < allLstNonCateg[i].Count; index++)
                    {
                        if (string.IsNullOrEmpty(allLstNonCateg[i][index].Data))
                            continue;
                        List<Column2RawData> listForFunction = new List<Column2RawData>();
                        listForFunction.Add(allColumn2Values[i][valueIndex++]);

                        // Passing a one-element list renders each item on its own, so dtOutput
                        // maps every standardized item to a separate DataTable.
                        DataTable dt = currentCategorizer
                       .CreateStandardedView(listForFunction, null, standardSettings.AttributeSeparator, false);
                        dtOutput.Add(allLstNonCateg[i][index], dt);
                    }
                }

                // Scores are updated for the whole loaded list, including items skipped for empty
                // Data, before the tables are saved.
                bestDefinitionSvc.UpdateCategoryScoreForItems(nonCategorizedData);
                using (var outputColumnSvc = ServiceFactory.CreateOutputColumnService(false))
                    outputColumnSvc.SaveMatchedAttributes(dtOutput, () =>
                    {
                        DoProgressStepAllData();
                        return true;
                    });
            }

            return new TaskWorkResult();
        }

        /// <summary>
        /// Standardizes one chunk sequentially with its own regexp service, categorizer and
        /// definition service. It appends one Column2RawData per item with non-empty Data, in list
        /// order, and steps progress once per standardized item.
        /// </summary>
        public void StandartizationData(List<RawData> rawDatas, Dictionary<string, RulesElementForDictionary> rules, int conversionAccuracy,
            Dictionary<Guid, CategoryInfo> definitionsInfo, Dictionary<string, List<string>> wordWithVariations, StandardizationSettings standardizeSettings,
            CategorizationSettings analyseSettings, List<Column2RawData> column2Values, List<DefinitionScore> allBestDefinitions, Dictionary<Guid, RegexpTree> regexpTreeForParent, Guid? formatId)
        {
            using (var _regexpSvc = ServiceFactory.CreateRegexpService(true))
            {
                var _currentCategorizer = BaseCategorizer.CreateCategorizer();

                using (var bestDefinitionSvc = ServiceFactory.CreateDefinitionService(true))
                {
                    foreach (var nonCategorItem in rawDatas)
                    {
                            if (string.IsNullOrEmpty(nonCategorItem.Data))
                                continue;


                            Dictionary<OutputColumn, List<string>> values = _currentCategorizer.Standardize(nonCategorItem, rules, conversionAccuracy, definitionsInfo, wordWithVariations, bestDefinitionSvc, _regexpSvc, standardizeSettings, analyseSettings, regexpTreeForParent, formatId, null, true);
                            column2Values.Add(new Column2RawData(values, nonCategorItem));

                            DoProgressStep();
                    }
                }
            }
        }
        public SaveMatchedAttributesTask()
        {
        }
        
    }

    [EngineTaskDataAttribute("Categorize all and save matched attribute values to database")]
    public class SaveMatchedAttributesTaskData
    {
        public Guid BestDefinitionId { get; }

        public SaveMatchedAttributesTaskData(Guid bestDefinitionId)
        {
            BestDefinitionId = bestDefinitionId;
        }
    }
}
