/*
 * Connects the shared DbHelper base to ODBC sources. The constructors keep the connection string
 * in an OdbcConnectionStringBuilder, and the overrides build ODBC connections, commands and
 * adapters from it. GetTables opens its own connection, reads the driver's table list and drops
 * every table that toAddTable rejects. Dates are written as text in a fixed year-first pattern,
 * and the source reports no file name.
 */
using System;
using System.Text;
using System.Data.Odbc;
using System.Data;
using System.Data.Common;

namespace cymetix.Data
{
    public class OdbcHelper : DbHelper
    {
        public OdbcHelper() 
        {
            dbConnectionStringBuilder = new OdbcConnectionStringBuilder();
        }

        public OdbcHelper(string connectionString)
        {
            dbConnectionStringBuilder = new OdbcConnectionStringBuilder(connectionString);
        }


        /// <summary>
        /// Each call builds a new connection from the current builder text and also stores it in
        /// the inherited connection field, replacing whatever was there.
        /// </summary>
        public override DbConnection CreateConnection()
        {
            connection = new OdbcConnection(dbConnectionStringBuilder.ToString());
            
            return connection; 
        }

        protected override DbCommand createCommand(string cmdText, DbConnection conn)
        {
            return new OdbcCommand(cmdText, conn as OdbcConnection); 
        }

        protected override DbDataAdapter createAdapter()
        {
            return new OdbcDataAdapter();
        }

        protected override void determinePkFiledNames(string schemaName, string tableName)
        {
        }

        /// <summary>
        /// Parts other than the millisecond are written without zero padding, so a month of 3
        /// appears as "3", not "03"; the millisecond always has three digits. The
        /// format is year/month/day hour:minute:second.millisecond.
        /// </summary>
        protected override string ConvertDateTimeToString(DateTime date)
        {
            StringBuilder dateString = new StringBuilder();
            dateString.Append(date.Year.ToString());
            dateString.Append("/");
            dateString.Append(date.Month.ToString());
            dateString.Append("/");
            dateString.Append(date.Day.ToString());
            dateString.Append(" ");
            dateString.Append(date.Hour.ToString());
            dateString.Append(":");
            dateString.Append(date.Minute.ToString());
            dateString.Append(":");
            dateString.Append(date.Second.ToString());
            dateString.Append(".");
            dateString.Append(date.Millisecond.ToString("000"));
            return dateString.ToString();
        }

        public override DataTable GetTables()
        {
            DataTable dtSchema = null;

            try
            {
                // The using block disposes the same connection object that CreateConnection also
                // left in the shared field.
                using (OdbcConnection conn = CreateConnection() as OdbcConnection)
                {
                    conn.Open();

                    dtSchema = conn.GetSchema("Tables");

                    // The ODBC schema names this column TABLE_SCHEM; renaming it gives the
                    // TABLE_SCHEMA name that the OLE DB schema tables use. If the driver returns
                    // no such column, the indexer yields null and this line throws an exception
                    // that the OdbcException catch does not handle.
                    dtSchema.Columns["TABLE_SCHEM"].ColumnName = "TABLE_SCHEMA";
                    
                    if (dtSchema.Rows.Count > 0)
                    {
                        // Walking from the last row down means RemoveAt never shifts a row that
                        // has not been checked yet; with 5 rows, removing index 3 leaves indexes 0
                        // to 2 where they were.
                        for (int index = dtSchema.Rows.Count - 1; index >= 0; index--)
                        {
                            string tableName = (string)dtSchema.Rows[index]["TABLE_NAME"];

                            if (!toAddTable(tableName))
                            {
                                dtSchema.Rows.RemoveAt(index);
                            }

                        }
                    }
                    return dtSchema;
                }
            }
            catch (OdbcException exception)
            {
                // Only OdbcException is caught here. After it is reported, dtSchema is returned,
                // and it is null if the failure came before GetSchema.
                displayErrorMessage(exception);
            }

            return dtSchema;
        }

        public override string TypeIdentification
        {
            get
            {
                // GetDbTypeFromTypeIdentification maps this text back to SourceDb.Odbc.
                return BrivoRia.Core.Entities.Data.SourceDb.Odbc.ToString();
            }
        }

        /// <summary>
        /// An ODBC source has no file, so the getter always gives an empty string and assignments
        /// are ignored.
        /// </summary>
        public override string FileName
        {
            get
            {
                return "";
            }

            set
            {
            }
        }
    }
}
