/*
 * Holds one table to import together with its connection details, role flags and display metadata,
 * as plain get/set properties over private fields.
 */
using System;
using System.Data;
using BrivoRia.Core.Collections;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Core.DataStorage
{
    /// <summary>
    ///     Represents one table from DB that will be imported
    /// </summary>
    public class DataSource
    {
        
        #region Constructors

        /// <summary>
        ///     Constructor
        /// </summary>
        public DataSource()
        {
            // Fields and Data start as empty objects so a new instance can be filled without null
            // checks; the flags start false, Index at 0 and the strings null.
            Fields = new ImportFieldCollection();
            Data = new DataTable();
        }

        #endregion

        private ImportFieldCollection _fields;
        private DataTable _dataTable;
        private int _sourceIndex;
        private bool _isMaster;
        private bool _isToMatch;
        private SourceDb _sourceDb;
        private string _connectionString;
        private bool _onlyView;
        private string _setCaption;
        private string _setDescription;
        private Guid _folderId;
        /// <summary>
        /// Replacing Fields or Data swaps the whole object; the setters accept null and do no
        /// copying.
        /// </summary>
        public ImportFieldCollection Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        public DataTable Data
        {
            get { return _dataTable; }
            set { _dataTable = value; }
        }
        /// <summary>
        /// Nothing here checks the range of Index or its uniqueness across sources.
        /// </summary>
        public int Index
        {
            get { return _sourceIndex; }
            set { _sourceIndex = value; }
        }
        public bool IsMaster
        {
            get { return _isMaster; }
            set { _isMaster = value; }
        }
        public bool IsToMatch
        {
            get { return _isToMatch; }
            set { _isToMatch = value; }
        }
        /// <summary>
        /// Read straight from the DataTable, so it follows any later change to Data.TableName and
        /// throws if Data has been set to null.
        /// </summary>
        public string TableName
        {
            get { return Data.TableName; }
        }

        public SourceDb SourceDbType
        {
            get { return _sourceDb; }
            set { _sourceDb = value; }
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        public Boolean OnlyView
        {
            get { return _onlyView; }
            set { _onlyView = value; }
        }
        public string DataSetCaption {
            get { return _setCaption; }
            set { _setCaption = value; }
        }

        public string DataSetDescription {
            get { return _setDescription; }
            set { _setDescription = value; }
        }
        /// <summary>
        /// Stored in _folderId and stays Guid.Empty until it is assigned.
        /// </summary>
        public Guid FolderId {
            get { return _folderId; }
            set { _folderId = value; }
        }
    }
}
