using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    /// saves it with the record.
    /// </summary>
    [EngineTask(TaskNames.CalculateCategoryTask)]
    public class CalculateStatisticsTask : BaseTask<CalculateStatisticsTaskData>
    {
        private readonly ManualResetEvent pageAnalyzedEvent = new ManualResetEvent(false);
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
                InitProgress(dataSource.GetSelectedRawDataCount());

                int page = 1;
                List<RawData> rawDatas = dataSource.GetRawDataPage(page++);

                while (rawDatas.Count > 0 && !CancelationPending)
                {
                    pageAnalyzedEvent.Reset();
                    analyzeOperation = categorizer.BeginAnalyzeAsync(rawDatas, DMController.AnalyzeRules, false, OnItemAnalyzed, settings,
                        DMController.regexpTreeForParent, DMController.DefinitionsInfo, skipCheckActualDefinition: true, saveStandardValue: true);
                    pageAnalyzedEvent.WaitOne();

                    Exception error;
                    if (!analyzeOperation.GetResult(out error))
                    {
                        throw error;
                    }

                    rawDatas = dataSource.GetRawDataPage(page++);
                }
            }

            return new TaskWorkResult();
        }

        public override void Cancel()
        {
            base.Cancel();
            analyzeOperation?.Cancel();
        }

        /// <summary>
        /// Called once for each analyzed item, and once more when the page is done.
        /// </summary>
        private void OnItemAnalyzed(IAsyncOperation<bool, ProgressChangedEventArgs> operation)
        {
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
