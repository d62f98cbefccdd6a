/*
 * Removes a project dictionary by first deleting each of its data sets one at a time, with a
 * progress step per set, and then removing the dictionary itself.
 */
using BrivoRia.BusinessLayer.Interfaces;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using System.Linq;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Remove project dictionary")]
    class RemoveDictionaryTask : BaseTask<RemoveDictionaryTaskData>
    {
        protected override TaskWorkResult Execute(RemoveDictionaryTaskData data)
        {
            Data.Stage = "Remove Dictionary..";

            using (var dictService = ServiceFactory.CreateDictionaryService(true))
            {
                // The ids are copied to an array before any removal, so the loop does not depend
                // on the data sets still being listed.
                var prDictDataSetIds = dictService.GetProjectDictionaryDataSets(data.ProjectDictionaryId).Select(ds => ds.ProjectDictionaryDataSetId).ToArray();

                InitProgress(prDictDataSetIds.Length);
                // No cancellation check is made, so once started, every listed data set is
                // removed.
                for (int i = 0; i < prDictDataSetIds.Length; i++)
                {
                    dictService.RemoveProjectDictionaryDataSet(prDictDataSetIds[i]);
                    DoProgressStep();
                }
                // Called only after the loop has gone through every data set id.
                dictService.RemoveEmptyProjectDictionary(data.ProjectDictionaryId);
            }
            
            return TaskWorkResult.Empty;
        }
    }
}
