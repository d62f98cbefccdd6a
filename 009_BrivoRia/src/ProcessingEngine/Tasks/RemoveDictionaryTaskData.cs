/*
 * Holds the id of the project dictionary that the removal task deletes along with its data sets.
 */
using BrivoRia.Engine.Attributes;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Remove project dictionary")]
    public class RemoveDictionaryTaskData
    {
        public int ProjectDictionaryId { get; set; }

        public RemoveDictionaryTaskData(int projectDictionaryId)
        {
            ProjectDictionaryId = projectDictionaryId;
        }
    }
}
