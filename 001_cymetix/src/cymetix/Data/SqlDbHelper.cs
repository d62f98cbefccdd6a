/*
 * Gives the shared DbHelper base its SQL Server behaviour. Connection settings live in the
 * inherited dbConnectionStringBuilder as a SqlConnectionStringBuilder, and each new SqlConnection
 * is built from its current text. Commands run without a time limit. Primary key columns are
 * looked up through INFORMATION_SCHEMA and appended to the inherited pkFieldNames list. Closing a
 * connection and disconnecting both also clear every SqlClient connection pool in the process.
 */
using BrivoRia.Core.Entities.Data;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace cymetix.Data
{
    public class SqlDbHelper : DbHelper
    {
        public SqlDbHelper()
            : base()
        {
            // Starts with an empty builder, so connection settings have to be filled in on the
            // inherited builder before a connection is created.
            dbConnectionStringBuilder = new SqlConnectionStringBuilder();
        }

        public SqlDbHelper(string connString)
            : base()
        {
            // SqlConnectionStringBuilder parses the string here and throws ArgumentException on an
            // unknown keyword or malformed text.
            dbConnectionStringBuilder = new SqlConnectionStringBuilder(connString);
        }

        public override DbConnection CreateConnection()
        {
            // Each call returns a new, unopened connection built from the builder as it is now, so
            // later builder changes affect only connections created afterward.
            return new SqlConnection(dbConnectionStringBuilder.ToString());
        }

        protected override DbCommand createCommand(string cmdText, DbConnection conn)
        {
            // In SqlClient a CommandTimeout of 0 means no limit, so a slow query waits as long as
            // the server takes.
            return new SqlCommand(cmdText, conn as SqlConnection) { CommandTimeout = 0 };
        }

        protected override DbDataAdapter createAdapter()
        {
            return new SqlDataAdapter();
        }

        protected override void determinePkFiledNames(string schemaName, string tableName)
        {
            // Doubling single quotes keeps each name inside its T-SQL string literal; for example
            // O'Brien becomes O''Brien. A null name concatenates as an empty literal.
            string safeSchemaName = schemaName == null ? null : schemaName.Replace("'", "''");
            string safeTableName = tableName == null ? null : tableName.Replace("'", "''");
            string cmdText =
@"select 
  u.COLUMN_NAME,
  u.ORDINAL_POSITION
from INFORMATION_SCHEMA.TABLE_CONSTRAINTS c
     inner join INFORMATION_SCHEMA.KEY_COLUMN_USAGE u on (c.CONSTRAINT_SCHEMA = u.CONSTRAINT_SCHEMA and c.CONSTRAINT_NAME = u.CONSTRAINT_NAME)
where c.CONSTRAINT_TYPE = 'PRIMARY KEY' and 
      c.TABLE_SCHEMA = '" + safeSchemaName + @"' and
      u.TABLE_NAME = '" + safeTableName + @"'";

            DataTable dt = ExecuteCmd(cmdText, true);
            // Column names are appended to the inherited pkFieldNames in the order the rows come
            // back; the list is not cleared here.
            foreach (DataRow dr in dt.Rows)
            {
                pkFieldNames.Add((string)dr["COLUMN_NAME"]);
            }
        }

        /// <summary>
        /// Produces text such as "5 Mar 2021 9:7:3.045"; parts other than milliseconds are not
        /// zero-padded, so single-digit times appear without leading zeros.
        /// </summary>
        protected override string ConvertDateTimeToString(DateTime date)
        {
            // Month names come from the switch rather than from culture formatting, so the text
            // does not depend on the current culture's month names.
            StringBuilder cmd = new StringBuilder();
            cmd.Append(date.Day.ToString());
            cmd.Append(" ");
            switch (date.Month)
            {
                case 1:
                    cmd.Append("Jan ");
                    break;
                case 2:
                    cmd.Append("Feb ");
                    break;
                case 3:
                    cmd.Append("Mar ");
                    break;
                case 4:
                    cmd.Append("Apr ");
                    break;
                case 5:
                    cmd.Append("May ");
                    break;
                case 6:
                    cmd.Append("Jun ");
                    break;
                case 7:
                    cmd.Append("Jul ");
                    break;
                case 8:
                    cmd.Append("Aug ");
                    break;
                case 9:
                    cmd.Append("Sep ");
                    break;
                case 10:
                    cmd.Append("Oct ");
                    break;
                case 11:
                    cmd.Append("Nov ");
                    break;
                case 12:
                    cmd.Append("Dec ");
                    break;
            }
            cmd.Append(date.Year.ToString());
            cmd.Append(" ");
            cmd.Append(date.Hour.ToString());
            cmd.Append(":");
            cmd.Append(date.Minute.ToString());
            cmd.Append(":");
            cmd.Append(date.Second.ToString());
            cmd.Append(".");
            // Only the milliseconds are padded to three digits; for example 45 becomes "045".
            cmd.Append(date.Millisecond.ToString("000"));

            return cmd.ToString();
        }

        internal override void closeConnection(DbConnection conn)
        {
            base.closeConnection(conn);
            // Clearing all pools releases the pooled physical connections instead of keeping them
            // for reuse, and this affects every SqlClient pool in the process.
            SqlConnection.ClearAllPools();
        }

        public override DataTable GetTables()
        {
            // One row per table or view, with its schema and type, sorted by schema and then by
            // name.
            return ExecuteCmd("select TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE from INFORMATION_SCHEMA.TABLES order by TABLE_SCHEMA, TABLE_NAME");
        }

        public override string TypeIdentification
        {
            get
            {
                return SourceDb.SqlServer.ToString();
            }
        }

        public override string FileName
        {
            // A SQL Server source has no file, so the getter returns an empty string and the
            // setter discards its value.
            get { return ""; }
            set { }
        }

        public override void Disconnect()
        {
            base.Disconnect();
            // Clears all pools here as well, for the same reason as in closeConnection.
            SqlConnection.ClearAllPools();
        }
    }
}
