using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Data
{
	/// <summary>
	/// Reader of an ODBC data source; MySQL drivers are detected by DbHelper for the quotes.
	/// </summary>
	internal class OdbcHelper : DbHelper
	{
		public OdbcHelper()
		{
			dbConnectionStringBuilder = new OdbcConnectionStringBuilder();
		}

		public OdbcHelper(string connectionString)
		{
			dbConnectionStringBuilder = new OdbcConnectionStringBuilder(connectionString);
		}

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

		/// <summary>
		/// ODBC has no common way to ask for primary keys, so none are added.
		/// </summary>
		protected override void determinePkFiledNames(string schemaName, string tableName)
		{
		}

		/// <summary>
		/// The driver's table list, with its schema column named TABLE_SCHEMA as in the other readers.
		/// </summary>
		public override DataTable GetTables()
		{
			using (DbConnection conn = CreateConnection())
			{
				conn.Open();
				DataTable tables = conn.GetSchema("Tables");
				if (tables.Columns.Contains("TABLE_SCHEM"))
				{
					tables.Columns["TABLE_SCHEM"].ColumnName = "TABLE_SCHEMA";
				}
				for (int index = tables.Rows.Count - 1; index >= 0; index--)
				{
					if (!toAddTable((string)tables.Rows[index]["TABLE_NAME"]))
					{
						tables.Rows.RemoveAt(index);
					}
				}
				return tables;
			}
		}

		public override string TypeIdentification
		{
			get { return SourceDb.Odbc.ToString(); }
		}

		public override string FileName
		{
			get { return ""; }
			set { }
		}
	}
}
