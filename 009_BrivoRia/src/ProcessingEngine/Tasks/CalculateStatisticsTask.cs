/*
 * Runs the categorizer over the selected raw records one page at a time, then counts for each
 * record source how many records matched rules of each attribute. Execute starts an asynchronous
 * analysis of a page and blocks on pageAnalyzedEvent until OnItemAnalyzed sees the operation
 * completed. Item callbacks before that only advance progress. A failed page rethrows its error,
 * and Cancel stops the loop and the running operation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using BrivoRia.Analysis.Categorization;
using BrivoRia.Analysis.Objects;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Async;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    /// <summary>
    /// Calculates the best category of every selected record of the project, page by page, and
    /// saves it with the record; then stores per data set how many records each attribute matched.
    /// </summary>
    [EngineTask(TaskNames.CalculateCategoryTask)]
    public class CalculateStatisticsTask : BaseTask<CalculateStatisticsTaskData>
    {
        /// <summary>
        /// Starts unsignaled. It is reset before each page and set by OnItemAnalyzed on completion,
        /// so Execute reads a page's results only after its analysis ends.
        /// </summary>
        private readonly ManualResetEvent pageAnalyzedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Kept in a field so Cancel can reach the operation of the page in progress; it is null
        /// until the first page starts.
        /// </summary>
        private IAsyncOperation<bool, ProgressChangedEventArgs> analyzeOperation;

        protected override TaskWorkResult Execute(CalculateStatisticsTaskData data)
        {
            Data.Stage = "Loading rules..";
            ReportProgress(MarqueeProgress);

            if (DMController.AnalyzeRules == null)
            {
                DMController.ReloadRules();
            }

            Data.Stage = "Calculating categories..";

            BaseCategorizer categorizer = BaseCategorizer.CreateCategorizer();
            CategorizationSettings settings = new CategorizationSettings();

            using (IDataSourceService dataSource = ServiceFactory.CreateDataSourceService(true))
            {
                // The progress total is the selected record count, and OnItemAnalyzed adds one
                // step for each analyzed record.
                InitProgress(dataSource.GetSelectedRawDataCount());
                // The outer key is a record's SourceId, the inner key a rule's PropertyId, and the
                // value the number of records.
                var productCountForAttribute = new Dictionary<Guid, Dictionary<Guid, int>>();

                // Pages start at 1 and page++ moves on: with three full pages the loop analyzes
                // pages 1, 2 and 3, then stops when page 4 comes back empty.
                int page = 1;
                List<RawData> rawDatas = dataSource.GetRawDataPage(page++);

                while (rawDatas.Count > 0 && !CancelationPending)
                {
                    // The event stays set after the previous page, so without the reset WaitOne
                    // would return at once.
                    pageAnalyzedEvent.Reset();
                    analyzeOperation = categorizer.BeginAnalyzeAsync(rawDatas, DMController.AnalyzeRules, false, OnItemAnalyzed, settings,
                        DMController.regexpTreeForParent, DMController.DefinitionsInfo, skipCheckActualDefinition: true, saveStandardValue: true);
                    pageAnalyzedEvent.WaitOne();

                    Exception error;
                    // A failed page stops the task here, and the counts gathered so far are not
                    // stored.
                    if (!analyzeOperation.GetResult(out error))
                    {
                        throw error;
                    }

                    foreach (RawData rawData in rawDatas)
                    {
                        Dictionary<Guid, int> counts;
                        if (!productCountForAttribute.TryGetValue(rawData.SourceId, out counts))
                        {
                            counts = new Dictionary<Guid, int>();
                            productCountForAttribute.Add(rawData.SourceId, counts);
                        }
                        // Each attribute counts a record once, however often it matched.
                        foreach (Guid propertyId in (rawData.AppliedMatches ?? new Dictionary<CategoryScore, List<ProductDefinitionScore>>())
                            .Values.SelectMany(m => m).Where(m => m.Rule != null).Select(m => m.Rule.PropertyId).Distinct())
                        {
                            int count;
                            // TryGetValue leaves count at 0 for an unseen attribute, so its first
                            // record stores 1. A record whose matches name rules of A, A and B
                            // adds one to A and one to B.
                            counts.TryGetValue(propertyId, out count);
                            counts[propertyId] = count + 1;
                        }
                    }

                    rawDatas = dataSource.GetRawDataPage(page++);
                }

                // After a cancel, the partial counts are dropped instead of saved.
                if (!CancelationPending)
                {
                    dataSource.SetProductCountForAttribute(productCountForAttribute);
                }
            }

            return new TaskWorkResult();
        }

        public override void Cancel()
        {
            base.Cancel();
            // The null check covers a cancel that comes before the first page has started.
            analyzeOperation?.Cancel();
        }

        /// <summary>
        /// Called once for each analyzed item, and once more when the page is done.
        /// </summary>
        private void OnItemAnalyzed(IAsyncOperation<bool, ProgressChangedEventArgs> operation)
        {
            // Until completion each call is one progress step; the completed call wakes Execute.
            if (!operation.IsCompleted)
            {
                DoProgressStep();
            }
            else
            {
                pageAnalyzedEvent.Set();
            }
        }
    }
}
