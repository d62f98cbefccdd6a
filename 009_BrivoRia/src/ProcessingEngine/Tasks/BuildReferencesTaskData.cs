/*
 * Wraps one data storage as the input of the task registered as "Build references"; it is set once
 * at construction.
 */
using BrivoRia.Data.DataStorage;
using BrivoRia.Engine.Attributes;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Build references")]
    public class BuildReferencesTaskData
    {
        public DataStorage Storage { get; private set; }

        public BuildReferencesTaskData(DataStorage storage)
        {
            Storage = storage;
        }
    }
}
