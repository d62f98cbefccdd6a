/*
 * Builds a dictionary either from product items or from vocabulary words, chosen by the task
 * data's flag, and reports progress in steps of ten items. Each branch counts its items, sets up
 * progress and creates a cancellable CalculateAsync. It then hands that object, together with
 * DoProgressStep, to the service that does the work. The current session's project is reloaded
 * afterwards, even if generation throws.
 */
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Generate dictionary")]
    internal class GenerateVocabularyTask : BaseTask<GenerateVocabularyTaskData>
    {
        /// <summary>
        /// Kept in a field so that Cancel, which is called outside Execute, can stop the running
        /// generation.
        /// </summary>
        private CalculateAsync calculateAsync;

        protected override TaskWorkResult Execute(GenerateVocabularyTaskData data)
        {
            try
            {
				if (!data.GenerateVocabularyWordDictionary)
				{
                    Data.Stage = "Generate a dictionary from Product Items...";

                    using (var dataSetService = ServiceFactory.CreateDataSourceService(true))
                    {
                        int cnt = dataSetService.GetRawDataCountForNotProcessedDataSets();
                        // There is one progress iteration per ten items, matching the step of 10
                        // passed to the service. For example, 95 items give 9 iterations, and
                        // fewer than 10 items give 0.
                        int iteratinCnt = cnt / 10;
                        InitProgress(iteratinCnt, cnt);
                        calculateAsync = new CalculateAsync();

                        using (var storageService = ServiceFactory.CreateStorageService())
                        {
                            storageService.GenerateVocabularyFromProductItems(calculateAsync, DoProgressStep, 10);
                        }

                        // The project's build-dictionary flag is updated only when generation was
                        // not cancelled.
                        if (!CancelationPending)
                        {
                            dataSetService.UpdateBuildDictionaryForProject(true);
                        }
                    }
				}
				else
				{
                    Data.Stage = "Generate a dictionary from Vocabulary..";

                    using (var vocService = ServiceFactory.CreateVocabularyService(false))
                    {
                        int cnt = vocService.GetVocabularyWordCount();
                        int iteratinCnt = cnt / 10;
                        InitProgress(iteratinCnt, cnt);
                        calculateAsync = new CalculateAsync();

                        vocService.SplitVocabularyWords(calculateAsync, DoProgressStep, 10);
                    }
				}
            }
            finally
            {
                Session.Current.ReloadProject();
            }

            return TaskWorkResult.Empty;
        }

        public override void Cancel()
        {
            base.Cancel();
            // The null check covers a cancel that arrives before Execute has created the
            // CalculateAsync.
            calculateAsync?.Cancel();
        }
    }
}
