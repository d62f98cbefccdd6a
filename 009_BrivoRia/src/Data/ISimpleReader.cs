/*
 * Reader contract that executes command text, advances rows with Read, returns column values by
 * index and names data sources by id.
 */
namespace BrivoRia.Data
{
    public interface ISimpleReader : IFields
    {
        void ExecuteReader(string cmdText, bool toDetermineFields);

        void MarkFieldsForRead();

        bool Read();

        int FieldCount { get; }

        object Value(int columnIndex);

        int DataSourceId { get; set; }

        string GetDataSourceName(int dataSourceId);
    }
}
