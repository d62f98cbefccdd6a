/*
 * Describes a data set: its table, source type and connection string, the project and folder it
 * belongs to, when and by whom it was created, its row count and a selection flag. DataSetCaption
 * and DataSetDescription fall back to other properties while their own fields are null. Every
 * other member is a plain settable value.
 */
using System;

namespace BrivoRia.Core.Entities.Data
{
    /// <summary>
    /// Represents DataSet
    /// </summary>
    public class DataSet
    {
        #region Fields (13)

        private Guid id;
        private bool isSelected;
        private string tableName;
        private SourceDb sourceType;
        private string connectionString;
        /// <summary>
        /// Reads DateTime.MinValue until set, since it has no initial value.
        /// </summary>
        private DateTime createDate;
        private string userName;
        private Guid projectId;
        private string dataSetCaption;
        private string dataSetDescription;
        /// <summary>
        /// The row count is stored as given and is not tied to any data actually held here.
        /// </summary>
        private Int32 dataSetRows;
        private string folderName;
        private Guid folderId;

        #endregion Fields

        #region Constructors (1)

        public DataSet() { }

        #endregion Constructors

        #region Properties (13)

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        public SourceDb SourceType
        {
            get { return sourceType; }
            set { sourceType = value; }
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public Guid ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }

        public string DataSetCaption
        {
            // While the caption is null the table name is shown: with no caption and TableName
            // "Orders" this reads "Orders". Setting the caption back to null restores that
            // fallback, while an empty string is returned as it is.
            get { return dataSetCaption ?? TableName; }
            set { dataSetCaption = value; }
        }

        public string DataSetDescription
        {
            // Works like DataSetCaption: an unset description reads as the ConnectionString.
            get { return dataSetDescription ?? ConnectionString; }
            set { dataSetDescription = value; }
        }

        public Int32 DataSetRows
        {
            get { return dataSetRows; }
            set { this.dataSetRows = value; }
        }

        public string FolderName
        {
            get { return this.folderName; }
            set { this.folderName = value; }
        }

        public Guid FolderId
        {
            get { return this.folderId; }
            set { this.folderId = value; }
        }

        #endregion Properties
    }
}
