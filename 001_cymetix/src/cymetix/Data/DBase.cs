/*
 * Reads dBASE IV tables through OLE DB. The data source is the directory and the table is one file
 * in it, so the path is kept in two parts: the builder's DataSource holds the directory and
 * fileNameOnly holds the file name. FileName joins the two parts back into one path and splits a
 * new path the same way.
 */
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace cymetix.Data
{
	class DBase : OleDbHelper, IGardeLioReader
    {
		public DBase() : this ("") { }
		
		/// <summary>
		/// For example, "C:\d\cust.dbf" gives the DataSource "C:\d" and fileNameOnly "cust.dbf". A
		/// null or empty name leaves both parts empty.
		/// </summary>
		public DBase (string fileName) : base(string.IsNullOrEmpty(fileName) ? "": Path.GetDirectoryName(fileName))
        {
			((OleDbConnectionStringBuilder)this.dbConnectionStringBuilder).Provider = this.GetOleDbProvider();
            ((OleDbConnectionStringBuilder)this.dbConnectionStringBuilder).Add("User ID", "Admin");
            ((OleDbConnectionStringBuilder)this.dbConnectionStringBuilder).Add("Password", "");
            ((OleDbConnectionStringBuilder)this.dbConnectionStringBuilder).Add("Extended Properties", "dBASE IV");

            if (!string.IsNullOrEmpty(fileName))
                this.fileNameOnly = Path.GetFileName(fileName);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the value set at construction is
        /// not overwritten.
        /// </summary>
        private string fileNameOnly = "";

		public override DataTable GetTables()
		{
			return null;
		}

		/// <summary>
		/// dBASE files are given no primary-key field names.
		/// </summary>
		protected override void  determinePkFiledNames(string schemaName, string tableName)
		{}
        #region IGardeLioReader Members

        public override string TypeIdentification
        {
            get { return BrivoRia.Core.Entities.Data.SourceDb.DBase.ToString(); }
        }

        #endregion
        #region IGardeLioReader Members

        public override string FileName
        {
            get { return Path.Combine(((OleDbConnectionStringBuilder)this.dbConnectionStringBuilder).DataSource, this.fileNameOnly); }
            set 
            {
                ((OleDbConnectionStringBuilder)this.dbConnectionStringBuilder).DataSource = Path.GetDirectoryName(value);
                this.fileNameOnly = Path.GetFileName(value);
            }
        }

        #endregion
    }
}
