/*
 * Lightweight entry for a master data table, holding its id, table name, creation date and creator
 * without the fields or rows that MasterTable carries.
 */
using System;

namespace BrivoRia.Core.Entities.Data
{
    public class MasterDataListItem
    {
        #region Fields (4)

        private Guid id;
        private string tableName;
        /// <summary>
        /// Reads DateTime.MinValue until set, since no constructor assigns it.
        /// </summary>
        private DateTime createDate;
        private string createdBy;

        #endregion Fields

        #region Constructors (1)

        public MasterDataListItem() { }

        #endregion Constructors

        #region Properties (4)

        public Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string TableName
        {
            get { return this.tableName; }
            set { this.tableName = value; }
        }

        public DateTime CreateDate
        {
            get { return this.createDate; }
            set { this.createDate = value; }
        }

        public string CreatedBy
        {
            get { return this.createdBy; }
            set { this.createdBy = value; }
        }

        #endregion Properties
    }
}
