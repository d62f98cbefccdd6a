/*
 * Adds two import routines to StorageService. One splits each item's label into word rows and
 * bulk-writes them to the database in batches, reporting progress and honouring cancellation. The
 * other opens the definition, regexp, rules and vocabulary services, builds a regex-generation
 * helper and a naming helper from the existing regexps, and passes the definition tree to
 * SaveImportStructure. Afterwards it releases property definition locks and disposes every
 * service.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BrivoRia.BusinessLayer.RegularExpression.Generator;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Helpers;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Settings.BrivoRia.Core.Settings;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    public partial class StorageService : BaseService
    {
        /// <summary>
        /// Batches are counted in items, not word rows. For example, 250 items with batchSize 100
        /// give flushes of 100, 100 and then a final 50, and each flush reports its item count to
        /// doProgressStep.
        /// </summary>
        private void BulkCopyInBatches(CalculateAsync operation, DoProgressStep doProgressStep, List<StorageService.ImportItem> items, int batchSize)
        {
            int count = 0;
            DataTable wordTable;
            DMDataContext dataContext;
            // These separators from the current analyse settings are what AddWordRows uses to
            // split each label into words.
            char[] separators = AnalyseSettings.Current.WordsSeparators.ToCharArray(0, AnalyseSettings.Current.WordsSeparators.Length);
            // One DataTable is reused for every batch so its schema is built only once.
            wordTable = CreateWordTable();
            dataContext = new DMDataContext(Session.Current.Connection.ConnectionString);
            try
            {
                foreach (StorageService.ImportItem item in items)
                {
                    if (operation != null && operation.IsCanceled)
                    {
                        // An early return drops rows added since the last flush, but batches
                        // already imported stay written.
                        return;
                    }
                    AddWordRows(item.GetLabel(), wordTable, item.GetEntityId(), separators);
                    count++;
                    if (count >= batchSize)
                    {
                        ExecuteVocabularyImport(wordTable, (SqlConnection)dataContext.Connection);
                        if (doProgressStep != null)
                        {
                            doProgressStep(count);
                        }
                        // Clearing only the rows keeps the table's columns for the next batch, and
                        // resetting count starts the next batch's tally.
                        wordTable.Rows.Clear();
                        count = 0;
                    }
                }
                // This flushes the partial last batch, and it is skipped when cancellation was
                // flagged after the last item.
                if (count > 0 && (operation == null || !operation.IsCanceled))
                {
                    ExecuteVocabularyImport(wordTable, (SqlConnection)dataContext.Connection);
                    if (doProgressStep != null)
                    {
                        doProgressStep(count);
                    }
                }
            }
            finally
            {
                // The data context is disposed on every exit path, including cancellation and
                // import failures.
                dataContext.Dispose();
            }
        }

        /// <summary>
        /// The nested try/finally blocks dispose services in reverse order of creation, even when
        /// creation or the save throws.
        /// </summary>
        public void SaveGeneretedHierarchy(SortedDictionary<string, IHierarchyNode> definitionTree, List<string> constStringValue, CalculateAsync operation, DoProgressStep doProgressStep, InitProgressStepDelegate initNextStep)
        {
            IRegexpService regexpService;
            IDefinitionService definitionService = ServiceFactory.CreateDefinitionService(true);
            try
            {
                regexpService = ServiceFactory.CreateRegexpService(true);
                try
                {
                    using (IRulesService rulesService = ServiceFactory.CreateRulesService(true))
                    {
                        using (ServiceFactory.CreateVocabularyService(true))
                        {
                            // The generation helper starts from the current regexp trees and uses
                            // generation settings taken from the current import settings.
                            RegexpGenerationHelper generationHelper = new RegexpGenerationHelper(regexpService.GetRegexpTrees(), new GenerateSettings(ImportSettings.Current));
                            AutoCreateNameHelper nameHelper = new AutoCreateNameHelper(regexpService.GetAllRegexpNames(), string.Empty);
                            try
                            {
                                SaveImportStructure(definitionTree, regexpService, rulesService, generationHelper, nameHelper, doProgressStep, initNextStep);
                            }
                            finally
                            {
                                // Property definition locks are released whether
                                // SaveImportStructure succeeds or throws.
                                definitionService.ReleasePropertyDefinitionLocks();
                            }
                        }
                    }
                }
                finally
                {
                    if (regexpService != null)
                    {
                        regexpService.Dispose();
                    }
                }
            }
            finally
            {
                if (definitionService != null)
                {
                    definitionService.Dispose();
                }
            }
        }
    }
}
