/*
 * Connects to MySQL through the MySql.Data client, building on DbHelper. Both constructors first
 * set backtick identifier quoting, a blob column type and a text length limit, then create the
 * connection string builder. CreateConnection keeps the new connection in the shared field.
 * GetTables lists the tables of the database named in that builder. The data source is a server
 * database, not a file.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;

using MySql.Data.MySqlClient;

using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Data
{
	/// <summary>
	/// MySql data source.
	/// </summary>
    internal class MysqlDbHelper : DbHelper
	{
		#region Constructors

		public MysqlDbHelper()
		{
            // Dialect settings are set before the builder is created, in both constructors.
            initSqlSpecificVariables();

			dbConnectionStringBuilder = new MySqlConnectionStringBuilder();
		}
       
        public MysqlDbHelper(string connString) 
        {
            initSqlSpecificVariables();
            dbConnectionStringBuilder = new MySqlConnectionStringBuilder( connString );

        }
     
        #endregion

        #region Accessors

        public string Database
        {
            get
            {
                string db = String.Empty;
                // Reads as empty when no builder exists.
                if(dbConnectionStringBuilder != null)
                {
                    db = (dbConnectionStringBuilder as MySqlConnectionStringBuilder).Database;
                }
                return db;
            }
        }

        #endregion

        #region Methods

        private void initSqlSpecificVariables()
        {
            // MySQL quotes identifiers with backticks, not square brackets.
            leftIdentifierQuote = rightIdentifierQuote = "`";
            blobFieldType = "blob";
            ncharLimit = 255;
        }

		public override DbConnection CreateConnection()
		{
			// Stores the connection in the shared field as well as returning it.
			connection = new MySqlConnection(dbConnectionStringBuilder.ToString());
			return connection;
		}
        
		protected override DbCommand createCommand(string cmdText, DbConnection conn)
		{
			return new MySqlCommand(cmdText, conn as MySqlConnection);
		}

        protected override DbDataAdapter createAdapter()
        {
            return new MySqlDataAdapter();
        }

        protected override void determinePkFiledNames(string schemaName, string tableName)
		{
            // MySql doesn't support Schemas
        }

        /// <summary>
        /// Written as year/month/day hour:minute:second.millisecond with no zero-padding except the three-digit millisecond, so
        /// 9:05:03 comes out as 9:5:3.
        /// </summary>
        protected override string ConvertDateTimeToString(DateTime date)
        {
            StringBuilder sb = new StringBuilder();
            
            sb.Append(date.Year.ToString());
            sb.Append("/");
            sb.Append(date.Month.ToString());
            sb.Append("/");
            sb.Append(date.Day.ToString());
            sb.Append(" ");
            sb.Append(date.Hour.ToString());
            sb.Append(":");
            sb.Append(date.Minute.ToString());
            sb.Append(":");
            sb.Append(date.Second.ToString());
            sb.Append(".");
            sb.Append(date.Millisecond.ToString("000"));

            return sb.ToString();
        }

        #endregion

        #region Imported functions

        public override DataTable GetTables()
        {
            DataTable tableInfoTable = createTablesInfoTable();

            string database = Database ?? String.Empty;
            // Doubling any backtick keeps the name inside one quoted identifier. A missing
            // database name yields an empty identifier.
            DataTable dt = ExecuteCmd("SHOW TABLES FROM `" + database.Replace("`", "``") + "`");

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow tableInfoRow = tableInfoTable.NewRow();

                tableInfoRow[0] = "";
                // SHOW TABLES returns one column holding the table name. It goes in the second
                // slot, and the first and third slots are left blank.
                tableInfoRow[1] = dt.Rows[i][0];
                tableInfoRow[2] = "";

                tableInfoTable.Rows.Add(tableInfoRow);
            }

            return tableInfoTable;
        }
        #endregion

        #region Accessors

        public override string TypeIdentification
        {
            get
            {
                return SourceDb.Mysql.ToString();
            }
        }

        public override string FileName
        {
            // Always empty, and assignments are ignored.
            get { return ""; }
            set { /* nothing since DB is used */}
        }

        #endregion
	}
}
