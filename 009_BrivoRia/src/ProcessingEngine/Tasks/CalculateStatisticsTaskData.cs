using BrivoRia.Data.DataStorage;
using BrivoRia.Engine.Attributes;

namespace BrivoRia.ProcessingEngine.Tasks
{
    /// <summary>
    /// Input of the category calculation over the project's records.
    /// </summary>
    [EngineTaskData(TaskNames.CalculateCategoryTask)]
    public class CalculateStatisticsTaskData
    {
        public DataStorage Storage { get; private set; }

        public CalculateStatisticsTaskData(DataStorage storage)
        {
            Storage = storage;
        }
    }
}
