/*
 * Most public methods here pack their arguments into a task-data object and start it through
 * BeginTask; the rest only open a dashboard page. EngineTaskCallBackMethod is tagged with a list
 * of task names. It wraps a TaskWorkResult in TaskFinishedEventArgs and raises TaskFinished for
 * subscribers. GenerateStandardizationRules and ProcessOutput share the
 * DMController.NeedProcessOutput flag. The first sets the flag and opens the standardization page.
 * The second starts output generation only while the flag is set, then clears it, so the two must
 * be called in that order for output to be produced.
 */
using System;
using System.Collections.Generic;
using BrivoRia.Core.DataStorage;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.DefinitionHierarchy;
using System.Linq;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Dialogs;
using BrivoRia.Data.DataStorage;
using DevExpress.XtraGrid.Views.Grid;
using BrivoRia.Data;
using BrivoRia.Entity;
using BrivoRia.Converter;
using BrivoRia.Core.Common;
using BrivoRia.Common;
using BrivoRia.Compressor;
using BrivoRia.Dictionaries;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using BrivoRia.Engine.Attributes;
using BrivoRia.ProcessingEngine.Tasks;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Entities.Security;
using BrivoRia.FuncExpression;

namespace BrivoRia.ProcessingEngine
{
    /// <summary>
    /// Inherits from BaseEngine; the members below are thin wrappers that either hand a task-data
    /// object to BeginTask or switch the dashboard page, and none of them does the processing
    /// itself.
    /// </summary>
    public class BrivoRiaEngine : BaseEngine
    {
        ///<summary>
        /// Нацеленное выполнение задач
        ///</summary>
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.AcceptAllSuggestionsTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.AddExistingRegexpTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.AddExistingWordTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.AddNewRegexpTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.AddNewRuleTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.AddNewWordTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.AutoAssignOutputTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.AutoProcessAllGroup)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.CalculateCategoryTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.EnableOrDisableRuleTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.GenerateStandardizationRulesTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.GenerateVocabularyTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.ImportFromXMLTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.ImportSourceTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.LoadDictionaryTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.MergeHierarchyTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.ProcessingDictionaryNumericTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.ProcessingDictionaryRegexpTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.ProcessingDictionaryTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.ProcessingOutputTask)]
        [EngineTaskCallBackMethod("Processing rules")]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.ProcessingStandardsTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.RawDataGenerationTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.RemoveAllCategoriesTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.RemoveDictionaryDataSetsTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.RemoveDictionaryTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.RemoveRegexpTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.RemoveWordTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.SaveLoadRulesTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.StandardDeviationAnalysisTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.ReloadStandardizationTableTask)]
        [EngineTaskCallBackMethod("Reload table with approval results")]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.ReloadRulesTask)]
        [EngineTaskCallBackMethod(BrivoRia.ProcessingEngine.Tasks.TaskNames.FetchDataGovernanceTask)]
        [EngineTaskCallBackMethod("Add a package of words to attribute task group")]
        public void EngineTaskCallBackMethod(Engine.Tasks.TaskWorkResult result)
        {
            // Every listed task name leads to this one handler, so TaskFinished subscribers must
            // inspect Result to tell the tasks apart. Three of the names are string literals
            // rather than TaskNames constants, so renaming those tasks in TaskNames does not
            // update them here.
            this.OnTaskFinished(new TaskFinishedEventArgs(result));
        }

        ///<summary>
        /// Событие завершения задачи
        ///</summary>
        public event EventHandler<TaskFinishedEventArgs> TaskFinished;
        
        /// <summary>
        /// Определяет занят ли движок
        /// </summary>
        public bool IsBusy 
        {
            get
            {
                // True only while State equals EngineState.IsBusy; any other engine state reports
                // not busy.
                return State == Engine.EngineState.IsBusy;
            }
        }
        
        private void OnTaskFinished(TaskFinishedEventArgs e)
        {
            // With no subscribers the event field is null, and the result is dropped without
            // error.
            if (TaskFinished != null)
                TaskFinished(this, e);
        }

        /// <summary>
        /// Export results of matching
        /// </summary>
        public void ExportMatchResults(GridView results, SourceDb sourceType, string connString, string tableName)
        {
            this.BeginTask(new ExportMatchResultsTaskData(results, sourceType, connString, tableName));
        }

        ///<summary>
        ///Стандартизация
        ///</summary>
        public void ProcessStandards(DataStorage storage)
        {
            this.BeginTask(new ProcessingStandardsTaskData(storage));
        }

        ///<summary>
        ///Импорт
        ///</summary>
        public void ImportSource(DataSource source, IReader reader, int rowLimit)
        {
            this.BeginTask(new ImportSourceTaskData(source, reader, rowLimit));
        }

        public void ImportMasterData(DataSource source, Guid masterDataId = default(Guid))
        {
            // When masterDataId is omitted, its default, Guid.Empty, is passed on unchanged to the
            // task data.
            this.BeginTask(new ImportMasterDataTaskData(source, masterDataId));
        }
        
        ///<summary>
        ///Фильтрация
        ///</summary>
        public void DataFiltering(DataStorage storage, Filter valueFilter)
        {
            // Filtering is carried out by a TaggingTaskData task, which receives the storage
            // together with the value filter.
            this.BeginTask(new TaggingTaskData(storage, valueFilter));
        }
        
        ///<summary>
        ///Генерация выходных данных
        ///</summary>
        public void ProcessOutput(DataStorage storage, Guid formatId)
        {
            // The flag works as a one-shot gate. GenerateStandardizationRules sets it, and without
            // it this call does nothing, so a second ProcessOutput with no
            // GenerateStandardizationRules in between starts no task.
            if (!DMController.NeedProcessOutput)
            {
                return;
            }

            // formatId goes into a StandardSaveTaskData that is nested inside the output task data
            // rather than being started as a task of its own.
            StandardSaveTaskData standardTask = new StandardSaveTaskData(formatId);
            this.BeginTask(new ProcessingOutputTaskData(storage, standardTask));

            // Cleared once BeginTask has returned; any later call stops at the guard above until
            // the flag is set again.
            DMController.NeedProcessOutput = false;
        }

        ///<summary>
        ///Одобрить все
        ///</summary>
        public void ApproveAll(List<RawData> rawData)
        {
            this.BeginTask(new ApproveAllTaskData(rawData));
        }

        ///<summary>
        ///Отменить одобрение
        ///</summary>
        public void DisapproveAll(List<Guid> itemIds)
        {
            // Unlike ApproveAll, which takes whole RawData rows, undoing approval needs only the
            // item ids.
            this.BeginTask(new DisapproveItemsTaskData(itemIds));
        }

        ///<summary>
        ///Верификация
        ///</summary>
        public void SaveMatchedAttributes(Guid bestDefinitionId)
        {
            this.BeginTask(new SaveMatchedAttributesTaskData(bestDefinitionId));
        }

        ///<summary>
        ///Экспорт данных
        ///</summary>
        public void ExportToXML(string directory, Guid projectId)
        {
            // This overload passes no definition list; the next overload adds one to restrict the
            // dictionary export.
            this.BeginTask(new ExportToXMLTaskData(directory, projectId));
        }

        ///<summary>
        ///Экспорт словаря
        ///</summary>
        public void ExportToXML(string directory, Guid projectId, List<Guid> definitions)
        {
            this.BeginTask(new ExportToXMLTaskData(directory, projectId, definitions));
        }

        ///<summary>
        ///Импорт данных
        ///</summary>
        public void ImportFromXML(string directory)
        {
            this.BeginTask(new ImportFromXMLTaskData(directory));
        }

        ///<summary>
        /// Generate vocabulary for project
        ///</summary>
        public void GenerateVocabulary(Guid projectId, bool generateVocabularyWordDictionary)
        {
            this.BeginTask(new GenerateVocabularyTaskData(projectId, generateVocabularyWordDictionary));
        }

        ///<summary>
        ///Export
        ///</summary>
        public void ProcessExport(DataStorage storage, SourceDb dbType, string connectionString, string tableName)
        {
            this.BeginTask(new ExportTaskData(storage, dbType, connectionString, tableName));
        }

        /// <summary>
        /// Перестроить иерархию категорий
        /// </summary>
        public void MergeHierarchy(SortedDictionary<string, IHierarchyNode> hierarchy)
        {
            // The hierarchy arrives as a SortedDictionary keyed by string, so its nodes reach the
            // task in key order.
            this.BeginTask(new MergeHierarchyTaskData(hierarchy));
        }

        /// <summary>
        /// Сгенерировать иерархию категорий
        /// </summary>
        public void GenerateHierarchy(DataSource dataSource, List<SourceElement> gridSource, DefinitionNode rootNode)
        {
            this.BeginTask(new GenerateHierarchyTaskData(dataSource, gridSource, rootNode));
        }

        /// <summary>
        /// Сгенерировать правила стандартизации
        /// </summary>
        public void GenerateStandardizationRules()
        {
            // Sets the flag that ProcessOutput checks and then opens the standardization page; no
            // task is started from here.
            DMController.NeedProcessOutput = true;
            Program.MainForm.DashboardControl.OpenStandardizationPage();
        }

        /// <summary>
        /// Send data to match definition page
        /// </summary>
        public void SendToDefinitionMatch()
        {
            // Only switches the dashboard page; no task is started and no data is handed over.
            Program.MainForm.DashboardControl.OpenMatchDefinitionPage();
        }

        /// <summary>
        /// Назначить формат выходных данных
        /// </summary>
        public void AutoAssign(Guid formatId)
        {
            this.BeginTask(new AutoAssignOutputTaskData(formatId));
        }

        /// <summary>
        /// Запустить расчет статистики
        /// </summary>
        public void CalculateStatistics(DataStorage storage)
        {
            this.BeginTask(new CalculateStatisticsTaskData(storage));
        }

        /// <summary>
        /// Выполнить сжатие
        /// </summary>
        public void Compress(DataStorage storage)
        {
            this.BeginTask(new CompressingTaskData(storage));
        }

        public void ProcessingDictionary(CustomDictionaryOfProject generateCustomDictionary)
        {
            this.BeginTask(new ProcessingDictionaryTaskData(generateCustomDictionary));
        }
        public void LoadDictionary(CustomDictionaryOfProject loadCustomDictionary)
        {
            this.BeginTask(new LoadDictionaryTaskData(loadCustomDictionary));
        }
        public void ProcessingDictionaryNumeric(List<ElementOfDictionary> resultList, List<RawData> rawData, DictionarySettings dictSettings, List<string> exceptionWord)
        {
            // The numeric and regexp variants take the same four arguments and differ only in the
            // task-data type they start.
            this.BeginTask(new ProcessingDictionaryNumericTaskData(resultList, rawData, dictSettings, exceptionWord));
        }
        public void ProcessingDictionaryRegexp(List<ElementOfDictionary> resultList, List<RawData> rawData, DictionarySettings dictSettings, List<string> exceptionWord)
        {
            this.BeginTask(new ProcessingDictionaryRegexpTaskData(resultList, rawData, dictSettings, exceptionWord));
        }
        
        /// <summary>
        /// Add new word
        /// </summary>
        public void AddNewWord(Guid propertyId, Guid definitionId, List<string> word, List<string> wordVariations)
        {
            // The word itself is passed as a list of strings, next to its own list of variations.
            this.BeginTask(new AddNewWordTaskData(propertyId, definitionId, word, wordVariations));
        }

        public void AddNewWordList(List<string> words, List<Guid> wordIds, WordVariationGenerationOptions options)
        {
            // The wordIds list is kept by reference in the task data. AddNewWordListTask clears it
            // and fills it with the ids of existing and newly added words, so the caller's list
            // holds those ids once the task has run.
            this.BeginTask(new AddNewWordListTaskData(words, wordIds, options));
        }

        /// <summary>
        /// Add existing word
        /// </summary>
        public void AddExistingWord(Guid propertyId, Guid definitionId, List<Guid> wordsToAddIds, List<Guid> wordsToRemoveIds)
        {
            // A single task both attaches the listed words and detaches the ones to remove.
            this.BeginTask(new AddExistingWordTaskData(propertyId, definitionId, wordsToAddIds, wordsToRemoveIds));
        }
 
        /// <summary>
        /// Remove word
        /// </summary>
        public void RemoveWord(Guid propertyId, Guid definitionId, Guid? wordId)
        {
            // wordId is nullable here, unlike the regexp id in RemoveRegexp.
            this.BeginTask(new RemoveWordTaskData(propertyId, definitionId, wordId));
        }

        /// <summary>
        /// Add new regexp
        /// </summary>
        public void AddNewRegexp(Guid propertyId, Guid definitionId, Guid regexpId)
        {
            this.BeginTask(new AddNewRegexpTaskData(propertyId, definitionId, regexpId));
        }

        /// <summary>
        /// Add existing regexp
        /// </summary>
        public void AddExistingRegexp(Guid propertyId, Guid definitionId, List<Guid> regexpsToAddIds, List<Guid> regexpsToRemoveIds)
        {
            this.BeginTask(new AddExistingRegexpTaskData(propertyId, definitionId, regexpsToAddIds, regexpsToRemoveIds));
        }

        /// <summary>
        /// Remove regexp
        /// </summary>
        public void RemoveRegexp(Guid propertyId, Guid definitionId, Guid regexpId)
        {
            this.BeginTask(new RemoveRegexpTaskData(propertyId, definitionId, regexpId));
        }

        /// <summary>
        /// Remove datasets from project dictionary
        /// </summary>
        public void RemoveDictionaryDataSets(int[] projectDictionaryDataSetId)
        {
            // Dataset ids here are ints, unlike the Guid ids used by the word and regexp methods.
            this.BeginTask(new RemoveDictionaryDataSetsTaskData(projectDictionaryDataSetId));
        }

        /// <summary>
        /// Remove dataset
        /// </summary>
        public void RemoveDictionary(int projectDictionaryId)
        {
            this.BeginTask(new RemoveDictionaryTaskData(projectDictionaryId));
        }

        /// <summary>
        /// Enable or disable rule
        /// </summary>
        public void EnableOrDisableRule(Guid definitionId, Guid propertyId, Dictionary<Guid, InputTypes> rulesToEnable, Dictionary<Guid, InputTypes> rulesToDisable)
        {
            // The task data takes propertyId before definitionId, the reverse of this method's
            // parameter order.
            this.BeginTask(new EnableOrDisableRuleTaskData(propertyId, definitionId, rulesToEnable, rulesToDisable));
        }

        /// <summary>
        /// Remove categories task
        /// </summary>
        public void RemoveAllCategoriesTask(bool removeRules)
        {
            this.BeginTask(new RemoveAllCategoriesTaskData(removeRules));
        }

        public void StandardDeviationAnalysisTask(BrivoRia.ProcessingEngine.Tasks.StandardDeviationAnalysisTaskData taskData)
        {
            // This and the reload and fetch methods below take an already built task-data object
            // and start it unchanged.
            this.BeginTask(taskData);
        }

        public void ReloadStandardizationTable(ReloadStandardizationTableTaskData taskData)
        {
            this.BeginTask(taskData);
        }

        public void ReloadConfirmedProductsTable(ReloadConfirmedProductsTableTaskData taskData)
        {
            this.BeginTask(taskData);
        }

        public void ReloadApprovedProductsTable(ReloadApprovedProductsTableTaskData taskData)
        {
            this.BeginTask(taskData);
        }

        public void ReloadRulesTask(ReloadRulesTaskData taskData)
        {
            this.BeginTask(taskData);
        }

        public void FetchDataGovernanceDataTask(FetchDataGovernanceTaskData taskData)
        {
            this.BeginTask(taskData);
        }

        public void UpdateProductItemTypes(List<MasterDataItem> items)
        {
            // UpdateProductItemTypesTask saves these items in portions of at most 1000 per service
            // call.
            this.BeginTask(new UpdateProductItemTypesTaskData(items));
        }
    }

    /// <summary>
    /// Carries one TaskWorkResult; Result has a private setter and is assigned only in the
    /// constructor, so handlers can read it but not replace it.
    /// </summary>
    public class TaskFinishedEventArgs : EventArgs
    {
        public Engine.Tasks.TaskWorkResult Result { get; private set; }

        public TaskFinishedEventArgs(Engine.Tasks.TaskWorkResult result)
        {
            Result = result;
        }
    }
}
