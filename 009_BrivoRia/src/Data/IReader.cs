/*
 * Full reader contract built on the simple reader: it gets and sets configuration, lists tables as
 * a DataTable, reads a table by schema and name, creates tables with an optional overwrite dialog,
 * inserts rows, and connects or disconnects.
 */
using System.Collections.Generic;
using System.Data;

namespace BrivoRia.Data
{
    public interface IReader : ISimpleReader, IFields
    {
        ReaderConfiguration GetConfiguration();

        void SetConfiguration(ReaderConfiguration configuration);

        void ReadTable(string schemaName, string tableName, bool toDetermineFields);

        DataTable GetTables();

        bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog);

        void InsertValues(string tableName, List<object> values, List<Field> fields);

        void Connect();

        void Disconnect();

        string TypeIdentification { get; }

        string FileName { get; set; }
    }
}
