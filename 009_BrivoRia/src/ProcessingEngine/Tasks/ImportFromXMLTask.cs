/*
 * Imports data from an XML directory through the storage service. Then, when easy categorization
 * is on and the task is not cancelled, it splits the vocabulary words into pages with progress
 * reporting. The project is reloaded afterwards in every case. Cancel reaches both steps: through
 * an int flag the import reads by reference, and through the CalculateAsync used for the split.
 */
using System.Threading;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Settings;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Import data from XML")]
    internal class ImportFromXMLTask : BaseTask<ImportFromXMLTaskData>
    {
        /// <summary>
        /// Set to 1 by Cancel through Interlocked, and passed by ref so the import can see it while
        /// it runs.
        /// </summary>
        private int isTaskCanceled;
        private CalculateAsync calculateAsync;

        protected override TaskWorkResult Execute(ImportFromXMLTaskData data)
        {
            Data.Stage = "Import data.";
            ReportProgress(0);
            try
            {
                using (var service = ServiceFactory.CreateStorageService())
                {
                    service.ImportFromXML(data.Directory, true, ref isTaskCanceled);
                }
                if (AnalyseSettings.Current.EasyCategorization && (!CancelationPending))
                {
                    Data.Stage = "Generate a dictionary from Vocabulary..";
                    using (var vocabularyService = ServiceFactory.CreateVocabularyService())
                    {
                        int totalWordCount = vocabularyService.GetVocabularyWordCount();
                        // This is integer division, so 2500 words with a page size of 1000 give 2
                        // and the remainder is dropped.
                        int totalThreadCount = totalWordCount/GlobalData.PageSize;
                        InitProgress(totalThreadCount, totalWordCount);
                        calculateAsync = new CalculateAsync();
                        vocabularyService.SplitVocabularyWords(calculateAsync, DoProgressStep, GlobalData.PageSize);
                    }
                }
            }
            finally
            {
                // Runs even when the import throws or is cancelled.
                Core.Entities.Security.Session.Current.ReloadProject();
            }
            return TaskWorkResult.Empty;
        }

        public override void Cancel()
        {
            base.Cancel();
            Interlocked.Exchange(ref isTaskCanceled, 1);
            // Null until the vocabulary split starts, so a cancel before then sets only the flags.
            if (calculateAsync != null)
            {
                calculateAsync.Cancel();
            }
        }
    }

    [EngineTaskData("Import data from XML")]
    public class ImportFromXMLTaskData
    {
        public string Directory { get; private set; }

        public ImportFromXMLTaskData(string directory)
        {
            Directory = directory;
        }
    }
}
