using System.Data;

using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Data
{
    /// <summary>
    /// Holds the settings needed to recreate a reader, including the saved column settings table.
    /// </summary>
    public class ReaderConfiguration
    {
        private string appStoragePathPlaceHolder
        {
            get { return "<AppStorageFolder>";  }
        }

        #region Fields

        private string dataSourceTypeDescription;
        private int dataSetId;

        private bool displayData;

        private string configurationString;

        private string schemaName;
        private string tableName;

        private string selectCmd;
        private string fileName;

        private DataTable columnsSettings;

        #endregion

        #region Accessors

        //! \brief <a href="../Main/Data_sources_and_merge_parameters_reference.htm">Database type </a>tag which identifies specific reader i.e. Text, Excel, SqlServer...
        public string DataSourceTypeDescription
        {
            get { return dataSourceTypeDescription; }
            set { dataSourceTypeDescription = value; }
        }

        /// <summary>
        /// Derived from DataSourceTypeDescription on every read. An unrecognised description gives
        /// Excel.
        /// </summary>
        public SourceDb DataSourceType
        {
            get { return IReaderHelper.GetDbTypeFromTypeIdentification(DataSourceTypeDescription); }
        }

        public int DataSourceId
        {
            get { return dataSetId; }
            set { dataSetId = value; }
        }

        public bool DisplayData
        {
            get { return displayData; }
            set { displayData = value; }
        }

        //! \brief Selected connection string for database
        public string ConfigurationString
        {
            get { return configurationString; }
            set { configurationString = value; }
        }

        //! \brief File, database schema name
        public string SchemaName
        {
            get { return schemaName; }
            set { schemaName = value; }
        }

        //! \brief File, database table name
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        //! \brief File, database full file name
        public string FullTablename
        {
            // Brackets each part, so schema "dbo" and table "Orders" give "[dbo].[Orders]". An
            // empty schema gives "[].[Orders]".
            get
            {
                return "[" + SchemaName + "].[" + TableName + "]";
            }
        }

        //! \brief SQL select command obtained from SQL join query syntax
        public string SelectCmd
        {
            get { return selectCmd; }
            set { selectCmd = value; }
        }

        //! \brief HTML link to file
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        
        //! \brief Database columns settings
        public DataTable ColumnsSettings
        {
            get { return columnsSettings; }
            set { columnsSettings = value; }
        }

        #endregion

    }
}
