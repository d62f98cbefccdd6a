/*
 * Input for ImportSourceTask: the source description, a reader whose configuration supplies the
 * SELECT command for custom SQL sources, and a row limit passed on to the storage read loop.
 */
using BrivoRia.Core.DataStorage;
using BrivoRia.Engine.Attributes;
using BrivoRia.Data;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Import Source")]
    public class ImportSourceTaskData
    {
        public DataSource Source { get; private set; }
        public IReader Reader { get; private set; }
        public int RowLimit { get; private set; }

        public ImportSourceTaskData(DataSource source, IReader reader, int rowLimit)
        {
            Source = source;
            Reader = reader;
            RowLimit = rowLimit;
        }
    }
}
