/*
 * Bundles what ExportTask needs: the storage whose table is exported, the target kind, the target
 * table name, and the connection string, which for XML and JSON targets is the output file path.
 */
using BrivoRia.Core.Entities.Data;
using BrivoRia.Data.DataStorage;
using BrivoRia.Engine.Attributes;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Processing export")]
    public class ExportTaskData
    {
        public DataStorage Storage { get; private set; }
        public SourceDb DBType { get; private set; }
        public string ConnectionString { get; private set; }
        public string TableName { get; private set; }

        public ExportTaskData(DataStorage storage, SourceDb dbType, string connectionString, string tableName)
        {
            Storage = storage;
            DBType = dbType;
            ConnectionString = connectionString;
            TableName = tableName;
        }
    }
}
