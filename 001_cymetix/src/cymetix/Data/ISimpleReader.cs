/*
 * IFields exposes a Fields collection. ISimpleReader adds running a command text, marking fields,
 * stepping rows with Read, fetching values by column index, and naming data sources by identifier.
 */
namespace cymetix.Data
{
    public interface IFields
    {
        Fields Fields 
        {
            get;
        }
    }
    public interface ISimpleReader : IFields
    {
        void ExecuteReader(string cmdText, bool toDetermineFields);
        void MarkFieldsForRead(); 
        
        bool Read();
        
        int FieldCount { get;}
        object Value(int columnIndex);
        int DataSourceId { get; set; }
        string GetDataSourceName(int dataSourceId);
    }
}
