/*
 * Input of the data-set removal task: the ids of the project dictionary data sets to remove, taken
 * in array order.
 */
using BrivoRia.Engine.Attributes;
using System.Linq;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Remove data sets from project dictionary")]
    public class RemoveDictionaryDataSetsTaskData
    {
        public int[] ProjectDictionaryDataSetsId { get; set; }

        public RemoveDictionaryDataSetsTaskData(int[] projectDictionaryDataSetsId)
        {
            this.ProjectDictionaryDataSetsId = projectDictionaryDataSetsId;
        }
    }
}
