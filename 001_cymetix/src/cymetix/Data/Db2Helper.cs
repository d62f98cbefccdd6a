/*
 * Carries out the base DbHelper's database work for DB2. The constructors set DB2 SQL details,
 * such as unquoted identifiers and the blob column type, and then a DB2 connection string builder.
 * CreateConnection, createCommand and createAdapter return the matching DB2 client objects.
 * GetTables lists user tables from the system catalog. Value ignores read failures for date or
 * untyped columns.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Text;
using IBM.Data.DB2;

namespace cymetix.Data
{
	class Db2Helper : DbHelper
	{
		public Db2Helper()
		{
			initSqlSpecificVariables();
			// The builder has to exist before CreateConnection or Database is used; both read it.
			dbConnectionStringBuilder = new DB2ConnectionStringBuilder();
		}
		public Db2Helper(string connString)
		{
			initSqlSpecificVariables();
			dbConnectionStringBuilder = new DB2ConnectionStringBuilder(connString);
		}

		public string Database
		{
			get
			{
				string database = "";
				// Returns "" when no builder has been set.
				if (dbConnectionStringBuilder != null)
				{
					database = (dbConnectionStringBuilder as DB2ConnectionStringBuilder).Database;
				}
				return database;
			}
		}

		override protected string dateTimeType
		{
			get
			{
				return "date";
			}
		}

		private void initSqlSpecificVariables()
		{
			// Empty quote strings mean identifiers go into SQL without quoting.
			leftIdentifierQuote = rightIdentifierQuote = "";
			blobFieldType = "blob";
			ncharLimit = 255;
		}

		public override DbConnection CreateConnection()
		{
			// Every call creates a new connection and keeps it in the base class's connection
			// field as well as returning it.
			connection = new DB2Connection(dbConnectionStringBuilder.ToString());
			return connection;
		}

		override protected DbCommand createCommand(string cmdText, DbConnection conn)
		{
			return new DB2Command(cmdText, conn as DB2Connection);
		}

		override protected DbDataAdapter createAdapter()
		{
			return new DB2DataAdapter();
		}

		protected override void determinePkFiledNames(string schemaName, string tableName)
		{
			
		}

		override protected string ConvertDateTimeToString(DateTime date)
		{
			StringBuilder sb = new StringBuilder();
			// Builds month-day-year with no zero padding: month 3 and day 5 give "3-5-" followed
			// by the year. The time of day is dropped.
			sb.Append(date.Month.ToString());
			sb.Append("-");
			sb.Append(date.Day.ToString());
			sb.Append("-");
			sb.Append(date.Year.ToString());
			return sb.ToString();
		}

		override public object Value (int columnIndex)
		{
			object obj = null;
			if (dataReader != null)
			{
				// For DateTime or untyped fields, any exception while reading the cell is
				// swallowed and null is returned; exceptions for other types reach the caller.
				// Null is also returned when there is no open reader.
				if (Fields[columnIndex].Type == typeof(DateTime) || Fields[columnIndex].Type == null)
				{
					try
					{
						obj = dataReader[columnIndex];
					}
					catch { }
				}
				else
				{
					obj = dataReader[columnIndex];
				}
			}
			return obj;
		}
		override public DataTable GetTables()
		{
			DataTable schemaTable = createTablesInfoTable();
			// Keeps catalog rows with type 'T' and owner type 'U', ordered by schema and then
			// name. The first two result columns are used as schema and table name, trimmed of
			// padding, and the third output column is left empty.
			DataTable dataTable = ExecuteCmd("select * from syscat.tables where type = 'T' and OWNERTYPE = 'U' order by TABSCHEMA, TABNAME");
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				DataRow schemaRow = schemaTable.NewRow();
				schemaRow[0] = dataTable.Rows[i][0].ToString().Trim();
				schemaRow[1] = dataTable.Rows[i][1].ToString().Trim();
				schemaRow[2] = "";
				schemaTable.Rows.Add(schemaRow);
			}
			return schemaTable;
		}

		override public string TypeIdentification
		{
			get
			{
				return BrivoRia.Core.Entities.Data.SourceDb.DB2.ToString();
			}
		}
		/// <summary>
		/// Always returns "" and ignores any value set, because a DB2 source is reached through its
		/// connection string rather than a file.
		/// </summary>
		override public string FileName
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
