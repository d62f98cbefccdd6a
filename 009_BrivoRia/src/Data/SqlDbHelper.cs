/*
 * Supplies the SQL Server side of DbHelper: connections, commands and adapters from SqlClient, a
 * primary-key lookup and a table listing through INFORMATION_SCHEMA queries run by the base
 * ExecuteCmd, and dates formatted as culture-independent text. Dispose disconnects and then
 * empties the connection pools.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Data
{
	internal class SqlDbHelper : DbHelper, IDisposable
	{
		public SqlDbHelper()
		{
			dbConnectionStringBuilder = new SqlConnectionStringBuilder();
		}

		public SqlDbHelper(string connString)
		{
			dbConnectionStringBuilder = new SqlConnectionStringBuilder(connString);
		}

		public override DbConnection CreateConnection()
		{
			connection = new SqlConnection(dbConnectionStringBuilder.ToString());
			return connection;
		}

		protected override DbCommand createCommand(string cmdText, DbConnection conn)
		{
			return new SqlCommand(cmdText, conn as SqlConnection);
		}

		protected override DbDataAdapter createAdapter()
		{
			return new SqlDataAdapter();
		}

		protected override void determinePkFiledNames(string schemaName, string tableName)
		{
			// Single quotes in the names are doubled so they stay inside the SQL literals; for
			// example a'b becomes 'a''b'. A null name is compared as an empty string.
			string cmd =
				"select " + "\n" +
				"  u.COLUMN_NAME," + "\n" +
				"  u.ORDINAL_POSITION" + "\n" +
				"from INFORMATION_SCHEMA.TABLE_CONSTRAINTS c" + "\n" +
				"     inner join INFORMATION_SCHEMA.KEY_COLUMN_USAGE u on (c.CONSTRAINT_SCHEMA = U.CONSTRAINT_SCHEMA and c.CONSTRAINT_NAME = u.CONSTRAINT_NAME)" + "\n" +
				"where c.CONSTRAINT_TYPE = 'PRIMARY KEY' and " + "\n" +
				"      c.TABLE_SCHEMA = '" + (schemaName ?? "").Replace("'", "''") + "' and" + "\n" +
				"      u.TABLE_NAME = '" + (tableName ?? "").Replace("'", "''") + "'";
			// Key columns are added in the order the rows come back, because the query has no
			// ORDER BY on ORDINAL_POSITION.
			foreach (DataRow row in ExecuteCmd(cmd, true).Rows)
			{
				pkFieldNames.Add((string) row["COLUMN_NAME"]);
			}
		}

		/// <summary>
		/// Builds a text like "5 Mar 2021 9:7:3.045"; numbers other than milliseconds are not zero-padded
		/// and month names are fixed English abbreviations, independent of culture.
		/// </summary>
		protected override string ConvertDateTimeToString(DateTime date)
		{
			var dt = new StringBuilder();
			dt.Append(date.Day);
			dt.Append(" ");

			int month = date.Month;
			// DateTime.Month is always 1 to 12, so exactly one case appends its abbreviation and
			// trailing space.
			switch (month)
			{
				case 1:
					dt.Append("Jan ");
					break;
				case 2:
					dt.Append("Feb ");
					break;
				case 3:
					dt.Append("Mar ");
					break;
				case 4:
					dt.Append("Apr ");
					break;
				case 5:
					dt.Append("May ");
					break;
				case 6:
					dt.Append("Jun ");
					break;
				case 7:
					dt.Append("Jul ");
					break;
				case 8:
					dt.Append("Aug ");
					break;
				case 9:
					dt.Append("Sep ");
					break;
				case 10:
					dt.Append("Oct ");
					break;
				case 11:
					dt.Append("Nov ");
					break;
				case 12:
					dt.Append("Dec ");
					break;
			}

			dt.Append(date.Year);
			dt.Append(" ");

			dt.Append(date.Hour);
			dt.Append(":");

			dt.Append(date.Minute);
			dt.Append(":");

			dt.Append(date.Second);
			dt.Append(".");

			// D3 pads to three digits, so 7 ms gives "007" and the fraction reads as milliseconds.
			dt.Append(date.Millisecond.ToString("D3"));
			return dt.ToString();
		}

		public override DataTable GetTables()
		{
			// Lists every table and view with its schema and type, without the toAddTable filter
			// that the OLE DB helper applies.
			return ExecuteCmd("select TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE from INFORMATION_SCHEMA.TABLES order by TABLE_SCHEMA, TABLE_NAME");
		}

		#region Implementetion of IDataProvider

		public override string TypeIdentification
		{
			get { return SourceDb.SqlServer.ToString(); }
		}

		public override string FileName
		{
			get { return ""; }
			set { }
		}

		#endregion

		public void Dispose()
		{
			Disconnect();
			// ClearAllPools empties every SqlClient pool in the process, not only the pools for
			// this helper's connection string.
			SqlConnection.ClearAllPools();
		}
	}
}
