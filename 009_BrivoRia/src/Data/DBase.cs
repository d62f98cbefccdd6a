/*
 * Configures a reader for dBASE IV tables through OLE DB, building its connection string on the
 * inherited builder from a DBF file path.
 */
using System.Data;
using System.Data.OleDb;
using System.IO;

using BrivoRia.Core.Entities.Data;
using DevExpress.XtraEditors;

namespace BrivoRia.Data {
    /// <summary>
    /// Обертка над чтением DBF файлов.
    /// </summary>
    class DBase: OleDbHelper, IReader
    {
        public DBase():this("")
        {
        }

        /// <summary>
        /// The base constructor gets the folder that contains the file, or the null or empty
        /// argument unchanged, so the parameterless constructor passes an empty string through.
        /// </summary>
        public DBase(string fileName)
            : base(string.IsNullOrEmpty(fileName) ? fileName : Path.GetDirectoryName(fileName))
        {
            (dbConnectionStringBuilder as OleDbConnectionStringBuilder).Provider = GetOleDbProvider();
            // Fixed credentials: user Admin with an empty password, plus the dBASE IV extended
            // property that selects the file format.
            dbConnectionStringBuilder["User ID"] = "Admin";
            dbConnectionStringBuilder["Password"] = "";
            dbConnectionStringBuilder["Extended Properties"] = "dBASE IV";

        }



        public override DataTable GetTables()
        {
           return null;
        }


        protected override void determinePkFiledNames(string schemaName,string tableName)
        {
        } 

        public override string TypeIdentification
        {
            get { return SourceDb.DBase.ToString(); }
        }
        public override string FileName
        {
            // FileName reads and writes the builder's DataSource directly.
            get { return (dbConnectionStringBuilder as OleDbConnectionStringBuilder).DataSource; }
            set { (dbConnectionStringBuilder as OleDbConnectionStringBuilder).DataSource = value; }
        }
    }
}
