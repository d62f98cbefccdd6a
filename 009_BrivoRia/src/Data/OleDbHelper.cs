/*
 * Supplies the OLE DB side of DbHelper. It builds connections from a connection-string builder
 * whose DataSource is a file path, and hands OLE DB commands and adapters to the base class.
 * Primary keys and table lists come from the provider's schema tables rather than from SQL.
 * CreateConnection keeps the new connection in the shared connection field, while
 * CreateNewConnection returns one that only the caller holds.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace BrivoRia.Data
{
	public abstract class OleDbHelper : DbHelper
	{
		public OleDbHelper()
		{
		}

		/// <summary>
		/// Only DataSource is set in the builder here; no provider key is added.
		/// </summary>
		public OleDbHelper(string fileName)
		{
			dbConnectionStringBuilder = new OleDbConnectionStringBuilder();
			(dbConnectionStringBuilder as OleDbConnectionStringBuilder).DataSource = fileName;
		}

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

		protected override void determinePkFiledNames(string schemaName, string tableName)
		{
			try
			{
				using (DbConnection conn = CreateConnection())
				{
					conn.Open();
					// The schema table is fetched for every table in the source and filtered here
					// by schema and table name; rows with a null name never match, and a null
					// schema matches on table name alone.
					DataTable restrictions = (conn as OleDbConnection).GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, null);
					// The list is cleared only after the connection has opened, so a failed open
					// leaves the earlier key names in place.
					pkFieldNames.Clear();

					foreach (DataRow row in restrictions.Rows)
					{
						if (row["TABLE_NAME"] != DBNull.Value
						    && (row["TABLE_SCHEMA"] == DBNull.Value || (string) row["TABLE_SCHEMA"] == schemaName) && (string) row["TABLE_NAME"] == tableName)
						{
							pkFieldNames.Add((string) row["COLUMN_NAME"]);
						}
					}
				}
			}
			catch (OleDbException ex)
			{
				displayErrorMessage(ex);
			}
		}

		public string GetOleDbProvider()
		{
			// IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so a 64-bit process gets
			// the ACE provider; any other size falls back to Jet.
			if (IntPtr.Size == 4)
				return "Microsoft.Jet.OLEDB.4.0";
			else if (IntPtr.Size == 8)
				return "Microsoft.ACE.OLEDB.12.0";
			return "Microsoft.Jet.OLEDB.4.0";
		}

		public override DataTable GetTables()
		{
			DataTable schema = null;
			try
			{
				using (DbConnection conn = CreateNewConnection())
				{
					conn.Open();
					schema = (conn as OleDbConnection).GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
					if (schema.Rows.Count > 0)
					{
						// Walking backwards lets RemoveAt drop the rows that toAddTable rejects
						// without shifting rows not yet visited.
						for (int i = schema.Rows.Count - 1; i >= 0; i--)
						{
							string tableName = (string) schema.Rows[i]["TABLE_NAME"];
							if (!toAddTable(tableName))
							{
								schema.Rows.RemoveAt(i);
							}
						}
					}
					return schema;
				}
			}
			catch (OleDbException ex)
			{
				// On an OLE DB error the message is shown and schema is returned as it stands,
				// which is null if opening or the schema query failed.
				displayErrorMessage(ex);
			}
			return schema;
		}
	}
}
