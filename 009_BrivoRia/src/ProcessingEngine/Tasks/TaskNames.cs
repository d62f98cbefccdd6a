/*
 * Names processing tasks with fixed strings, one public const per task, and each value is the text
 * for that task. C# copies const values into every assembly that uses them at build time, so an
 * edited string takes effect elsewhere only after those assemblies are rebuilt. In several places
 * the constant's name and its text use different wording, so code should refer to the constant and
 * not match on the text.
 */
namespace BrivoRia.ProcessingEngine.Tasks
{
    public static class TaskNames
    {
        /// <summary>
        /// Every value here is distinct, and two tasks given the same text could not be told apart
        /// by a comparison on that text.
        /// </summary>
        public const string ExportMatchResultsTask = "Export match results";
        public const string DoSearchTask = "Search";
        public const string MatchDefinitionTask = "Match definitions";
        public const string AutoAssignOutputTask = "Auto assign output";
        public const string GenerateStandardizationRulesTask = "Generate standardization rules";
        public const string AutoProcessAllGroup = "Auto process data";
        public const string AcceptAllSuggestionsTask = "Accept all suggestions";
        public const string CalculateCategoryTask = "Calculate categories";
        /// <summary>
        /// The text speaks of saving the hierarchy, while the constant is named for merging it.
        /// </summary>
        public const string MergeHierarchyTask = "Save hierarchy";
        public const string AddNewRuleTask = "Add new rules";
        public const string ImportSourceTask = "Import Source";
        public const string ImportMasterDataTask = "Import master data";
        /// <summary>
        /// Unlike most values here, this text ends with the word task.
        /// </summary>
        public const string SaveLoadRulesTask = "Save load rules task";
        public const string RawDataGenerationTask = "Raw data generation";
        public const string ProcessingRulesTask = "Processing rules";
        public const string ProcessingStandardsTask = "Processing standards";
        /// <summary>
        /// The text starts with Processing, like several others, but the constant is named
        /// ExportTask.
        /// </summary>
        public const string ExportTask = "Processing export";
        public const string BuildReferencesTask = "Build references";
        public const string CompressingTask = "Compressing";
        public const string ExportToXMLTask = "Export data to XML";
        public const string ImportFromXMLTask = "Import data from XML";
        /// <summary>
        /// The constant is named for tagging, yet its text reads Data filtering.
        /// </summary>
        public const string TaggingTask = "Data filtering";
        /// <summary>
        /// The capitalization differs from the neighbouring texts, so a case-sensitive comparison
        /// must use this exact form.
        /// </summary>
        public const string AutoMatchingDefinitionsDataTask = "Auto Matching";
        public const string ApproveAllTask = "Approve all selected records";
        public const string ProcessingDictionaryTask = "Fill word dictionary";
        /// <summary>
        /// Reads as loading words of a dictionary, which keeps it distinct from the Fill texts used
        /// for processing.
        /// </summary>
        public const string LoadDictionaryTask = "Load word of dictionary from DB";
        public const string ProcessingDictionaryNumericTask = "Fill numeric dictionary";
        public const string ProcessingDictionaryRegexpTask = "Fill regexp dictionary";
        public const string DictionarySaveTask = "Save dictionary to database";
        public const string GenerateVocabularyTask = "Generate dictionary";
        public const string ProcessingOutputTask = "Processing output";
        public const string StandardSaveTask = "Save standardization to database";
        public const string AddNewWordTask = "Add new word to attribute";
        public const string AddExistingWordTask = "Add existing word to attribute";
        public const string RemoveWordTask = "Remove word from attribute";
        public const string AddNewRegexpTask = "Add new regular expression to attribute";
        public const string AddExistingRegexpTask = "Add existing regular expression to attribute";
        public const string RemoveRegexpTask = "Remove regular expression from attribute";
        public const string RemoveDictionaryDataSetsTask = "Remove data sets from project dictionary";
        public const string EnableOrDisableRuleTask = "Enable or disable rule";
        public const string RemoveDictionaryTask = "Remove project dictionary";
        public const string RemoveAllCategoriesTask = "Remove all categories task";
        public const string GenerateHierarchyTask = "Generate hierarchy task";
        public const string StandardDeviationAnalysisTask = "Analyze attribute values with respect to its distribution";
        public const string ReloadStandardizationTableTask = "Reload table with standardization results";
        public const string ReloadConfirmedProductsTableTask = "Reload table with approval results";
        public const string ReloadRulesTask = "Reload rules";
        public const string FetchDataGovernanceTask = "Fetch data from database for chart drawing";
        public const string SaveMatchedAttributesTask = "Categorize all and save matched attribute values to database";
        public const string ReloadApprovedProductsTableTask = "Reload table with Approved products";
        public const string DisapproveItemsTask = "Disapprove a list of selected products";
        public const string UpdateProductItemTypesTask = "Setting the new types for products";
        /// <summary>
        /// This value differs from the next one only by the trailing words task group, so the group
        /// and the task keep separate names.
        /// </summary>
        public const string AddNewWordListTaskGroup = "Add a package of words to attribute task group";
        public const string AddNewWordListTask = "Add a package of words to attribute";
    }
}
