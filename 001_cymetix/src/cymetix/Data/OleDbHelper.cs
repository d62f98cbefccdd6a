/*
 * Provides the OLE DB side of the DbHelper base for file-based sources. The file constructor puts
 * the path into an OleDbConnectionStringBuilder as its DataSource, and connections, commands and
 * adapters are built from that builder. Primary-key column names for one table, and the filtered
 * table list, are both read from OLE DB schema tables over a connection opened for that call.
 * GetOleDbProvider picks a provider name from the process bitness. The class is abstract and is
 * used through subclasses such as OleUniversal.
 */
using System;

using System.Data;
using System.Data.OleDb;
using System.Data.Common;

namespace cymetix.Data
{
    public abstract class OleDbHelper : DbHelper
    {
         /// <summary>
         /// Sets no builder; OleUniversal's constructors create their own.
         /// </summary>
         public OleDbHelper(){}

        public OleDbHelper(string fileName)
        {
            
            // The builder starts empty, so only DataSource is set here and no Provider is chosen.
            dbConnectionStringBuilder = new OleDbConnectionStringBuilder();
            string usedFileName = fileName;
            (dbConnectionStringBuilder as OleDbConnectionStringBuilder).DataSource = usedFileName;
        }

        /// <summary>
        /// Unlike CreateConnection, this leaves the inherited connection field untouched, so
        /// GetTables can dispose the result without affecting that field.
        /// </summary>
        public DbConnection CreateNewConnection()
        {
            return new OleDbConnection(dbConnectionStringBuilder.ToString());
                       
        }

        public override DbConnection CreateConnection()
        {
            connection = new OleDbConnection(dbConnectionStringBuilder.ToString());


            return connection;
            
        }

        protected override DbCommand createCommand(string cmdText, DbConnection conn)
        {
            return new OleDbCommand(cmdText, conn as OleDbConnection);
        }

        protected override DbDataAdapter createAdapter()
        {
            return new OleDbDataAdapter();
        }


        /// <summary>
        /// Rows with a DBNull table name never match; a row with a DBNull schema matches on table
        /// name alone. If opening the connection fails, the list is not cleared.
        /// </summary>
        protected override void determinePkFiledNames(string schemaName, string tableName)
        {


            try
            {
                using (DbConnection conn = CreateConnection())
                {
                    
                    conn.Open();

                    DataTable dtSchema = (conn as OleDbConnection).
                        GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, null);

                    pkFieldNames.Clear();
                    foreach (DataRow row in dtSchema.Rows)
                    {
                        // Names must match exactly, case included. For schema "dbo" and table
                        // "Orders", a row matches when TABLE_NAME is "Orders" and TABLE_SCHEMA is
                        // either "dbo" or DBNull.
                        if (row["TABLE_NAME"] != System.DBNull.Value &&
                        (row["TABLE_SCHEMA"] == System.DBNull.Value ||
                        ((string)row["TABLE_SCHEMA"]) == schemaName) &&
                        ((string)row["TABLE_NAME"]) == tableName)
                        {
                            // A composite key yields one entry per key column, in the order the
                            // schema table lists them.
                            pkFieldNames.Add((string)row["COLUMN_NAME"]);
                        }

                    }
                
                }
            }
            catch (OleDbException exception)
            {
                displayErrorMessage(exception);
            }

        }

        public string GetOleDbProvider()
        {
            // Pointer size shows the process bitness. 4 bytes (32-bit) picks the 4.0 provider
            // string, 8 bytes (64-bit) picks the 12.0 one, and any other size falls back to the
            // 4.0 string.
            if (IntPtr.Size == 4)    //4 = 32bit, 8 = 64bit
            {
                return "Microsoft.Jet.OLEDB.4.0";
            }
            if (IntPtr.Size == 8)    //4 = 32bit, 8 = 64bit
            {
                return "Microsoft.ACE.OLEDB.12.0";
            }

            return "Microsoft.Jet.OLEDB.4.0";

        }


        public override DataTable GetTables()
        {
            DataTable dbTables = null;

            try
            {
                using (DbConnection conn = CreateNewConnection())
                {
                    conn.Open();

                    dbTables = (conn as OleDbConnection).
                        GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                    if (dbTables.Rows.Count > 0)
                    {
                        // Going backwards keeps RemoveAt from shifting rows that are still to be
                        // checked.
                        for (int index = dbTables.Rows.Count - 1; index >= 0; index--)
                        {
                            string tableName = (string)dbTables.Rows[index]["TABLE_NAME"];

                            if (!toAddTable(tableName))
                            {
                                dbTables.Rows.RemoveAt(index);
                            }

                        }
                    }
                    return dbTables;

                }


            }
            catch (Exception exception)
            {
                // Every exception type is caught here, unlike the ODBC version. dbTables is then
                // null, or holds whatever was loaded before the failure.
                displayErrorMessage(exception);
            }

            return dbTables;
        }
    }
}
