/*
 * Mutable progress counters that tasks update and report through state events.
 */
namespace BrivoRia.Engine
{
    public class TaskProgressData
    {
        public string Stage { get; set; }

        public double AllItemsCount { get; set; }

        public double ProcessedItemsCount { get; set; }
    }
}
