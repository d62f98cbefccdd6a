/*
 * Holds a master data table in full: its id and name, its import field collection, its rows as a
 * DataTable, and when and by whom it was created. Every member is a plain settable value.
 */
using BrivoRia.Core.Collections;
using System;
using System.Data;

namespace BrivoRia.Core.Entities.Data
{
    public class MasterTable
    {
        #region Fields (6)

        private Guid id;
        private string tableName;
        /// <summary>
        /// Null until assigned; the collection is stored by reference, not copied.
        /// </summary>
        private ImportFieldCollection fields;
        private DataTable data;
        private DateTime createDate;
        private string createdBy;

        #endregion Fields

        #region Constructors (1)

        public MasterTable() { }

        #endregion Constructors

        #region Properties (6)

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

        public ImportFieldCollection Fields
        {
            get { return this.fields; }
            set { this.fields = value; }
        }

        /// <summary>
        /// Datas returns the stored DataTable object itself, so rows changed through it change the
        /// table held here.
        /// </summary>
        public DataTable Datas
        {
            get { return this.data; }
            set { this.data = value; }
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
