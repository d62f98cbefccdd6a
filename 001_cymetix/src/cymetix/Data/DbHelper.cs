/*
 * Gives the program one way to read from and write to several kinds of database, with each
 * provider plugged in by a subclass. DbHelper holds the shared logic: it builds SQL text for
 * SELECT, CREATE TABLE, INSERT, TRUNCATE, DELETE and DROP, quotes identifiers, and streams rows
 * through a DbDataReader that Read and Value share. Subclasses supply the connection, command and
 * adapter objects, primary key lookup and table listing. The detected connection kind is cached in
 * a field by FullObjectName, and CreateTable and InsertValues depend on that value, so a name must
 * be resolved before they run. MysqlDbHelper fills in the MySQL pieces, and VariableTypeField
 * infers one column type from the value types it has seen.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using cymetix.Environment;
using DevExpress.XtraEditors;
using System.Text.RegularExpressions;

namespace cymetix.Data
{
    /// <summary>
    /// Raised by ExecuteReader when a reader opened without rebuilding fields returns columns that
    /// differ from the saved field list.
    /// </summary>
    public class StructureException : Exception
    {
        public StructureException(string message) :
            base(message)
        {
        }
    }

#region DbHelper

    /// <summary>
    /// Abstract base for every database reader and writer. State is shared across calls: dataReader
    /// and readerConnection live from ExecuteReader until Read returns false, connection is the
    /// long-lived link used by InsertValues, and connectionType is refreshed only by ReadTable and
    /// FullObjectName.
    /// </summary>
    public abstract class DbHelper : IGardeLioReader, ISimpleReader, IFields
    {
        /// <summary>
        /// Opened by ExecuteReader and closed by Read once the rows run out, or by Disconnect; the
        /// reader is opened with CloseConnection, so closing the reader also closes this
        /// connection.
        /// </summary>
        private DbConnection readerConnection;
        /// <summary>
        /// Filled by the subclass's determinePkFiledNames; determineFields matches names against it
        /// exactly, with case counting.
        /// </summary>
        protected List<string> pkFieldNames = new List<string>();
        protected DbDataReader dataReader;

        /// <summary>
        /// Opened by Connect and used by InsertValues; MysqlDbHelper.CreateConnection also
        /// overwrites it on every call.
        /// </summary>
        public DbConnection connection;
        
        /// <summary>
        /// Holds the provider connection string; subclass constructors create it, so
        /// GetConfiguration and SetConfiguration need a constructed subclass.
        /// </summary>
        protected DbConnectionStringBuilder dbConnectionStringBuilder;
        private bool displayData;
        private int dataSourceId;

        #region abstract methods

        public abstract DbConnection CreateConnection();
        protected abstract DbCommand createCommand(string cmdText, DbConnection conn);
        protected abstract DbDataAdapter createAdapter();
        protected abstract void determinePkFiledNames(string schemaName, string tableName);
        public abstract string TypeIdentification { get; }
        public abstract string FileName { get; set; }

        #endregion

        /// <summary>
        /// Provider kinds that change quoting, name shortening, type names and literal formats in
        /// the generated SQL.
        /// </summary>
        private enum ConnectionType
        {
            SqlServer,
            MySql,
            Oracle,
            Access,
            Access2007,
            DB2,
            DBase,
            Other
        }

        /// <summary>
        /// Stays Other until ReadTable or FullObjectName calls getConnectionType; CreateTable and
        /// InsertValues read it without refreshing it.
        /// </summary>
        private ConnectionType connectionType = ConnectionType.Other;

        /// <summary>
        /// True once a custom SELECT text has been set; an empty string means the whole table is
        /// read.
        /// </summary>
        private bool isCustomSql
        {
            get { return selectCmd != ""; }
        }

        private string selectCmd = "";

        public string SelectCmd
        {
            get { return selectCmd; }
            set { selectCmd = value; }
        }

        private string schemaName = "";

        public string SchemaName
        {
            get { return schemaName; }
            set { schemaName = value; }
        }

        private string tableName = "";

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


        /// <summary>
        /// Defaults match bracket-quoted identifiers, an image blob type and 4000-character
        /// strings; subclasses replace them in their constructors, and determineQuotes may change
        /// the quotes later.
        /// </summary>
        protected string leftIdentifierQuote = "[";
        protected string rightIdentifierQuote = "]";
        protected string blobFieldType = "image";
        /// <summary>
        /// Caps both the declared string column length in CreateTable and the length of string
        /// literals in InsertValues.
        /// </summary>
        protected int ncharLimit = 4000;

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

        /// <summary>
        /// Column type used for DateTime fields on non-Oracle providers; subclasses can override
        /// it.
        /// </summary>
        protected virtual string dateTimeType
        {
            get { return "datetime"; }
        }

        #region Fields

        private Fields fields = new Fields();

        /// <summary>
        /// Rebuilds the field list from the open reader's columns, in reader order, marking a field
        /// as primary key when its name is in pkFieldNames. Primary keys are looked up only when a
        /// table name is given, so a call with "" leaves pkFieldNames as it was. The reader must
        /// already be open.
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
                Field field = new Field();
                field.Name = dataReader.GetName(i);
                for (int j = 0; j < pkFieldNames.Count; j++)
                {
                    if (pkFieldNames[j] == field.Name)
                    {
                        field.IsPK = true;
                    }
                }
                fields.Add(field);
            }
        }

        /// <summary>
        /// Compares the saved fields with the reader's columns by count and then by name at each
        /// position. For example, saved (Id, Name) against a reader giving (Name, Id) fails at
        /// index 0.
        /// </summary>
        private bool isStructureSame()
        {
            bool sameStructure = fields.RecordCount == dataReader.FieldCount;
            if (sameStructure)
            {
                for (int i = 0; i < dataReader.FieldCount; i++)
                {
                    if (fields[i].Name != dataReader.GetName(i))
                    {
                        sameStructure = false;
                        break;
                    }
                }
            }
            return sameStructure;
        }

        #endregion

        #region Database utilities

        /// <summary>
        /// Runs any statement through a data adapter on the given connection, opening it first when
        /// it is closed; the connection is left open afterwards. A statement that returns no rows
        /// yields an empty table. Exceptions from the provider propagate to the caller.
        /// </summary>
        public DataTable ExecuteCmd(string cmd, DbConnection conn)
        {
            DataTable dataTable = null;
            using (DbCommand command = createCommand(cmd, conn))
            {
                using (DbDataAdapter adapter = createAdapter())
                {
                    adapter.SelectCommand = command;
                    dataTable = new DataTable();
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();
                    }
                    adapter.Fill(dataTable);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Opens a fresh connection for every call and closes it when done. The using block
        /// disposes it even if the command throws.
        /// </summary>
        public DataTable ExecuteCmd(string cmd, bool useNewConnection)
        {
            DataTable results;
            using (DbConnection conn = CreateConnection())
            {
                conn.Open();
                results = ExecuteCmd(cmd, conn);
                closeConnection(conn);
            }
            return results;
        }

        /// <summary>
        /// Convenience overload used by the DDL helpers, so each of those statements runs on its
        /// own short-lived connection.
        /// </summary>
        public DataTable ExecuteCmd(string cmd)
        {
            return ExecuteCmd(cmd, true);
        }

        /// <summary>
        /// Hook for filtering table lists; the base accepts every table name.
        /// </summary>
        protected virtual bool toAddTable(string tableName)
        {
            return true;
        }

        /// <summary>
        /// Shows a dedicated dialog when a 64-bit process reports that the ACE OLE DB provider is
        /// not registered; any other error gets a plain message box with the exception text.
        /// </summary>
        protected void displayErrorMessage(Exception e)
        {
            if (_3264bitTest.Is64Bit() && e.Message.Contains("Microsoft.ACE.OLEDB") &&
                e.Message.Contains("provider is not registered"))
            {
                Access64bitMessages db = new Access64bitMessages();
                db.ShowDialog();
            }
            else
            {
                XtraMessageBox.Show("Problem:\n\n" + e.Message);
            }
        }

        /// <summary>
        /// Strips identifier quotes from both names, then looks for a case-insensitive match in
        /// GetTables. Rows with a null or empty TABLE_SCHEMA match on table name alone, so for a
        /// provider like MySQL, whose listing leaves schema empty, ("x", "Orders") matches a table
        /// named ORDERS. The base GetTables returns null, which gives false.
        /// </summary>
        public bool TableExists(string schemaName, string tableName)
        {
            schemaName = nameWithoutQuotes(schemaName);
            tableName = nameWithoutQuotes(tableName);
            bool exists = false;
            DataTable allTables = GetTables();
            if (allTables != null)
            {
                foreach (DataRow row in allTables.Rows)
                {
                    bool schemaNameIsEmpty = (row["TABLE_SCHEMA"] == DBNull.Value || (string)row["TABLE_SCHEMA"] == "");
                    if (row["TABLE_NAME"] != DBNull.Value)
                    {
                        bool correct = true;
                        if (!schemaNameIsEmpty)
                        {
                            correct &= ((string)row["TABLE_SCHEMA"]).ToLower() == schemaName.ToLower();
                        }
                        correct &= ((string)row["TABLE_NAME"]).ToLower() == tableName.ToLower();

                        if (correct)
                        {
                            exists = true;
                            break;
                        }
                    }
                }
            }
            return exists;
        }

        /// <summary>
        /// Default literal form for dates, built from DateTime.ToString with the current culture;
        /// providers that need a fixed form override it.
        /// </summary>
        protected virtual string ConvertDateTimeToString(DateTime date)
        {
            return date.ToString();
        }

        /// <summary>
        /// Builds an Oracle TO_DATE call with zero-padded day, month, four-digit year, hour, minute
        /// and second, so InsertValues can place it in the SQL without quotes around it.
        /// </summary>
        public static string OracleDateTimeToString(DateTime date)
        {
            StringBuilder str = new StringBuilder();
            str.Append("TO_DATE('");
            str.Append(date.Day.ToString("D2"));
            str.Append("-");
            str.Append(date.Month.ToString("D2"));
            str.Append("-");
            str.Append(date.Year.ToString("D4"));
            str.Append(" ");
            str.Append(date.Hour.ToString("D2"));
            str.Append(":");
            str.Append(date.Minute.ToString("D2"));
            str.Append(":");
            str.Append(date.Second.ToString("D2"));
            str.Append("', 'DD-MM-YY HH24:MI:SS')");
            return str.ToString();
        }

        /// <summary>
        /// ODBC connections are opened so the driver name can be read: a name starting with
        /// "myodbc" means MySQL, and one containing "ora" means Oracle. Other connections are never
        /// opened, and the kind comes from the runtime subclass. Every call creates a new
        /// connection object, and in MysqlDbHelper that replaces the connection field.
        /// </summary>
        private ConnectionType getConnectionType()
        {
            ConnectionType type = ConnectionType.Other;
            DbConnection conn = CreateConnection();
            if (conn is OdbcConnection)
            {
                conn.Open();
                OdbcConnection odbcConnection = conn as OdbcConnection;
                if (odbcConnection.Driver.StartsWith("myodbc", StringComparison.OrdinalIgnoreCase))
                {
                    type = ConnectionType.MySql;
                }
                else if (odbcConnection.Driver.ToLower().Contains("ora"))
                {
                    type = ConnectionType.Oracle;
                }
                closeConnection(conn);
            }
            else if (this is MysqlDbHelper)
            {
                type = ConnectionType.MySql;
            }
            else if (this is Db2Helper)
            {
                type = ConnectionType.DB2;
            }
            else if (this is Access)
            {
                type = ConnectionType.Access;
            }
            else if (this is Access2007)
            {
                type = ConnectionType.Access2007;
            }
            else if (this is DBase)
            {
                type = ConnectionType.DBase;
            }
            else if (this is SqlDbHelper)
            {
                type = ConnectionType.SqlServer;
            }
            return type;
        }

        /// <summary>
        /// Only MySQL (backtick) and Oracle (double quote) change the quotes; other kinds keep the
        /// quotes set by the constructor.
        /// </summary>
        private void determineQuotes(ConnectionType odbcType)
        {
            switch (odbcType)
            {
                case ConnectionType.MySql:
                    this.leftIdentifierQuote = this.rightIdentifierQuote = "`";
                    break;
                case ConnectionType.Oracle:
                    this.leftIdentifierQuote = this.rightIdentifierQuote = "\"";
                    break;
            }
        }

        /// <summary>
        /// Returns DBNull for null, DBNull or any value that Convert.ChangeType rejects. For
        /// example, ("12", int) gives 12, and ("abc", int) gives DBNull because the exception is
        /// swallowed.
        /// </summary>
        public static object TryConvert(object value, Type type)
        {
            object result = DBNull.Value;
            try
            {
                if (value != null && value != DBNull.Value)
                {
                    result = Convert.ChangeType(value, type);
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Empty three-column table in the shape that TableExists expects, filled by subclass
        /// GetTables implementations.
        /// </summary>
        protected DataTable createTablesInfoTable()
        {
            DataTable table = new DataTable("tables");
            DataColumn column = new DataColumn("TABLE_SCHEMA", typeof (string), "", MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("TABLE_NAME", typeof (string), "", MappingType.Element);
            table.Columns.Add(column);
            column = new DataColumn("TABLE_TYPE", typeof (string), "", MappingType.Element);
            table.Columns.Add(column);

            return table;
        }

        #endregion

        #region IGardeLioReader Members

        /// <summary>
        /// Captures everything needed to reopen this source later, including per-column settings
        /// from Fields; SetConfiguration reverses it.
        /// </summary>
        public ReaderConfiguration GetConfiguration()
        {
            ReaderConfiguration configuration = new ReaderConfiguration();
            configuration.DataSourceId = DataSourceId;
            configuration.ConfigurationString = dbConnectionStringBuilder.ToString();
            configuration.ColumnsSettings = this.Fields.SaveColumnsSettings();
            configuration.DataSourceTypeDescription = TypeIdentification;
            configuration.SchemaName = SchemaName;
            configuration.TableName = TableName;
            configuration.FileName = FileName;
            configuration.SelectCmd = SelectCmd;
            configuration.DisplayData = DisplayData;

            return configuration;
        }

        /// <summary>
        /// Writes the saved connection string into the builder before anything connects. Name and
        /// command properties are restored too, but connectionType is left alone until a later
        /// ReadTable or FullObjectName call.
        /// </summary>
        public void SetConfiguration(ReaderConfiguration configuration)
        {
            dataSourceId = configuration.DataSourceId;
            dbConnectionStringBuilder.ConnectionString = configuration.ConfigurationString;
            this.Fields.LoadColumnsSettings(configuration.ColumnsSettings);
            SchemaName = configuration.SchemaName;
            TableName = configuration.TableName;
            FileName = configuration.FileName;
            SelectCmd = configuration.SelectCmd;
            DisplayData = configuration.DisplayData;
        }

        /// <summary>
        /// Opens a dedicated reader connection and leaves the reader open for Read and Value. With
        /// toDetermineFields the field list is rebuilt from the result columns without primary
        /// keys. Otherwise the columns must match the saved fields by count and name in order, or a
        /// StructureException is thrown while the reader is still open.
        /// </summary>
        public void ExecuteReader(string cmdText, bool toDetermineFields)
        {
            readerConnection = CreateConnection();
            DbCommand cmd = createCommand(cmdText, readerConnection);
            readerConnection.Open();
            dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            if (toDetermineFields)
            {
                determineFields("", "");
            }
            else
            {
                if (!isStructureSame())
                {
                    throw new StructureException("Current data structure is different than saved");
                }
            }
        }

        /// <summary>
        /// Takes the table name from the configuration but uses the schemaName already held in the
        /// field. The configuration's SelectCmd wins over a generated "select * from" query. When
        /// fields are rebuilt, determineFields runs a second time with the real names so primary
        /// key flags get set.
        /// </summary>
        public void ReadTable(ReaderConfiguration configuration, bool toDetermineFields)
        {
            tableName = configuration.TableName;
            connectionType = getConnectionType();
            string fullObjectName = FullObjectName(schemaName, tableName);
            string selectCmd = String.IsNullOrEmpty(configuration.SelectCmd) ? ("select * from " + fullObjectName) : configuration.SelectCmd;
            ExecuteReader(selectCmd, toDetermineFields);
            if (toDetermineFields)
            {
                determineFields(schemaName, tableName);
            }
        }


        /// <summary>
        /// Wraps the name when it holds a space or hyphen, or always on Oracle, unless it already
        /// starts with the left quote. With bracket quotes, "Order Lines" becomes "[Order Lines]"
        /// while "dbo" stays bare.
        /// </summary>
        private string addIdentifiersQuotesIfNeeded(string name, ConnectionType connectionType)
        {
            string quotedName = name;
            if (name.Contains(" ") || name.Contains("-") || connectionType == ConnectionType.Oracle)
            {
                if (!name.StartsWith(LeftIdentifierQuote))
                {
                    quotedName = LeftIdentifierQuote + escapeIdentifier(quotedName) + RightIdentifierQuote;
                }
            }
            return quotedName;
        }

        /// <summary>
        /// Doubles the closing quote inside a name so it cannot end the quoted identifier early;
        /// with brackets, "a]b" becomes "a]]b".
        /// </summary>
        private string escapeIdentifier(string name)
        {
            return name.Replace(RightIdentifierQuote, RightIdentifierQuote + RightIdentifierQuote);
        }

        /// <summary>
        /// Removes one left quote at the front and the right quote's length from the end, but only
        /// when the name starts with the left quote; "[Orders]" becomes "Orders", and "Orders" is
        /// returned unchanged.
        /// </summary>
        private string nameWithoutQuotes(string name)
        {
            string result = name;
            if (result.StartsWith(this.LeftIdentifierQuote))
            {
                result = result.Substring(this.LeftIdentifierQuote.Length);
                result = result.Substring(0, result.Length - this.RightIdentifierQuote.Length);
            }
            return result;
        }

        /// <summary>
        /// Refreshes connectionType and the quote characters on every call, so later CreateTable
        /// and InsertValues calls see the current provider kind. The schema is prefixed with a dot
        /// only when it is not empty.
        /// </summary>
        public string FullObjectName(string schemaName, string objectName)
        {
            connectionType = getConnectionType();
            determineQuotes(connectionType);
            string fullTableName = addIdentifiersQuotesIfNeeded(objectName, connectionType);
            if (schemaName != String.Empty)
            {
                fullTableName = addIdentifiersQuotesIfNeeded(schemaName, connectionType) + "." + fullTableName;
            }
            return fullTableName;
        }

        /// <summary>
        /// Base version lists nothing; subclasses return a table shaped by createTablesInfoTable.
        /// </summary>
        public virtual DataTable GetTables()
        {
            return null;
        }

        public void MarkFieldsForRead()
        {
            fields.ExtractFieldsForRead(false);
        }

        /// <summary>
        /// Advances the shared reader. When no row is left, or no reader is open, the reader
        /// connection is closed, so a loop over Read tidies up after its last call.
        /// </summary>
        public bool Read()
        {
            bool hasData = false;
            if (dataReader != null)
            {
                hasData = dataReader.Read();
            }
            if (!hasData)
            {
                readerConnection.Close();
                closeConnection(readerConnection);
            }
            return hasData;
        }

        /// <summary>
        /// Raw column value from the current row, or null when no reader has been opened.
        /// </summary>
        public virtual object Value(int columnIndex)
        {
            object value = null;
            if (dataReader != null)
            {
                value = dataReader[columnIndex];
            }
            return value;
        }

        public int FieldCount
        {
            get
            {
                int fieldCount = 0;
                if (dataReader != null)
                {
                    fieldCount = dataReader.FieldCount;
                }
                return fieldCount;
            }
        }

        public Fields Fields
        {
            get { return fields; }
        }

        #endregion

        /// <summary>
        /// TRUNCATE and DELETE both resolve the name through FullObjectName, so they also refresh
        /// connectionType and the quotes.
        /// </summary>
        public void TruncateTable(string schemaName, string tableName)
        {
            string fullTableName = FullObjectName(schemaName, tableName);
            string truncateSQL = "TRUNCATE TABLE " + fullTableName;
            ExecuteCmd(truncateSQL);
        }

        public void DeleteFromTable(string schemaName, string tableName)
        {
            string fullTableName = FullObjectName(schemaName, tableName);
            string deleteSQL = "DELETE FROM " + fullTableName;
            ExecuteCmd(deleteSQL);
        }

        /// <summary>
        /// Expects an already quoted, full name, such as the one CreateTable builds.
        /// </summary>
        public void DropTable(string fullTableName)
        {
            string cmd = "DROP TABLE " + fullTableName;
            ExecuteCmd(cmd);
        }

        /// <summary>
        /// Turns every character that is not a letter or digit into an underscore; "a-b.c" becomes
        /// "a_b_c".
        /// </summary>
        private string replaceAnyInvalidCharInFieldName(string name)
        {
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (Char.IsLetterOrDigit(c))
                {
                    str.Append(c);
                }
                else
                {
                    str.Append('_');
                }
            }
            return str.ToString();
        }

        /// <summary>
        /// Keeps names of at most maxLen characters as they are. A longer name is cut and given a
        /// numeric suffix, trying 0, 1, 2 and so on until it differs, ignoring case, from every
        /// name already produced. With maxLen 30, two 35-character names sharing their first 29
        /// characters become prefix+"0" and prefix+"1". From suffix 10 the kept prefix shrinks to
        /// 28 characters.
        /// </summary>
        internal static List<string> GetShortNames(List<Field> fields, int maxLen)
        {
            List<string> shortNames = new List<string>();
            for (int i = 0; i < fields.Count; i++)
            {
                string name = fields[i].Name;
                string shortName = "";
                if (name.Length <= maxLen)
                {
                    shortName = name;
                    shortNames.Add(shortName);
                }
                else
                {
                    int j = 0;
                    while (true)
                    {
                        string num = j.ToString();
                        int numLength = num.Length;
                        int subStrLen = maxLen - numLength;
                        shortName = name.Substring(0, subStrLen) + num;
                        bool nameExists = false;
                        for (int k = 0; k < shortNames.Count; k++)
                        {
                            if (shortNames[k].ToLower() == shortName.ToLower())
                            {
                                nameExists = true;
                            }
                        }
                        if (!nameExists)
                        {
                            break;
                        }
                        j++;
                    }
                    shortNames.Add(shortName);
                }
            }
            return shortNames;
        }

        /// <summary>
        /// Resolves the full name first, which also sets connectionType for the type and name
        /// choices below. An existing table is dropped without asking when withOverwriteDialog is
        /// false. With the dialog, Cancel makes the method return false without creating anything.
        /// Columns follow the order of the list, and an unsupported field type shows a message and
        /// returns false before any CREATE is run.
        /// </summary>
        public virtual bool CreateTable(string schemaName, string tableName, List<Field> fields,
            bool withOverwriteDialog)
        {
            bool canCreate = true;
            string fullTableName = FullObjectName(schemaName, tableName);
            // Lets the UI repaint before the blocking catalog query and DDL calls.
            Application.DoEvents();

            if (TableExists(schemaName, tableName))
            {
                if (withOverwriteDialog)
                {
                    if (XtraMessageBox.Show("Table: " + fullTableName +
                                            " already exists!\n\n" +
                                            "Do you want to overwrite it?", "Warning", MessageBoxButtons.OKCancel) ==
                        DialogResult.OK)
                    {
                        DropTable(fullTableName);
                    }
                    else
                    {
                        canCreate = false;
                    }
                }
                else if (!withOverwriteDialog)
                {
                    DropTable(fullTableName);
                }
            }
            if (canCreate)
            {
                StringBuilder str = new StringBuilder();
                str.Append("CREATE TABLE " + fullTableName + " (");
                List<string> shortNames = new List<string>();
                // Oracle column names are limited to 30 characters, so shortened unique names are
                // worked out for all fields up front and picked by index below.
                if (connectionType == ConnectionType.Oracle)
                {
                    shortNames = GetShortNames(fields, 30);
                }

                for (int i = 0; i < fields.Count; i++)
                {
                    Field field = fields[i];
                    str.Append("  ");
                    str.Append(LeftIdentifierQuote);
                    string fieldName = field.Name;
                    // dBase: spaces become underscores, and names longer than ten characters get
                    // an underscore, the column index and another underscore in front, so
                    // "Customer Name" at index 2 becomes "_2_Customer_Name".
                    if (connectionType == ConnectionType.DBase)
                    {
                        fieldName = fieldName.Replace(' ', '_');
                        if (fieldName.Length > 10)
                        {
                            fieldName = "_" + i + "_" + fieldName;
                        }
                    }
                    else if (connectionType == ConnectionType.DB2)
                    {
                        fieldName = fieldName.Replace(' ', '_');
                    }
                    else if (connectionType == ConnectionType.Oracle)
                    {
                        fieldName = shortNames[i];
                    }

                    str.Append(escapeIdentifier(fieldName));
                    str.Append(RightIdentifierQuote);
                    str.Append(" ");
                    // Every floating or decimal value becomes decimal(18, 5), which keeps five
                    // fractional digits.
                    if (field.Type == typeof (decimal) || field.Type == typeof (double) || field.Type == typeof (float))
                    {
                        str.Append("decimal (18, 5)");
                    }
                    else if (field.Type == typeof (int) || field.Type == typeof (short) || field.Type == typeof (ushort)
                             || field.Type == typeof (uint) || field.Type == typeof (byte))
                    {
                        str.Append("int");
                    }
                    else if (field.Type == typeof (long))
                    {
                        if (connectionType == ConnectionType.Oracle)
                        {
                            str.Append("number");
                        }
                        else
                        {
                            str.Append("bigint");
                        }
                    }
                    else if (field.Type == typeof (bool))
                    {
                        if (connectionType == ConnectionType.Oracle)
                        {
                            str.Append("int");
                        }
                        else
                        {
                            str.Append("bit");
                        }
                    }
                    else if (field.Type == typeof (DateTime))
                    {
                        if (connectionType == ConnectionType.Oracle)
                        {
                            str.Append("date");
                        }
                        else
                        {
                            str.Append(dateTimeType);
                        }
                    }
                    else if (field.Type == typeof (string)
                             || field.Type == typeof (Group)
                        )
                    {
                        // Oracle uses nvarchar2, Access switches to memo above 255 characters
                        // (with no length), Access 2007 uses varchar, and the rest use nvarchar.
                        // The declared length is capped at NcharLimit, so MaxLength 5000 gives
                        // nvarchar(4000) by default and nvarchar(255) on MySQL.
                        bool isMemo = false;
                        if (connectionType == ConnectionType.Oracle)
                        {
                            str.Append("nvarchar2(");
                        }
                        else
                        {
                            if (field.MaxLength > 255 &&
                                (connectionType == ConnectionType.Access ||
                                 connectionType == ConnectionType.Access2007))
                            {
                                str.Append("memo");
                                isMemo = true;
                            }
                            else if (connectionType == ConnectionType.Access2007)
                            {
                                str.Append("varchar(");
                            }
                            else
                            {
                                str.Append("nvarchar(");
                            }
                        }
                        if (!isMemo)
                        {
                            if (field.MaxLength <= NcharLimit)
                            {
                                str.Append(field.MaxLength.ToString());
                            }
                            else
                            {
                                str.Append(NcharLimit.ToString());
                            }
                            str.Append(")");
                        }
                        if (connectionType == ConnectionType.Access2007)
                        {
                            str.Append(" WITH Compression");
                        }
                    }
                    else if (field.Type == typeof (byte[]))
                    {
                        str.Append(BlobFieldType);
                    }
                    else
                    {
                        XtraMessageBox.Show("unsupported field type: " + field.Type.ToString() + "!");
                        return false;
                    }
                    // Commas go between columns only, so the closing parenthesis follows the last
                    // column directly.
                    if (i < fields.Count - 1)
                    {
                        str.Append(",");
                    }
                    str.Append("\r\n");
                }
                str.Append(")");
                // ExecuteCmd returns a table whenever it returns at all, so this is true unless
                // the statement throws.
                canCreate = (ExecuteCmd(str.ToString()) != null);
            }
            return canCreate;
        }

        /// <summary>
        /// Builds one INSERT with literal values in field order, so values and fields must line up
        /// by index. Apostrophes are doubled, and on MySQL backslashes are doubled too.
        /// connectionType is taken from the last ReadTable or FullObjectName call. The statement
        /// runs on the connection field, which Connect must have set, and ExecuteCmd opens it if it
        /// is closed.
        /// </summary>
        public void InsertValues(string tableName, List<object> values, List<Field> fields)
        {
            tableName = nameWithoutQuotes(tableName);
            string apos = "'";
            StringBuilder str = new StringBuilder();
            str.Append("INSERT INTO ");
            str.Append(LeftIdentifierQuote);
            str.Append(escapeIdentifier(tableName));
            str.Append(RightIdentifierQuote);
            str.Append("\n\r");
            str.Append("VALUES (\n\r");
            for (int i = 0; i < fields.Count; i++)
            {
                Field field = fields[i];
                object value = values[i];
                if (value == DBNull.Value || value == null)
                {
                    str.Append("NULL");
                }
                else
                {
                    string s = value.ToString();
                    s = s.Replace(apos, apos + apos);
                    if (connectionType == ConnectionType.MySql)
                    {
                        s = s.Replace("\\", "\\\\");
                    }
                    // Decimal commas become points so culture-formatted numbers parse as SQL
                    // numbers; "3,5" becomes 3.5.
                    if (field.Type == typeof (decimal) || field.Type == typeof (double) || field.Type == typeof (float))
                    {
                        s = s.Replace(',', '.');
                        str.Append(s);
                    }
                    else if (field.Type == typeof (int) || field.Type == typeof (byte))
                    {
                        str.Append(s);
                    }
                    else if (field.Type == typeof (bool))
                    {
                        // Booleans are written as 1 or 0 to suit bit and int columns.
                        str.Append((bool) value ? "1" : "0");
                    }
                    else if (value == DBNull.Value)
                    {
                        str.Append("NULL");
                    }
                    else
                    {
                        bool appendApos = true;
                        // Oracle dates become an unquoted TO_DATE call; other providers get the
                        // subclass date text inside quotes. Non-date strings on SQL Server get an
                        // N prefix so they are sent as Unicode.
                        if (field.Type == typeof (DateTime))
                        {
                            if (connectionType == ConnectionType.Oracle)
                            {
                                s = OracleDateTimeToString((DateTime) value);
                            }
                            else
                            {
                                s = ConvertDateTimeToString((DateTime) value);
                            }
                            if (connectionType == ConnectionType.Oracle)
                            {
                                appendApos = false;
                            }
                        }
                        else if (connectionType == ConnectionType.SqlServer)
                        {
                            str.Append("N");
                        }

                        if (appendApos) str.Append(apos);
                        // Literals longer than NcharLimit are cut to fit the column. If the cut
                        // leaves an odd run of trailing apostrophes, one is dropped so a doubled
                        // quote is not split. For example, with a limit of 3, "ab''c" is cut to
                        // "ab'", which has one trailing apostrophe and becomes "ab". MySQL
                        // backslash pairs are handled the same way.
                        if (s.Length > this.NcharLimit)
                        {
                            s = s.Substring(0, ncharLimit);
                            if ((s.Length - s.TrimEnd('\'').Length) % 2 == 1)
                            {
                                s = s.Substring(0, s.Length - 1);
                            }
                            if (connectionType == ConnectionType.MySql && (s.Length - s.TrimEnd('\\').Length) % 2 == 1)
                            {
                                s = s.Substring(0, s.Length - 1);
                            }
                        }
                        str.Append(s);
                        if (appendApos) str.Append(apos);
                    }
                }
                if (i < fields.Count - 1)
                {
                    str.Append(",");
                }
                str.Append("\r\n");
            }
            str.Append(")");
            // Fills the shared connection from the builder when it has no connection string yet,
            // before running the insert on it.
            if (string.IsNullOrEmpty(connection.ConnectionString))
            {
                connection.ConnectionString = this.dbConnectionStringBuilder.ConnectionString;
            }
            ExecuteCmd(str.ToString(), connection);
        }

        public int DataSourceId
        {
            get { return dataSourceId; }
            set { dataSourceId = value; }
        }

        /// <summary>
        /// Gives an empty name for any id.
        /// </summary>
        public string GetDataSourceName(int dataSourceId)
        {
            return "";
        }

        /// <summary>
        /// Must be called before InsertValues, which relies on the connection field.
        /// </summary>
        public void Connect()
        {
            connection = CreateConnection();
            connection.Open();
        }

        public virtual void Disconnect()
        {
            closeConnection(connection);
            closeConnection(readerConnection);
        }

        /// <summary>
        /// Closes and disposes only a connection that is not already closed; null is ignored.
        /// </summary>
        internal virtual void closeConnection(DbConnection conn)
        {
            if (conn != null)
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
    }

#endregion

#region MysqlDbHelper

    /// <summary>
    /// MySQL provider: backtick quoting, blob columns, a 255-character string cap, and its own date
    /// literal format.
    /// </summary>
    public class MysqlDbHelper : DbHelper
    {
        public MysqlDbHelper()
        {
            this.initSqlSpecificVariables();
            dbConnectionStringBuilder = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder();
        }

        public MysqlDbHelper(string connString)
        {
            this.initSqlSpecificVariables();
            dbConnectionStringBuilder = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(connString);
        }

        /// <summary>
        /// Database name from the MySQL builder, or "" when no builder exists; GetTables uses it to
        /// list tables.
        /// </summary>
        public string Database
        {
            get
            {
                string database = "";
                if (dbConnectionStringBuilder != null)
                {
                    database = (dbConnectionStringBuilder as MySql.Data.MySqlClient.MySqlConnectionStringBuilder).Database;
                }
                return database;
            }
        }

        /// <summary>
        /// Runs before the builder is created in both constructors and replaces the base defaults
        /// used by CreateTable and InsertValues.
        /// </summary>
        private void initSqlSpecificVariables()
        {
            leftIdentifierQuote = this.rightIdentifierQuote = "`";
            blobFieldType = "blob";
            ncharLimit = 255;
        }

        /// <summary>
        /// Stores the new connection in the shared connection field as well as returning it, so
        /// every call here, including the one inside getConnectionType, replaces that field.
        /// </summary>
        public override DbConnection CreateConnection()
        {
            connection = new MySql.Data.MySqlClient.MySqlConnection(dbConnectionStringBuilder.ToString());
            return connection;
        }

        protected override DbCommand createCommand(string cmdText, DbConnection conn)
        {
            return new MySql.Data.MySqlClient.MySqlCommand(cmdText, conn as MySql.Data.MySqlClient.MySqlConnection);
        }

        protected override DbDataAdapter createAdapter()
        {
            return new MySql.Data.MySqlClient.MySqlDataAdapter();
        }

        /// <summary>
        /// No primary key lookup, so MySQL fields are never flagged as primary keys.
        /// </summary>
        protected override void determinePkFiledNames(string schemaName, string tableName)
        {
        }

        /// <summary>
        /// Writes year/month/day hour:minute:second.milliseconds, padding only the milliseconds to
        /// three digits; 7 ms becomes ".007".
        /// </summary>
        protected override string ConvertDateTimeToString(DateTime date)
        {
            StringBuilder str = new StringBuilder();
            str.Append(date.Year.ToString());
            str.Append("/");
            str.Append(date.Month.ToString());
            str.Append("/");
            str.Append(date.Day.ToString());
            str.Append(" ");
            str.Append(date.Hour.ToString());
            str.Append(":");
            str.Append(date.Minute.ToString());
            str.Append(":");
            str.Append(date.Second.ToString());
            str.Append(".");
            str.Append(date.Millisecond.ToString("000"));
            return str.ToString();
        }

        /// <summary>
        /// For DateTime or untyped fields, any exception while reading the value is swallowed and
        /// null is returned; other fields read directly, as in the base class.
        /// </summary>
        public override object Value(int columnIndex)
        {
            object value = null;
            if (dataReader != null)
            {
                if (this.Fields[columnIndex].Type == typeof(DateTime) || this.Fields[columnIndex].Type == null)
                {
                    try
                    {
                        value = dataReader[columnIndex];
                    }
                    catch
                    {
                    }
                }
                else
                {
                    value = dataReader[columnIndex];
                }
            }
            return value;
        }

        /// <summary>
        /// Runs SHOW TABLES on the configured database, with backticks in its name doubled. Each
        /// result goes in with an empty schema and type, so TableExists matches MySQL tables by
        /// name only.
        /// </summary>
        public override DataTable GetTables()
        {
            DataTable schema = this.createTablesInfoTable();
            DataTable mysqlTables = this.ExecuteCmd("SHOW TABLES FROM `" + this.Database.Replace("`", "``") + "`");
            for (int i = 0; i < mysqlTables.Rows.Count; i++)
            {
                DataRow row = schema.NewRow();
                row[0] = "";         // TABLE_SCHEMA
                row[1] = mysqlTables.Rows[i][0]; // TABLE_NAME
                row[2] = "";         // TABLE_TYPE
                schema.Rows.Add(row);
            }

            return schema;
        }

        public override string TypeIdentification
        {
            get { return BrivoRia.Core.Entities.Data.SourceDb.Mysql.ToString(); }
        }

        /// <summary>
        /// MySQL sources have no file: the getter always returns "" and the setter ignores values.
        /// </summary>
        public override string FileName
        {
            get { return ""; }
            set { }
        }
    }

#endregion

#region VariableType

    /// <summary>
    /// Tracks which value types appear in one column and settles on a single column type, with
    /// string as the default.
    /// </summary>
    public class VariableTypeField
    {
        private VariableTypesTable tableid;

        public readonly string Name;
        /// <summary>
        /// Count of values seen for each type; DBNull is never stored.
        /// </summary>
        private Dictionary<Type, int> allTypes = new Dictionary<Type, int>();
        private Type type = typeof(string);

        public VariableTypeField(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// DBNull values are ignored. The type is worked out again only when a new type appears,
        /// because repeat counts cannot change the result.
        /// </summary>
        public void AddType(Type type)
        {
            if (type != typeof(DBNull))
            {
                int cnt;
                if (allTypes.TryGetValue(type, out cnt))
                {
                    allTypes[type]++;
                }
                else
                {
                    allTypes.Add(type, 1);
                    determineType();
                }
            }
        }

        public Type Type
        {
            get { return type; }
        }

        /// <summary>
        /// Returns the live dictionary when any type was recorded; otherwise a new one-entry
        /// dictionary of DBNull with count 0 stands for a column that held only nulls.
        /// </summary>
        public Dictionary<Type, int> GetAllTypes()
        {
            Dictionary<Type, int> at;
            if (allTypes.Count > 0)
            {
                at = allTypes;
            }
            else
            {
                at = new Dictionary<Type, int>();
                at.Add(typeof(DBNull), 0);
            }
            return at;
        }

        /// <summary>
        /// Converts a value to the settled type. For string columns, non-strings go through
        /// ToString and null becomes "". For double columns, the listed numeric types are widened
        /// and anything else becomes DBNull. For other column types, non-null values pass through
        /// unchanged and null becomes DBNull.
        /// </summary>
        public object GetConvertedValue(object obj)
        {
            if (obj != null)
            {
                if (this.Type == typeof(string))
                {
                    if (obj.GetType() != this.Type)
                    {
                        obj = obj.ToString();
                    }
                }
                else if (this.Type == typeof (double))
                {
                    Type objType = obj.GetType();
                    if (objType != this.Type)
                    {
                        if (objType == typeof (int))
                        {
                            obj = Convert.ToDouble((int)obj);
                        }
                        else if (objType == typeof (float))
                        {
                            obj = Convert.ToDouble((float) obj);
                        }
                        else if (objType == typeof (byte))
                        {
                            obj = Convert.ToDouble((byte) obj);
                        }
                        else if (objType == typeof (float))
                        {
                            obj = Convert.ToDouble((float)obj);
                        }
                        else if (objType == typeof (short))
                        {
                            obj = Convert.ToDouble((short) obj);
                        }
                        else if (objType == typeof (long))
                        {
                            obj = Convert.ToDouble((long) obj);
                        }
                        else if (objType == typeof (decimal))
                        {
                            obj = Convert.ToDouble((decimal) obj);
                        }
                        else
                        {
                            obj = DBNull.Value;
                        }
                    }
                }
            }
            else
            {
                if (this.Type == typeof(string))
                {
                    obj = "";
                }
                else
                {
                    obj = DBNull.Value;
                }
            }
            return obj;
        }

        /// <summary>
        /// No types gives string, and one type gives that type. Several types give double when
        /// every type is numeric and string otherwise. For example, int and decimal give double,
        /// and int with string gives string.
        /// </summary>
        private void determineType()
        {
            if (allTypes.Count == 0)
            {
                type = typeof(string);
            }
            else if (allTypes.Count == 1)
            {
                foreach (var item in allTypes)
                {
                    type = item.Key;
                }
                if (type == typeof(DBNull))
                {
                    type = typeof(string);
                }
            }
            else
            {
                bool allTypesAreNumeric = true;
                foreach (var item in allTypes)
                {
                    type = item.Key;
                    if (type != typeof(int) && type != typeof(float) && type != typeof(byte)
                        && type != typeof(double) && type != typeof(float) && type != typeof(short)
                        && type != typeof(long) && type != typeof(decimal))
                    {
                        allTypesAreNumeric = false;
                        break;
                    }
                }

                if (allTypesAreNumeric)
                {
                    type = typeof(double);
                }
                else
                {
                    type = typeof(string);
                }
            }
        }
    }

#endregion

}
