/*
 * Reader contract that builds on ISimpleReader. It adds getting, setting and applying a
 * ReaderConfiguration, listing tables as a DataTable, creating tables from Field lists, inserting
 * values, explicit Connect and Disconnect calls, and a file name.
 */
namespace cymetix.Data
{
    using System.Collections.Generic;
    using System.Data;
    
    /// <summary>
    /// Listing IFields again adds nothing, because ISimpleReader already inherits it.
    /// </summary>
    public interface IGardeLioReader : ISimpleReader, IFields
    {
        ReaderConfiguration GetConfiguration();
        void SetConfiguration(ReaderConfiguration configuration);
        void ReadTable(ReaderConfiguration configuration, bool toDetermineFields);
        
        System.Data.DataTable GetTables();
        bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog);
        void InsertValues(string tableName, List<object> values, List<Field> fields);
        void Connect();
        void Disconnect();
        
        string TypeIdentification
        {
            get;
        }

        string FileName
        {
            get;
            set;
        }
    }
}
