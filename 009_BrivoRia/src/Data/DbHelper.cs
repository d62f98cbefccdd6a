/*
 * Base for database readers and writers that share one flow over abstract ADO.NET factory methods
 * supplied by each subclass. Reading goes through ReadTable or ExecuteReader, which open a
 * separate reader connection and a data reader that Read and Value then walk; Read closes that
 * connection once the rows run out. SQL text commands go through ExecuteCmd, which uses the shared
 * connection opened by Connect when there is one, and otherwise a short-lived one. CreateTable and
 * InsertValues build CREATE TABLE and INSERT text, adjusting names and types by subclass.
 * GetConfiguration and SetConfiguration save and restore the connection string, names and column
 * settings.
 */
using System;
using System.Windows.Forms;
using System.Text;

using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.Common;
using System.Collections.Generic;

using DevExpress.XtraEditors;

using cymetix.XtraGridHelper;

using BrivoRia.Data;



namespace BrivoRia.Data
{
	public abstract class DbHelper : IReader 
	{
		#region private data members

		/// <summary>
		/// Filled by the subclass's determinePkFiledNames; determineFields then marks the fields
		/// whose names match an entry.
		/// </summary>
		protected List<string> pkFieldNames = new List<string>();

        private string selectCmd = "";
        private string schemaName = "";
        private string tableName = "";

        /// <summary>
        /// The default identifier quotes are square brackets. determineQuotes switches both to
        /// backticks for a MySQL ODBC driver.
        /// </summary>
        protected string leftIdentifierQuote = "[";
        protected string rightIdentifierQuote = "]";

        protected string blobFieldType = "image";
		
		/// <summary>
		/// Upper bound used both for nchar column sizes and for cutting string values in
		/// InsertValues.
		/// </summary>
		protected int ncharLimit = 4000;

		/// <summary>
		/// The reader connection belongs to the current ExecuteReader and is kept apart from
		/// connection, which Connect opens for commands.
		/// </summary>
		private DbConnection readerConnection;
		private DbDataReader dataReader;

		public DbConnection connection;

		private Fields fields = new Fields();
		
		protected DbConnectionStringBuilder dbConnectionStringBuilder;

		private bool displayData;

		private int dataSourceId;

		#endregion

		#region abstract members



		public abstract DbConnection CreateConnection();
		protected abstract DbCommand createCommand(string cmdText, DbConnection conn);
		protected abstract DbDataAdapter createAdapter();
		protected abstract void determinePkFiledNames(string schemaName, string tableName);
		public abstract string TypeIdentification
		{
			get;
		}
		public abstract string FileName
		{
			get;
			set;
		}

		#endregion

		/// <summary>
		/// A non-empty SelectCmd means a custom query; an empty one means a whole table.
		/// </summary>
		private bool isCustomSql
		{
			get
			{
				return selectCmd != "";
			}
		}

		#region properties
		
		public string SelectCmd
        {
            get { return selectCmd; }
            set { selectCmd = value; }
        }
        
		public string SchemaName
        {
            get { return schemaName; }
            set { schemaName = value; }
        }
        
		public virtual string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

		public bool DisplayData
		{
			get { return displayData; }
			set { displayData = value; }
		}

		public string LeftIdentifierQuote
		{
			get { return leftIdentifierQuote; }
		}

        public string RightIdentifierQuote
        {
			get { return rightIdentifierQuote; }
        }

        public string BlobFieldType
        {
			get { return blobFieldType; }
        }

        public int NcharLimit
        {
			get { return ncharLimit; }
        }

		#endregion

		/// <summary>
		/// Rebuilds the field list from the open data reader's columns, and a primary-key field
		/// gets IsPK true and Selected false. The key list is refreshed only when a table name is
		/// given, so with an empty name the names from the last lookup are still matched.
		/// </summary>
		private void determineFields(string schemaName, string tableName)
		{
			fields.Clear();

			if (tableName != "")
			{
				determinePkFiledNames(schemaName, tableName);
			}
			for (int i = 0; i < dataReader.FieldCount; i++)
			{
				Field fi = new Field();
				fi.Name = dataReader.GetName(i);
				for (int j = 0; j < pkFieldNames.Count; j++)
				{
					if (pkFieldNames[j] == fi.Name)
					{
						fi.IsPK = true;
						fi.Selected = false;
					}
				}
				fields.Add(fi);
			}
		}

		/// <summary>
		/// Runs cmd on the given connection, which must already be open, and fills a new DataTable
		/// with every row returned. A statement that returns no rows still gives an empty table.
		/// </summary>
		public DataTable ExecuteCmd(string cmd, DbConnection connection)
		{
			DataTable dt = null;
			using (System.Data.Common.DbCommand adc = createCommand(cmd, connection))
			{
				using (DbDataAdapter da = createAdapter())
				{
					da.SelectCommand = adc;
					dt = new DataTable();
					da.Fill(dt);
				}
			}
			return dt;
		}

		/// <summary>
		/// Opens a new connection for this call only and disposes it afterwards, whatever the
		/// shared connection holds.
		/// </summary>
		public DataTable ExecuteCmd(string cmd, bool useNewConnection)
		{
			DataTable dtTables;
			using (DbConnection connection = CreateConnection())
			{
				connection.Open();
				dtTables = ExecuteCmd(cmd, connection);
			}
			return dtTables;
		}

		/// <summary>
		/// Prefers the shared connection from Connect, reopening it if it is closed and leaving it
		/// open afterwards. With no shared connection, a temporary one is opened and disposed.
		/// </summary>
		public DataTable ExecuteCmd(string cmd)
		{
			DataTable dtTables;
			if (connection != null)
			{
				if (connection.State == System.Data.ConnectionState.Closed)
				{
					connection.Open();
				}
				dtTables = ExecuteCmd(cmd, connection);
			}
			else
			{
				using (DbConnection conn = CreateConnection())
				{
					conn.Open();
					dtTables = ExecuteCmd(cmd, conn);
				}
			}
			return dtTables;
		}

		/// <summary>
		/// Subclasses override this to filter table lists; the base keeps every table.
		/// </summary>
		virtual protected bool toAddTable(string tableName)
		{
			return true;
		}

		protected void displayErrorMessage(Exception e)
		{
			XtraMessageBox.Show("Problem:\n\n" + e.Message);
		}

		/// <summary>
		/// Scans the GetTables result; the base GetTables returns null, so without an override this
		/// gives false. A row with a null or empty TABLE_SCHEMA matches on name alone, so table "T"
		/// with no schema matches for any schemaName. Otherwise schema and name must both match
		/// exactly, case included.
		/// </summary>
		public bool TableExists(string schemaName, string tableName)
		{
			bool res = false;

			DataTable dtTables = GetTables();
			if (dtTables != null)
			{
				foreach (DataRow row in dtTables.Rows)
				{
					bool isSchemaNull = (row["TABLE_SCHEMA"] == DBNull.Value || (string)row["TABLE_SCHEMA"] == "");

						if (row["TABLE_NAME"] != DBNull.Value)
						{
							bool isSpecifed = true;

							if (!isSchemaNull)
							{
								isSpecifed &= ((string)row["TABLE_SCHEMA"] == schemaName);
							}
							isSpecifed &= ((string)row["TABLE_NAME"] == tableName);

							if (isSpecifed)
							{
								res = true;
								break;
							}
						}
				}
			}

			return res;
		}

		virtual protected string ConvertDateTimeToString(DateTime date)
		{
			return date.ToString();
		}

		/// <summary>
		/// Opens a throwaway connection only when it is ODBC, to read the driver name. A name
		/// starting with myodbc, in any case, counts as MySQL.
		/// </summary>
		private bool isMySqlOdbcConnection()
		{
			bool res = false;

			DbConnection conn = CreateConnection();
			if (conn is OdbcConnection)
			{
				conn.Open();
				res = ((OdbcConnection)conn).Driver.StartsWith("myodbc", StringComparison.OrdinalIgnoreCase);
				conn.Close();
			}
			return res;
		}

		private void determineQuotes()
		{
			if (this is OdbcHelper && isMySqlOdbcConnection())
			{
				leftIdentifierQuote = rightIdentifierQuote = "`";
			}
		}

		/// <summary>
		/// Returns DBNull.Value for null input or when the conversion throws, so callers never see
		/// the exception. TryConvert("12", typeof(int)) gives 12, and TryConvert("x", typeof(int))
		/// gives DBNull.Value.
		/// </summary>
		public static object TryConvert(object value, Type type)
		{
			object res = DBNull.Value;
			try
			{
				if (value != null)
				{
					res = Convert.ChangeType(value, type);
				}
			}
			catch
			{
			}
			return res;
		}
		
		/// <summary>
		/// Builds an empty table with the TABLE_SCHEMA, TABLE_NAME and TABLE_TYPE columns that
		/// TableExists reads, for subclasses to fill in GetTables.
		/// </summary>
		protected DataTable createTablesInfoTable()
		{
			DataTable dt = new DataTable("tables");
			DataColumn colSchemaName = new DataColumn("TABLE_SCHEMA", typeof(String), "", MappingType.Element);
			dt.Columns.Add(colSchemaName);
			DataColumn colTableName = new DataColumn("TABLE_NAME", typeof(String), "", MappingType.Element);
			dt.Columns.Add(colTableName);
			DataColumn colTableType = new DataColumn("TABLE_TYPE", typeof(String), "", MappingType.Element);
			dt.Columns.Add(colTableType);
			return dt;
		}

		#region IReader Members

		public ReaderConfiguration GetConfiguration()
		{
			return new ReaderConfiguration()
			{
				DataSourceId = DataSourceId,
				ConfigurationString = dbConnectionStringBuilder.ToString(),
				ColumnsSettings = Fields.SaveColumnsSettings(),
				DataSourceTypeDescription = TypeIdentification,
				SchemaName = SchemaName,
				TableName = TableName,
				FileName = FileName,
				SelectCmd = SelectCmd,
				DisplayData = DisplayData
			};
		}


		/// <summary>
		/// The connection string is applied before FileName, so the file path set afterwards
		/// replaces any data source inside the saved string.
		/// </summary>
		public void SetConfiguration(ReaderConfiguration configuration)
		{
			DataSourceId = configuration.DataSourceId;
			dbConnectionStringBuilder.ConnectionString = configuration.ConfigurationString;
			Fields.LoadColumnsSettings(configuration.ColumnsSettings);
			SchemaName = configuration.SchemaName;
			TableName = configuration.TableName;
			FileName = configuration.FileName;
			SelectCmd = configuration.SelectCmd;
			DisplayData = configuration.DisplayData;
		}

		/// <summary>
		/// The reader connection stays open after this returns; Read closes it once no rows remain.
		/// When toDetermineFields is true, fields are built here with no table name, so no key
		/// lookup runs.
		/// </summary>
		public void ExecuteReader(string cmdText, bool toDetermineFields)
		{
			readerConnection = CreateConnection();

			using (DbCommand cmd = createCommand(cmdText, readerConnection))
			{
				readerConnection.Open();
				dataReader = cmd.ExecuteReader();
			}

			if (toDetermineFields)
			{
				determineFields("", "");
			}
		}

		/// <summary>
		/// Quotes are settled before the name is built, and the field list is built again with the
		/// table name so key columns get marked. Example: schema "dbo" and table "Orders" run
		/// select * from [dbo].[Orders].
		/// </summary>
		public void ReadTable(string schemaName, string tableName, bool toDetermineFields)
		{
			this.tableName = tableName;
			
			determineQuotes();

			string fullObjectName = FullObjectName(schemaName, tableName);
			ExecuteReader("select * from " + fullObjectName, toDetermineFields);

			if (toDetermineFields)
			{
				determineFields(schemaName, tableName);
			}
		}

		/// <summary>
		/// The schema part is added only when schemaName is non-empty: ("", "T") gives [T], and
		/// ("dbo", "T") gives [dbo].[T].
		/// </summary>
		public string FullObjectName(string schemaName, string objectName)
		{
			string fullObjectName = quoteIdentifier(objectName);
			if (schemaName != String.Empty)
			{
				fullObjectName = quoteIdentifier(schemaName) + "." + fullObjectName;
			}
			return fullObjectName;
		}

		/// <summary>
		/// Doubles the closing quote inside the name so it cannot end the identifier early: a]b
		/// becomes [a]]b]. Null is treated as empty and gives [].
		/// </summary>
		private string quoteIdentifier(string name)
		{
			string escaped = (name ?? String.Empty).Replace(RightIdentifierQuote, RightIdentifierQuote + RightIdentifierQuote);
			return LeftIdentifierQuote + escaped + RightIdentifierQuote;
		}

		public virtual DataTable GetTables()
		{
			return null;
		}

		public void MarkFieldsForRead()
		{
			this.Fields.ExtractFieldsForRead();
		}

		/// <summary>
		/// Gives false when no reader exists or the rows are exhausted, and in that case closes the
		/// reader connection.
		/// </summary>
		public bool Read()
		{
			bool hasResults = false;

			if (dataReader != null)
			{
				hasResults = dataReader.Read();
			}

			if (!hasResults)
			{
				readerConnection.Close();
			}

			return hasResults;
		}

		public object Value(int columnIndex)
		{
			object res = null;

			if (dataReader != null)
			{
				res = dataReader[columnIndex];
			}
			return res;
		}

		public int FieldCount
		{
			get
			{
				int res = 0;

				if (dataReader != null)
				{
					res = dataReader.FieldCount;
				}

				return res;
			}
		}

		public Fields Fields
		{
			get { return fields; }
		}

		/// <summary>
		/// TRUNCATE and DELETE use the same quoting and the same ExecuteCmd path; DropTable takes a
		/// name that is already quoted.
		/// </summary>
		public void TruncateTable(string schemaName, string tableName)
		{
			string fullTableName = this.FullObjectName(schemaName, tableName);
			string cmd = "TRUNCATE TABLE " + fullTableName;
			this.ExecuteCmd(cmd);
		}

		public void DeleteFromTable(string schemaName, string tableName)
		{
			string fullTableName = this.FullObjectName(schemaName, tableName);
			string cmd = "DELETE FROM " + fullTableName;
			this.ExecuteCmd(cmd);
		}

		public void DropTable(string fullTableName)
		{
			string cmd = "DROP TABLE " + fullTableName;
			this.ExecuteCmd(cmd);
		}

		/// <summary>
		/// Keeps letters and digits and turns every other character into an underscore: "Net
		/// Price%" becomes "Net_Price_".
		/// </summary>
		private string replaceAnyInvalidCharInFieldName(string name)
		{
			StringBuilder sb = new StringBuilder();
			for(int i = 0; i < name.Length; i++)
			{
				char chr = name[i];
				if (Char.IsLetterOrDigit(chr))
				{
					sb.Append(chr);
				}
				else
				{
					sb.Append('_');
				}
			}

			return sb.ToString();
		}
		
		/// <summary>
		/// Returns false if the user cancels the overwrite or a field type has no mapping.
		/// Otherwise it returns true when the CREATE TABLE command ran. An existing table is
		/// dropped first, after asking only when withOverwriteDialog is true.
		/// </summary>
		public virtual bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog)
		{
			bool res = true;

			determineQuotes();

			string fullTableName = FullObjectName(schemaName, tableName);

			// Processes pending window messages before the table check and the possible dialog.
			Application.DoEvents();
			if (TableExists(schemaName, tableName))
			{
				if (withOverwriteDialog)
				{
					if (XtraMessageBox.Show("Table: " + fullTableName + " already exists!\n\nDo you want to overwrite it?",
						"Warning", MessageBoxButtons.OKCancel) == DialogResult.OK)
					{
						DropTable(fullTableName);
					}
					else
					{
						res = false;
					}
				}
				else if(!withOverwriteDialog)
				{
					DropTable(fullTableName);
				}
			}
			
			if (res)
			{
				StringBuilder cmdSb = new StringBuilder();
				cmdSb.Append("CREATE TABLE " + fullTableName + " (");
				for (int i = 0; i < fields.Count; i++)
				{
					Field fi = fields[i];
					cmdSb.Append("  ");
					string shrtName = fi.Name;
					// For dBase, spaces become underscores, and a name still longer than 10
					// characters gets the field index in front. For example, field 2 "Customer
					// Name" becomes "_2_Customer_Name".
					if (this is DBase)
					{
						shrtName = shrtName.Replace(' ', '_');
						if(shrtName.Length > 10)
						{
							shrtName = "_" + i + "_" + shrtName;
						}
					}
					else if (this is Excel)
					{
						shrtName = replaceAnyInvalidCharInFieldName(shrtName);
					}
					cmdSb.Append(quoteIdentifier(shrtName));
					cmdSb.Append(" ");
					// All floating types map to decimal (18, 5), and the listed integer types up
					// to UInt32 map to int.
					if (fi.Type == typeof(decimal) || fi.Type == typeof(double) || fi.Type == typeof(float))
					{
						cmdSb.Append("decimal (18, 5)");
					}
					else if (fi.Type == typeof(int) || fi.Type == typeof(short) || fi.Type == typeof(UInt16) ||
								fi.Type == typeof(UInt32) || fi.Type == typeof(byte))
					{
						cmdSb.Append("int");
					}
					else if (fi.Type == typeof(bool))
					{
						cmdSb.Append("bit");
					}
					else if (fi.Type == typeof(DateTime))
					{
						cmdSb.Append("datetime");
					}
					else if (fi.Type == typeof(string) || fi.Type == typeof(System.Text.RegularExpressions.Group))
					{
						if (this is Excel)
						{
							cmdSb.Append("memo");
						}
						else
						{
							// The size is 50 when MaxLength is -1, MaxLength itself when it is
							// within NcharLimit, and NcharLimit above that. With the default
							// limit, 5000 gives nchar(4000).
							cmdSb.Append("nchar(");
							if (fi.MaxLength <= NcharLimit)
							{
								if (fi.MaxLength == -1)
								{
									cmdSb.Append(50);
								}
								else
								{
									cmdSb.Append(fi.MaxLength);
								}
							}
							else
							{
								cmdSb.Append(NcharLimit);
							}
							cmdSb.Append(")");
						}
					}
					else if (fi.Type == typeof(byte[]))
					{
						cmdSb.Append(BlobFieldType);
					}
					else
					{
						// Shows the message and stops before any command runs.
						XtraMessageBox.Show("unsuported field type: " + fi.Type + "!");
						return false;
					}
					if (i < fields.Count - 1)
					{
						cmdSb.Append(",");
					}
					cmdSb.Append("\r\n");
				}
				cmdSb.Append(")");

				res = this.ExecuteCmd(cmdSb.ToString()) != null;
			}
			return res;
		}

		/// <summary>
		/// Builds one INSERT with the values in field order, so values must hold at least as many
		/// entries as fields. Nulls become NULL, and single quotes are doubled first so each string
		/// stays inside its own quotes.
		/// </summary>
		public void InsertValues(string tableName, List<object> values, List<Field> fields)
		{
			string charBoundary = "'";
			StringBuilder sb = new StringBuilder();
			sb.Append("INSERT INTO ");
			sb.Append(quoteIdentifier(tableName));
			sb.Append("\n\r");
			sb.Append("VALUES (\n\r");
			for (int i = 0; i < fields.Count; i++)
			{
				Field fi = fields[i];
				object val = values[i];
				if (val == DBNull.Value || val == null)
				{
					sb.Append("NULL");
				}
				else
				{
					string valStr = val.ToString();
					valStr = valStr.Replace(charBoundary, charBoundary + charBoundary);
					if (fi.Type == typeof(decimal) || fi.Type == typeof(double) || fi.Type == typeof(float))
					{
						// A comma decimal separator from the current culture becomes a dot: 3,5
						// becomes 3.5.
						valStr = valStr.Replace(',', '.');
						sb.Append(valStr);
					}
					else if (fi.Type == typeof(int) || fi.Type == typeof(byte))
					{
						sb.Append(valStr);
					}
					else if (fi.Type == typeof(bool))
					{
						sb.Append((bool)val ? "1" : "0");
					}
					else if (val == DBNull.Value)
					{
						sb.Append("NULL");
					}
					else
					{
						if (fi.Type == typeof(DateTime))
						{
							// Dates are formatted by ConvertDateTimeToString, which subclasses can
							// override. For SQL Server helpers, other strings get an N prefix so
							// they are Unicode literals.
							valStr = ConvertDateTimeToString((DateTime)val);
						}
						else if (this is SqlDbHelper)
						{
							sb.Append("N");
						}
						sb.Append(charBoundary);

						// Cut after quote doubling, so the kept text is at most NcharLimit characters
						// of the escaped string, never ending inside a doubled quote.
						if (valStr.Length > NcharLimit)
						{
							valStr = valStr.Substring(0, ncharLimit);
							int trailingQuotes = valStr.Length - valStr.TrimEnd('\'').Length;
							if (trailingQuotes % 2 == 1)
							{
								valStr = valStr.Substring(0, valStr.Length - 1);
							}
						}
						sb.Append(valStr);

						sb.Append(charBoundary);
					}
				}
				if (i < fields.Count - 1)
				{
					sb.Append(",");
				}
				sb.Append("\r\n");
			}
			sb.Append(")");
			// Runs on the shared connection field directly, so Connect must have opened it first.
			this.ExecuteCmd(sb.ToString(), connection);
		}

		public int DataSourceId
		{
			get
			{
				return dataSourceId;
			}
			set
			{
				dataSourceId = value;
			}
		}

		public string GetDataSourceName(int dataSourceId)
		{
			return "";
		}

		/// <summary>
		/// ValidateFile runs between creating the connection and opening it, so a subclass can
		/// create a missing file before the open.
		/// </summary>
		public void Connect()
		{
			connection = CreateConnection();
			ValidateFile();
			connection.Open();
		}

		public void Disconnect()
		{
			closeConnection(connection);
			closeConnection(readerConnection);
		}

		/// <summary>
		/// Closes and disposes a connection only when it is open; a null or closed one is left as
		/// it is.
		/// </summary>
		internal virtual void closeConnection(DbConnection conn)
		{
			if (conn != null && conn.State != System.Data.ConnectionState.Closed)
			{
				conn.Close();
				conn.Dispose();
			}
		}

		protected virtual void ValidateFile()
		{
		}

		#endregion
	}
}
