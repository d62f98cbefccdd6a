/*
 * Removes the given project dictionary data sets one by one through a single dictionary service,
 * advancing progress by one step for each id; an empty array removes nothing.
 */
using BrivoRia.BusinessLayer.Interfaces;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using System.Linq;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Remove data sets from project dictionary")]
    internal class RemoveDictionaryDataSetsTask : BaseTask<RemoveDictionaryDataSetsTaskData>
    {
        protected override TaskWorkResult Execute(RemoveDictionaryDataSetsTaskData data)
        {
            this.Data.Stage = "Remove Data sets..";

            using (IDictionaryService dictionaryService = ServiceFactory.CreateDictionaryService(true))
            {
                this.InitProgress(data.ProjectDictionaryDataSetsId.Length);
                for (int i = 0; i < data.ProjectDictionaryDataSetsId.Length; i++)
                {
                    dictionaryService.RemoveProjectDictionaryDataSet(data.ProjectDictionaryDataSetsId[i]);
                    this.DoProgressStep();
                }
            }

            return TaskWorkResult.Empty;
        }
    }
}
